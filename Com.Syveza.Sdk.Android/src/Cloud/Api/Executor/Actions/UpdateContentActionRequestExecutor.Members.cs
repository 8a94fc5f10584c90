// Members of UpdateContentActionRequestExecutor that ObraRio.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions {

	partial class UpdateContentActionRequestExecutor {
		/// <summary>
		/// Binds Java withMediaFile(File) on UpdateContentActionRequestExecutor; the connector
		/// handler named here lets a Java call reach a managed override.
		/// </summary>
		[Register ("withMediaFile", "(Ljava/io/File;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor;", "GetWithMediaFile_Ljava_io_File_Handler")]
		public virtual unsafe UpdateContentActionRequestExecutor WithMediaFile (global::Java.IO.File p0)
		{
			// The static method ID is resolved against class_ref on the first call and reused
			// afterwards.
			if (id_withMediaFile_Ljava_io_File_ == IntPtr.Zero)
				id_withMediaFile_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "withMediaFile", "(Ljava/io/File;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor;");
			// The File is passed through its existing handle, so no local reference is made and
			// the finally block is empty.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A runtime type equal to ThresholdType means there is no managed subclass, so a
				// virtual call is fine; otherwise the nonvirtual call on ThresholdClass reaches
				// the Java implementation without looping back into the override. The local
				// reference of the result is transferred to GetObject.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<UpdateContentActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withMediaFile_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<UpdateContentActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withMediaFile", "(Ljava/io/File;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds Java withProximity(Proximity) in the same way as withMediaFile: one object
		/// argument, and the same executor type returned.
		/// </summary>
		[Register ("withProximity", "(Lcom/syveza/sdk/android/common/Proximity;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor;", "GetWithProximity_Lcom_obrario_android_common_Proximity_Handler")]
		public virtual unsafe UpdateContentActionRequestExecutor WithProximity (global::Com.Syveza.Sdk.Android.Common.Proximity p0)
		{
			// Same lazy lookup, keyed by this method's own signature.
			if (id_withProximity_Lcom_obrario_android_common_Proximity_ == IntPtr.Zero)
				id_withProximity_Lcom_obrario_android_common_Proximity_ = JNIEnv.GetMethodID (class_ref, "withProximity", "(Lcom/syveza/sdk/android/common/Proximity;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor;");
			// No cleanup is needed, since the Proximity handle belongs to its wrapper and not to
			// this call.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The nonvirtual branch looks up its method ID on ThresholdClass on every call
				// instead of using the cached field.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<UpdateContentActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withProximity_Lcom_obrario_android_common_Proximity_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<UpdateContentActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withProximity", "(Lcom/syveza/sdk/android/common/Proximity;)Lcom/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
