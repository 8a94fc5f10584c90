/*
 * Declares callbacks for entering and abandoning spaces. For Eddystone, the callbacks take an
 * IEddystoneNamespace. For iBeacon, they take an IBeaconRegion. Each callback takes exactly one
 * argument and returns void. Unlike the device listeners, no device is passed.
 */
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
	/// <summary>
	/// Binds to Java SpaceListener.
	/// </summary>
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/SpaceListener", "", "Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISpaceListenerInvoker")]
	public interface ISpaceListener : global::Android.Runtime.IJavaObject
	{

		/// <summary>
		/// Receives only the IEddystoneNamespace that was abandoned.
		/// </summary>
		[global::Android.Runtime.Register ("onNamespaceAbandoned", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISpaceListenerInvoker, ObraRio")]
		void OnNamespaceAbandoned (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0);

		/// <summary>
		/// Receives only the IEddystoneNamespace that was entered.
		/// </summary>
		[global::Android.Runtime.Register ("onNamespaceEntered", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISpaceListenerInvoker, ObraRio")]
		void OnNamespaceEntered (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0);

		/// <summary>
		/// Receives only the IBeaconRegion that was abandoned.
		/// </summary>
		[global::Android.Runtime.Register ("onRegionAbandoned", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISpaceListenerInvoker, ObraRio")]
		void OnRegionAbandoned (Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0);

		/// <summary>
		/// Receives only the IBeaconRegion that was entered.
		/// </summary>
		[global::Android.Runtime.Register ("onRegionEntered", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISpaceListenerInvoker, ObraRio")]
		void OnRegionEntered (Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0);

	}
}
