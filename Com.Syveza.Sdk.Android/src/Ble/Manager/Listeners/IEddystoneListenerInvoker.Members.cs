// Members of IEddystoneListenerInvoker that its other piece lacks, in the binding generator's form (the handlers they name are in IEddystoneListenerInvoker.cs).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners {

	partial class IEddystoneListenerInvoker {
		/// <summary>
		/// Hands a discovered Eddystone device and its namespace to the Java object's
		/// onEddystoneDiscovered through JNI. This is the managed face of a listener whose
		/// implementation lives on the Java side.
		/// </summary>
		public unsafe void OnEddystoneDiscovered (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1)
		{
			// The lookup happens on first use only, and the ID is then cached in the static field.
			// If the name or descriptor does not match the Java method, the lookup fails and the
			// call never goes ahead.
			if (id_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == IntPtr.Zero)
				id_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNIEnv.GetMethodID (class_ref, "onEddystoneDiscovered", "(Lcom/syveza/sdk/android/common/profile/IEddystoneDevice;Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V");
			try {
				// A stack-allocated pair of JValue slots, filled in descriptor order: the device
				// in slot 0, the namespace in slot 1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The call goes through the object's Java handle with virtual dispatch. No local
				// reference is created in this method, so the finally block has nothing to
				// release.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Mirrors OnEddystoneDiscovered for onEddystoneLost, with its own cached method ID.
		/// </summary>
		public unsafe void OnEddystoneLost (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1)
		{
			// Resolved once with the same two-object descriptor as the discovered case; only the
			// method name differs.
			if (id_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == IntPtr.Zero)
				id_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNIEnv.GetMethodID (class_ref, "onEddystoneLost", "(Lcom/syveza/sdk/android/common/profile/IEddystoneDevice;Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Sends a batch of devices for one namespace. The descriptor declares the first parameter
		/// as java/util/List, so the managed IList is marshalled into one.
		/// </summary>
		public unsafe void OnEddystonesUpdated (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1)
		{
			if (id_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == IntPtr.Zero)
				id_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNIEnv.GetMethodID (class_ref, "onEddystonesUpdated", "(Ljava/util/List;Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V");
			// JavaList creates the Java-side list and returns a local reference to it. The
			// reference stays valid only until it is deleted in the finally block below.
			IntPtr native_p0 = global::Android.Runtime.JavaList<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				// The slot receives the converted handle, not the managed list, because a JValue
				// can only hold JNI values.
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_, __args);
			} finally {
				// Deleting the reference in finally means an exception thrown by the Java method
				// still cannot leak the list reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
