// Members of IBeaconListenerInvoker that its other piece lacks, in the binding generator's form (the handlers they name are in IBeaconListenerInvoker.cs).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners {

	partial class IBeaconListenerInvoker {
		/// <summary>
		/// Forwards a managed call to the Java object's onIBeaconDiscovered, passing the device and
		/// the region as JNI object arguments. Nothing comes back, since the descriptor ends in V
		/// (void).
		/// </summary>
		public unsafe void OnIBeaconDiscovered (Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
		{
			// The method ID is looked up only while the static field is still zero, and is then
			// reused by every later call. The descriptor must match the Java declaration exactly:
			// two object parameters, device then region, and a void return.
			if (id_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onIBeaconDiscovered", "(Lcom/syveza/sdk/android/common/profile/IBeaconDevice;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				// The two-slot argument array is allocated on the stack and disappears when the
				// method returns. The slot order has to follow the descriptor.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// CallVoidMethod dispatches virtually on the instance's Java handle, so whatever
				// class the Java object really has supplies the implementation.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Works the same way as OnIBeaconDiscovered, but targets onIBeaconLost with the same
		/// two-object descriptor.
		/// </summary>
		public unsafe void OnIBeaconLost (Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
		{
			if (id_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onIBeaconLost", "(Lcom/syveza/sdk/android/common/profile/IBeaconDevice;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Unlike the two single-device callbacks, the first argument here is a managed list, and
		/// it has to be turned into a Java object before it can go into a JValue.
		/// </summary>
		public unsafe void OnIBeaconsUpdated (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
		{
			if (id_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onIBeaconsUpdated", "(Ljava/util/List;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			// Converts the managed list into a JNI local reference to a Java list. That reference
			// is owned by this method and must be freed here.
			IntPtr native_p0 = global::Android.Runtime.JavaList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
			} finally {
				// Sits in finally, so the local reference from the conversion is released even
				// when the Java call throws. Without it, local reference slots would build up
				// across repeated callbacks.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
