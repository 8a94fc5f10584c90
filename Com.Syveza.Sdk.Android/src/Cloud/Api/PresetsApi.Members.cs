// Members of PresetsApi that PresetsApi.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	partial class PresetsApi {
		/// <summary>
		/// fetch here is keyed by a string rather than the UUID that ManagersApi uses, so the
		/// argument first goes through a Java string.
		/// </summary>
		[Register ("fetch", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/presets/PresetsRequestExecutor;", "GetFetch_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Presets.PresetsRequestExecutor Fetch (string p0)
		{
			if (id_fetch_Ljava_lang_String_ == IntPtr.Zero)
				id_fetch_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fetch", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/presets/PresetsRequestExecutor;");
			// A null p0 yields IntPtr.Zero from NewString and reaches fetch as a Java null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// A virtual call is used for an exact PresetsApi, and a nonvirtual call through
				// ThresholdClass for a .NET subclass.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Presets.PresetsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fetch_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Presets.PresetsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetch", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/presets/PresetsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The temporary Java string is released on every path, including a Java exception
				// from fetch. The returned executor is a separate reference and is not affected.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
