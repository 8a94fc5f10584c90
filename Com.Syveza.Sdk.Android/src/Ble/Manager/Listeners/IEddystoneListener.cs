/*
 * Declares callbacks for Eddystone devices that mirror the iBeacon listener. There is one callback
 * for a device discovered, one for a device lost, and one for a list of devices updated. Each
 * callback carries the IEddystoneNamespace involved instead of a region. The Java side calls these
 * through the Invoker handlers named in each Register attribute. Each callback returns void.
 */
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
	/// <summary>
	/// Binds to Java EddystoneListener; the Invoker named here wraps a Java-side implementation
	/// when one reaches .NET.
	/// </summary>
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/EddystoneListener", "", "Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IEddystoneListenerInvoker")]
	public interface IEddystoneListener : global::Android.Runtime.IJavaObject
	{

		/// <summary>
		/// Per the descriptor, p0 is the IEddystoneDevice and p1 the IEddystoneNamespace, and
		/// nothing is returned.
		/// </summary>
		[global::Android.Runtime.Register ("onEddystoneDiscovered", "(Lcom/syveza/sdk/android/common/profile/IEddystoneDevice;Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IEddystoneListenerInvoker, ObraRio")]
		void OnEddystoneDiscovered (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1);

		/// <summary>
		/// Same argument order as OnEddystoneDiscovered: device first, namespace second.
		/// </summary>
		[global::Android.Runtime.Register ("onEddystoneLost", "(Lcom/syveza/sdk/android/common/profile/IEddystoneDevice;Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IEddystoneListenerInvoker, ObraRio")]
		void OnEddystoneLost (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1);

		/// <summary>
		/// p0 is a java.util.List of devices exposed as an IList, so it keeps the order Java built;
		/// p1 is the namespace they are reported under.
		/// </summary>
		[global::Android.Runtime.Register ("onEddystonesUpdated", "(Ljava/util/List;Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IEddystoneListenerInvoker, ObraRio")]
		void OnEddystonesUpdated (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1);

	}
}
