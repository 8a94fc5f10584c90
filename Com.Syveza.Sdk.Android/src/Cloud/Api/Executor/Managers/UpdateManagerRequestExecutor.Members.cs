// Members of UpdateManagerRequestExecutor that UpdateManagerRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers {

	partial class UpdateManagerRequestExecutor {
		/// <summary>
		/// Binds Java with(Manager) and wraps the Java result as an UpdateManagerRequestExecutor.
		/// The connector string in the attribute must match a handler method of exactly that name.
		/// </summary>
		[Register ("with", "(Lcom/syveza/sdk/android/common/model/Manager;)Lcom/syveza/sdk/android/cloud/api/executor/managers/UpdateManagerRequestExecutor;", "GetWith_Lcom_obrario_android_common_model_Manager_Handler")]
		public virtual unsafe UpdateManagerRequestExecutor With (Com.Syveza.Sdk.Android.Common.Model.Manager p0)
		{
			// Caches the JNI method ID, so GetMethodID runs only while the field is still zero.
			if (id_with_Lcom_obrario_android_common_model_Manager_ == IntPtr.Zero)
				id_with_Lcom_obrario_android_common_model_Manager_ = JNIEnv.GetMethodID (class_ref, "with", "(Lcom/syveza/sdk/android/common/model/Manager;)Lcom/syveza/sdk/android/cloud/api/executor/managers/UpdateManagerRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The Manager is passed by its Java handle in a one-slot argument array on the
				// stack.
				__args [0] = new JValue (p0);
				// For a subclass, the else branch fetches the method ID again on every call and
				// invokes it nonvirtually against ThresholdClass. TransferLocalRef lets the
				// returned wrapper take over the local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<UpdateManagerRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_with_Lcom_obrario_android_common_model_Manager_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<UpdateManagerRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "with", "(Lcom/syveza/sdk/android/common/model/Manager;)Lcom/syveza/sdk/android/cloud/api/executor/managers/UpdateManagerRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
