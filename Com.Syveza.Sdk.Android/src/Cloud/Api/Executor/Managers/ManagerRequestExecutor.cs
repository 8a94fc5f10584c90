/*
 * Binds a Java request executor class to a managed wrapper that carries one method, params, in
 * both directions. Java reaches the managed Params through GetParamsHandler and n_Params. Managed
 * callers reach the Java params through a method ID cached on first use, and the returned Map is
 * wrapped as an IDictionary.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.managers']/class[@name='ManagerRequestExecutor']"
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/managers/ManagerRequestExecutor", DoNotGenerateAcw=true)]
	public class ManagerRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Shadows the base class_ref, so lookups resolve against this Java class and not the base
		/// one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/managers/ManagerRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ManagerRequestExecutor); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer sets who owns its reference.
		/// </summary>
		protected ManagerRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_params;
#pragma warning disable 0169
		static Delegate GetParamsHandler ()
		{
			// Only the first call builds the delegate; every later call returns the stored one.
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagerRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagerRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed dictionary to Java as a new local reference to a Map.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.managers']/class[@name='ManagerRequestExecutor']/method[@name='params' and count(parameter)=0]"
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// Caches the method ID so repeated calls skip the lookup.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {
				// When the runtime type is this class, a virtual call is enough. A subclass
				// instance is called nonvirtually on ThresholdClass, so a managed override of
				// Params is not invoked again from Java.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
