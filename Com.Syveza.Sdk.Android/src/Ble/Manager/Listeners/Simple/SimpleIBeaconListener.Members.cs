// Members of SimpleIBeaconListener that its other piece lacks, in the binding generator's form (the handlers they name are in SimpleIBeaconListener.cs).
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple {

	partial class SimpleIBeaconListener {
		/// <summary>
		/// Binds this method to the Java method onIBeaconDiscovered, whose JNI signature takes an
		/// IBeaconDevice and an IBeaconRegion and returns void. The third string names the
		/// connector that the runtime looks up when a managed subclass overrides the method.
		/// </summary>
		[Register ("onIBeaconDiscovered", "(Lcom/syveza/sdk/android/common/profile/IBeaconDevice;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_Handler")]
		public virtual unsafe void OnIBeaconDiscovered (Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
		{
			// The method ID is resolved from class_ref only on the first call and stored in the
			// static field, so later calls skip the JNI lookup. IntPtr.Zero means the lookup has
			// not run yet.
			if (id_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onIBeaconDiscovered", "(Lcom/syveza/sdk/android/common/profile/IBeaconDevice;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				// The two JNI arguments live on the stack for this call only. Their order must
				// match the signature: device first, region second.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// When the object is exactly this bound type, a virtual Java call lets Java choose
				// its own override. For a managed subclass the call goes nonvirtually to this Java
				// class's implementation, so an override that calls base does not dispatch back
				// into itself. On that path the method ID is looked up again on every call instead
				// of coming from the cached field.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onIBeaconDiscovered", "(Lcom/syveza/sdk/android/common/profile/IBeaconDevice;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Follows the same calling pattern as OnIBeaconDiscovered, bound to onIBeaconLost with the
		/// same device-and-region signature and its own cached method ID.
		/// </summary>
		[Register ("onIBeaconLost", "(Lcom/syveza/sdk/android/common/profile/IBeaconDevice;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_Handler")]
		public virtual unsafe void OnIBeaconLost (Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
		{
			if (id_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onIBeaconLost", "(Lcom/syveza/sdk/android/common/profile/IBeaconDevice;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onIBeaconLost", "(Lcom/syveza/sdk/android/common/profile/IBeaconDevice;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Unlike the two methods above, the first parameter is a managed list, which JNI must
		/// receive as a java.util.List.
		/// </summary>
		[Register ("onIBeaconsUpdated", "(Ljava/util/List;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_Handler")]
		public virtual unsafe void OnIBeaconsUpdated (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
		{
			if (id_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onIBeaconsUpdated", "(Ljava/util/List;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			// Converts the managed list into a local JNI reference to a Java list before the try
			// block, so the finally block always has a handle to release.
			IntPtr native_p0 = global::Android.Runtime.JavaList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// The JValue holds native_p0 rather than p0, so the Java side sees the converted
				// list.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onIBeaconsUpdated", "(Ljava/util/List;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V"), __args);
			} finally {
				// Releases the list's local reference whether or not the Java call throws. Only
				// native_p0 was created here, so only it is deleted, and the region argument's
				// handle stays with its wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
