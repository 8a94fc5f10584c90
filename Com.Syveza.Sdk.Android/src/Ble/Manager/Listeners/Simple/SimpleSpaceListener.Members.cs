// Members of SimpleSpaceListener that its other piece lacks, in the binding generator's form (the handlers they name are in SimpleSpaceListener.cs).
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners;
using Com.Syveza.Sdk.Android.Common.Profile;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple {

	partial class SimpleSpaceListener {
		/// <summary>
		/// Binds to onNamespaceAbandoned with one IEddystoneNamespace argument. The four methods in
		/// this file share one shape and differ only in Java name, argument type and cached method
		/// ID.
		/// </summary>
		[Register ("onNamespaceAbandoned", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler")]
		public virtual unsafe void OnNamespaceAbandoned (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
		{
			// The first call resolves the ID from class_ref and stores it; a zero field means the
			// lookup has not run yet.
			if (id_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == IntPtr.Zero)
				id_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNIEnv.GetMethodID (class_ref, "onNamespaceAbandoned", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V");
			try {
				// A single argument slot allocated on the stack and released when the method
				// returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Comparing GetType() with ThresholdType picks the path. An exact
				// SimpleSpaceListener calls Java virtually. A managed subclass calls
				// SimpleSpaceListener's Java method nonvirtually, looking the ID up again on
				// ThresholdClass each time instead of using the cached field.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onNamespaceAbandoned", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Same as OnNamespaceAbandoned, bound to onNamespaceEntered.
		/// </summary>
		[Register ("onNamespaceEntered", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler")]
		public virtual unsafe void OnNamespaceEntered (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
		{
			if (id_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == IntPtr.Zero)
				id_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNIEnv.GetMethodID (class_ref, "onNamespaceEntered", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// For a managed subclass of SimpleSpaceListener, GetType() returns the subclass,
				// which is not ThresholdType, so the else branch runs and reaches the Java class's
				// own onNamespaceEntered.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onNamespaceEntered", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Region variant: binds to onRegionAbandoned with one IBeaconRegion, the same type the
		/// iBeacon listener passes as its second argument.
		/// </summary>
		[Register ("onRegionAbandoned", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_Handler")]
		public virtual unsafe void OnRegionAbandoned (Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
		{
			// Cached separately from the namespace IDs, because each Java method has its own
			// method ID even when the argument count is the same.
			if (id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onRegionAbandoned", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRegionAbandoned", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Same pattern as OnRegionAbandoned, bound to onRegionEntered.
		/// </summary>
		[Register ("onRegionEntered", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_Handler")]
		public virtual unsafe void OnRegionEntered (Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
		{
			if (id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onRegionEntered", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The Java method name in this branch must match the Register attribute and the
				// cached lookup above, or GetMethodID will not find the method.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRegionEntered", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V"), __args);
			} finally {
			}
		}
	}
}
