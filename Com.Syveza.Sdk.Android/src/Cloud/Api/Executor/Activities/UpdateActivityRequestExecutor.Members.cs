// Members of UpdateActivityRequestExecutor that UpdateActivityRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities {

	partial class UpdateActivityRequestExecutor {
		/// <summary>
		/// Binds the Java method `with` taking an Activity model. The third Register argument names
		/// the connector that supplies the callback used when Java calls this method on a managed
		/// subclass.
		/// </summary>
		[Register ("with", "(Lcom/syveza/sdk/android/common/model/Activity;)Lcom/syveza/sdk/android/cloud/api/executor/activities/UpdateActivityRequestExecutor;", "GetWith_Lcom_obrario_android_common_model_Activity_Handler")]
		public virtual unsafe UpdateActivityRequestExecutor With (Com.Syveza.Sdk.Android.Common.Model.Activity p0)
		{
			// The JNI method ID is looked up on class_ref once, the first time the field is zero,
			// and then reused by every later call.
			if (id_with_Lcom_obrario_android_common_model_Activity_ == IntPtr.Zero)
				id_with_Lcom_obrario_android_common_model_Activity_ = JNIEnv.GetMethodID (class_ref, "with", "(Lcom/syveza/sdk/android/common/model/Activity;)Lcom/syveza/sdk/android/cloud/api/executor/activities/UpdateActivityRequestExecutor;");
			try {
				// One stack slot holds the single argument and is freed on return, so the pointer
				// must not outlive this call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// When the runtime type is exactly the bound type, a virtual JNI call runs. For a
				// managed subclass the Java body is called nonvirtually on ThresholdClass;
				// otherwise Java would dispatch back into the C# override and recurse.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<UpdateActivityRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_with_Lcom_obrario_android_common_model_Activity_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<UpdateActivityRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "with", "(Lcom/syveza/sdk/android/common/model/Activity;)Lcom/syveza/sdk/android/cloud/api/executor/activities/UpdateActivityRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
