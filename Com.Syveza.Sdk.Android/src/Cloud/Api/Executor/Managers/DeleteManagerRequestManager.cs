/*
 * Wraps a Java RequestExecutor subclass and exposes its params method across JNI in both
 * directions. n_Params serves calls from Java by returning the managed dictionary as a Java Map.
 * Params serves managed callers by invoking the Java method and wrapping the Map it returns.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.managers']/class[@name='DeleteManagerRequestManager']"
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/managers/DeleteManagerRequestManager", DoNotGenerateAcw=true)]
	public class DeleteManagerRequestManager : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on first access and caches it in java_class_handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/managers/DeleteManagerRequestManager", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DeleteManagerRequestManager); }
		}

		/// <summary>
		/// Wraps an existing Java instance given by its JNI handle.
		/// </summary>
		protected DeleteManagerRequestManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_params;
#pragma warning disable 0169
		static Delegate GetParamsHandler ()
		{
			// Creates the callback lazily, so the cost is paid on the first Java call only.
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.DeleteManagerRequestManager __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.DeleteManagerRequestManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaDictionary.ToLocalJniHandle turns the managed result into a local reference to a
			// Java Map for the caller.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.managers']/class[@name='DeleteManagerRequestManager']/method[@name='params' and count(parameter)=0]"
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// IntPtr.Zero marks a method ID that has not been resolved yet.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {
				// For the exact type, the call goes virtually through id_params. For a managed
				// subclass, GetType() differs from ThresholdType, so the method ID is fetched
				// against ThresholdClass and called nonvirtually, keeping the call in this class's
				// Java implementation. In both branches the wrapper takes over the Map's local
				// reference.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
