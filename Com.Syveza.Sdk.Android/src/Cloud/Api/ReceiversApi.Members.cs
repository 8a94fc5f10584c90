// Members of ReceiversApi that ReceiversApi.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	partial class ReceiversApi {
		/// <summary>
		/// Unlike in ManagersApi and PlacesApi, create here returns the same
		/// ReceiversRequestExecutor type as delete and update.
		/// </summary>
		[Register ("create", "(Lcom/syveza/sdk/android/common/model/Receiver;)Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;", "GetCreate_Lcom_obrario_android_common_model_Receiver_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor Create (global::Com.Syveza.Sdk.Android.Common.Model.Receiver p0)
		{
			// The method ID is resolved against class_ref on first use and reused while the field
			// is non-zero.
			if (id_create_Lcom_obrario_android_common_model_Receiver_ == IntPtr.Zero)
				id_create_Lcom_obrario_android_common_model_Receiver_ = JNIEnv.GetMethodID (class_ref, "create", "(Lcom/syveza/sdk/android/common/model/Receiver;)Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;");
			// The finally block is empty because nothing outside the stack is allocated for the
			// call.
			try {
				// The single argument sits in one stack-allocated JValue; a null p0 becomes a Java
				// null.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The exact binding type gets a virtual JNI call. A .NET subclass gets a
				// nonvirtual call on ThresholdClass, whose method ID is looked up on every call,
				// so an override calling base reaches the Java code instead of itself.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_create_Lcom_obrario_android_common_model_Receiver_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "create", "(Lcom/syveza/sdk/android/common/model/Receiver;)Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delete follows Create's pattern but is keyed by java.util.UUID. Its method ID field is
		/// separate from Update's even though both signatures take a UUID, because the Java method
		/// names differ.
		/// </summary>
		[Register ("delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;", "GetDelete_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor Delete (global::Java.Util.UUID p0)
		{
			if (id_delete_Ljava_util_UUID_ == IntPtr.Zero)
				id_delete_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// TransferLocalRef hands ownership of Java's returned local reference to
				// GetObject, which releases it after wrapping; a null result gives null.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Update takes only a UUID, with no Receiver argument, and returns the same executor type
		/// as Create and Delete.
		/// </summary>
		[Register ("update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;", "GetUpdate_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor Update (global::Java.Util.UUID p0)
		{
			if (id_update_Ljava_util_UUID_ == IntPtr.Zero)
				id_update_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same exact-type dispatch rule as Create and Delete.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_update_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
