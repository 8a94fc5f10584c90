// Members of ActionsApi that ActionsApi.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	partial class ActionsApi {
		/// <summary>
		/// Binds to Java delete(UUID), which returns a DeleteActionRequestExecutor. The managed
		/// side only forwards the UUID and wraps the executor that Java returns.
		/// </summary>
		[Register ("delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/actions/DeleteActionRequestExecutor;", "GetDelete_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.DeleteActionRequestExecutor Delete (global::Java.Util.UUID p0)
		{
			// Resolved from class_ref on the first call and reused afterwards.
			if (id_delete_Ljava_util_UUID_ == IntPtr.Zero)
				id_delete_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/actions/DeleteActionRequestExecutor;");
			try {
				// One slot for the UUID, passed as its Java handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// On an exact ActionsApi the call is virtual; on a managed subclass it is
				// nonvirtual against ThresholdClass, whose method ID is looked up every time. In
				// both branches TransferLocalRef gives the returned executor's local reference to
				// the new wrapper.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.DeleteActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.DeleteActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/actions/DeleteActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds fileOf(UUID). Its Java return type is the general RequestExecutor rather than an
		/// action-specific executor.
		/// </summary>
		[Register ("fileOf", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/RequestExecutor;", "GetFileOf_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor FileOf (global::Java.Util.UUID p0)
		{
			// Cached separately from delete's ID: all four methods here share the (UUID) parameter
			// list but differ in name and return type, so each has its own method ID.
			if (id_fileOf_Ljava_util_UUID_ == IntPtr.Zero)
				id_fileOf_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "fileOf", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/RequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same dispatch choice as Delete; only the method name, signature and wrapper type
				// differ.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fileOf_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fileOf", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/RequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds updateBrowserAction(UUID), which returns an UpdateBrowserActionRequestExecutor.
		/// </summary>
		[Register ("updateBrowserAction", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor;", "GetUpdateBrowserAction_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor UpdateBrowserAction (global::Java.Util.UUID p0)
		{
			// Looked up once, then reused from its own static field.
			if (id_updateBrowserAction_Ljava_util_UUID_ == IntPtr.Zero)
				id_updateBrowserAction_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "updateBrowserAction", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// For a subclass of ActionsApi, GetType() differs from ThresholdType, so the else
				// branch calls ActionsApi's Java updateBrowserAction directly instead of any Java
				// override.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_updateBrowserAction_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateBrowserAction", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds updateContentAction(UUID), which returns an UpdateContentActionRequestExecutor, in
		/// the same shape as UpdateBrowserAction.
		/// </summary>
		[Register ("updateContentAction", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor;", "GetUpdateContentAction_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor UpdateContentAction (global::Java.Util.UUID p0)
		{
			// Cached independently of the browser-action ID even though both take one UUID.
			if (id_updateContentAction_Ljava_util_UUID_ == IntPtr.Zero)
				id_updateContentAction_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "updateContentAction", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The signature string in the nonvirtual branch must match the one cached above,
				// or GetMethodID resolves a different or missing method.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_updateContentAction_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateContentAction", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
