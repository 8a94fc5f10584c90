// Members of ManagersRequestExecutor that ManagersRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers {

	partial class ManagersRequestExecutor {
		/// <summary>
		/// Binds Java subordinatesOf(UUID). The Register entry ties this method to that JNI
		/// signature and to the connector that a managed subclass overriding it needs.
		/// </summary>
		[Register ("subordinatesOf", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;", "GetSubordinatesOf_Ljava_util_UUID_Handler")]
		public virtual unsafe ManagersRequestExecutor SubordinatesOf (Java.Util.UUID p0)
		{
			// The method ID is looked up on the first call only, then cached in the static field
			// for every later call.
			if (id_subordinatesOf_Ljava_util_UUID_ == IntPtr.Zero)
				id_subordinatesOf_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "subordinatesOf", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// When GetType() equals ThresholdType, a virtual Java call is made. A managed
				// subclass instead gets a nonvirtual call to this class's Java method, so calling
				// base from an override does not loop back into the override.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ManagersRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_subordinatesOf_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ManagersRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "subordinatesOf", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
