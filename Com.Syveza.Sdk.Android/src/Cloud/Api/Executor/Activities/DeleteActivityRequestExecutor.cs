/*
 * Exposes a Java class's params() method to managed code and lets Java call back into a managed
 * Params override. Managed calls go through Params, which caches the class handle and method ID
 * and returns the Java map as a string dictionary. Java calls go through the delegate from
 * GetParamsHandler, which wraps n_Params: it finds the managed peer, runs Params and hands the
 * result back as a local JNI handle.
 */
#pragma warning disable 1591

using System;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities
{
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/activities/DeleteActivityRequestExecutor", DoNotGenerateAcw=true)]
	public class DeleteActivityRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {

		internal static new System.IntPtr java_class_handle;
		internal static new System.IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass store the handle there, so later
				// reads reuse it.
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/activities/DeleteActivityRequestExecutor", ref java_class_handle);
			}
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DeleteActivityRequestExecutor); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the wrapper whether it now owns the
		/// reference.
		/// </summary>
		protected DeleteActivityRequestExecutor (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static System.Delegate cb_params;
		static System.IntPtr id_params;
			
		static System.Delegate GetParamsHandler ()
		{
			// The delegate is built on first request and cached, so every later request returns
			// the same instance.
			if (cb_params == null)
				cb_params = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((System.Delegate) (System.Func<System.IntPtr, System.IntPtr, System.IntPtr>) n_Params);
			return cb_params;
		}

		static global::System.IntPtr n_Params (System.IntPtr jnienv, System.IntPtr native__this)
		{
			// DoNotTransfer, because the JNI caller still owns native__this.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.DeleteActivityRequestExecutor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}

		[global::Android.Runtime.RegisterAttribute ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// The method ID is looked up once and kept in id_params.
			if (id_params == IntPtr.Zero)
				id_params = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// An exact type match uses a plain virtual call. A managed subclass gets a
				// nonvirtual call on ThresholdClass, so the Java class's own params() runs instead
				// of dispatching back into the override. That branch looks up the method ID on
				// every call. TransferLocalRef hands the returned local reference to the
				// dictionary wrapper.
				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_params), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
#pragma warning restore 1591
