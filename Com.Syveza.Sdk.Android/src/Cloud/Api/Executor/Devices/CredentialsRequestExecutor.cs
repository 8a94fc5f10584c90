/*
 * Gives managed code and Java code a shared params() member that yields a map of string keys to
 * string values. A Java caller reaches the managed Params override through the cached delegate
 * from GetParamsHandler and then n_Params, which returns the dictionary as a Java Map handle. A
 * managed caller of Params calls into Java and wraps the returned map.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/devices/CredentialsRequestExecutor", DoNotGenerateAcw = true)]
	public class CredentialsRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/devices/CredentialsRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CredentialsRequestExecutor); }
		}

		protected CredentialsRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) 
			: base (javaReference, transfer)
		{
		}

		static Delegate cb_params;
		static IntPtr id_params;

		static Delegate GetParamsHandler ()
		{
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.CredentialsRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.CredentialsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}

		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// id_params is zero until the first call resolves the method ID on class_ref.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			// The runtime-type check chooses the dispatch. An object that is exactly this binding
			// gets a virtual call. A managed subclass gets a nonvirtual call to the Java body, so
			// the call does not come back into the subclass's own Params override.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_params), JniHandleOwnership.TransferLocalRef);
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
		}
		
	}
}
