// Members of EddystoneSpaceListener that its other piece lacks, in the binding generator's form (the handlers they name are in EddystoneSpaceListener.cs).
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple {

	partial class EddystoneSpaceListener {
		/// <summary>
		/// Static cache for the onRegionAbandoned method ID. It starts at zero and is filled on the
		/// first call.
		/// </summary>
		static IntPtr id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_;
		/// <summary>
		/// Binds the method to Java's onRegionAbandoned with this descriptor. The third argument is
		/// empty, so no handler method is named here.
		/// </summary>
		[Register ("onRegionAbandoned", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "")]
		public virtual unsafe void OnRegionAbandoned (Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
		{
			// Looks the ID up on class_ref only once; the non-virtual branch below does its own
			// lookup instead.
			if (id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onRegionAbandoned", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The region is the single argument.
				__args [0] = new JValue (p0);
				// If the instance is exactly the bound type, a normal virtual call is made. If it
				// is a managed subclass, the call is made non-virtually on ThresholdClass so the
				// Java base implementation runs, instead of dispatching back into the subclass
				// override and looping.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRegionAbandoned", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Static cache for the onRegionEntered method ID, filled lazily just like the abandoned
		/// one.
		/// </summary>
		static IntPtr id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_;
		/// <summary>
		/// Same binding form as OnRegionAbandoned, also with an empty third argument.
		/// </summary>
		[Register ("onRegionEntered", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "")]
		public virtual unsafe void OnRegionEntered (Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
		{
			if (id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onRegionEntered", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same type test: an exact type uses virtual dispatch, and a subclass calls
				// ThresholdClass's implementation directly. In that branch the method ID is
				// fetched on every call rather than cached.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRegionEntered", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V"), __args);
			} finally {
			}
		}
	}
}
