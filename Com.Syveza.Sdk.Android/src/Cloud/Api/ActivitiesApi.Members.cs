// Members of ActivitiesApi that ActivitiesApi.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	partial class ActivitiesApi {
		/// <summary>
		/// Calls Java create(Activity) on this object's Java peer and wraps the Java object it
		/// returns as a CreateActivityRequestExecutor. The Register attribute ties the managed
		/// method to that Java name and JNI signature. It also names the connector through which
		/// Java reaches a managed override of this virtual method.
		/// </summary>
		[Register ("create", "(Lcom/syveza/sdk/android/common/model/Activity;)Lcom/syveza/sdk/android/cloud/api/executor/activities/CreateActivityRequestExecutor;", "GetCreate_Lcom_obrario_android_common_model_Activity_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.CreateActivityRequestExecutor Create (global::Com.Syveza.Sdk.Android.Common.Model.Activity p0)
		{
			// The first call that finds the static field still zero resolves the method ID against
			// class_ref, and later calls reuse it. The field belongs to this exact signature,
			// because JNI identifies a method by its name and signature together.
			if (id_create_Lcom_obrario_android_common_model_Activity_ == IntPtr.Zero)
				id_create_Lcom_obrario_android_common_model_Activity_ = JNIEnv.GetMethodID (class_ref, "create", "(Lcom/syveza/sdk/android/common/model/Activity;)Lcom/syveza/sdk/android/cloud/api/executor/activities/CreateActivityRequestExecutor;");
			try {
				// One JValue slot per Java parameter. The block lives on the stack only for the
				// duration of this synchronous JNI call, which is all the call needs.
				JValue* __args = stackalloc JValue [1];
				// The Activity is already a Java object and goes in by its existing handle. No new
				// local reference is created, so the empty finally has nothing to release.
				__args [0] = new JValue (p0);
				// If the runtime type is exactly the bound type, a virtual call through the cached
				// ID is correct. A managed subclass has its own Java peer that overrides create
				// and would route the call back into managed code. So the else branch calls
				// ThresholdClass's implementation non-virtually, looking that method ID up on
				// every call instead of caching it. TransferLocalRef hands the returned local
				// reference to the wrapper, which then owns it.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.CreateActivityRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_create_Lcom_obrario_android_common_model_Activity_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.CreateActivityRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "create", "(Lcom/syveza/sdk/android/common/model/Activity;)Lcom/syveza/sdk/android/cloud/api/executor/activities/CreateActivityRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds Java delete(UUID) with the same steps as Create. The UUID is a Java object and is
		/// passed by handle, so again no local reference needs releasing.
		/// </summary>
		[Register ("delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/activities/DeleteActivityRequestExecutor;", "GetDelete_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.DeleteActivityRequestExecutor Delete (global::Java.Util.UUID p0)
		{
			if (id_delete_Ljava_util_UUID_ == IntPtr.Zero)
				id_delete_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/activities/DeleteActivityRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.DeleteActivityRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.DeleteActivityRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/activities/DeleteActivityRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds Java update(UUID) in the same way. If the Java method throws, the JNI call raises
		/// it as a managed exception before GetObject runs, and the empty finally leaves nothing
		/// behind.
		/// </summary>
		[Register ("update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/activities/UpdateActivityRequestExecutor;", "GetUpdate_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.UpdateActivityRequestExecutor Update (global::Java.Util.UUID p0)
		{
			if (id_update_Ljava_util_UUID_ == IntPtr.Zero)
				id_update_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/activities/UpdateActivityRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.UpdateActivityRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_update_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.UpdateActivityRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/activities/UpdateActivityRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
