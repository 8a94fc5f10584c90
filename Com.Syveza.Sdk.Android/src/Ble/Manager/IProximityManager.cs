/*
 * Entry point of the BLE proximity binding. It hands out the general, filter and space
 * configurators, and it starts, stops and restarts scanning. It takes one listener for each event
 * source: Eddystone, iBeacon, scan status, secure profile and space. Connect receives an
 * IOnServiceReadyListener. IsConnected and IsScanning are bound to Java methods, so each read goes
 * to Java rather than to a managed field.
 */
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners;
using Com.Syveza.Sdk.Android.Ble.Manager.Configuration;

namespace Com.Syveza.Sdk.Android.Ble.Manager {

	[Register ("com/syveza/sdk/android/ble/manager/ProximityManager", "", "Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker")]
	public interface IProximityManager : IJavaObject, IDisposable {

		/// <summary>
		/// Each read calls Java isConnected through JNI and returns its boolean as bool.
		/// </summary>
		bool IsConnected {
			[Register ("isConnected", "()Z", "GetIsConnectedHandler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")] get;
		}

		bool IsScanning {
			[Register ("isScanning", "()Z", "GetIsScanningHandler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")] get;
		}

		/// <summary>
		/// A method rather than a property because the binding turns only get- or is-prefixed Java
		/// methods into properties, and this one is plain configuration(); it returns the general
		/// configurator, separate from Filters() and Spaces().
		/// </summary>
		[Register ("configuration", "()Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetConfigurationHandler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		IGeneralConfigurator Configuration ();
		/// <summary>
		/// Returns void; the caller learns of the outcome through p0 or by reading IsConnected.
		/// </summary>
		[Register ("connect", "(Lcom/syveza/sdk/android/ble/connection/OnServiceReadyListener;)V", "GetConnect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_Handler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		void Connect (IOnServiceReadyListener p0);

		[Register ("disconnect", "()V", "GetDisconnectHandler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		void Disconnect ();
		[Register ("filters", "()Lcom/syveza/sdk/android/ble/manager/configuration/FiltersConfigurator;", "GetFiltersHandler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		IFiltersConfigurator Filters ();
		[Register ("restartScanning", "()V", "GetRestartScanningHandler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		void RestartScanning ();
		/// <summary>
		/// Each listener setter takes the single Java listener type named in its descriptor, one
		/// setter per event source.
		/// </summary>
		[Register ("setEddystoneListener", "(Lcom/syveza/sdk/android/ble/manager/listeners/EddystoneListener;)V", "GetSetEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_Handler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		void SetEddystoneListener (IEddystoneListener p0);

		[Register ("setIBeaconListener", "(Lcom/syveza/sdk/android/ble/manager/listeners/IBeaconListener;)V", "GetSetIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_Handler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		void SetIBeaconListener (IBeaconListener p0);

		[Register ("setScanStatusListener", "(Lcom/syveza/sdk/android/ble/manager/listeners/ScanStatusListener;)V", "GetSetScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_Handler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		void SetScanStatusListener (IScanStatusListener p0);

		[Register ("setSecureProfileListener", "(Lcom/syveza/sdk/android/ble/manager/listeners/SecureProfileListener;)V", "GetSetSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_Handler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		void SetSecureProfileListener (ISecureProfileListener p0);

		[Register ("setSpaceListener", "(Lcom/syveza/sdk/android/ble/manager/listeners/SpaceListener;)V", "GetSetSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_Handler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		void SetSpaceListener (ISpaceListener p0);

		/// <summary>
		/// Like Configuration and Filters, this is bound as a method because the Java name has no
		/// get prefix.
		/// </summary>
		[Register ("spaces", "()Lcom/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator;", "GetSpacesHandler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		ISpacesConfigurator Spaces ();
		/// <summary>
		/// Takes no arguments and returns nothing; scan events and state changes come back through
		/// the listeners set above, not from this call.
		/// </summary>
		[Register ("startScanning", "()V", "GetStartScanningHandler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		void StartScanning ();
		[Register ("stopScanning", "()V", "GetStopScanningHandler:Com.Syveza.Sdk.Android.Ble.Manager.IProximityManagerInvoker, ObraRio")]
		void StopScanning ();

	}
}
