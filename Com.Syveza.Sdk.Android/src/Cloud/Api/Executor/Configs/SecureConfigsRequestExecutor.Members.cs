// Members of SecureConfigsRequestExecutor that SecureConfigsRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs {

	partial class SecureConfigsRequestExecutor {
		/// <summary>
		/// Binds `withIds(String[])` on SecureConfigsRequestExecutor. The Java signature returns
		/// BaseRequestExecutor, so the result must be cast to reach subclass members.
		/// </summary>
		[Register ("withIds", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/BaseRequestExecutor;", "GetWithIds_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor WithIds (params string[] p0)
		{
			// Looked up once on class_ref; a zero field marks an ID not yet resolved.
			if (id_withIds_arrayLjava_lang_String_ == IntPtr.Zero)
				id_withIds_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withIds", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/BaseRequestExecutor;");
			// Builds a Java String[] local reference copied from p0. A call with no ids gives a
			// zero-length array.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Exact-type test: the bound type dispatches virtually, while managed subclasses
				// call ThresholdClass nonvirtually with a freshly resolved ID to avoid re-entering
				// a C# override.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withIds_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withIds", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/BaseRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Guarded because a null p0 produced no Java array.
				if (p0 != null) {
					// Writes the Java array's current elements into p0, then the local reference
					// is freed.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// java.util.List form of withIds, returning the same base executor type.
		/// </summary>
		[Register ("withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/BaseRequestExecutor;", "GetWithIds_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor WithIds (global::System.Collections.Generic.IList<string> p0)
		{
			// Has its own cache field, because this overload has a different JNI signature.
			if (id_withIds_Ljava_util_List_ == IntPtr.Zero)
				id_withIds_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/BaseRequestExecutor;");
			// Converts p0 into a java.util.List local reference.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// GetObject takes ownership of the returned reference through TransferLocalRef.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withIds_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/BaseRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the list reference; unlike the array form, there is no copy-back.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
