/*
 * Connects Java calls to withIds on this paginated executor with the managed WithIds overloads,
 * accepting the ids either as a String[] or as a java.util.List. Each Get…Handler method lazily
 * creates the delegate that native code invokes. Each n_ method recovers the managed instance from
 * native__this, converts the argument, runs WithIds, and passes the returned BaseRequestExecutor
 * back as a local JNI handle. The class reference comes from class_ref and is cached in
 * java_class_handle, and ThresholdClass and ThresholdType expose it together with the managed
 * type.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs {
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/configs/SecureConfigsRequestExecutor", DoNotGenerateAcw = true)]
	public partial class SecureConfigsRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.PaginatedRequestExecutor {

		/// <summary>
		/// Filled in by JNIEnv.FindClass on the first class_ref access; later reads return this
		/// cached handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/configs/SecureConfigsRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SecureConfigsRequestExecutor); }
		}

		/// <summary>
		/// Constructor for wrapping a Java object that already exists; the transfer value says who
		/// owns javaReference afterwards.
		/// </summary>
		protected SecureConfigsRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) 
			: base (javaReference, transfer)
		{
		}

		static Delegate cb_withIds_arrayLjava_lang_String_;
		static IntPtr id_withIds_arrayLjava_lang_String_;
		static Delegate cb_withIds_Ljava_util_List_;
		static IntPtr id_withIds_Ljava_util_List_;

		static Delegate GetWithIds_arrayLjava_lang_String_Handler ()
		{
			// A null field means the delegate has not been built yet; once built, the same
			// delegate is returned on each later request.
			if (cb_withIds_arrayLjava_lang_String_ == null)
				cb_withIds_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithIds_arrayLjava_lang_String_);
			return cb_withIds_arrayLjava_lang_String_;
		}

		static IntPtr n_WithIds_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.SecureConfigsRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.SecureConfigsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming array stays owned by Java (DoNotTransfer); its contents are read into a
			// managed string[] that WithIds receives.
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor __ret = __this.WithIds (p0);
			// Copies p0 back into the Java array after the call, so edits made to the managed
			// array are visible on the Java side; skipped when the array is null.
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
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.SecureConfigsRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.SecureConfigsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java list is wrapped as an IList<string> without taking ownership of its
			// reference, and nothing is written back after WithIds returns.
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor __ret = __this.WithIds (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		
	}
}
