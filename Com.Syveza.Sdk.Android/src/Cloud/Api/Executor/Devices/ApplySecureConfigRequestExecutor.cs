/*
 * Binds the Java params() method, which returns a string-to-string map, to a managed Params
 * override, with calls possible in both directions. A call from Java enters through n_Params,
 * which wraps the native instance, runs Params, and turns the dictionary back into a Java Map
 * handle. A managed call to Params goes out through JNI and wraps the returned Map as a
 * dictionary.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/devices/ApplySecureConfigRequestExecutor", DoNotGenerateAcw = true)]
	public class ApplySecureConfigRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/devices/ApplySecureConfigRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ApplySecureConfigRequestExecutor); }
		}

		protected ApplySecureConfigRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) 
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
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ApplySecureConfigRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ApplySecureConfigRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}

		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// The method ID is looked up on the first call only and then kept in id_params.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			// For an object whose runtime type is exactly this binding, a normal virtual call is
			// made. For a managed subclass, the nonvirtual call runs the Java implementation on
			// ThresholdClass directly, so a subclass that calls base Params does not come back
			// into its own override through n_Params.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_params), JniHandleOwnership.TransferLocalRef);
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
		}
		
	}
}
