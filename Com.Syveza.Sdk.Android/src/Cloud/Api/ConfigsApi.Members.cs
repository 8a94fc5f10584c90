// Members of ConfigsApi that Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	partial class ConfigsApi {
		/// <summary>
		/// Binds Java create(Config) with the same steps as ActivitiesApi.Create: the method ID is
		/// cached, the argument is passed by handle, and the call is virtual or non-virtual
		/// depending on the runtime type. The result is wrapped as a CreateConfigRequestExecutor.
		/// </summary>
		[Register ("create", "(Lcom/syveza/sdk/android/common/model/Config;)Lcom/syveza/sdk/android/cloud/api/executor/configs/CreateConfigRequestExecutor;", "GetCreate_Lcom_obrario_android_common_model_Config_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.CreateConfigRequestExecutor Create (global::Com.Syveza.Sdk.Android.Common.Model.Config p0)
		{
			if (id_create_Lcom_obrario_android_common_model_Config_ == IntPtr.Zero)
				id_create_Lcom_obrario_android_common_model_Config_ = JNIEnv.GetMethodID (class_ref, "create", "(Lcom/syveza/sdk/android/common/model/Config;)Lcom/syveza/sdk/android/cloud/api/executor/configs/CreateConfigRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.CreateConfigRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_create_Lcom_obrario_android_common_model_Config_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.CreateConfigRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "create", "(Lcom/syveza/sdk/android/common/model/Config;)Lcom/syveza/sdk/android/cloud/api/executor/configs/CreateConfigRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds the Java delete(String[]) overload. Because of params, Delete("a", "b") builds a
		/// two-element array. Delete() with no arguments builds an empty one, which reaches Java as
		/// a zero-length array rather than as null.
		/// </summary>
		[Register ("delete", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/configs/DeletePendingConfigsRequestExecutor;", "GetDelete_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.DeletePendingConfigsRequestExecutor Delete (params string[] p0)
		{
			// Java has two delete overloads here, so each has its own ID field; a lookup by name
			// alone could not tell them apart.
			if (id_delete_arrayLjava_lang_String_ == IntPtr.Zero)
				id_delete_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "delete", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/configs/DeletePendingConfigsRequestExecutor;");
			// NewArray creates a Java String[] local reference that holds the managed strings. It
			// is created before the try, so the finally only runs once that reference exists.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.DeletePendingConfigsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_delete_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.DeletePendingConfigsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "delete", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/configs/DeletePendingConfigsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copying back lets any element the Java side replaced show up in the caller's
				// array, and the reference is then released. Both steps sit under the null check
				// because CopyArray needs a managed array to fill.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Binds the Java delete(List) overload. Passing a List&lt;string&gt; selects it. Separate
		/// strings or a string[] select the params overload, because the identity conversion to
		/// string[] beats the conversion to IList&lt;string&gt;.
		/// </summary>
		[Register ("delete", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/configs/DeletePendingConfigsRequestExecutor;", "GetDelete_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.DeletePendingConfigsRequestExecutor Delete (global::System.Collections.Generic.IList<string> p0)
		{
			if (id_delete_Ljava_util_List_ == IntPtr.Zero)
				id_delete_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/configs/DeletePendingConfigsRequestExecutor;");
			// ToLocalJniHandle yields a java.util.List local reference for the managed list.
			// Unlike the array overload, nothing is copied back to the caller after the call.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.DeletePendingConfigsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.DeletePendingConfigsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "delete", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/configs/DeletePendingConfigsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The reference is released with no null check, and also when the Java call
				// throws, so calling this in a loop does not pile up JNI local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
