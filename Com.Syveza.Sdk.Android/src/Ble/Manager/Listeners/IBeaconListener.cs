/*
 * Declares callbacks that a .NET class implements to hear about iBeacon devices. There is one
 * callback for a device discovered, one for a device lost, and one for a list of devices updated.
 * Each callback also carries the IBeaconRegion involved. Java calls into these through the
 * Invoker's handlers, so an implementation runs whenever the Java side fires them. All three
 * return void, so nothing flows back to Java.
 */
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/IBeaconListener", "", "Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IBeaconListenerInvoker")]
	public interface IBeaconListener : global::Android.Runtime.IJavaObject
	{

		/// <summary>
		/// The descriptor lists IBeaconDevice before IBeaconRegion, so p0 is the device and p1 the
		/// region; V means Java expects no return value.
		/// </summary>
		[global::Android.Runtime.Register ("onIBeaconDiscovered", "(Lcom/syveza/sdk/android/common/profile/IBeaconDevice;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IBeaconListenerInvoker, ObraRio")]
		void OnIBeaconDiscovered (Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1);

		/// <summary>
		/// Same argument order as OnIBeaconDiscovered: device in p0, region in p1.
		/// </summary>
		[global::Android.Runtime.Register ("onIBeaconLost", "(Lcom/syveza/sdk/android/common/profile/IBeaconDevice;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IBeaconListenerInvoker, ObraRio")]
		void OnIBeaconLost (Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1);

		/// <summary>
		/// p0 arrives as a java.util.List seen as an IList of IBeaconDevice, so list order is kept;
		/// p1 is the region.
		/// </summary>
		[global::Android.Runtime.Register ("onIBeaconsUpdated", "(Ljava/util/List;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IBeaconListenerInvoker, ObraRio")]
		void OnIBeaconsUpdated (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1);

	}
}
