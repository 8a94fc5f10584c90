/*
 * Gives .NET code entry points into cloud API groups. Each method takes no arguments, per its ()
 * descriptor, and returns the object for one API group, such as devices, firmwares or venues.
 * Every call crosses into Java through the Invoker handler named in its Register attribute. The
 * interface declares only these accessors and no state.
 */
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud
{
	/// <summary>
	/// Binds to the Java cloud type through ISyvezaCloudInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/SyvezaCloud", "", "Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker")]
	public interface ISyvezaCloud : global::Android.Runtime.IJavaObject
	{

		/// <summary>
		/// Bound as a method rather than a property, matching Java actions(), and returns an
		/// ActionsApi.
		/// </summary>
		[global::Android.Runtime.Register ("actions", "()Lcom/syveza/sdk/android/cloud/api/ActionsApi;", "GetActionsHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi Actions ();

		[global::Android.Runtime.Register ("activities", "()Lcom/syveza/sdk/android/cloud/api/ActivitiesApi;", "GetActivitiesHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi Activities ();

		[global::Android.Runtime.Register ("commands", "()Lcom/syveza/sdk/android/cloud/api/CommandsApi;", "GetCommandsHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.CommandsApi Commands ();

		[global::Android.Runtime.Register ("configs", "()Lcom/syveza/sdk/android/cloud/api/ConfigsApi;", "GetConfigsHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi Configs ();

		/// <summary>
		/// The devices() accessor returns a DevicesApi.
		/// </summary>
		[global::Android.Runtime.Register ("devices", "()Lcom/syveza/sdk/android/cloud/api/DevicesApi;", "GetDevicesHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.DevicesApi Devices ();

		[global::Android.Runtime.Register ("events", "()Lcom/syveza/sdk/android/cloud/api/EventsApi;", "GetEventsHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.EventsApi Events ();

		/// <summary>
		/// The firmwares() accessor returns a FirmwaresApi.
		/// </summary>
		[global::Android.Runtime.Register ("firmwares", "()Lcom/syveza/sdk/android/cloud/api/FirmwaresApi;", "GetFirmwaresHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.FirmwaresApi Firmwares ();

		[global::Android.Runtime.Register ("managers", "()Lcom/syveza/sdk/android/cloud/api/ManagersApi;", "GetManagersHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi Managers ();

		[global::Android.Runtime.Register ("namespaces", "()Lcom/syveza/sdk/android/cloud/api/NamespacesApi;", "GetNamespacesHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.NamespacesApi Namespaces ();

		[global::Android.Runtime.Register ("places", "()Lcom/syveza/sdk/android/cloud/api/PlacesApi;", "GetPlacesHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi Places ();

		[global::Android.Runtime.Register ("presets", "()Lcom/syveza/sdk/android/cloud/api/PresetsApi;", "GetPresetsHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.PresetsApi Presets ();

		/// <summary>
		/// Maps to Java proximities() and returns a ProximitiesApi.
		/// </summary>
		[global::Android.Runtime.Register ("proximities", "()Lcom/syveza/sdk/android/cloud/api/ProximitiesApi;", "GetProximitiesHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.ProximitiesApi Proximities ();

		[global::Android.Runtime.Register ("receivers", "()Lcom/syveza/sdk/android/cloud/api/ReceiversApi;", "GetReceiversHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi Receivers ();

		[global::Android.Runtime.Register ("triggers", "()Lcom/syveza/sdk/android/cloud/api/TriggersApi;", "GetTriggersHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi Triggers ();

		/// <summary>
		/// Like every accessor here, venues() takes no argument and returns its own API group, in
		/// this case VenuesApi.
		/// </summary>
		[global::Android.Runtime.Register ("venues", "()Lcom/syveza/sdk/android/cloud/api/VenuesApi;", "GetVenuesHandler:Com.Syveza.Sdk.Android.Cloud.ISyvezaCloudInvoker, ObraRio")]
		Com.Syveza.Sdk.Android.Cloud.Api.VenuesApi Venues ();

	}
}
