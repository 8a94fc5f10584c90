// Members of DevicesRequestExecutor that DevicesRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {

	partial class DevicesRequestExecutor {
		/// <summary>
		/// Binds `access(Access[])`. Because of params, callers can pass Access wrappers directly:
		/// Access(a, b) becomes a two-element Java array.
		/// </summary>
		[Register ("access", "([Lcom/syveza/sdk/android/common/model/Access;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;", "GetAccess_arrayLcom_obrario_android_common_model_Access_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor Access (params global::Com.Syveza.Sdk.Android.Common.Model.Access[] p0)
		{
			// Resolved once on class_ref and cached, so later calls skip the JNI method lookup.
			if (id_access_arrayLcom_obrario_android_common_model_Access_ == IntPtr.Zero)
				id_access_arrayLcom_obrario_android_common_model_Access_ = JNIEnv.GetMethodID (class_ref, "access", "([Lcom/syveza/sdk/android/common/model/Access;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;");
			// Creates a Java Access[] local reference whose elements refer to the Java objects
			// behind p0's wrappers.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// A single stack JValue for the one argument; it lives only for this call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The exact-type test chooses between a virtual call through the cached ID and,
				// for managed subclasses, a nonvirtual call on ThresholdClass. The nonvirtual path
				// keeps Java from dispatching back into a C# override that calls the base method,
				// and it resolves the ID on every call.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_access_arrayLcom_obrario_android_common_model_Access_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "access", "([Lcom/syveza/sdk/android/common/model/Access;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Guarded because a null p0 leaves no Java array to copy from or delete.
				if (p0 != null) {
					// Copies the Java array's elements back into p0 as Access objects, so
					// replacements made by Java reach the caller's array.
					JNIEnv.CopyArray (native_p0, p0);
					// The local reference is freed only after the copy-back has read from it.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Binds `managerIds(List)`, which accepts a C# list of Java UUID wrappers and returns the
		/// executor for further chained calls.
		/// </summary>
		[Register ("managerIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;", "GetManagerIds_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor ManagerIds (global::System.Collections.Generic.IList<global::Java.Util.UUID> p0)
		{
			// Kept apart from the array overload's cached ID, because the JNI signature differs.
			if (id_managerIds_Ljava_util_List_ == IntPtr.Zero)
				id_managerIds_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "managerIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;");
			// Builds a java.util.List local reference from p0 for the call.
			IntPtr native_p0 = global::Android.Runtime.JavaList<Java.Util.UUID>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// GetObject takes the returned local reference over through TransferLocalRef, so
				// it is not deleted here, and the call chain continues on the executor Java
				// returned.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_managerIds_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "managerIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the list reference; p0 is not updated from it.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Array form of `managerIds`. ManagerIds(u1, u2, u3) sends a three-element Java UUID[].
		/// </summary>
		[Register ("managerIds", "([Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;", "GetManagerIds_arrayLjava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor ManagerIds (params global::Java.Util.UUID[] p0)
		{
			// Cached on the first call against class_ref and reused afterwards.
			if (id_managerIds_arrayLjava_util_UUID_ == IntPtr.Zero)
				id_managerIds_arrayLjava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "managerIds", "([Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;");
			// Java UUID[] local reference built from p0's elements.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same choice of a virtual or nonvirtual call as in Access, based on whether this
				// is exactly the bound type.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_managerIds_arrayLjava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "managerIds", "([Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only a non-null p0 produced an array to sync and free.
				if (p0 != null) {
					// Element changes made in Java are copied into p0 before the reference is
					// released.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Binds `profile(DeviceProfile)`. The argument is passed by its handle, and nothing is
		/// created that needs cleaning up afterwards.
		/// </summary>
		[Register ("profile", "(Lcom/syveza/sdk/android/common/profile/DeviceProfile;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;", "GetProfile_Lcom_obrario_android_common_profile_DeviceProfile_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor Profile (global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile p0)
		{
			// Lazily cached method ID, zero until the first call.
			if (id_profile_Lcom_obrario_android_common_profile_DeviceProfile_ == IntPtr.Zero)
				id_profile_Lcom_obrario_android_common_profile_DeviceProfile_ = JNIEnv.GetMethodID (class_ref, "profile", "(Lcom/syveza/sdk/android/common/profile/DeviceProfile;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;");
			// No temporary Java object exists for p0, so the finally block stays empty.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The result is whatever executor Java returns, wrapped by GetObject, which lets
				// calls chain.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_profile_Lcom_obrario_android_common_profile_DeviceProfile_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "profile", "(Lcom/syveza/sdk/android/common/profile/DeviceProfile;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds `type(DeviceType)` as Type. It is distinct from object.GetType, which the dispatch
		/// check below still calls.
		/// </summary>
		[Register ("type", "(Lcom/syveza/sdk/android/common/model/DeviceType;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;", "GetType_Lcom_obrario_android_common_model_DeviceType_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor Type (global::Com.Syveza.Sdk.Android.Common.Model.DeviceType p0)
		{
			// Has its own cached ID for the `type` method.
			if (id_type_Lcom_obrario_android_common_model_DeviceType_ == IntPtr.Zero)
				id_type_Lcom_obrario_android_common_model_DeviceType_ = JNIEnv.GetMethodID (class_ref, "type", "(Lcom/syveza/sdk/android/common/model/DeviceType;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A virtual call for this exact type, and a nonvirtual ThresholdClass call for
				// managed subclasses.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_type_Lcom_obrario_android_common_model_DeviceType_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "type", "(Lcom/syveza/sdk/android/common/model/DeviceType;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds `unassignedFor(UUID)`, passing the UUID's handle as the one argument and returning
		/// the executor that Java gives back.
		/// </summary>
		[Register ("unassignedFor", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;", "GetUnassignedFor_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor UnassignedFor (global::Java.Util.UUID p0)
		{
			// Cached on first use, resolved against class_ref.
			if (id_unassignedFor_Ljava_util_UUID_ == IntPtr.Zero)
				id_unassignedFor_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "unassignedFor", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Subclass instances bypass Java virtual dispatch here, so a C# override is not
				// re-entered.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_unassignedFor_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unassignedFor", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds `withIds(String[])`. WithIds() with no arguments sends an empty Java array.
		/// </summary>
		[Register ("withIds", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;", "GetWithIds_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor WithIds (params string[] p0)
		{
			// Resolved once and stored; each later call reuses the stored ID.
			if (id_withIds_arrayLjava_lang_String_ == IntPtr.Zero)
				id_withIds_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withIds", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;");
			// Java String[] local reference holding copies of p0's strings.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Dispatch by exact type, as above; the result's local reference passes to the
				// wrapper through TransferLocalRef.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withIds_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withIds", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copy-back and release happen only when p0 was non-null.
				if (p0 != null) {
					// Java-side element changes are written back into p0 before the reference is
					// released.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// List form of `withIds`, bound to the java.util.List signature.
		/// </summary>
		[Register ("withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;", "GetWithIds_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor WithIds (global::System.Collections.Generic.IList<string> p0)
		{
			// Kept separate from the array overload's cached ID, since the signature differs.
			if (id_withIds_Ljava_util_List_ == IntPtr.Zero)
				id_withIds_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;");
			// p0 becomes a java.util.List local reference.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same exact-type dispatch; GetObject takes ownership of the returned reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withIds_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the list reference; there is no copy-back for lists.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
