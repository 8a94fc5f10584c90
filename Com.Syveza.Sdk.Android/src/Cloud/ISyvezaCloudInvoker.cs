// Invoker of the Java interface com.syveza.sdk.android.cloud.SyvezaCloud (binding generator form): wraps a Java object handed out as ISyvezaCloud, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/SyvezaCloud", DoNotGenerateAcw=true)]
	internal partial class ISyvezaCloudInvoker : global::Java.Lang.Object, ISyvezaCloud {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/cloud/SyvezaCloud");

		/// <summary>
		/// Returns the per-instance class_ref, which is the class of the wrapped Java object rather
		/// than the SyvezaCloud interface, so the method lookups below work against the concrete
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISyvezaCloudInvoker); }
		}

		/// <summary>
		/// class_ref is a JNI global reference created in the constructor and deleted in Dispose.
		/// It is IntPtr.Zero after disposal, and every GetMethodID below resolves against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed ISyvezaCloud for a Java handle, reusing a wrapper already registered
		/// for it when there is one; transfer says whether the caller's reference is taken over.
		/// </summary>
		public static ISyvezaCloud GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISyvezaCloud> (handle, transfer);
		}

		/// <summary>
		/// Validate runs as the argument to the base constructor, before the wrapper takes the
		/// handle. An object that does not implement SyvezaCloud therefore fails with
		/// InvalidCastException naming its actual Java class, instead of producing a wrapper.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.cloud.SyvezaCloud"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference once and zeroes the field, so a repeated Dispose does
		/// not delete it twice, then lets the base release the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The handle is validated before the base constructor stores it. The body can then read
		/// Handle, which the base constructor has set by this point.
		/// </summary>
		public ISyvezaCloudInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference, which stays valid only within the current
			// JNI call frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// Promoting it to a global reference keeps class_ref usable on later calls and on
			// other threads until Dispose.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the Java-to-.NET path of actions; it stays null until the handler
		/// getter first runs.
		/// </summary>
		static Delegate cb_actions;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first request and returns the same one afterwards. CreateDelegate
		/// wraps n_Actions so it can be bound as the native implementation.
		/// </summary>
		static Delegate GetActionsHandler ()
		{
			if (cb_actions == null)
				cb_actions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Actions);
			return cb_actions;
		}

		/// <summary>
		/// Runs when Java calls actions() on the peer of a .NET ISyvezaCloud implementation. It
		/// finds the managed object without taking over native__this, which the JNI caller owns,
		/// calls Actions, and returns a new local reference. A null result returns IntPtr.Zero,
		/// which Java sees as null.
		/// </summary>
		static IntPtr n_Actions (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Actions ());
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID, not static, because it is resolved against this instance's
		/// class_ref and two wrapped objects may have different concrete classes.
		/// </summary>
		IntPtr id_actions;
		/// <summary>
		/// Actions always makes a virtual call, with no ThresholdType check like the one in the Api
		/// member bindings. The returned local reference goes to GetObject, which releases it after
		/// wrapping.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi Actions ()
		{
			// The first call resolves the ID; the signature must match the Java method, or the
			// lookup fails at that point.
			if (id_actions == IntPtr.Zero)
				id_actions = JNIEnv.GetMethodID (class_ref, "actions", "()Lcom/syveza/sdk/android/cloud/api/ActionsApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_actions), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Same lazy delegate cache as cb_actions, here for activities.
		/// </summary>
		static Delegate cb_activities;
#pragma warning disable 0169
		static Delegate GetActivitiesHandler ()
		{
			if (cb_activities == null)
				cb_activities = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Activities);
			return cb_activities;
		}

		/// <summary>
		/// Mirrors n_Actions: a DoNotTransfer lookup of the managed object, a call to Activities,
		/// and the result returned to Java as a local reference.
		/// </summary>
		static IntPtr n_Activities (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Activities ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_activities;
		/// <summary>
		/// Resolves activities() once per instance and returns its ActivitiesApi wrapper, or null
		/// when Java returns null.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi Activities ()
		{
			if (id_activities == IntPtr.Zero)
				id_activities = JNIEnv.GetMethodID (class_ref, "activities", "()Lcom/syveza/sdk/android/cloud/api/ActivitiesApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_activities), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_commands;
#pragma warning disable 0169
		static Delegate GetCommandsHandler ()
		{
			if (cb_commands == null)
				cb_commands = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Commands);
			return cb_commands;
		}

		/// <summary>
		/// There is no try block here; exception handling is left to the wrapper that
		/// GetCommandsHandler builds with CreateDelegate.
		/// </summary>
		static IntPtr n_Commands (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Commands ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_commands;
		/// <summary>
		/// Calls commands() virtually on the wrapped object. The empty finally releases nothing,
		/// since GetObject already owns the returned local reference.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.CommandsApi Commands ()
		{
			if (id_commands == IntPtr.Zero)
				id_commands = JNIEnv.GetMethodID (class_ref, "commands", "()Lcom/syveza/sdk/android/cloud/api/CommandsApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.CommandsApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_commands), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_configs;
#pragma warning disable 0169
		static Delegate GetConfigsHandler ()
		{
			if (cb_configs == null)
				cb_configs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Configs);
			return cb_configs;
		}

		/// <summary>
		/// Returns a fresh local reference on each call, which Java receives as the return value of
		/// configs().
		/// </summary>
		static IntPtr n_Configs (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Configs ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_configs;
		/// <summary>
		/// id_configs stays zero until the first call, so a new invoker pays one GetMethodID for
		/// each accessor the first time that accessor is used.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi Configs ()
		{
			if (id_configs == IntPtr.Zero)
				id_configs = JNIEnv.GetMethodID (class_ref, "configs", "()Lcom/syveza/sdk/android/cloud/api/ConfigsApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_configs), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The delegate for devices is kept in a static field once built, so all invoker instances
		/// share it.
		/// </summary>
		static Delegate cb_devices;
#pragma warning disable 0169
		static Delegate GetDevicesHandler ()
		{
			if (cb_devices == null)
				cb_devices = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Devices);
			return cb_devices;
		}

		static IntPtr n_Devices (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves native__this with its JNI owner; taking it over would release a
			// reference the caller still owns.
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Devices ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_devices;
		/// <summary>
		/// A zero ID triggers the lookup, followed by a virtual call that returns a DevicesApi.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.DevicesApi Devices ()
		{
			if (id_devices == IntPtr.Zero)
				id_devices = JNIEnv.GetMethodID (class_ref, "devices", "()Lcom/syveza/sdk/android/cloud/api/DevicesApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.DevicesApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_devices), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_events;
#pragma warning disable 0169
		static Delegate GetEventsHandler ()
		{
			if (cb_events == null)
				cb_events = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Events);
			return cb_events;
		}

		static IntPtr n_Events (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Events ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_events;
		/// <summary>
		/// With TransferLocalRef the managed wrapper takes over the Java result, so callers get a
		/// managed EventsApi with no JNI reference to free.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.EventsApi Events ()
		{
			if (id_events == IntPtr.Zero)
				id_events = JNIEnv.GetMethodID (class_ref, "events", "()Lcom/syveza/sdk/android/cloud/api/EventsApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.EventsApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_events), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_firmwares;
#pragma warning disable 0169
		static Delegate GetFirmwaresHandler ()
		{
			if (cb_firmwares == null)
				cb_firmwares = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Firmwares);
			return cb_firmwares;
		}

		static IntPtr n_Firmwares (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Firmwares ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_firmwares;
		/// <summary>
		/// firmwares() takes no arguments, so CallObjectMethod is called without an argument array,
		/// unlike the Api member bindings.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.FirmwaresApi Firmwares ()
		{
			if (id_firmwares == IntPtr.Zero)
				id_firmwares = JNIEnv.GetMethodID (class_ref, "firmwares", "()Lcom/syveza/sdk/android/cloud/api/FirmwaresApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.FirmwaresApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_firmwares), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_managers;
#pragma warning disable 0169
		static Delegate GetManagersHandler ()
		{
			if (cb_managers == null)
				cb_managers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Managers);
			return cb_managers;
		}

		static IntPtr n_Managers (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Managers ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_managers;
		/// <summary>
		/// Returns the ManagersApi whose Create, Delete, Fetch and Update are bound in
		/// ManagersApi.Members.cs.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi Managers ()
		{
			if (id_managers == IntPtr.Zero)
				id_managers = JNIEnv.GetMethodID (class_ref, "managers", "()Lcom/syveza/sdk/android/cloud/api/ManagersApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_managers), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_namespaces;
#pragma warning disable 0169
		static Delegate GetNamespacesHandler ()
		{
			if (cb_namespaces == null)
				cb_namespaces = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Namespaces);
			return cb_namespaces;
		}

		static IntPtr n_Namespaces (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Namespaces ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_namespaces;
		/// <summary>
		/// namespaces() follows the same pattern: a per-instance cached ID and a virtual call
		/// returning NamespacesApi.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.NamespacesApi Namespaces ()
		{
			if (id_namespaces == IntPtr.Zero)
				id_namespaces = JNIEnv.GetMethodID (class_ref, "namespaces", "()Lcom/syveza/sdk/android/cloud/api/NamespacesApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.NamespacesApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_namespaces), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_places;
#pragma warning disable 0169
		static Delegate GetPlacesHandler ()
		{
			if (cb_places == null)
				cb_places = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Places);
			return cb_places;
		}

		static IntPtr n_Places (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Places ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_places;
		/// <summary>
		/// Returns the PlacesApi that carries Create, Delete, SchemaImageOf and Update.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi Places ()
		{
			if (id_places == IntPtr.Zero)
				id_places = JNIEnv.GetMethodID (class_ref, "places", "()Lcom/syveza/sdk/android/cloud/api/PlacesApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_places), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_presets;
#pragma warning disable 0169
		static Delegate GetPresetsHandler ()
		{
			if (cb_presets == null)
				cb_presets = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Presets);
			return cb_presets;
		}

		static IntPtr n_Presets (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Presets ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_presets;
		/// <summary>
		/// Returns the PresetsApi whose string-keyed Fetch converts its argument to a Java string.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.PresetsApi Presets ()
		{
			if (id_presets == IntPtr.Zero)
				id_presets = JNIEnv.GetMethodID (class_ref, "presets", "()Lcom/syveza/sdk/android/cloud/api/PresetsApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.PresetsApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_presets), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_proximities;
#pragma warning disable 0169
		static Delegate GetProximitiesHandler ()
		{
			if (cb_proximities == null)
				cb_proximities = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Proximities);
			return cb_proximities;
		}

		static IntPtr n_Proximities (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Proximities ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_proximities;
		/// <summary>
		/// proximities() follows the same cached-ID, virtual-call shape as the other accessors.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.ProximitiesApi Proximities ()
		{
			if (id_proximities == IntPtr.Zero)
				id_proximities = JNIEnv.GetMethodID (class_ref, "proximities", "()Lcom/syveza/sdk/android/cloud/api/ProximitiesApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.ProximitiesApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_proximities), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_receivers;
#pragma warning disable 0169
		static Delegate GetReceiversHandler ()
		{
			if (cb_receivers == null)
				cb_receivers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Receivers);
			return cb_receivers;
		}

		static IntPtr n_Receivers (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Receivers ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_receivers;
		/// <summary>
		/// Returns the ReceiversApi, whose three bound methods all yield ReceiversRequestExecutor.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi Receivers ()
		{
			if (id_receivers == IntPtr.Zero)
				id_receivers = JNIEnv.GetMethodID (class_ref, "receivers", "()Lcom/syveza/sdk/android/cloud/api/ReceiversApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_receivers), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_triggers;
#pragma warning disable 0169
		static Delegate GetTriggersHandler ()
		{
			if (cb_triggers == null)
				cb_triggers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Triggers);
			return cb_triggers;
		}

		static IntPtr n_Triggers (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Triggers ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_triggers;
		/// <summary>
		/// Returns the TriggersApi, whose Create, Delete and Update yield TriggersRequestExecutor.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi Triggers ()
		{
			if (id_triggers == IntPtr.Zero)
				id_triggers = JNIEnv.GetMethodID (class_ref, "triggers", "()Lcom/syveza/sdk/android/cloud/api/TriggersApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_triggers), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_venues;
#pragma warning disable 0169
		static Delegate GetVenuesHandler ()
		{
			if (cb_venues == null)
				cb_venues = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Venues);
			return cb_venues;
		}

		static IntPtr n_Venues (IntPtr jnienv, IntPtr native__this)
		{
			// As in the other handlers, the managed object is found without taking ownership of
			// native__this.
			ISyvezaCloud __this = global::Java.Lang.Object.GetObject<ISyvezaCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Venues ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_venues;
		/// <summary>
		/// Venues, the last accessor, uses the same per-instance ID cache and virtual call as the
		/// others.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Cloud.Api.VenuesApi Venues ()
		{
			if (id_venues == IntPtr.Zero)
				id_venues = JNIEnv.GetMethodID (class_ref, "venues", "()Lcom/syveza/sdk/android/cloud/api/VenuesApi;");
			try {
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.VenuesApi> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_venues), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
