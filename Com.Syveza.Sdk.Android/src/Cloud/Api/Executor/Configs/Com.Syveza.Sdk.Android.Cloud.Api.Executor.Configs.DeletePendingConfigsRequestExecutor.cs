/*
 * Wraps a Java request-executor object so managed code can call its protected `params()` method,
 * which returns a Java `Map` of strings, as a string dictionary. Calls from managed code go
 * through `Params`, which looks up and caches the Java method ID and converts the returned map.
 * Calls from Java into a managed override arrive through the delegate from `GetParamsHandler`,
 * which runs `n_Params`.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.configs']/class[@name='DeletePendingConfigsRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/configs/DeletePendingConfigsRequestExecutor", DoNotGenerateAcw=true)]
	public class DeletePendingConfigsRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// `FindClass` stores the resolved class in `java_class_handle`, so later reads
				// reuse it.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/configs/DeletePendingConfigsRequestExecutor", ref java_class_handle);
			}
		}

		/// <summary>
		/// The `transfer` value decides whether this wrapper takes ownership of `javaReference`.
		/// </summary>
		protected DeletePendingConfigsRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DeletePendingConfigsRequestExecutor); }
		}

		static Delegate cb_params;
#pragma warning disable 0169
		static Delegate GetParamsHandler ()
		{
			// The delegate is built on first request and then reused.
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			// The Java caller keeps its reference to the object, hence `DoNotTransfer`; the
			// dictionary goes back to Java as a new local reference.
			DeletePendingConfigsRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.DeletePendingConfigsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		[global::Android.Runtime.Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override unsafe global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// The method ID is looked up once and cached in a static field.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// For subclasses, a non-virtual call runs this class's Java implementation instead
				// of dispatching back into a managed override.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
