// Invoker of the Java interface com.syveza.sdk.android.ble.manager.configuration.GeneralConfigurator (binding generator form): wraps a Java object handed out as IGeneralConfigurator, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Configuration {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator", DoNotGenerateAcw=true)]
	internal partial class IGeneralConfiguratorInvoker : global::Java.Lang.Object, IGeneralConfigurator {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator");

		/// <summary>
		/// Unlike the class wrappers, ThresholdClass here is the runtime class of the wrapped
		/// object. It comes from the per-instance class_ref set in the constructor, not from the
		/// interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IGeneralConfiguratorInvoker); }
		}

		/// <summary>
		/// Global reference to the wrapped object's own Java class. Every instance method ID below
		/// is looked up against it; the constructor creates it and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Gives managed code an IGeneralConfigurator for a raw handle. The transfer argument says
		/// whether the resulting wrapper takes over the caller's reference.
		/// </summary>
		public static IGeneralConfigurator GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IGeneralConfigurator> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle whose object does not implement the Java
		/// interface is rejected before any wrapper takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The error names the object's actual Java class next to the expected interface name,
			// which shows what kind of object was passed in by mistake.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.manager.configuration.GeneralConfigurator"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference only once, because zeroing the field keeps a second
		/// Dispose from deleting it again. base.Dispose then deals with the object handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first, inside the base call, so a wrong handle throws before this body
		/// runs and before class_ref is set.
		/// </summary>
		public IGeneralConfiguratorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives only a local reference, which is valid for the current JNI
			// frame. Promoting it to a global reference lets later method lookups from other
			// frames still use it, and the local copy is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java calls into a .NET implementation of activityCheckConfiguration.
		/// It stays null until the handler getter first runs.
		/// </summary>
		static Delegate cb_activityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once through JNINativeWrapper.CreateDelegate and returns the same
		/// one on every later call. Keeping it in the static field also keeps it referenced for as
		/// long as Java may call it.
		/// </summary>
		static Delegate GetActivityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_Handler ()
		{
			if (cb_activityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_ == null)
				cb_activityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ActivityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_);
			return cb_activityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_;
		}

		/// <summary>
		/// Entry point for Java calling this interface method on a .NET object. native__this and
		/// native_p0 are borrowed from the caller, so both are wrapped with DoNotTransfer and never
		/// deleted here.
		/// </summary>
		static IntPtr n_ActivityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// GetObject with the env pointer finds the .NET object behind native__this, and that
			// object's ActivityCheckConfiguration is the one that runs.
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Ble.Configuration.ActivityCheckConfiguration p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Configuration.ActivityCheckConfiguration> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The .NET result goes back as a new local reference that Java then owns. The delegate
			// shape Func<IntPtr, IntPtr, IntPtr, IntPtr> stands for env, this, argument and the
			// returned handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ActivityCheckConfiguration (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs are per-instance fields rather than static, because each one is looked up
		/// against this instance's class_ref, and different objects behind the interface can have
		/// different classes.
		/// </summary>
		IntPtr id_activityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_;
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator ActivityCheckConfiguration (Com.Syveza.Sdk.Android.Ble.Configuration.ActivityCheckConfiguration p0)
		{
			// Looked up on the first call only. GetMethodID on the concrete class finds the
			// implementation of the interface method by its name and signature.
			if (id_activityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_ == IntPtr.Zero)
				id_activityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_ = JNIEnv.GetMethodID (class_ref, "activityCheckConfiguration", "(Lcom/syveza/sdk/android/ble/configuration/ActivityCheckConfiguration;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Bound argument objects are passed by their existing handle. The returned
				// configurator's local reference goes to the wrapper GetObject returns, which
				// allows chained calls such as
				// c.MonitoringEnabled(true).MonitoringSyncInterval(10).
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_activityCheckConfiguration_Lcom_obrario_android_ble_configuration_ActivityCheckConfiguration_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Every interface method here follows the same pattern: a cached delegate, a getter that
		/// creates it, a static n_ entry point for calls from Java, and an instance method for
		/// calls to Java.
		/// </summary>
		static Delegate cb_cacheFileName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCacheFileName_Ljava_lang_String_Handler ()
		{
			if (cb_cacheFileName_Ljava_lang_String_ == null)
				cb_cacheFileName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CacheFileName_Ljava_lang_String_);
			return cb_cacheFileName_Ljava_lang_String_;
		}

		static IntPtr n_CacheFileName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is read into a .NET string without taking over native_p0, which
			// still belongs to the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CacheFileName (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_cacheFileName_Ljava_lang_String_;
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator CacheFileName (string p0)
		{
			if (id_cacheFileName_Ljava_lang_String_ == IntPtr.Zero)
				id_cacheFileName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "cacheFileName", "(Ljava/lang/String;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			// A new Java string local reference is made for the call and deleted in finally.
			// Repeated calls therefore do not pile up local references, even when the Java method
			// throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_cacheFileName_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The J in the name and signature marks a Java long. The delegate shape Func&lt;IntPtr,
		/// IntPtr, long, IntPtr&gt; receives it directly as a .NET long.
		/// </summary>
		static Delegate cb_deviceUpdateCallbackInterval_J;
#pragma warning disable 0169
		static Delegate GetDeviceUpdateCallbackInterval_JHandler ()
		{
			if (cb_deviceUpdateCallbackInterval_J == null)
				cb_deviceUpdateCallbackInterval_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_DeviceUpdateCallbackInterval_J);
			return cb_deviceUpdateCallbackInterval_J;
		}

		/// <summary>
		/// A primitive argument needs no conversion, so only __this is resolved before the call is
		/// forwarded.
		/// </summary>
		static IntPtr n_DeviceUpdateCallbackInterval_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.DeviceUpdateCallbackInterval (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_deviceUpdateCallbackInterval_J;
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator DeviceUpdateCallbackInterval (long p0)
		{
			if (id_deviceUpdateCallbackInterval_J == IntPtr.Zero)
				id_deviceUpdateCallbackInterval_J = JNIEnv.GetMethodID (class_ref, "deviceUpdateCallbackInterval", "(J)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The long is sent unchanged as a 64-bit Java long; for example, 5000 arrives as
				// 5000. This wrapper applies no range check.
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_deviceUpdateCallbackInterval_J, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_eddystoneFrameTypes_Ljava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetEddystoneFrameTypes_Ljava_util_Collection_Handler ()
		{
			if (cb_eddystoneFrameTypes_Ljava_util_Collection_ == null)
				cb_eddystoneFrameTypes_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EddystoneFrameTypes_Ljava_util_Collection_);
			return cb_eddystoneFrameTypes_Ljava_util_Collection_;
		}

		static IntPtr n_EddystoneFrameTypes_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java Collection as an ICollection of EddystoneFrameType without
			// taking over its reference, so the caller keeps ownership of native_p0.
			var p0 = global::Android.Runtime.JavaCollection<Com.Syveza.Sdk.Android.Ble.Spec.EddystoneFrameType>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.EddystoneFrameTypes (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_eddystoneFrameTypes_Ljava_util_Collection_;
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator EddystoneFrameTypes (System.Collections.Generic.ICollection<Com.Syveza.Sdk.Android.Ble.Spec.EddystoneFrameType> p0)
		{
			if (id_eddystoneFrameTypes_Ljava_util_Collection_ == IntPtr.Zero)
				id_eddystoneFrameTypes_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "eddystoneFrameTypes", "(Ljava/util/Collection;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			// ToLocalJniHandle produces a Java Collection local reference for p0, which is deleted
			// in finally once the call returns or throws.
			IntPtr native_p0 = global::Android.Runtime.JavaCollection<Com.Syveza.Sdk.Android.Ble.Spec.EddystoneFrameType>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_eddystoneFrameTypes_Ljava_util_Collection_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Same pattern as activityCheckConfiguration, with ForceScanConfiguration as the bound
		/// argument type.
		/// </summary>
		static Delegate cb_forceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_;
#pragma warning disable 0169
		static Delegate GetForceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_Handler ()
		{
			if (cb_forceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_ == null)
				cb_forceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_);
			return cb_forceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_;
		}

		/// <summary>
		/// ForceScanConfiguration arrives as a borrowed handle and reaches the .NET implementation
		/// as a bound wrapper. The returned configurator goes back to Java as a new local
		/// reference.
		/// </summary>
		static IntPtr n_ForceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ForceScanConfiguration (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_forceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_;
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator ForceScanConfiguration (Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration p0)
		{
			if (id_forceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_ == IntPtr.Zero)
				id_forceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_ = JNIEnv.GetMethodID (class_ref, "forceScanConfiguration", "(Lcom/syveza/sdk/android/ble/configuration/ForceScanConfiguration;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_forceScanConfiguration_Lcom_obrario_android_ble_configuration_ForceScanConfiguration_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Z marks a Java boolean, and the delegate already receives it as a .NET bool.
		/// </summary>
		static Delegate cb_monitoringEnabled_Z;
#pragma warning disable 0169
		static Delegate GetMonitoringEnabled_ZHandler ()
		{
			if (cb_monitoringEnabled_Z == null)
				cb_monitoringEnabled_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_MonitoringEnabled_Z);
			return cb_monitoringEnabled_Z;
		}

		static IntPtr n_MonitoringEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.MonitoringEnabled (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_monitoringEnabled_Z;
		/// <summary>
		/// Sends true or false as a Java boolean and returns the configurator Java gives back.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator MonitoringEnabled (bool p0)
		{
			// The signature (Z)L...GeneralConfigurator; must match the Java method exactly, or
			// GetMethodID finds nothing and this call throws instead of reaching Java.
			if (id_monitoringEnabled_Z == IntPtr.Zero)
				id_monitoringEnabled_Z = JNIEnv.GetMethodID (class_ref, "monitoringEnabled", "(Z)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_monitoringEnabled_Z, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_monitoringSyncInterval_I;
#pragma warning disable 0169
		static Delegate GetMonitoringSyncInterval_IHandler ()
		{
			if (cb_monitoringSyncInterval_I == null)
				cb_monitoringSyncInterval_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_MonitoringSyncInterval_I);
			return cb_monitoringSyncInterval_I;
		}

		static IntPtr n_MonitoringSyncInterval_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.MonitoringSyncInterval (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_monitoringSyncInterval_I;
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator MonitoringSyncInterval (int p0)
		{
			if (id_monitoringSyncInterval_I == IntPtr.Zero)
				id_monitoringSyncInterval_I = JNIEnv.GetMethodID (class_ref, "monitoringSyncInterval", "(I)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The int is passed as a Java int with no range check here, so a value of 0 or a
				// negative number reaches the Java method unchanged.
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_monitoringSyncInterval_I, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into a .NET ResolveShuffledInterval, built on first
		/// request like the others.
		/// </summary>
		static Delegate cb_resolveShuffledInterval_I;
#pragma warning disable 0169
		static Delegate GetResolveShuffledInterval_IHandler ()
		{
			if (cb_resolveShuffledInterval_I == null)
				cb_resolveShuffledInterval_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ResolveShuffledInterval_I);
			return cb_resolveShuffledInterval_I;
		}

		static IntPtr n_ResolveShuffledInterval_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ResolveShuffledInterval (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Like MonitoringSyncInterval, this sends a single int, and the value is neither checked
		/// nor changed on the way.
		/// </summary>
		IntPtr id_resolveShuffledInterval_I;
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator ResolveShuffledInterval (int p0)
		{
			if (id_resolveShuffledInterval_I == IntPtr.Zero)
				id_resolveShuffledInterval_I = JNIEnv.GetMethodID (class_ref, "resolveShuffledInterval", "(I)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_resolveShuffledInterval_I, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_rssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_;
#pragma warning disable 0169
		static Delegate GetRssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_Handler ()
		{
			if (cb_rssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_ == null)
				cb_rssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_);
			return cb_rssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_;
		}

		static IntPtr n_RssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is itself a bound interface, so the .NET side receives an
			// IRssiCalculator. That may be an invoker around a Java object or a .NET
			// implementation.
			Com.Syveza.Sdk.Android.Ble.Rssi.IRssiCalculator p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Rssi.IRssiCalculator> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RssiCalculator (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Looked up against class_ref like the other setters, and the calculator goes to Java as
		/// its handle.
		/// </summary>
		IntPtr id_rssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_;
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator RssiCalculator (Com.Syveza.Sdk.Android.Ble.Rssi.IRssiCalculator p0)
		{
			if (id_rssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_ == IntPtr.Zero)
				id_rssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_ = JNIEnv.GetMethodID (class_ref, "rssiCalculator", "(Lcom/syveza/sdk/android/ble/rssi/RssiCalculator;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_rssiCalculator_Lcom_obrario_android_ble_rssi_RssiCalculator_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// ScanMode and ScanPeriod are bound Java objects rather than .NET enums, so they cross
		/// over as object handles, like the configuration arguments above.
		/// </summary>
		static Delegate cb_scanMode_Lcom_obrario_android_ble_configuration_ScanMode_;
#pragma warning disable 0169
		static Delegate GetScanMode_Lcom_obrario_android_ble_configuration_ScanMode_Handler ()
		{
			if (cb_scanMode_Lcom_obrario_android_ble_configuration_ScanMode_ == null)
				cb_scanMode_Lcom_obrario_android_ble_configuration_ScanMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ScanMode_Lcom_obrario_android_ble_configuration_ScanMode_);
			return cb_scanMode_Lcom_obrario_android_ble_configuration_ScanMode_;
		}

		/// <summary>
		/// The ScanMode argument is wrapped without ownership, because the Java caller still holds
		/// its reference.
		/// </summary>
		static IntPtr n_ScanMode_Lcom_obrario_android_ble_configuration_ScanMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Ble.Configuration.ScanMode p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Configuration.ScanMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ScanMode (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_scanMode_Lcom_obrario_android_ble_configuration_ScanMode_;
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator ScanMode (Com.Syveza.Sdk.Android.Ble.Configuration.ScanMode p0)
		{
			if (id_scanMode_Lcom_obrario_android_ble_configuration_ScanMode_ == IntPtr.Zero)
				id_scanMode_Lcom_obrario_android_ble_configuration_ScanMode_ = JNIEnv.GetMethodID (class_ref, "scanMode", "(Lcom/syveza/sdk/android/ble/configuration/ScanMode;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The ScanMode wrapper goes to Java by its handle, so the Java method receives the
				// very object p0 wraps, not a copy.
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_scanMode_Lcom_obrario_android_ble_configuration_ScanMode_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_scanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_;
#pragma warning disable 0169
		static Delegate GetScanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_Handler ()
		{
			if (cb_scanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_ == null)
				cb_scanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ScanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_);
			return cb_scanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_;
		}

		static IntPtr n_ScanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// As in each n_ method, __this is found from the Java handle, so the call reaches
			// whichever .NET object implements the interface for that Java instance.
			IGeneralConfigurator __this = global::Java.Lang.Object.GetObject<IGeneralConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Ble.Configuration.ScanPeriod p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Configuration.ScanPeriod> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ScanPeriod (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID that stays zero until the first ScanPeriod call on this wrapper.
		/// </summary>
		IntPtr id_scanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_;
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator ScanPeriod (Com.Syveza.Sdk.Android.Ble.Configuration.ScanPeriod p0)
		{
			if (id_scanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_ == IntPtr.Zero)
				id_scanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_ = JNIEnv.GetMethodID (class_ref, "scanPeriod", "(Lcom/syveza/sdk/android/ble/configuration/ScanPeriod;)Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// As in every setter here, the returned configurator's local reference is owned by
				// the new wrapper, so no DeleteLocalRef is needed for the result.
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_scanPeriod_Lcom_obrario_android_ble_configuration_ScanPeriod_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
