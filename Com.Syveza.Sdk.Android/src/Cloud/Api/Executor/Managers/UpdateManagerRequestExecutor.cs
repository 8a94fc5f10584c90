/*
 * Connects a Java executor class to its managed wrapper through two methods. Params runs both
 * ways. Java reaches the managed override through n_Params. Managed code reaches Java through a
 * cached method ID and picks a virtual or nonvirtual call by runtime type.
 * n_With_Lcom_obrario_android_common_model_Manager_ unwraps the Manager argument, calls the
 * managed With and returns a local reference to its result.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.managers']/class[@name='UpdateManagerRequestExecutor']"
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/managers/UpdateManagerRequestExecutor", DoNotGenerateAcw=true)]
	public partial class UpdateManagerRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// The class is looked up lazily, and the handle is stored on first use.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/managers/UpdateManagerRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UpdateManagerRequestExecutor); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells whether this wrapper owns the reference.
		/// </summary>
		protected UpdateManagerRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_params;
#pragma warning disable 0169
		static Delegate GetParamsHandler ()
		{
			// The Params callback delegate is created once and then reused.
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.UpdateManagerRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.UpdateManagerRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands Java the managed dictionary as a local reference to a new Java Map.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.managers']/class[@name='UpdateManagerRequestExecutor']/method[@name='params' and count(parameter)=0]"
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// Resolves the params method ID once and keeps it for later calls.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {
				// Only an object whose runtime type is exactly this class takes the virtual call.
				// A managed subclass gets a nonvirtual call on ThresholdClass, because a virtual
				// call could route back into its own managed override. The returned local
				// reference is handed to the dictionary wrapper.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_with_Lcom_obrario_android_common_model_Manager_;
		static IntPtr id_with_Lcom_obrario_android_common_model_Manager_;
#pragma warning disable 0169
		static Delegate GetWith_Lcom_obrario_android_common_model_Manager_Handler ()
		{
			// The With callback is built on first request and cached.
			if (cb_with_Lcom_obrario_android_common_model_Manager_ == null)
				cb_with_Lcom_obrario_android_common_model_Manager_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_With_Lcom_obrario_android_common_model_Manager_);
			return cb_with_Lcom_obrario_android_common_model_Manager_;
		}

		static IntPtr n_With_Lcom_obrario_android_common_model_Manager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.UpdateManagerRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.UpdateManagerRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gets the managed Manager wrapper for the Java argument without taking over its
			// reference.
			Com.Syveza.Sdk.Android.Common.Model.Manager p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.Manager> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Returns the result of With to Java as a fresh local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.With (p0));
			return __ret;
		}
#pragma warning restore 0169

	}
}
