/*
 * Lets Java code reach the managed WithIds overloads of a paginated request executor: one overload
 * takes a string array and the other takes a string list. For each overload, a Get…Handler method
 * builds the native callback delegate and caches it. The matching n_ method turns the raw JNI
 * handles back into managed objects, calls WithIds on the wrapped instance, and returns the
 * resulting executor as a new local JNI reference. class_ref resolves the Java class and reuses
 * it, and both threshold properties report it.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs {
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/configs/ReadAllRequestExecutor", DoNotGenerateAcw = true)]
	public partial class ReadAllRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.PaginatedRequestExecutor {

		/// <summary>
		/// Holds the Java class reference; JNIEnv.FindClass fills it on first use and returns the
		/// stored handle on later calls.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/configs/ReadAllRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ReadAllRequestExecutor); }
		}

		/// <summary>
		/// Wraps an already existing Java instance; transfer decides whether this wrapper takes
		/// over the given reference or leaves it with the caller.
		/// </summary>
		protected ReadAllRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) 
			: base (javaReference, transfer)
		{
		}

		static Delegate cb_withIds_arrayLjava_lang_String_;
		static IntPtr id_withIds_arrayLjava_lang_String_;
		static Delegate cb_withIds_Ljava_util_List_;
		static IntPtr id_withIds_Ljava_util_List_;

		static Delegate GetWithIds_arrayLjava_lang_String_Handler ()
		{
			// The delegate is created on the first request only, so every later request gets the
			// same callback object.
			if (cb_withIds_arrayLjava_lang_String_ == null)
				cb_withIds_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithIds_arrayLjava_lang_String_);
			return cb_withIds_arrayLjava_lang_String_;
		}

		static IntPtr n_WithIds_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ReadAllRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ReadAllRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves both incoming references owned by the Java caller; the Java
			// string array is read into a managed array before WithIds runs.
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor __ret = __this.WithIds (p0);
			// Writes the elements back into the Java array, so any changes WithIds makes to p0
			// reach the Java caller; a null array has nothing to copy back.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		static Delegate GetWithIds_Ljava_util_List_Handler ()
		{
			if (cb_withIds_Ljava_util_List_ == null)
				cb_withIds_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithIds_Ljava_util_List_);
			return cb_withIds_Ljava_util_List_;
		}

		static IntPtr n_WithIds_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ReadAllRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ReadAllRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The list overload has no copy-back step after the call, unlike the array overload
			// above.
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor __ret = __this.WithIds (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		
	}
}
