// Members of ShareDeviceRequestExecutor that Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using Android.Runtime;
using Com.Syveza.Sdk.Android.Common.Model;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {

	partial class ShareDeviceRequestExecutor {
		/// <summary>
		/// Binds this virtual method to the Java method expirationDate with JNI signature
		/// (J)L…ShareDeviceRequestExecutor;, meaning one Java long in and an executor out. The
		/// third argument names the handler that Java uses to reach a managed override.
		/// </summary>
		[Register ("expirationDate", "(J)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;", "GetExpirationDate_JHandler")]
		public virtual unsafe ShareDeviceRequestExecutor ExpirationDate (long p0)
		{
			// The method ID is looked up through class_ref only while the static field is still
			// zero, then kept. Later calls skip the JNI lookup.
			if (id_expirationDate_J == IntPtr.Zero)
				id_expirationDate_J = JNIEnv.GetMethodID (class_ref, "expirationDate", "(J)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;");
			// A long argument creates no JNI reference, so the finally has nothing to release.
			try {
				// The argument buffer has one JValue slot per Java parameter. It lives on the
				// stack, so no managed array is allocated, and it goes away when the method
				// returns.
				JValue* __args = stackalloc JValue [1];
				// The value is stored as a Java long with no conversion or range check, so 0 or a
				// negative number reaches Java unchanged.
				__args [0] = new JValue (p0);
				// If the runtime type is exactly ShareDeviceRequestExecutor, the call dispatches
				// virtually with the cached ID. For a managed subclass that overrides
				// ExpirationDate, it calls the Java implementation on ThresholdClass nonvirtually,
				// so Java does not route back into the override and recurse. That branch fetches
				// the method ID on every call. GetObject wraps the returned local reference and
				// takes ownership of it, and a null Java result gives null.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ShareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_expirationDate_J, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ShareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "expirationDate", "(J)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// This is the array overload of toManagers. Because of params, ToManagers("a", "b") is
		/// packed by C# into a string[2], which is sent to Java as a String[2].
		/// </summary>
		[Register ("toManagers", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;", "GetToManagers_arrayLjava_lang_String_Handler")]
		public virtual unsafe ShareDeviceRequestExecutor ToManagers (params string[] p0)
		{
			// This ID is cached apart from the List overload's ID because the two JNI signatures
			// differ.
			if (id_toManagers_arrayLjava_lang_String_ == IntPtr.Zero)
				id_toManagers_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "toManagers", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;");
			// A Java String array local reference is built from p0's elements. It is created
			// before the try so that the finally can reach it.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ShareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_toManagers_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ShareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toManagers", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// When p0 is null there is no array to copy back or release, so both steps are
				// skipped.
				if (p0 != null) {
					// The Java array's elements are copied back into p0, so any element the Java
					// method replaced is visible in the caller's array. The local reference is
					// then deleted, which keeps repeated calls from filling the JNI local
					// reference table.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// This is the List overload of toManagers; the Java method receives a java.util.List
		/// instead of an array.
		/// </summary>
		[Register ("toManagers", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;", "GetToManagers_Ljava_util_List_Handler")]
		public virtual unsafe ShareDeviceRequestExecutor ToManagers (System.Collections.Generic.IList<string> p0)
		{
			if (id_toManagers_Ljava_util_List_ == IntPtr.Zero)
				id_toManagers_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "toManagers", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;");
			// p0's strings become a local JNI reference to a Java list. It is made before the try
			// so that the finally always releases it.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ShareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_toManagers_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ShareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toManagers", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// This overload releases the list reference unconditionally; there is no null
				// check and no copy back into p0.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds withAccess, which takes a Java Access object and returns the executor.
		/// </summary>
		[Register ("withAccess", "(Lcom/syveza/sdk/android/common/model/Access;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;", "GetWithAccess_Lcom_obrario_android_common_model_Access_Handler")]
		public virtual unsafe ShareDeviceRequestExecutor WithAccess (Com.Syveza.Sdk.Android.Common.Model.Access p0)
		{
			if (id_withAccess_Lcom_obrario_android_common_model_Access_ == IntPtr.Zero)
				id_withAccess_Lcom_obrario_android_common_model_Access_ = JNIEnv.GetMethodID (class_ref, "withAccess", "(Lcom/syveza/sdk/android/common/model/Access;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The slot holds p0's existing Java handle, so Java receives the very object p0
				// wraps. No new reference is created, and the finally has nothing to free.
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ShareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withAccess_Lcom_obrario_android_common_model_Access_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ShareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withAccess", "(Lcom/syveza/sdk/android/common/model/Access;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds withMetaData, which takes one Java boolean and returns the executor.
		/// </summary>
		[Register ("withMetaData", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;", "GetWithMetaData_ZHandler")]
		public virtual unsafe ShareDeviceRequestExecutor WithMetaData (bool p0)
		{
			if (id_withMetaData_Z == IntPtr.Zero)
				id_withMetaData_Z = JNIEnv.GetMethodID (class_ref, "withMetaData", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				// true and false map directly to the Java boolean values. The call then follows
				// the same exact-type or subclass dispatch as the other members.
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ShareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withMetaData_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ShareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withMetaData", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
