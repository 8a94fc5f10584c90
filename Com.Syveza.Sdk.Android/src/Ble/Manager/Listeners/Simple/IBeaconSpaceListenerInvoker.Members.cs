// Members of IBeaconSpaceListenerInvoker that its other piece lacks, in the binding generator's form (the handlers they name are in com_obrario_android_ble_manager_listeners_simple_IBeaconSpaceListener.cs).
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple {

	partial class IBeaconSpaceListenerInvoker {
		/// <summary>
		/// Overrides a base virtual method. It always calls virtually with no type test, so the
		/// implementation of the wrapped Java object is the one that runs.
		/// </summary>
		public override unsafe void OnRegionAbandoned (global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
		{
			// The method ID is cached after the first resolution on class_ref.
			if (id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onRegionAbandoned", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				// A single stack slot carries the region.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// No non-virtual branch is needed here; the call goes straight to the Java handle.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Follows the same override pattern as OnRegionAbandoned, for onRegionEntered.
		/// </summary>
		public override unsafe void OnRegionEntered (global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
		{
			// Lazily resolved, with its own cached ID.
			if (id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onRegionEntered", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A plain virtual call through the Java handle.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
			} finally {
			}
		}
	}
}
