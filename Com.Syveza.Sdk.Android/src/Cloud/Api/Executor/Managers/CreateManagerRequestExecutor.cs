/*
 * Connects a Java request executor class to its managed wrapper for one method, params. Java calls
 * it through n_Params, which finds the managed object and returns its dictionary as a Java Map.
 * Managed calls to Params go into Java and turn the returned Map into an IDictionary.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.managers']/class[@name='CreateManagerRequestExecutor']"
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/managers/CreateManagerRequestExecutor", DoNotGenerateAcw=true)]
	public class CreateManagerRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle on first use; later reads return the stored reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/managers/CreateManagerRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CreateManagerRequestExecutor); }
		}

		/// <summary>
		/// Takes an existing JNI handle; transfer decides which side releases it.
		/// </summary>
		protected CreateManagerRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_params;
#pragma warning disable 0169
		static Delegate GetParamsHandler ()
		{
			// The delegate is created once; the Register attribute on Params names
			// GetParamsHandler, which returns it.
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.CreateManagerRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.CreateManagerRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.managers']/class[@name='CreateManagerRequestExecutor']/method[@name='params' and count(parameter)=0]"
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// The method ID is looked up once and reused on later calls.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {
				// An exact type match calls virtually through id_params. A managed subclass
				// instead gets a nonvirtual call on this class's Java method, so the call does not
				// loop back into its own managed override.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
