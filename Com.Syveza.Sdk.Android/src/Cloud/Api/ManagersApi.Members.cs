// Members of ManagersApi that ManagersApi.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	partial class ManagersApi {
		/// <summary>
		/// Register ties Create to the Java method create, which takes a Manager and returns a
		/// ManagersWithBodyRequestExecutor. The signature string must match the Java method
		/// exactly. The third string names the handler getter used when Java calls into a .NET
		/// override.
		/// </summary>
		[Register ("create", "(Lcom/syveza/sdk/android/common/model/Manager;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersWithBodyRequestExecutor;", "GetCreate_Lcom_obrario_android_common_model_Manager_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersWithBodyRequestExecutor Create (global::Com.Syveza.Sdk.Android.Common.Model.Manager p0)
		{
			// The method ID is resolved against class_ref on the first call and kept in the field,
			// so later calls skip the lookup; IntPtr.Zero means it has not been resolved yet.
			if (id_create_Lcom_obrario_android_common_model_Manager_ == IntPtr.Zero)
				id_create_Lcom_obrario_android_common_model_Manager_ = JNIEnv.GetMethodID (class_ref, "create", "(Lcom/syveza/sdk/android/common/model/Manager;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersWithBodyRequestExecutor;");
			try {
				// A single stack-allocated JValue holds the one argument and is gone when the
				// method returns, so the finally block has nothing to release.
				JValue* __args = stackalloc JValue [1];
				// The slot takes p0's Java handle; a null p0 reaches create as a Java null.
				__args [0] = new JValue (p0);
				// An exact ThresholdType match means a plain binding object, so a virtual JNI call
				// lets Java choose the implementation. For a .NET subclass, the nonvirtual call on
				// ThresholdClass runs the Java method itself, so a subclass override that calls
				// base does not loop back into itself. That branch looks its method ID up again on
				// every call.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersWithBodyRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_create_Lcom_obrario_android_common_model_Manager_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersWithBodyRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "create", "(Lcom/syveza/sdk/android/common/model/Manager;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersWithBodyRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delete takes a UUID and returns the plain ManagersRequestExecutor, whereas Create and
		/// Update return the with-body type.
		/// </summary>
		[Register ("delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;", "GetDelete_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor Delete (global::Java.Util.UUID p0)
		{
			if (id_delete_Ljava_util_UUID_ == IntPtr.Zero)
				id_delete_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// GetObject with TransferLocalRef takes over the local reference Java returned,
				// releases it and hands back the managed wrapper; a null result comes back as
				// null.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Fetch has Delete's shape, UUID in and ManagersRequestExecutor out, but keeps its own
		/// cached method ID because the Java method name differs.
		/// </summary>
		[Register ("fetch", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;", "GetFetch_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor Fetch (global::Java.Util.UUID p0)
		{
			if (id_fetch_Ljava_util_UUID_ == IntPtr.Zero)
				id_fetch_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "fetch", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fetch_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetch", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Update takes only the UUID yet returns the with-body executor, like Create, which takes
		/// the Manager itself instead of an ID.
		/// </summary>
		[Register ("update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersWithBodyRequestExecutor;", "GetUpdate_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersWithBodyRequestExecutor Update (global::Java.Util.UUID p0)
		{
			if (id_update_Ljava_util_UUID_ == IntPtr.Zero)
				id_update_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersWithBodyRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same dispatch rule as Create: a virtual call for the exact binding type, and a
				// nonvirtual call through ThresholdClass for a subclass.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersWithBodyRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_update_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersWithBodyRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersWithBodyRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
