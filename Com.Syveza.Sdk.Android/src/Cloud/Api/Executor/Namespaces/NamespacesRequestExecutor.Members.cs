// Members of NamespacesRequestExecutor that NamespacesRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using System;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Namespaces {

	partial class NamespacesRequestExecutor {
		/// <summary>
		/// Binds Java mappedBy(String) and returns whatever executor Java hands back, wrapped as a
		/// NamespacesRequestExecutor.
		/// </summary>
		[Register ("mappedBy", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/namespaces/NamespacesRequestExecutor;", "GetMappedBy_Ljava_lang_String_Handler")]
		public virtual unsafe NamespacesRequestExecutor MappedBy (string p0)
		{
			// The ID is resolved once and reused; only the nonvirtual branch below looks it up
			// again on each call.
			if (id_mappedBy_Ljava_lang_String_ == IntPtr.Zero)
				id_mappedBy_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "mappedBy", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/namespaces/NamespacesRequestExecutor;");
			// The string becomes a new Java string local reference before the try, so the finally
			// block always has that handle to delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same dispatch rule as the other bindings: a virtual call when the type matches
				// ThresholdType, otherwise a nonvirtual call to ThresholdClass.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<NamespacesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_mappedBy_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<NamespacesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "mappedBy", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/namespaces/NamespacesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the Java string whether the call returns or throws; without this, every
				// call would leave one more local reference alive in the current JNI frame.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
