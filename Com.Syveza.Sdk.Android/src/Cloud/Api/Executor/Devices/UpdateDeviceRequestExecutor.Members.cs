// Members of UpdateDeviceRequestExecutor that UpdateDeviceRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Com.Syveza.Sdk.Android.Common.Model;
using Com.Syveza.Sdk.Android.Common.Util;
using Com.Syveza.Sdk.Android.Cloud.Api;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {

	partial class UpdateDeviceRequestExecutor {
		/// <summary>
		/// Binds force, which takes a Java boolean and returns an UpdateDeviceRequestExecutor.
		/// </summary>
		[Register ("force", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor;", "GetForce_ZHandler")]
		public virtual unsafe UpdateDeviceRequestExecutor Force (bool p0)
		{
			// The method ID is looked up from class_ref only while the field is zero, then reused
			// by every later call.
			if (id_force_Z == IntPtr.Zero)
				id_force_Z = JNIEnv.GetMethodID (class_ref, "force", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// With an exact runtime type, the call goes virtually through the cached ID. A
				// managed subclass of UpdateDeviceRequestExecutor instead calls Java's force
				// nonvirtually on ThresholdClass, which avoids re-entering a managed override, and
				// that branch looks up the ID on each call. The returned local reference is handed
				// to GetObject, which owns and wraps it.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<UpdateDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_force_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<UpdateDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "force", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds with, which takes a Java Device object and returns the executor.
		/// </summary>
		[Register ("with", "(Lcom/syveza/sdk/android/common/model/Device;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor;", "GetWith_Lcom_obrario_android_common_model_Device_Handler")]
		public virtual unsafe UpdateDeviceRequestExecutor With (Com.Syveza.Sdk.Android.Common.Model.Device p0)
		{
			if (id_with_Lcom_obrario_android_common_model_Device_ == IntPtr.Zero)
				id_with_Lcom_obrario_android_common_model_Device_ = JNIEnv.GetMethodID (class_ref, "with", "(Lcom/syveza/sdk/android/common/model/Device;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				// p0's own Java handle goes into the slot, so no new reference is created and the
				// finally releases nothing. The dispatch below follows the same exact-type or
				// subclass split as force.
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<UpdateDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_with_Lcom_obrario_android_common_model_Device_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<UpdateDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "with", "(Lcom/syveza/sdk/android/common/model/Device;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
