/*
 * Lets .NET code set general scanning options on a Java configurator object. Each member is tied
 * by a Register attribute to one Java method and its JNI signature. Each setter takes one value
 * and returns an IGeneralConfigurator, so settings can be chained in a single expression. Calls
 * reach Java through the Invoker type named in the attributes, which routes each call through the
 * handler named in the third string. The interface declares no state of its own.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Configuration
{
	/// <summary>
	/// Register binds the interface to the Java type in the first argument and names the Invoker
	/// class that wraps a Java instance reaching .NET code without a managed peer.
	/// </summary>
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator", "", "Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker")]
	public interface IGeneralConfigurator : global::Android.Runtime.IJavaObject
	{

		/// <summary>
		/// Maps to Java activityCheckConfiguration; the descriptor takes an
		/// ActivityCheckConfiguration object and returns the configurator, and the third string
		/// names the Invoker handler in the form method:type, assembly.
		/// </summary>
		[global::Android.Runtime.Register ("activityCheckConfiguration", "(Lcom/syveza/sdk/android/ble/configuration/ActivityCheckConfiguration;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetActivityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator ActivityCheckConfiguration (Com.Syveza.Sdk.Android.Ble.Configuration.ActivityCheckConfiguration p0);

		/// <summary>
		/// The (Ljava/lang/String;) descriptor means p0 crosses JNI as a java.lang.String.
		/// </summary>
		[global::Android.Runtime.Register ("cacheFileName", "(Ljava/lang/String;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetCacheFileName_Ljava_lang_String_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator CacheFileName (string p0);

		/// <summary>
		/// J is the JNI code for a Java long, which matches the C# long p0, so its full 64-bit
		/// range passes through without narrowing.
		/// </summary>
		[global::Android.Runtime.Register ("deviceUpdateCallbackInterval", "(J)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetDeviceUpdateCallbackInterval_JHandler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator DeviceUpdateCallbackInterval (long p0);

		/// <summary>
		/// The descriptor expects a java.util.Collection, so the managed ICollection of
		/// EddystoneFrameType values is handed to Java as that type.
		/// </summary>
		[global::Android.Runtime.Register ("eddystoneFrameTypes", "(Ljava/util/Collection;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetEddystoneFrameTypes_Ljava_util_Collection_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator EddystoneFrameTypes (System.Collections.Generic.ICollection<Com.Syveza.Sdk.Android.Ble.Spec.EddystoneFrameType> p0);

		/// <summary>
		/// Passes one ForceScanConfiguration object to Java forceScanConfiguration.
		/// </summary>
		[global::Android.Runtime.Register ("forceScanConfiguration", "(Lcom/syveza/sdk/android/ble/configuration/ForceScanConfiguration;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetForceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator ForceScanConfiguration (Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration p0);

		/// <summary>
		/// Z is the JNI code for boolean, so p0 maps straight to a Java boolean.
		/// </summary>
		[global::Android.Runtime.Register ("monitoringEnabled", "(Z)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetMonitoringEnabled_ZHandler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator MonitoringEnabled (bool p0);

		[global::Android.Runtime.Register ("monitoringSyncInterval", "(I)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetMonitoringSyncInterval_IHandler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator MonitoringSyncInterval (int p0);

		/// <summary>
		/// Same int-in, configurator-out shape as MonitoringSyncInterval, bound to Java
		/// resolveShuffledInterval.
		/// </summary>
		[global::Android.Runtime.Register ("resolveShuffledInterval", "(I)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetResolveShuffledInterval_IHandler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator ResolveShuffledInterval (int p0);

		/// <summary>
		/// The descriptor names the same Java type as the Register attribute on IRssiCalculator, so
		/// an IRssiCalculator implementation can be passed here.
		/// </summary>
		[global::Android.Runtime.Register ("rssiCalculator", "(Lcom/syveza/sdk/android/ble/rssi/RssiCalculator;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetRssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator RssiCalculator (Com.Syveza.Sdk.Android.Ble.Rssi.IRssiCalculator p0);

		/// <summary>
		/// Passes a ScanMode object to Java scanMode.
		/// </summary>
		[global::Android.Runtime.Register ("scanMode", "(Lcom/syveza/sdk/android/ble/configuration/ScanMode;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetScanMode_Lcom_obrario_android_ble_configuration_ScanMode_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator ScanMode (Com.Syveza.Sdk.Android.Ble.Configuration.ScanMode p0);

		/// <summary>
		/// Passes a ScanPeriod object to Java scanPeriod and returns the configurator like the
		/// other setters.
		/// </summary>
		[global::Android.Runtime.Register ("scanPeriod", "(Lcom/syveza/sdk/android/ble/configuration/ScanPeriod;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;", "GetScanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator ScanPeriod (Com.Syveza.Sdk.Android.Ble.Configuration.ScanPeriod p0);

	}
}
