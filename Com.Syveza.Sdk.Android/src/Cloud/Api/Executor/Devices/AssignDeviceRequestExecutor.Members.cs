// Members of AssignDeviceRequestExecutor that AssignDeviceRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {

	partial class AssignDeviceRequestExecutor {
		/// <summary>
		/// Binds `toManager(UUID)`. The Java method returns DevicesBaseRequestExecutor, so callers
		/// get that base type and need a cast to reach AssignDeviceRequestExecutor members.
		/// </summary>
		[Register ("toManager", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesBaseRequestExecutor;", "GetToManager_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesBaseRequestExecutor ToManager (global::Java.Util.UUID p0)
		{
			// The method ID is looked up once against class_ref and cached in the field.
			if (id_toManager_Ljava_util_UUID_ == IntPtr.Zero)
				id_toManager_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "toManager", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesBaseRequestExecutor;");
			// p0 is an existing Java object, so there is nothing to release in the finally block.
			try {
				// One-slot stack argument buffer holding the UUID's JNI handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Exact bound type: a virtual call through the cached ID. Managed subclass: a
				// nonvirtual call on ThresholdClass with a fresh ID lookup, so Java does not
				// dispatch back into a C# override.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesBaseRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_toManager_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesBaseRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toManager", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesBaseRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds `toVenue(UUID)`, built the same way as ToManager but with its own cached method
		/// ID.
		/// </summary>
		[Register ("toVenue", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesBaseRequestExecutor;", "GetToVenue_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesBaseRequestExecutor ToVenue (global::Java.Util.UUID p0)
		{
			// A distinct cache field for toVenue, because method IDs are per name and signature.
			if (id_toVenue_Ljava_util_UUID_ == IntPtr.Zero)
				id_toVenue_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "toVenue", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesBaseRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The wrapper that GetObject creates owns the returned local reference, through
				// TransferLocalRef.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesBaseRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_toVenue_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesBaseRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toVenue", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesBaseRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
