// Invoker of the Java interface com.syveza.sdk.android.ble.manager.ProximityManager (binding generator form): wraps a Java object handed out as IProximityManager, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners;
using Com.Syveza.Sdk.Android.Ble.Manager.Configuration;

namespace Com.Syveza.Sdk.Android.Ble.Manager {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/ProximityManager", DoNotGenerateAcw=true)]
	internal partial class IProximityManagerInvoker : global::Java.Lang.Object, IProximityManager {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/ProximityManager");

		/// <summary>
		/// Returns the wrapped object's concrete class found in the constructor, not
		/// java_class_ref, so the runtime looks up this peer's members on the real implementing
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Names the invoker itself as the peer type, matching ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IProximityManagerInvoker); }
		}

		/// <summary>
		/// Global reference to the wrapped object's class. The constructor creates it, Dispose
		/// deletes and zeroes it, and every method ID below is looked up in it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Turns a handle into an IProximityManager. transfer decides whether the reference passed
		/// in is taken over or left with the caller.
		/// </summary>
		public static IProximityManager GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IProximityManager> (handle, transfer);
		}

		/// <summary>
		/// Evaluated inside the base-constructor call, so an object that does not implement
		/// ProximityManager fails with InvalidCastException before the base constructor runs. The
		/// message includes the object's real Java class name.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.manager.ProximityManager"));
			return handle;
		}

		/// <summary>
		/// Deletes class_ref and zeroes it before base.Dispose, so repeated disposal does not
		/// delete the same global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IProximityManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference tied to the current JNI frame. It is
			// promoted to a global for class_ref and the local is deleted straight away, so one
			// object's setup leaves no local reference behind.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate cache for the Java-to-.NET path of isConnected, built on first request.
		/// </summary>
		static Delegate cb_isConnected;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate once from n_IsConnected; its Func shape (env, this) returning bool
		/// matches a no-argument boolean Java method.
		/// </summary>
		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsConnected);
			return cb_isConnected;
		}

		/// <summary>
		/// Looks up the .NET object behind native__this without taking ownership and returns its
		/// IsConnected value. A boolean travels back directly, with no handle conversion.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsConnected;
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for isConnected. Zero means it is not resolved yet; after the first
		/// lookup it is reused for this instance.
		/// </summary>
		IntPtr id_isConnected;
		public unsafe bool IsConnected {
			get {
				// ()Z is the JNI signature of a no-argument method that returns boolean.
				if (id_isConnected == IntPtr.Zero)
					id_isConnected = JNIEnv.GetMethodID (class_ref, "isConnected", "()Z");
				try {
					// CallBooleanMethod returns a plain value, so there is no reference to release
					// afterwards.
					return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isConnected);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for isScanning, built on first request like cb_isConnected.
		/// </summary>
		static Delegate cb_isScanning;
#pragma warning disable 0169
		static Delegate GetIsScanningHandler ()
		{
			if (cb_isScanning == null)
				cb_isScanning = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsScanning);
			return cb_isScanning;
		}

		/// <summary>
		/// Reads IsScanning from the .NET peer of native__this and returns it to Java unchanged.
		/// </summary>
		static bool n_IsScanning (IntPtr jnienv, IntPtr native__this)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsScanning;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_isScanning;
		/// <summary>
		/// Only the method ID is cached, not the result, so each read asks the Java object for its
		/// state at that moment.
		/// </summary>
		public unsafe bool IsScanning {
			get {
				if (id_isScanning == IntPtr.Zero)
					id_isScanning = JNIEnv.GetMethodID (class_ref, "isScanning", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isScanning);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for configuration(), the object-returning callback that n_Configuration
		/// serves.
		/// </summary>
		static Delegate cb_configuration;
#pragma warning disable 0169
		static Delegate GetConfigurationHandler ()
		{
			if (cb_configuration == null)
				cb_configuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Configuration);
			return cb_configuration;
		}

		/// <summary>
		/// Calls Configuration on the .NET peer and turns the returned configurator into a new
		/// local reference for the Java caller.
		/// </summary>
		static IntPtr n_Configuration (IntPtr jnienv, IntPtr native__this)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Configuration ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_configuration;
		/// <summary>
		/// Calls configuration() and wraps the Java GeneralConfigurator result as an
		/// IGeneralConfigurator. TransferLocalRef makes the wrapper own the local reference that
		/// CallObjectMethod returned.
		/// </summary>
		public unsafe IGeneralConfigurator Configuration ()
		{
			if (id_configuration == IntPtr.Zero)
				id_configuration = JNIEnv.GetMethodID (class_ref, "configuration", "()Lcom/syveza/sdk/android/ble/manager/configuration/GeneralConfigurator;");
			try {
				return global::Java.Lang.Object.GetObject<IGeneralConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_configuration), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for connect(OnServiceReadyListener). The handler uses an Action because
		/// the Java method returns void.
		/// </summary>
		static Delegate cb_connect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_;
#pragma warning disable 0169
		static Delegate GetConnect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_Handler ()
		{
			if (cb_connect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_ == null)
				cb_connect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Connect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_);
			return cb_connect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_;
		}

		/// <summary>
		/// Wraps the listener handle from Java with DoNotTransfer, since Java still owns it, and
		/// passes the result to the peer's Connect.
		/// </summary>
		static void n_Connect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IOnServiceReadyListener p0 = global::Java.Lang.Object.GetObject<IOnServiceReadyListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Connect (p0);
		}
#pragma warning restore 0169

		IntPtr id_connect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_;
		/// <summary>
		/// Hands the listener's Java handle to connect. With a void result there is nothing to wrap
		/// on return.
		/// </summary>
		public unsafe void Connect (IOnServiceReadyListener p0)
		{
			if (id_connect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_ == IntPtr.Zero)
				id_connect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_ = JNIEnv.GetMethodID (class_ref, "connect", "(Lcom/syveza/sdk/android/ble/connection/OnServiceReadyListener;)V");
			try {
				// A single stack-allocated JValue carries the listener; it lasts only for this
				// call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_connect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for disconnect(), a no-argument void callback.
		/// </summary>
		static Delegate cb_disconnect;
#pragma warning disable 0169
		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Disconnect);
			return cb_disconnect;
		}

		/// <summary>
		/// Forwards a Java disconnect call to the .NET peer's Disconnect; nothing is returned.
		/// </summary>
		static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Disconnect ();
		}
#pragma warning restore 0169

		IntPtr id_disconnect;
		/// <summary>
		/// Calls the Java disconnect() with no arguments, using the method ID resolved on first
		/// use.
		/// </summary>
		public unsafe void Disconnect ()
		{
			if (id_disconnect == IntPtr.Zero)
				id_disconnect = JNIEnv.GetMethodID (class_ref, "disconnect", "()V");
			try {
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_disconnect);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for filters(), built on first request.
		/// </summary>
		static Delegate cb_filters;
#pragma warning disable 0169
		static Delegate GetFiltersHandler ()
		{
			if (cb_filters == null)
				cb_filters = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Filters);
			return cb_filters;
		}

		/// <summary>
		/// Returns the peer's Filters result to Java as a new local reference.
		/// </summary>
		static IntPtr n_Filters (IntPtr jnienv, IntPtr native__this)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Filters ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_filters;
		/// <summary>
		/// Calls filters() and wraps the Java FiltersConfigurator as an IFiltersConfigurator,
		/// taking over the local reference.
		/// </summary>
		public unsafe IFiltersConfigurator Filters ()
		{
			if (id_filters == IntPtr.Zero)
				id_filters = JNIEnv.GetMethodID (class_ref, "filters", "()Lcom/syveza/sdk/android/ble/manager/configuration/FiltersConfigurator;");
			try {
				return global::Java.Lang.Object.GetObject<IFiltersConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_filters), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for restartScanning(), which takes no arguments and returns nothing.
		/// </summary>
		static Delegate cb_restartScanning;
#pragma warning disable 0169
		static Delegate GetRestartScanningHandler ()
		{
			if (cb_restartScanning == null)
				cb_restartScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RestartScanning);
			return cb_restartScanning;
		}

		/// <summary>
		/// Forwards restartScanning from Java to the .NET peer's RestartScanning.
		/// </summary>
		static void n_RestartScanning (IntPtr jnienv, IntPtr native__this)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RestartScanning ();
		}
#pragma warning restore 0169

		IntPtr id_restartScanning;
		/// <summary>
		/// Calls the Java restartScanning(). Its effect on scanning state is decided entirely on
		/// the Java side.
		/// </summary>
		public unsafe void RestartScanning ()
		{
			if (id_restartScanning == IntPtr.Zero)
				id_restartScanning = JNIEnv.GetMethodID (class_ref, "restartScanning", "()V");
			try {
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_restartScanning);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setEddystoneListener, one of five listener setters in this type that
		/// share the same one-argument void shape.
		/// </summary>
		static Delegate cb_setEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_;
#pragma warning disable 0169
		static Delegate GetSetEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_Handler ()
		{
			if (cb_setEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_ == null)
				cb_setEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_);
			return cb_setEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_;
		}

		/// <summary>
		/// Wraps the incoming EddystoneListener handle without ownership and passes it to the
		/// peer's SetEddystoneListener.
		/// </summary>
		static void n_SetEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IEddystoneListener p0 = global::Java.Lang.Object.GetObject<IEddystoneListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetEddystoneListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_;
		/// <summary>
		/// Passes p0's handle to the Java setEddystoneListener in a one-slot argument array; the
		/// call returns nothing.
		/// </summary>
		public unsafe void SetEddystoneListener (IEddystoneListener p0)
		{
			if (id_setEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_ == IntPtr.Zero)
				id_setEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_ = JNIEnv.GetMethodID (class_ref, "setEddystoneListener", "(Lcom/syveza/sdk/android/ble/manager/listeners/EddystoneListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setEddystoneListener_Lcom_obrario_android_ble_manager_listeners_EddystoneListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setIBeaconListener, built on first request.
		/// </summary>
		static Delegate cb_setIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_;
#pragma warning disable 0169
		static Delegate GetSetIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_Handler ()
		{
			if (cb_setIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_ == null)
				cb_setIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_);
			return cb_setIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_;
		}

		/// <summary>
		/// Wraps the Java listener as an IBeaconListener with DoNotTransfer and forwards it to the
		/// peer's SetIBeaconListener.
		/// </summary>
		static void n_SetIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBeaconListener p0 = global::Java.Lang.Object.GetObject<IBeaconListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetIBeaconListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_;
		/// <summary>
		/// Same call pattern as SetEddystoneListener, using the setIBeaconListener signature that
		/// takes an IBeaconListener.
		/// </summary>
		public unsafe void SetIBeaconListener (IBeaconListener p0)
		{
			if (id_setIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_ == IntPtr.Zero)
				id_setIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_ = JNIEnv.GetMethodID (class_ref, "setIBeaconListener", "(Lcom/syveza/sdk/android/ble/manager/listeners/IBeaconListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setIBeaconListener_Lcom_obrario_android_ble_manager_listeners_IBeaconListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setScanStatusListener.
		/// </summary>
		static Delegate cb_setScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_;
#pragma warning disable 0169
		static Delegate GetSetScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_Handler ()
		{
			if (cb_setScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_ == null)
				cb_setScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_);
			return cb_setScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_;
		}

		/// <summary>
		/// Forwards a Java ScanStatusListener to the peer, leaving the reference with the JNI
		/// caller.
		/// </summary>
		static void n_SetScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IScanStatusListener p0 = global::Java.Lang.Object.GetObject<IScanStatusListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetScanStatusListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_;
		/// <summary>
		/// Calls the Java setScanStatusListener with p0's handle as its only argument.
		/// </summary>
		public unsafe void SetScanStatusListener (IScanStatusListener p0)
		{
			if (id_setScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_ == IntPtr.Zero)
				id_setScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_ = JNIEnv.GetMethodID (class_ref, "setScanStatusListener", "(Lcom/syveza/sdk/android/ble/manager/listeners/ScanStatusListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setScanStatusListener_Lcom_obrario_android_ble_manager_listeners_ScanStatusListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setSecureProfileListener.
		/// </summary>
		static Delegate cb_setSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_;
#pragma warning disable 0169
		static Delegate GetSetSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_Handler ()
		{
			if (cb_setSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_ == null)
				cb_setSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_);
			return cb_setSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_;
		}

		/// <summary>
		/// Wraps the SecureProfileListener handle without taking it over and calls the peer's
		/// SetSecureProfileListener.
		/// </summary>
		static void n_SetSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ISecureProfileListener p0 = global::Java.Lang.Object.GetObject<ISecureProfileListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSecureProfileListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_;
		/// <summary>
		/// Passes p0 to the Java setSecureProfileListener through one JValue; there is no return
		/// value to wrap.
		/// </summary>
		public unsafe void SetSecureProfileListener (ISecureProfileListener p0)
		{
			if (id_setSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_ == IntPtr.Zero)
				id_setSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_ = JNIEnv.GetMethodID (class_ref, "setSecureProfileListener", "(Lcom/syveza/sdk/android/ble/manager/listeners/SecureProfileListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setSecureProfileListener_Lcom_obrario_android_ble_manager_listeners_SecureProfileListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setSpaceListener, the last of the listener setters.
		/// </summary>
		static Delegate cb_setSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_;
#pragma warning disable 0169
		static Delegate GetSetSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_Handler ()
		{
			if (cb_setSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_ == null)
				cb_setSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_);
			return cb_setSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_;
		}

		/// <summary>
		/// Forwards a Java SpaceListener to the .NET peer's SetSpaceListener, leaving the reference
		/// with the JNI caller.
		/// </summary>
		static void n_SetSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ISpaceListener p0 = global::Java.Lang.Object.GetObject<ISpaceListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSpaceListener (p0);
		}
#pragma warning restore 0169

		IntPtr id_setSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_;
		/// <summary>
		/// Calls the Java setSpaceListener with p0's handle, following the same pattern as the
		/// other listener setters.
		/// </summary>
		public unsafe void SetSpaceListener (ISpaceListener p0)
		{
			if (id_setSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_ == IntPtr.Zero)
				id_setSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_ = JNIEnv.GetMethodID (class_ref, "setSpaceListener", "(Lcom/syveza/sdk/android/ble/manager/listeners/SpaceListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setSpaceListener_Lcom_obrario_android_ble_manager_listeners_SpaceListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for spaces(), built on first request.
		/// </summary>
		static Delegate cb_spaces;
#pragma warning disable 0169
		static Delegate GetSpacesHandler ()
		{
			if (cb_spaces == null)
				cb_spaces = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Spaces);
			return cb_spaces;
		}

		/// <summary>
		/// Turns the peer's Spaces result into a new local reference for Java to receive.
		/// </summary>
		static IntPtr n_Spaces (IntPtr jnienv, IntPtr native__this)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Spaces ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_spaces;
		/// <summary>
		/// Calls spaces() and wraps the Java SpacesConfigurator as an ISpacesConfigurator. That is
		/// the interface whose Java objects ISpacesConfiguratorInvoker can wrap, once it confirms
		/// the object implements SpacesConfigurator.
		/// </summary>
		public unsafe ISpacesConfigurator Spaces ()
		{
			if (id_spaces == IntPtr.Zero)
				id_spaces = JNIEnv.GetMethodID (class_ref, "spaces", "()Lcom/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator;");
			try {
				return global::Java.Lang.Object.GetObject<ISpacesConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_spaces), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for startScanning(), a no-argument void callback.
		/// </summary>
		static Delegate cb_startScanning;
#pragma warning disable 0169
		static Delegate GetStartScanningHandler ()
		{
			if (cb_startScanning == null)
				cb_startScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartScanning);
			return cb_startScanning;
		}

		/// <summary>
		/// Forwards startScanning from Java to the .NET peer's StartScanning.
		/// </summary>
		static void n_StartScanning (IntPtr jnienv, IntPtr native__this)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartScanning ();
		}
#pragma warning restore 0169

		IntPtr id_startScanning;
		/// <summary>
		/// Calls the Java startScanning(); IsScanning reads the Java side's state afresh on each
		/// access, so it will report whatever that side now holds.
		/// </summary>
		public unsafe void StartScanning ()
		{
			if (id_startScanning == IntPtr.Zero)
				id_startScanning = JNIEnv.GetMethodID (class_ref, "startScanning", "()V");
			try {
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_startScanning);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for stopScanning(), built on first request.
		/// </summary>
		static Delegate cb_stopScanning;
#pragma warning disable 0169
		static Delegate GetStopScanningHandler ()
		{
			if (cb_stopScanning == null)
				cb_stopScanning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopScanning);
			return cb_stopScanning;
		}

		/// <summary>
		/// Forwards stopScanning from Java to the peer's StopScanning.
		/// </summary>
		static void n_StopScanning (IntPtr jnienv, IntPtr native__this)
		{
			IProximityManager __this = global::Java.Lang.Object.GetObject<IProximityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopScanning ();
		}
#pragma warning restore 0169

		IntPtr id_stopScanning;
		/// <summary>
		/// Calls the Java stopScanning() through the method ID cached in id_stopScanning.
		/// </summary>
		public unsafe void StopScanning ()
		{
			if (id_stopScanning == IntPtr.Zero)
				id_stopScanning = JNIEnv.GetMethodID (class_ref, "stopScanning", "()V");
			try {
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_stopScanning);
			} finally {
			}
		}

	}
}
