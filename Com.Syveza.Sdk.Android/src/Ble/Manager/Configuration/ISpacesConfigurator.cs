/*
 * Binds a Java spaces configurator that collects Eddystone namespaces and iBeacon regions.
 * Single-item setters and collection setters each return an ISpacesConfigurator, so calls can be
 * chained. Two read-only properties read the current namespaces and regions back. Their getters
 * are typed as ICollection in C#, while the Java descriptors return java.util.Set.
 */
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Configuration
{
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator", "", "Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfiguratorInvoker")]
	public interface ISpacesConfigurator : global::Android.Runtime.IJavaObject
	{
		/// <summary>
		/// Read-only, since only a getter is bound; it maps to Java getEddystoneNamespaces, and the
		/// ()Ljava/util/Set; descriptor means Java returns a Set that surfaces here as an
		/// ICollection.
		/// </summary>
		System.Collections.Generic.ICollection<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> EddystoneNamespaces {
			[global::Android.Runtime.Register ("getEddystoneNamespaces", "()Ljava/util/Set;", "GetGetEddystoneNamespacesHandler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfiguratorInvoker, ObraRio")]
			get;
		}

		/// <summary>
		/// Same pattern as EddystoneNamespaces: a getter only, mapped to Java getIBeaconRegions and
		/// returning a Set seen as an ICollection.
		/// </summary>
		System.Collections.Generic.ICollection<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> IBeaconRegions {
			[global::Android.Runtime.Register ("getIBeaconRegions", "()Ljava/util/Set;", "GetGetIBeaconRegionsHandler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfiguratorInvoker, ObraRio")]
			get;
		}

		/// <summary>
		/// Passes a single IEddystoneNamespace to Java eddystoneNamespace; the collection form is
		/// bound separately as InvokeEddystoneNamespaces.
		/// </summary>
		[global::Android.Runtime.Register ("eddystoneNamespace", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)Lcom/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator;", "GetEddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator EddystoneNamespace (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0);

		/// <summary>
		/// A C# type cannot hold a method and a property with the same name, so this method carries
		/// the Invoke prefix while still mapping to Java eddystoneNamespaces with a
		/// java.util.Collection argument.
		/// </summary>
		[global::Android.Runtime.Register ("eddystoneNamespaces", "(Ljava/util/Collection;)Lcom/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator;", "GetInvokeEddystoneNamespaces_Ljava_util_Collection_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator InvokeEddystoneNamespaces (System.Collections.Generic.ICollection<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> p0);

		/// <summary>
		/// Passes one IBeaconRegion to Java iBeaconRegion; the collection form is
		/// InvokeIBeaconRegions.
		/// </summary>
		[global::Android.Runtime.Register ("iBeaconRegion", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)Lcom/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator;", "GetIBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator IBeaconRegion (Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0);

		/// <summary>
		/// Named with Invoke so it does not clash with the IBeaconRegions property; it maps to Java
		/// iBeaconRegions, which takes a java.util.Collection.
		/// </summary>
		[global::Android.Runtime.Register ("iBeaconRegions", "(Ljava/util/Collection;)Lcom/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator;", "GetInvokeIBeaconRegions_Ljava_util_Collection_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfiguratorInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator InvokeIBeaconRegions (System.Collections.Generic.ICollection<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> p0);

	}
}
