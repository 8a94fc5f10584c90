/*
 * Wraps a Java class so managed code can call its params() method, and routes Java calls to
 * params() and with(Activity) into managed overrides. Params caches the class handle and method
 * ID, then converts the returned Java map into a string dictionary. Each callback path pairs a
 * handler getter, which builds one delegate and caches it in a static field, with an n_ method.
 * The n_ method resolves managed peers without taking ownership and converts the result into a
 * local JNI handle for the Java caller.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities
{
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/activities/UpdateActivityRequestExecutor", DoNotGenerateAcw=true)]
	public partial class UpdateActivityRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {

		internal static new System.IntPtr java_class_handle;
		internal static new System.IntPtr class_ref {
			get {
				// FindClass fills java_class_handle through the ref argument, so the class is
				// resolved once and then reused.
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/activities/UpdateActivityRequestExecutor", ref java_class_handle);
			}
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UpdateActivityRequestExecutor); }
		}

		/// <summary>
		/// Builds the managed wrapper around an existing Java reference. transfer decides who
		/// releases it.
		/// </summary>
		protected UpdateActivityRequestExecutor (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static System.Delegate cb_params;
		static System.IntPtr id_params;
			
		static System.Delegate GetParamsHandler ()
		{
			// The delegate is created once, on first request, and reused after that.
			if (cb_params == null)
				cb_params = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((System.Delegate) (System.Func<System.IntPtr, System.IntPtr, System.IntPtr>) n_Params);
			return cb_params;
		}

		static global::System.IntPtr n_Params (System.IntPtr jnienv, System.IntPtr native__this)
		{
			// The native object stays owned by the Java caller, hence DoNotTransfer.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.UpdateActivityRequestExecutor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}

		[global::Android.Runtime.RegisterAttribute ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// id_params starts as IntPtr.Zero and is filled on the first call.
			if (id_params == IntPtr.Zero)
				id_params = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// A subclass type takes the nonvirtual branch, which calls the Java params() of
				// ThresholdClass directly rather than re-entering a managed override. Its method
				// ID is fetched again on each such call.
				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_params), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static cache for the with(Activity) callback delegate, plus a field for its method ID.
		/// </summary>
		static Delegate cb_with_Lcom_obrario_android_common_model_Activity_;
		static IntPtr id_with_Lcom_obrario_android_common_model_Activity_;
#pragma warning disable 0169
		static Delegate GetWith_Lcom_obrario_android_common_model_Activity_Handler ()
		{
			// The Func shape takes the JNI environment, the receiver and the Activity argument,
			// all as IntPtr, and returns an IntPtr result.
			if (cb_with_Lcom_obrario_android_common_model_Activity_ == null)
				cb_with_Lcom_obrario_android_common_model_Activity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_With_Lcom_obrario_android_common_model_Activity_);
			return cb_with_Lcom_obrario_android_common_model_Activity_;
		}

		static IntPtr n_With_Lcom_obrario_android_common_model_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.UpdateActivityRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This lookup passes only the handle, not jnienv. DoNotTransfer leaves ownership of
			// the argument with Java.
			var p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The object that With returns goes back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.With (p0));
			return __ret;
		}
#pragma warning restore 0169
	}
}
#pragma warning restore 1591
