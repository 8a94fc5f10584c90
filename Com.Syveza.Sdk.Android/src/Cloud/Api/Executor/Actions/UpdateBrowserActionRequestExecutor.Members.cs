// Members of UpdateBrowserActionRequestExecutor that ObraRio.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions {

	partial class UpdateBrowserActionRequestExecutor {
		/// <summary>
		/// Binds Java withProximity on UpdateBrowserActionRequestExecutor; the return type in the
		/// signature is this class, so the result is wrapped as UpdateBrowserActionRequestExecutor.
		/// </summary>
		[Register ("withProximity", "(Lcom/syveza/sdk/android/common/Proximity;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor;", "GetWithProximity_Lcom_obrario_android_common_Proximity_Handler")]
		public virtual unsafe UpdateBrowserActionRequestExecutor WithProximity (global::Com.Syveza.Sdk.Android.Common.Proximity p0)
		{
			// The method ID field is a static of this partial class, shared by all instances and
			// looked up once, on the first call, through class_ref.
			if (id_withProximity_Lcom_obrario_android_common_Proximity_ == IntPtr.Zero)
				id_withProximity_Lcom_obrario_android_common_Proximity_ = JNIEnv.GetMethodID (class_ref, "withProximity", "(Lcom/syveza/sdk/android/common/Proximity;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The exact bound type calls virtually; a managed subclass gets a nonvirtual call
				// on ThresholdClass so its own override is not re-entered. GetObject takes
				// ownership of the returned local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<UpdateBrowserActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withProximity_Lcom_obrario_android_common_Proximity_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<UpdateBrowserActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withProximity", "(Lcom/syveza/sdk/android/common/Proximity;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds Java withUrl(String) and returns the executor that the Java method returns.
		/// </summary>
		[Register ("withUrl", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor;", "GetWithUrl_Ljava_lang_String_Handler")]
		public virtual unsafe UpdateBrowserActionRequestExecutor WithUrl (string p0)
		{
			if (id_withUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_withUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withUrl", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor;");
			// NewString creates a Java string from p0 as a local reference, which the finally
			// block releases whether the call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same virtual-or-nonvirtual choice as in WithProximity, with the new string as
				// the only argument.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<UpdateBrowserActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withUrl_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<UpdateBrowserActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withUrl", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Without this delete, the local reference would stay alive until control returns
				// to Java, and repeated calls could fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
