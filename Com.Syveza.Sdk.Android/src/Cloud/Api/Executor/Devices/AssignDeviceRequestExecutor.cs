/*
 * Binds a Java request executor so that Java calls to params(), toManager and toVenue reach the
 * managed overrides; toManager and toVenue each take a java.util.UUID and return a
 * DevicesBaseRequestExecutor. Each method has a lazily built callback delegate and an n_ method
 * that wraps the native handles, calls the managed member, and converts the result back into a
 * local JNI handle. Params also works in the managed-to-Java direction: it picks a virtual or
 * nonvirtual JNI call depending on whether the object is this exact binding type.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/devices/AssignDeviceRequestExecutor", DoNotGenerateAcw = true)]
	public partial class AssignDeviceRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/devices/AssignDeviceRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AssignDeviceRequestExecutor); }
		}

		/// <summary>
		/// Used when an existing Java executor is wrapped; transfer states whether the wrapper now
		/// owns javaReference.
		/// </summary>
		protected AssignDeviceRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) 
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
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}

		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// Looks up the params method ID once and caches it in id_params for later calls.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			// A virtual call is safe only when the object is exactly this binding type. A managed
			// subclass instead gets the nonvirtual call, which runs the Java params() directly and
			// keeps an overriding subclass from re-entering itself.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_params), JniHandleOwnership.TransferLocalRef);
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Callback caches for the two UUID-taking methods; each is filled by its handler method
		/// the first time that handler runs.
		/// </summary>
		static Delegate cb_toManager_Ljava_util_UUID_;
		static IntPtr id_toManager_Ljava_util_UUID_;
		static Delegate cb_toVenue_Ljava_util_UUID_;
		static IntPtr id_toVenue_Ljava_util_UUID_;

		static Delegate GetToManager_Ljava_util_UUID_Handler ()
		{
			if (cb_toManager_Ljava_util_UUID_ == null)
				cb_toManager_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ToManager_Ljava_util_UUID_);
			return cb_toManager_Ljava_util_UUID_;
		}

		static IntPtr n_ToManager_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The UUID is wrapped with DoNotTransfer because the Java caller still owns that
			// reference.
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesBaseRequestExecutor __ret = __this.ToManager (p0);
			// The executor returned by ToManager becomes a new local reference, and that reference
			// is what the JNI caller receives.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		static Delegate GetToVenue_Ljava_util_UUID_Handler ()
		{
			if (cb_toVenue_Ljava_util_UUID_ == null)
				cb_toVenue_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ToVenue_Ljava_util_UUID_);
			return cb_toVenue_Ljava_util_UUID_;
		}

		static IntPtr n_ToVenue_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same conversion as the toManager path; only the managed method called differs.
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesBaseRequestExecutor __ret = __this.ToVenue (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
	}
}
