/*
 * Fluent configuration of scan filters for Eddystone and iBeacon. Each filter method returns the
 * configurator so calls can be chained, two getters return the current filter values, and ClearAll
 * is bound to Java clearAll. Filter values cross JNI as Java.Lang.Object because the Java
 * signatures use java.lang.Object, so callers and implementers must cast to the concrete Java type
 * themselves.
 */
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Exception;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Configuration
{
	[Register ("com/syveza/sdk/android/ble/manager/configuration/FiltersConfigurator", "", "Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IFiltersConfiguratorInvoker")]
	public interface IFiltersConfigurator : IJavaObject, IDisposable {

		/// <summary>
		/// Only a getter is bound, and its value is an untyped Java.Lang.Object that the binding
		/// does not check.
		/// </summary>
		Java.Lang.Object EddystoneFilters {
			[Register ("getEddystoneFilters", "()Ljava/lang/Object;", "GetGetEddystoneFiltersHandler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IFiltersConfiguratorInvoker, ObraRio")]
			get;
		}

		Java.Lang.Object IBeaconFilters {
			[Register ("getIBeaconFilters", "()Ljava/lang/Object;", "GetGetIBeaconFiltersHandler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IFiltersConfiguratorInvoker, ObraRio")]
			get;
		}

		[Register ("clearAll", "()V", "GetClearAllHandler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IFiltersConfiguratorInvoker, ObraRio")]
		void ClearAll ();

		/// <summary>
		/// eddystoneFilter (singular) and eddystoneFilters (plural) are distinct Java methods with
		/// the same descriptor; returning IFiltersConfigurator lets calls chain.
		/// </summary>
		[Register ("eddystoneFilter", "(Ljava/lang/Object;)Lcom/syveza/sdk/android/ble/manager/configuration/FiltersConfigurator;", "GetEddystoneFilter_Ljava_lang_Object_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IFiltersConfiguratorInvoker, ObraRio")]
		IFiltersConfigurator EddystoneFilter (Java.Lang.Object p0);

		/// <summary>
		/// Named InvokeEddystoneFilters because C# forbids a method and a property with the same
		/// name in one type, and EddystoneFilters is already the getter property; Java still calls
		/// it eddystoneFilters.
		/// </summary>
		[Register ("eddystoneFilters", "(Ljava/lang/Object;)Lcom/syveza/sdk/android/ble/manager/configuration/FiltersConfigurator;", "GetInvokeEddystoneFilters_Ljava_lang_Object_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IFiltersConfiguratorInvoker, ObraRio")]
		IFiltersConfigurator InvokeEddystoneFilters (Java.Lang.Object p0);

		[Register ("iBeaconFilter", "(Ljava/lang/Object;)Lcom/syveza/sdk/android/ble/manager/configuration/FiltersConfigurator;", "GetIBeaconFilter_Ljava_lang_Object_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IFiltersConfiguratorInvoker, ObraRio")]
		IFiltersConfigurator IBeaconFilter (Java.Lang.Object p0);

		/// <summary>
		/// The Invoke prefix resolves the same clash, here with the IBeaconFilters property.
		/// </summary>
		[Register ("iBeaconFilters", "(Ljava/lang/Object;)Lcom/syveza/sdk/android/ble/manager/configuration/FiltersConfigurator;", "GetInvokeIBeaconFilters_Ljava_lang_Object_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IFiltersConfiguratorInvoker, ObraRio")]
		IFiltersConfigurator InvokeIBeaconFilters (Java.Lang.Object p0);

	}
}
