// Members of ISpaceListenerInvoker that its other piece lacks, in the binding generator's form (the handlers they name are in ISpaceListenerInvoker.cs).
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners {

	partial class ISpaceListenerInvoker {
		/// <summary>
		/// Tells the Java listener that an Eddystone namespace was abandoned. This file's four
		/// methods pair up: enter and abandon for namespaces, and enter and abandon for iBeacon
		/// regions.
		/// </summary>
		public unsafe void OnNamespaceAbandoned (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
		{
			// Lazily resolves and caches the method ID, so only the first call pays for the
			// lookup.
			if (id_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == IntPtr.Zero)
				id_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNIEnv.GetMethodID (class_ref, "onNamespaceAbandoned", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V");
			try {
				// One stack slot holds the namespace, which travels as a JNI object reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Dispatched virtually, so the Java object's own onNamespaceAbandoned runs.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_, __args);
			} finally {
			}
		}

		/// <summary>
		/// The counterpart to OnNamespaceAbandoned; it uses the same descriptor but a different
		/// Java name and a separate cached ID.
		/// </summary>
		public unsafe void OnNamespaceEntered (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
		{
			if (id_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == IntPtr.Zero)
				id_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNIEnv.GetMethodID (class_ref, "onNamespaceEntered", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Region callbacks take an IBeaconRegion instead of a namespace, so their descriptors name
		/// a different Java type.
		/// </summary>
		public unsafe void OnRegionAbandoned (Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
		{
			// The ID is cached separately from the namespace callbacks because the name and
			// signature differ.
			if (id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onRegionAbandoned", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				// The region is the only argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Counterpart to OnRegionAbandoned for entering a region; it follows the same
		/// lookup-then-call order.
		/// </summary>
		public unsafe void OnRegionEntered (Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
		{
			// Resolved on first use, then reused for every later call.
			if (id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "onRegionEntered", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_, __args);
			} finally {
			}
		}
	}
}
