// Members of ConfigsRequestExecutor that ConfigsRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using System.Collections.Generic;
using Android.Runtime;
using JActivity = Android.App.Activity;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs {

	partial class ConfigsRequestExecutor {
		/// <summary>
		/// Binds Java `profile(DeviceProfile)`. The return value is whatever executor Java gives
		/// back, wrapped by GetObject, which lets calls chain, such as Profile(p).Type(t).
		/// </summary>
		[Register ("profile", "(Lcom/syveza/sdk/android/common/profile/DeviceProfile;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;", "GetProfile_Lcom_obrario_android_common_profile_DeviceProfile_Handler")]
		public virtual unsafe ConfigsRequestExecutor Profile (global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile p0)
		{
			// The method ID is cached on first use. A zero field means it has not been resolved
			// yet.
			if (id_profile_Lcom_obrario_android_common_profile_DeviceProfile_ == IntPtr.Zero)
				id_profile_Lcom_obrario_android_common_profile_DeviceProfile_ = JNIEnv.GetMethodID (class_ref, "profile", "(Lcom/syveza/sdk/android/common/profile/DeviceProfile;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;");
			// The try/finally keeps cleanup in one place, but here the argument is a plain object
			// handle with nothing to free.
			try {
				// A stack buffer of one JValue, freed when the method returns, so the pointer must
				// not outlive the call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A bound-type instance takes the virtual path. A managed subclass gets a
				// nonvirtual call to ThresholdClass's implementation, which stops a C# override
				// that calls base from looping through Java back into itself.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ConfigsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_profile_Lcom_obrario_android_common_profile_DeviceProfile_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ConfigsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "profile", "(Lcom/syveza/sdk/android/common/profile/DeviceProfile;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds Java `type(DeviceType)`, passing the DeviceType by its handle and returning the
		/// executor that Java gives back.
		/// </summary>
		[Register ("type", "(Lcom/syveza/sdk/android/common/model/DeviceType;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;", "GetType_Lcom_obrario_android_common_model_DeviceType_Handler")]
		public virtual unsafe ConfigsRequestExecutor Type (global::Com.Syveza.Sdk.Android.Common.Model.DeviceType p0)
		{
			// Each overload needs its own cached ID, because the JNI signature is part of the
			// lookup.
			if (id_type_Lcom_obrario_android_common_model_DeviceType_ == IntPtr.Zero)
				id_type_Lcom_obrario_android_common_model_DeviceType_ = JNIEnv.GetMethodID (class_ref, "type", "(Lcom/syveza/sdk/android/common/model/DeviceType;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same exact-type dispatch as Profile, choosing between a virtual and a nonvirtual
				// call.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ConfigsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_type_Lcom_obrario_android_common_model_DeviceType_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ConfigsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "type", "(Lcom/syveza/sdk/android/common/model/DeviceType;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds `withIds(String[])`. Calling WithIds() with no arguments sends a zero-length Java
		/// array.
		/// </summary>
		[Register ("withIds", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;", "GetWithIds_arrayLjava_lang_String_Handler")]
		public virtual unsafe ConfigsRequestExecutor WithIds (params string[] p0)
		{
			// Resolved against class_ref once and stored; later calls reuse the stored ID.
			if (id_withIds_arrayLjava_lang_String_ == IntPtr.Zero)
				id_withIds_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withIds", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;");
			// Builds a Java String[] copy of p0 as a local reference; for three ids the Java array
			// has length 3.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The returned local reference passes to the wrapper that GetObject creates,
				// through TransferLocalRef.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ConfigsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withIds_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ConfigsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withIds", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only a non-null p0 yields a Java array, so copy-back and release are skipped
				// otherwise.
				if (p0 != null) {
					// Copies the Java elements back into p0 so that changes made in Java are
					// visible. This must run before DeleteLocalRef.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// List overload of `withIds`, bound to the java.util.List signature.
		/// </summary>
		[Register ("withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;", "GetWithIds_Ljava_util_List_Handler")]
		public virtual unsafe ConfigsRequestExecutor WithIds (IList<string> p0)
		{
			// Kept in a separate field from the array overload's ID, since the two signatures
			// differ.
			if (id_withIds_Ljava_util_List_ == IntPtr.Zero)
				id_withIds_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;");
			// Turns p0 into a local java.util.List reference for the single argument.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same dispatch rule: a virtual call for the exact bound type and a nonvirtual
				// call on ThresholdClass for managed subclasses.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ConfigsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withIds_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ConfigsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the list reference. This overload has no copy-back step into p0.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
