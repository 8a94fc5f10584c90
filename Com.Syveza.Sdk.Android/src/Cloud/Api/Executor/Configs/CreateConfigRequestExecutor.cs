/*
 * Wraps a Java executor for creating a config and lets Java reach managed overrides of its device
 * filter, its device-type step and its parameter map. The Java class is cached once, and the
 * threshold properties report it. Java-to-managed calls go through cached delegates and static
 * entry points that map handles to managed objects and return local references. Params goes the
 * other way: managed code calls the Java method, choosing a virtual or non-virtual call depending
 * on whether the instance is exactly this type or a managed subclass.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

using JActivity = Android.App.Activity;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.configs']/class[@name='CreateConfigRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/configs/CreateConfigRequestExecutor", DoNotGenerateAcw=true)]
	public partial class CreateConfigRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {
		/// <summary>
		/// Holds the class found by the first class_ref read; JNIEnv.FindClass fills it and later
		/// reads skip the search.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/configs/CreateConfigRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CreateConfigRequestExecutor); }
		}

		/// <summary>
		/// Wraps an existing Java instance, with transfer deciding who owns the reference in
		/// javaReference.
		/// </summary>
		protected CreateConfigRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_forDevices_arrayLjava_lang_String_;
		static IntPtr id_forDevices_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Returns one cached delegate for the array overload, creating it only on the first
		/// request.
		/// </summary>
		static Delegate GetForDevices_arrayLjava_lang_String_Handler ()
		{
			if (cb_forDevices_arrayLjava_lang_String_ == null)
				cb_forDevices_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForDevices_arrayLjava_lang_String_);
			return cb_forDevices_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Reads the receiver and the array without taking ownership, calls ForDevices, then
		/// converts its result to a local reference before copying the array back.
		/// </summary>
		static IntPtr n_ForDevices_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CreateConfigRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.CreateConfigRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ForDevices (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_forDevices_Ljava_util_List_;
		static IntPtr id_forDevices_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetForDevices_Ljava_util_List_Handler ()
		{
			if (cb_forDevices_Ljava_util_List_ == null)
				cb_forDevices_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForDevices_Ljava_util_List_);
			return cb_forDevices_Ljava_util_List_;
		}

		/// <summary>
		/// Same as the array path, but the argument arrives as a list and there is no copy-back.
		/// </summary>
		static IntPtr n_ForDevices_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CreateConfigRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.CreateConfigRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ForDevices (p0));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_params;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Params names this getter as its handler, so Java overrides of
		/// params reach n_Params through the delegate cached here.
		/// </summary>
		static Delegate GetParamsHandler ()
		{
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		/// <summary>
		/// Calls the managed Params, which may be a subclass override, and turns the returned
		/// dictionary into a Java map local reference for the caller.
		/// </summary>
		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			CreateConfigRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.CreateConfigRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override unsafe global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// The method ID is looked up once and cached for the virtual branch.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			// Each branch gives the returned local reference to the dictionary wrapper with
			// TransferLocalRef, so the wrapper, not this method, releases it.
			try {

				// For a plain CreateConfigRequestExecutor the types match, so a normal virtual
				// call runs. For a managed subclass the types differ, so the call is pinned to
				// this class's params with a non-virtual call, which keeps a subclass override
				// that calls base from dispatching back into itself. That branch looks up its
				// method ID on every call.
				if (((object) this).GetType () == ThresholdType)
					return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_withType_Lcom_obrario_android_common_model_DeviceType_;
		static IntPtr id_withType_Lcom_obrario_android_common_model_DeviceType_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the delegate for the DeviceType overload.
		/// </summary>
		static Delegate GetWithType_Lcom_obrario_android_common_model_DeviceType_Handler ()
		{
			if (cb_withType_Lcom_obrario_android_common_model_DeviceType_ == null)
				cb_withType_Lcom_obrario_android_common_model_DeviceType_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithType_Lcom_obrario_android_common_model_DeviceType_);
			return cb_withType_Lcom_obrario_android_common_model_DeviceType_;
		}

		/// <summary>
		/// Resolves the DeviceType argument as a managed peer without ownership, passes it to
		/// WithType, and returns the result as a local reference.
		/// </summary>
		static IntPtr n_WithType_Lcom_obrario_android_common_model_DeviceType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CreateConfigRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.CreateConfigRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.DeviceType p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.DeviceType> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithType (p0));
			return __ret;
		}
#pragma warning restore 0169
	}
}
