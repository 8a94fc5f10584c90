/*
 * Wraps a Java object that implements the device-connection interface so managed code can call it,
 * and also lets Java call a managed implementation of that interface. Managed callers use the
 * public members. Each one looks up its Java method ID on first use, against this instance's class
 * reference, and then calls through JNIEnv. Java callers enter through the static n_ methods.
 * Those are reached through delegates that the Get...Handler methods build once and keep in static
 * fields. Each n_ method turns raw JNI handles into managed objects and forwards to the interface
 * member. The constructor must run Validate before the base constructor and then hold the object's
 * runtime class as a global reference, which Dispose releases.
 */
using System;
using System.Runtime.CompilerServices;

using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyncableSyvezaDeviceConnection']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnection", DoNotGenerateAcw=true)]
	internal partial class ISyncableSyvezaDeviceConnectionInvoker : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection {

		/// <summary>
		/// Global JNI reference to the runtime class of the wrapped Java object, set in the
		/// constructor and released in Dispose. Method IDs below are looked up on this class rather
		/// than on the interface, so they belong to whichever concrete Java class backs this
		/// instance.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// One cached delegate per Java method, shared by all instances because the static n_
		/// target does not depend on which object is called. It stays null until its Get...Handler
		/// method first runs.
		/// </summary>
		static Delegate cb_getDevice;
#pragma warning disable 0169
		/// <summary>
		/// Hands out the delegate through which a Java call to getDevice reaches n_GetDevice,
		/// creating it on first request. The delegate shape, environment and target in and IntPtr
		/// out, matches a no-argument JNI method that returns an object.
		/// </summary>
		static Delegate GetGetDeviceHandler ()
		{
			// The lazy initialization takes no lock. Two threads can both see null and each build
			// a delegate, but both wrap the same static method, so whichever assignment lands last
			// behaves the same.
			if (cb_getDevice == null)
				cb_getDevice = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDevice);
			return cb_getDevice;
		}

		/// <summary>
		/// Entry point for Java calling getDevice on an object whose implementation lives in
		/// managed code. It maps native__this to its managed peer and returns the property value as
		/// a JNI handle.
		/// </summary>
		static IntPtr n_GetDevice (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this is a reference owned by the Java caller's
			// frame; taking ownership would let managed code delete a reference it did not create.
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a local reference that belongs to the returning JNI frame, not to
			// managed code.
			return JNIEnv.ToLocalJniHandle (__this.Device);
		}
#pragma warning restore 0169

		/// <summary>
		/// The method ID cache is per instance, not static, because class_ref can differ between
		/// instances and a method ID is looked up on a particular class.
		/// </summary>
		IntPtr id_getDevice;
		/// <summary>
		/// Managed-to-Java direction: reads the device from the wrapped Java object.
		/// </summary>
		public global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice Device {
			get {
				// IntPtr.Zero marks an ID not yet looked up. The lookup runs on the first access
				// for this instance, and later reads reuse the stored ID.
				if (id_getDevice == IntPtr.Zero)
					id_getDevice = JNIEnv.GetMethodID (class_ref, "getDevice", "()Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;");
				// The descriptor ()L…; means no arguments and an object result. CallObjectMethod
				// returns a local reference, and TransferLocalRef lets GetObject take it over and
				// release it after wrapping, so repeated reads do not pile up local references.
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getDevice), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for Java-to-managed isConnectedToDevice calls, filled lazily the same way
		/// as the getDevice delegate.
		/// </summary>
		static Delegate cb_isConnectedToDevice;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate with a bool result, which stands for the JNI boolean that
		/// isConnectedToDevice returns.
		/// </summary>
		static Delegate GetIsConnectedToDeviceHandler ()
		{
			if (cb_isConnectedToDevice == null)
				cb_isConnectedToDevice = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsConnectedToDevice);
			return cb_isConnectedToDevice;
		}

		/// <summary>
		/// Finds the managed implementation behind native__this and returns its IsConnectedToDevice
		/// value to Java.
		/// </summary>
		static bool n_IsConnectedToDevice (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsConnectedToDevice;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache for the isConnectedToDevice method ID; zero until first read.
		/// </summary>
		IntPtr id_isConnectedToDevice;
		/// <summary>
		/// Asks the wrapped Java object whether it is connected. "()Z" is the JNI descriptor for a
		/// no-argument method returning boolean.
		/// </summary>
		public bool IsConnectedToDevice {
			get {
				// The ID is looked up only on the first read; a zero value triggers the lookup.
				if (id_isConnectedToDevice == IntPtr.Zero)
					id_isConnectedToDevice = JNIEnv.GetMethodID (class_ref, "isConnectedToDevice", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isConnectedToDevice);
			}
		}

		/// <summary>
		/// Delegate cache for Java-to-managed isDeviceAuthenticated calls.
		/// </summary>
		static Delegate cb_isDeviceAuthenticated;
#pragma warning disable 0169
		/// <summary>
		/// Creates the bool-returning delegate on first request and reuses it afterwards.
		/// </summary>
		static Delegate GetIsDeviceAuthenticatedHandler ()
		{
			if (cb_isDeviceAuthenticated == null)
				cb_isDeviceAuthenticated = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDeviceAuthenticated);
			return cb_isDeviceAuthenticated;
		}

		/// <summary>
		/// Forwards a Java isDeviceAuthenticated call to the managed peer of native__this.
		/// </summary>
		static bool n_IsDeviceAuthenticated (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDeviceAuthenticated;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache for the isDeviceAuthenticated method ID.
		/// </summary>
		IntPtr id_isDeviceAuthenticated;
		/// <summary>
		/// Reads the authentication flag from the wrapped Java object, using the same lazy ID
		/// lookup as IsConnectedToDevice.
		/// </summary>
		public bool IsDeviceAuthenticated {
			get {
				if (id_isDeviceAuthenticated == IntPtr.Zero)
					id_isDeviceAuthenticated = JNIEnv.GetMethodID (class_ref, "isDeviceAuthenticated", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isDeviceAuthenticated);
			}
		}

		/// <summary>
		/// Delegate cache for the applyConfig callback, which carries a config object and a batch
		/// write listener from Java into managed code.
		/// </summary>
		static Delegate cb_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_;
#pragma warning disable 0169
		/// <summary>
		/// The Action takes four IntPtrs: the JNI environment, the target object, and the two
		/// object arguments. There is no return value because the Java method is void.
		/// </summary>
		static Delegate GetApplyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_Handler ()
		{
			if (cb_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_ == null)
				cb_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_);
			return cb_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_;
		}

		/// <summary>
		/// Wraps both Java arguments as managed objects before calling ApplyConfig on the managed
		/// peer.
		/// </summary>
		static void n_ApplyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The config and listener handles belong to the Java caller, so they are wrapped with
			// DoNotTransfer and left for Java to release.
			global::Com.Syveza.Sdk.Android.Common.Model.Config p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteBatchListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteBatchListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplyConfig (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_;

		/// <summary>
		/// Delegate cache for applySecureConfig. It takes a SyncWriteListener, where applyConfig
		/// takes a SyncWriteBatchListener.
		/// </summary>
		static Delegate cb_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the four-IntPtr void delegate on first request.
		/// </summary>
		static Delegate GetApplySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// Unpacks the arguments the same way as the applyConfig callback, but p1 is wrapped as a
		/// SyncWriteListener.
		/// </summary>
		static void n_ApplySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Config p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplySecureConfig (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for Java-to-managed close calls.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		/// <summary>
		/// Action&lt;IntPtr, IntPtr&gt; matches a void method with no arguments.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Forwards close to the managed peer of native__this.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache for the close method ID.
		/// </summary>
		IntPtr id_close;
		/// <summary>
		/// Calls close on the wrapped Java object. This affects only the Java side; it neither
		/// disposes this managed wrapper nor releases class_ref.
		/// </summary>
		public void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// CallVoidMethod with no argument array matches the ()V descriptor.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_close);
		}

		/// <summary>
		/// Delegate cache for Java-to-managed connectToDevice calls.
		/// </summary>
		static Delegate cb_connectToDevice;
#pragma warning disable 0169
		/// <summary>
		/// Creates the bool-returning delegate once and reuses it.
		/// </summary>
		static Delegate GetConnectToDeviceHandler ()
		{
			if (cb_connectToDevice == null)
				cb_connectToDevice = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ConnectToDevice);
			return cb_connectToDevice;
		}

		/// <summary>
		/// Returns the managed implementation's result to Java as the method's boolean.
		/// </summary>
		static bool n_ConnectToDevice (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ConnectToDevice ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache for the connectToDevice method ID.
		/// </summary>
		IntPtr id_connectToDevice;
		/// <summary>
		/// Asks the wrapped Java object to connect and returns its boolean result. The JNI call is
		/// synchronous, so the managed caller waits for as long as the Java method runs.
		/// </summary>
		public bool ConnectToDevice ()
		{
			// Looked up once per instance, on the first call.
			if (id_connectToDevice == IntPtr.Zero)
				id_connectToDevice = JNIEnv.GetMethodID (class_ref, "connectToDevice", "()Z");
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_connectToDevice);
		}

		/// <summary>
		/// Delegate cache for overwriteAdvertisingInterval. Its delegate carries the interval as a
		/// long passed by value, so there is no handle to unwrap for that argument.
		/// </summary>
		static Delegate cb_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate, typed with a long in third position, on first request.
		/// </summary>
		static Delegate GetOverwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_OverwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// The primitive p0 arrives as a plain long and is passed through unchanged; only the
		/// listener handle needs wrapping. For example, an interval of 1000 from Java reaches
		/// OverwriteAdvertisingInterval as 1000L.
		/// </summary>
		static void n_OverwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteAdvertisingInterval (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for overwriteInstanceId, whose first argument is a Java string.
		/// </summary>
		static Delegate cb_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the four-IntPtr delegate on first request.
		/// </summary>
		static Delegate GetOverwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// Converts the string handle to a managed string before forwarding to the managed peer.
		/// </summary>
		static void n_OverwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetString builds a managed string from the Java string. DoNotTransfer leaves
			// the handle with the Java caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteInstanceId (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for overwriteMajor. The int in the delegate type carries the value
		/// directly.
		/// </summary>
		static Delegate cb_overwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate, typed with an int in third position, on first request.
		/// </summary>
		static Delegate GetOverwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_overwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_overwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OverwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_overwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// The int p0 needs no conversion because Java int and C# int are both 32-bit signed, so a
		/// value such as 65535 arrives unchanged.
		/// </summary>
		static void n_OverwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteMajor (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for overwriteMinor, shaped exactly like the overwriteMajor one.
		/// </summary>
		static Delegate cb_overwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the int-carrying delegate on first request.
		/// </summary>
		static Delegate GetOverwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_overwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_overwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OverwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_overwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// Mirrors the overwriteMajor callback but forwards to OverwriteMinor.
		/// </summary>
		static void n_OverwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteMinor (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for overwriteModelName, which takes a string and a write listener.
		/// </summary>
		static Delegate cb_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request.
		/// </summary>
		static Delegate GetOverwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// Converts the string handle and wraps the listener, then forwards to OverwriteModelName.
		/// </summary>
		static void n_OverwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteModelName (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for overwriteNamespace, which takes a string and a write listener.
		/// </summary>
		static Delegate cb_overwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request.
		/// </summary>
		static Delegate GetOverwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_overwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_overwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_overwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// Same string-plus-listener unpacking as the other string callbacks, forwarding to
		/// OverwriteNamespace.
		/// </summary>
		static void n_OverwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteNamespace (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for overwritePassword. The value reaches managed code as an ordinary
		/// string, through the same conversion as the other string callbacks.
		/// </summary>
		static Delegate cb_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request.
		/// </summary>
		static Delegate GetOverwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// Converts the string, wraps the listener, and forwards both to OverwritePassword.
		/// </summary>
		static void n_OverwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwritePassword (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for overwritePowerLevel, which takes an int by value plus a listener.
		/// </summary>
		static Delegate cb_overwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the int-carrying delegate on first request.
		/// </summary>
		static Delegate GetOverwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_overwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_overwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OverwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_overwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// Passes the int through unchanged and wraps only the listener handle.
		/// </summary>
		static void n_OverwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwritePowerLevel (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for overwriteProximityUUID, whose first argument is a Java UUID object.
		/// </summary>
		static Delegate cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the four-IntPtr delegate on first request.
		/// </summary>
		static Delegate GetOverwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// Wraps the UUID handle and the listener handle before forwarding.
		/// </summary>
		static void n_OverwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// p0 stays a Java UUID wrapper rather than becoming a System.Guid, so the managed
			// implementation receives the Java type.
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteProximityUUID (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for overwriteUrl, which takes a string and a write listener.
		/// </summary>
		static Delegate cb_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request.
		/// </summary>
		static Delegate GetOverwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler ()
		{
			if (cb_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == null)
				cb_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_);
			return cb_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;
		}

		/// <summary>
		/// Converts the string and wraps the listener before forwarding to OverwriteUrl.
		/// </summary>
		static void n_OverwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteUrl (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_;

		/// <summary>
		/// Delegate cache for resetDevice. Its delegate has three IntPtrs because the method takes
		/// only one argument, an IWriteListener.
		/// </summary>
		static Delegate cb_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request.
		/// </summary>
		static Delegate GetResetDevice_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ResetDevice_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Wraps the single listener handle and forwards it to ResetDevice on the managed peer.
		/// </summary>
		static void n_ResetDevice_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ResetDevice (p0);
		}
#pragma warning restore 0169

		IntPtr id_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_;

		/// <summary>
		/// Looks up the interface's Java class once, when the type initializes; Validate tests
		/// handles against it. Unlike class_ref, it names the interface, not the concrete class.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnection");
		/// <summary>
		/// Returns the managed object for a JNI handle as the interface type; transfer tells
		/// GetObject whether it takes over the handle. The new modifier hides the inherited member
		/// of the same name.
		/// </summary>
		public static new global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnection> (handle, transfer);
		}

		/// <summary>
		/// Guards the constructor. It runs inside the base(...) argument, so a handle whose object
		/// does not implement the Java interface is rejected before the base class adopts it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The exception message names the object's actual Java class. For example, a bare
			// java.lang.Object handle gives "Unable to convert instance of type 'java.lang.Object'
			// to type ...".
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.connection.SyncableSyvezaDeviceConnection"));
			// Returning the handle unchanged lets Validate sit inline in the constructor chain.
			return handle;
		}

		/// <summary>
		/// Releases the global class reference, then lets the base disposal drop the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check, together with the reset below, makes a second Dispose skip
			// DeleteGlobalRef instead of deleting the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// Base disposal runs last, so class_ref is already released by the time the object
			// handle goes.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Builds a wrapper around an existing Java object; transfer decides whether the wrapper
		/// owns handle.
		/// </summary>
		public ISyncableSyvezaDeviceConnectionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives the concrete runtime class as a local reference, which is valid
			// only in the current JNI frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// The class is promoted to a global reference so that later property and method calls,
			// possibly from other frames or threads, can still look up method IDs on it.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists. Deleting it
			// keeps the local reference table from growing.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Points the base class at the object's concrete Java class rather than at the interface.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports this wrapper's own type as the managed counterpart of ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ISyncableSyvezaDeviceConnectionInvoker); }
		}

	}
}
