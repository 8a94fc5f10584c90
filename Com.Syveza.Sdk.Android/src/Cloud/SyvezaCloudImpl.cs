/*
 * Exposes a Java object to C# through fifteen accessors, each asking the Java instance for one API
 * object and wrapping the result in its managed type. Every accessor has three static helpers: a
 * cached delegate built on request by a Get…Handler connector, an n_ callback that Java reaches
 * through that delegate, and a cached JNI method ID. Calls from C# go out through JNIEnv using the
 * method ID. Java calls reach managed overrides through the n_ callback, which finds the managed
 * peer and calls the virtual accessor. All accessors share one class handle, resolved lazily
 * through class_ref.
 */
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Cloud.Api;

namespace Com.Syveza.Sdk.Android.Cloud
{
	/// <summary>
	/// Binds this managed type to the named Java class. DoNotGenerateAcw=true means no Java
	/// callable wrapper is produced for this type itself, so the Java class must already exist at
	/// runtime. Managed subclasses still get wrappers, whose native methods are bound through the
	/// Get…Handler connectors below.
	/// </summary>
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/SyvezaCloudImpl", DoNotGenerateAcw=true)]
	public class SyvezaCloudImpl : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud {

		/// <summary>
		/// Holds the JNI class reference once class_ref has resolved it; zero means it has not been
		/// looked up yet. FindClass writes it through the ref parameter, so later reads skip the
		/// lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on first access and returns the cached handle afterwards. Every
		/// method ID lookup in this class starts from it, so the class must be loadable before any
		/// accessor runs.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/SyvezaCloudImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// Each accessor compares GetType() against ThresholdType to pick its branch. The
		/// nonvirtual branch calls through ThresholdClass, so the Java method of this exact class
		/// runs rather than an override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// It returns this class's own type rather than GetType(), which is what makes the equality
		/// test in each accessor false for every managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SyvezaCloudImpl); }
		}

		/// <summary>
		/// This is the only constructor, and it is protected, so instances are made by wrapping an
		/// existing Java object. The runtime does this when GetObject finds no peer. The transfer
		/// flag says whether the wrapper takes over javaReference or leaves it with the caller.
		/// </summary>
		protected SyvezaCloudImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the JNI-callable delegate for actions(). It is kept in a static field so the
		/// delegate stays reachable while Java may call through it.
		/// </summary>
		static Delegate cb_actions;
		/// <summary>
		/// Connector named in the Register attribute on Actions. The runtime calls it when
		/// registering the native actions() method of a Java subclass. CreateDelegate wraps
		/// n_Actions so a managed exception inside it is passed to Java instead of crossing the JNI
		/// boundary unhandled.
		/// </summary>
		static Delegate GetActionsHandler ()
		{
			if (cb_actions == null)
				cb_actions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Actions);
			return cb_actions;
		}

		/// <summary>
		/// Java-side entry point: jnienv is the calling thread's JNI environment and native__this
		/// is the Java object actions() was invoked on. It returns IntPtr because only raw
		/// references can go back across JNI.
		/// </summary>
		static IntPtr n_Actions (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because native__this is a local reference owned by the Java caller's
			// frame and the managed peer must not release it.
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual Actions, so a managed override runs. If that override calls
			// base.Actions(), the subclass branch reaches Java nonvirtually and the call ends
			// there instead of looping back here. ToLocalJniHandle gives Java a new local
			// reference to the result.
			return JNIEnv.ToLocalJniHandle (__this.Actions ());
		}

		/// <summary>
		/// Method ID of actions() on class_ref, looked up once and then reused by the instance
		/// branch. Method IDs stay valid while the class is loaded.
		/// </summary>
		static IntPtr id_actions;
		/// <summary>
		/// The signature reads as no parameters, returning an object of the named Java class. The
		/// same string appears in both GetMethodID calls below and must match the Java declaration
		/// exactly, or the lookup fails.
		/// </summary>
		[Register ("actions", "()Lcom/syveza/sdk/android/cloud/api/ActionsApi;", "GetActionsHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi Actions ()
		{
			// If the lookup throws, nothing is stored, so id_actions stays zero and the next call
			// repeats the lookup.
			if (id_actions == IntPtr.Zero)
				id_actions = JNIEnv.GetMethodID (class_ref, "actions", "()Lcom/syveza/sdk/android/cloud/api/ActionsApi;");
			try {

				// An exact SyvezaCloudImpl instance makes a virtual call, so the Java object's
				// own implementation runs. A managed subclass gets a nonvirtual call on
				// ThresholdClass instead. A virtual call there would land in n_Actions, run the
				// managed override again and recurse. That branch looks up its method ID on every
				// call. Both branches pass TransferLocalRef, so the returned wrapper takes over
				// the local reference the call produced.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi> (JNIEnv.CallObjectMethod  (Handle, id_actions), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "actions", "()Lcom/syveza/sdk/android/cloud/api/ActionsApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for activities(), built on the first connector call and then handed to every
		/// Java subclass that registers the method.
		/// </summary>
		static Delegate cb_activities;
		static Delegate GetActivitiesHandler ()
		{
			if (cb_activities == null)
				cb_activities = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Activities);
			return cb_activities;
		}

		/// <summary>
		/// Entry from Java for activities(). It reaches the managed Activities, override included,
		/// and returns a new local reference for Java to own.
		/// </summary>
		static IntPtr n_Activities (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Activities ());
		}

		/// <summary>
		/// Cached ID for activities() on class_ref. Only the instance branch reads it.
		/// </summary>
		static IntPtr id_activities;
		[Register ("activities", "()Lcom/syveza/sdk/android/cloud/api/ActivitiesApi;", "GetActivitiesHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi Activities ()
		{
			if (id_activities == IntPtr.Zero)
				id_activities = JNIEnv.GetMethodID (class_ref, "activities", "()Lcom/syveza/sdk/android/cloud/api/ActivitiesApi;");
			try {

				// On an exact instance, both sides of the test are SyvezaCloudImpl and
				// id_activities is used. On a subclass, the ID comes from ThresholdClass, which
				// here is the same Java class as class_ref.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi> (JNIEnv.CallObjectMethod  (Handle, id_activities), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "activities", "()Lcom/syveza/sdk/android/cloud/api/ActivitiesApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for commands(). The null check makes creation lazy, so no delegate exists until
		/// a connector is first called.
		/// </summary>
		static Delegate cb_commands;
		static Delegate GetCommandsHandler ()
		{
			if (cb_commands == null)
				cb_commands = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Commands);
			return cb_commands;
		}

		/// <summary>
		/// Java entry for commands(). An exception from Commands reaches Java through the wrapper
		/// made in GetCommandsHandler.
		/// </summary>
		static IntPtr n_Commands (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Commands ());
		}

		static IntPtr id_commands;
		[Register ("commands", "()Lcom/syveza/sdk/android/cloud/api/CommandsApi;", "GetCommandsHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.CommandsApi Commands ()
		{
			if (id_commands == IntPtr.Zero)
				id_commands = JNIEnv.GetMethodID (class_ref, "commands", "()Lcom/syveza/sdk/android/cloud/api/CommandsApi;");
			try {

				// A managed subclass that does not override Commands still takes the nonvirtual
				// branch. The test compares exact types and does not ask whether the method was
				// overridden.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.CommandsApi> (JNIEnv.CallObjectMethod  (Handle, id_commands), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.CommandsApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "commands", "()Lcom/syveza/sdk/android/cloud/api/CommandsApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for configs(), kept static so it outlives any single instance.
		/// </summary>
		static Delegate cb_configs;
		static Delegate GetConfigsHandler ()
		{
			if (cb_configs == null)
				cb_configs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Configs);
			return cb_configs;
		}

		/// <summary>
		/// __this is the existing managed peer of native__this, or a new wrapper made through the
		/// protected constructor when the Java object has no peer yet.
		/// </summary>
		static IntPtr n_Configs (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Configs ());
		}

		static IntPtr id_configs;
		[Register ("configs", "()Lcom/syveza/sdk/android/cloud/api/ConfigsApi;", "GetConfigsHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi Configs ()
		{
			if (id_configs == IntPtr.Zero)
				id_configs = JNIEnv.GetMethodID (class_ref, "configs", "()Lcom/syveza/sdk/android/cloud/api/ConfigsApi;");
			try {

				// A null result from Java arrives as a zero handle, which GetObject turns into
				// null, so Configs can return null from either branch.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi> (JNIEnv.CallObjectMethod  (Handle, id_configs), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "configs", "()Lcom/syveza/sdk/android/cloud/api/ConfigsApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for devices(). The Func&lt;IntPtr, IntPtr, IntPtr&gt; shape fits a JNI method
		/// with no arguments: environment, receiver, and an object returned as a handle.
		/// </summary>
		static Delegate cb_devices;
		static Delegate GetDevicesHandler ()
		{
			if (cb_devices == null)
				cb_devices = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Devices);
			return cb_devices;
		}

		static IntPtr n_Devices (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed wrapper from Devices keeps its own reference, so the local reference
			// made here is an extra one handed to Java.
			return JNIEnv.ToLocalJniHandle (__this.Devices ());
		}

		static IntPtr id_devices;
		[Register ("devices", "()Lcom/syveza/sdk/android/cloud/api/DevicesApi;", "GetDevicesHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.DevicesApi Devices ()
		{
			if (id_devices == IntPtr.Zero)
				id_devices = JNIEnv.GetMethodID (class_ref, "devices", "()Lcom/syveza/sdk/android/cloud/api/DevicesApi;");
			try {

				// GetType() is evaluated on every call, so the branch follows the runtime type of
				// this instance, not the declared type of the variable used to call it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.DevicesApi> (JNIEnv.CallObjectMethod  (Handle, id_devices), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.DevicesApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "devices", "()Lcom/syveza/sdk/android/cloud/api/DevicesApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for events(), created on demand by GetEventsHandler.
		/// </summary>
		static Delegate cb_events;
		static Delegate GetEventsHandler ()
		{
			if (cb_events == null)
				cb_events = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Events);
			return cb_events;
		}

		static IntPtr n_Events (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Events ());
		}

		/// <summary>
		/// id_events is looked up on class_ref and used only with CallObjectMethod on this object's
		/// handle.
		/// </summary>
		static IntPtr id_events;
		[Register ("events", "()Lcom/syveza/sdk/android/cloud/api/EventsApi;", "GetEventsHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.EventsApi Events ()
		{
			if (id_events == IntPtr.Zero)
				id_events = JNIEnv.GetMethodID (class_ref, "events", "()Lcom/syveza/sdk/android/cloud/api/EventsApi;");
			try {

				// Because of TransferLocalRef, the EventsApi wrapper releases the local reference
				// from the call, so repeated calls in a loop do not pile up local references.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.EventsApi> (JNIEnv.CallObjectMethod  (Handle, id_events), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.EventsApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "events", "()Lcom/syveza/sdk/android/cloud/api/EventsApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for firmwares(); like the other n_ callbacks, n_Firmwares is static, so one
		/// delegate serves every instance and the receiver arrives as native__this.
		/// </summary>
		static Delegate cb_firmwares;
		static Delegate GetFirmwaresHandler ()
		{
			if (cb_firmwares == null)
				cb_firmwares = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Firmwares);
			return cb_firmwares;
		}

		static IntPtr n_Firmwares (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result of Firmwares goes back to Java as a fresh local handle, while the managed
			// wrapper keeps its own reference.
			return JNIEnv.ToLocalJniHandle (__this.Firmwares ());
		}

		static IntPtr id_firmwares;
		[Register ("firmwares", "()Lcom/syveza/sdk/android/cloud/api/FirmwaresApi;", "GetFirmwaresHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.FirmwaresApi Firmwares ()
		{
			if (id_firmwares == IntPtr.Zero)
				id_firmwares = JNIEnv.GetMethodID (class_ref, "firmwares", "()Lcom/syveza/sdk/android/cloud/api/FirmwaresApi;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.FirmwaresApi> (JNIEnv.CallObjectMethod  (Handle, id_firmwares), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.FirmwaresApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "firmwares", "()Lcom/syveza/sdk/android/cloud/api/FirmwaresApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for managers(), made from n_Managers on first request.
		/// </summary>
		static Delegate cb_managers;
		static Delegate GetManagersHandler ()
		{
			if (cb_managers == null)
				cb_managers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Managers);
			return cb_managers;
		}

		static IntPtr n_Managers (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Managers ());
		}

		static IntPtr id_managers;
		[Register ("managers", "()Lcom/syveza/sdk/android/cloud/api/ManagersApi;", "GetManagersHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi Managers ()
		{
			if (id_managers == IntPtr.Zero)
				id_managers = JNIEnv.GetMethodID (class_ref, "managers", "()Lcom/syveza/sdk/android/cloud/api/ManagersApi;");
			try {

				// After the first call, the instance branch needs one JNI call. The subclass
				// branch also pays for a GetMethodID lookup each time it runs.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi> (JNIEnv.CallObjectMethod  (Handle, id_managers), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "managers", "()Lcom/syveza/sdk/android/cloud/api/ManagersApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for namespaces(), cached the same way as the others.
		/// </summary>
		static Delegate cb_namespaces;
		static Delegate GetNamespacesHandler ()
		{
			if (cb_namespaces == null)
				cb_namespaces = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Namespaces);
			return cb_namespaces;
		}

		static IntPtr n_Namespaces (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Namespaces ());
		}

		static IntPtr id_namespaces;
		/// <summary>
		/// Java name namespaces maps to the managed Namespaces. The third argument names the
		/// connector that the runtime finds by name, so renaming GetNamespacesHandler means
		/// changing this string too.
		/// </summary>
		[Register ("namespaces", "()Lcom/syveza/sdk/android/cloud/api/NamespacesApi;", "GetNamespacesHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.NamespacesApi Namespaces ()
		{
			if (id_namespaces == IntPtr.Zero)
				id_namespaces = JNIEnv.GetMethodID (class_ref, "namespaces", "()Lcom/syveza/sdk/android/cloud/api/NamespacesApi;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.NamespacesApi> (JNIEnv.CallObjectMethod  (Handle, id_namespaces), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.NamespacesApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "namespaces", "()Lcom/syveza/sdk/android/cloud/api/NamespacesApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for places(), created the first time GetPlacesHandler runs.
		/// </summary>
		static Delegate cb_places;
		static Delegate GetPlacesHandler ()
		{
			if (cb_places == null)
				cb_places = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Places);
			return cb_places;
		}

		static IntPtr n_Places (IntPtr jnienv, IntPtr native__this)
		{
			// Looking up the peer with DoNotTransfer leaves native__this for the Java caller's
			// frame to free.
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Places ());
		}

		static IntPtr id_places;
		[Register ("places", "()Lcom/syveza/sdk/android/cloud/api/PlacesApi;", "GetPlacesHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi Places ()
		{
			if (id_places == IntPtr.Zero)
				id_places = JNIEnv.GetMethodID (class_ref, "places", "()Lcom/syveza/sdk/android/cloud/api/PlacesApi;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi> (JNIEnv.CallObjectMethod  (Handle, id_places), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "places", "()Lcom/syveza/sdk/android/cloud/api/PlacesApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for presets(), cached for every later registration.
		/// </summary>
		static Delegate cb_presets;
		static Delegate GetPresetsHandler ()
		{
			if (cb_presets == null)
				cb_presets = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Presets);
			return cb_presets;
		}

		static IntPtr n_Presets (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Presets ());
		}

		static IntPtr id_presets;
		[Register ("presets", "()Lcom/syveza/sdk/android/cloud/api/PresetsApi;", "GetPresetsHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.PresetsApi Presets ()
		{
			// The first call to Presets on any instance fills id_presets for all instances, since
			// the field is static.
			if (id_presets == IntPtr.Zero)
				id_presets = JNIEnv.GetMethodID (class_ref, "presets", "()Lcom/syveza/sdk/android/cloud/api/PresetsApi;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PresetsApi> (JNIEnv.CallObjectMethod  (Handle, id_presets), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PresetsApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "presets", "()Lcom/syveza/sdk/android/cloud/api/PresetsApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for proximities(), created lazily like the others.
		/// </summary>
		static Delegate cb_proximities;
		static Delegate GetProximitiesHandler ()
		{
			if (cb_proximities == null)
				cb_proximities = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Proximities);
			return cb_proximities;
		}

		static IntPtr n_Proximities (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Proximities ());
		}

		static IntPtr id_proximities;
		/// <summary>
		/// The Java method name and the signature here must match the strings in both GetMethodID
		/// calls of Proximities.
		/// </summary>
		[Register ("proximities", "()Lcom/syveza/sdk/android/cloud/api/ProximitiesApi;", "GetProximitiesHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.ProximitiesApi Proximities ()
		{
			if (id_proximities == IntPtr.Zero)
				id_proximities = JNIEnv.GetMethodID (class_ref, "proximities", "()Lcom/syveza/sdk/android/cloud/api/ProximitiesApi;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ProximitiesApi> (JNIEnv.CallObjectMethod  (Handle, id_proximities), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ProximitiesApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "proximities", "()Lcom/syveza/sdk/android/cloud/api/ProximitiesApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for receivers(), built once and then reused.
		/// </summary>
		static Delegate cb_receivers;
		static Delegate GetReceiversHandler ()
		{
			if (cb_receivers == null)
				cb_receivers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Receivers);
			return cb_receivers;
		}

		static IntPtr n_Receivers (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The local handle returned here belongs to Java after the callback returns.
			return JNIEnv.ToLocalJniHandle (__this.Receivers ());
		}

		static IntPtr id_receivers;
		[Register ("receivers", "()Lcom/syveza/sdk/android/cloud/api/ReceiversApi;", "GetReceiversHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi Receivers ()
		{
			if (id_receivers == IntPtr.Zero)
				id_receivers = JNIEnv.GetMethodID (class_ref, "receivers", "()Lcom/syveza/sdk/android/cloud/api/ReceiversApi;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi> (JNIEnv.CallObjectMethod  (Handle, id_receivers), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "receivers", "()Lcom/syveza/sdk/android/cloud/api/ReceiversApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for triggers(), made from n_Triggers on first request.
		/// </summary>
		static Delegate cb_triggers;
		static Delegate GetTriggersHandler ()
		{
			if (cb_triggers == null)
				cb_triggers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Triggers);
			return cb_triggers;
		}

		static IntPtr n_Triggers (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Triggers ());
		}

		static IntPtr id_triggers;
		[Register ("triggers", "()Lcom/syveza/sdk/android/cloud/api/TriggersApi;", "GetTriggersHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi Triggers ()
		{
			if (id_triggers == IntPtr.Zero)
				id_triggers = JNIEnv.GetMethodID (class_ref, "triggers", "()Lcom/syveza/sdk/android/cloud/api/TriggersApi;");
			try {

				// An override of Triggers in a subclass that calls base.Triggers() reaches the
				// Java implementation through this branch.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi> (JNIEnv.CallObjectMethod  (Handle, id_triggers), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "triggers", "()Lcom/syveza/sdk/android/cloud/api/TriggersApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for venues(), the last of the cached connectors, created like the rest.
		/// </summary>
		static Delegate cb_venues;
		static Delegate GetVenuesHandler ()
		{
			if (cb_venues == null)
				cb_venues = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Venues);
			return cb_venues;
		}

		/// <summary>
		/// Java entry for venues(). It finds the managed peer and calls the virtual Venues on it.
		/// </summary>
		static IntPtr n_Venues (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.SyvezaCloudImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Venues ());
		}

		static IntPtr id_venues;
		[Register ("venues", "()Lcom/syveza/sdk/android/cloud/api/VenuesApi;", "GetVenuesHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.VenuesApi Venues ()
		{
			if (id_venues == IntPtr.Zero)
				id_venues = JNIEnv.GetMethodID (class_ref, "venues", "()Lcom/syveza/sdk/android/cloud/api/VenuesApi;");
			try {

				// The result is wrapped as VenuesApi, the managed type that corresponds to the
				// Java return type in the signature.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.VenuesApi> (JNIEnv.CallObjectMethod  (Handle, id_venues), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.VenuesApi> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "venues", "()Lcom/syveza/sdk/android/cloud/api/VenuesApi;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
