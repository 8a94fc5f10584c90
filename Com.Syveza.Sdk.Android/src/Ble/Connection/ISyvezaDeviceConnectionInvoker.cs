// Invoker of the Java interface com.syveza.sdk.android.ble.connection.SyvezaDeviceConnection (binding generator form): wraps a Java object handed out as ISyvezaDeviceConnection, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Com.Syveza.Sdk.Android.Ble.Dfu;
using Com.Syveza.Sdk.Android.Ble.Security.Auth;
using Com.Syveza.Sdk.Android.Cloud;
using Com.Syveza.Sdk.Android.Common.Model;
using Com.Syveza.Sdk.Android.Common.Profile;
using Java.Lang;
using Java.Util;

namespace Com.Syveza.Sdk.Android.Ble.Connection {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/SyvezaDeviceConnection", DoNotGenerateAcw=true)]
	internal partial class ISyvezaDeviceConnectionInvoker : global::Java.Lang.Object, ISyvezaDeviceConnection {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/SyvezaDeviceConnection");

		/// <summary>
		/// The base Java.Lang.Object reads this as the Java class that its JNI work resolves
		/// against. It returns class_ref, the wrapped object's own runtime class, not the interface
		/// class in java_class_ref, so that work is tied to the concrete implementation behind the
		/// handle.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass: the managed side of the threshold is this invoker type
		/// itself, matching the Java class held in class_ref.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ISyvezaDeviceConnectionInvoker); }
		}

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped instance. The constructor
		/// sets it, every GetMethodID lookup below reads it, and Dispose deletes and zeroes it.
		/// Each cached method ID in this class therefore belongs to this one class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for a raw handle, typed as the interface, and reuses a wrapper
		/// the runtime already tracks for that Java object when one exists. transfer states who
		/// owns handle afterwards: DoNotTransfer leaves it with the caller, while TransferLocalRef
		/// or TransferGlobalRef hands it to the wrapper, which then releases it.
		/// </summary>
		public static ISyvezaDeviceConnection GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle of the wrong Java type throws
		/// InvalidCastException before Java.Lang.Object stores it. When the check passes, the same
		/// handle is returned unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The test is against the interface class, so any Java object that implements
			// SyvezaDeviceConnection passes, whatever its concrete class. The message reports the
			// class actually found next to the expected interface name.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.connection.SyvezaDeviceConnection"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference this invoker created, then lets the base dispose the
		/// instance handle. The body does not branch on disposing, so explicit disposal and
		/// finalization take the same route.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Skips the delete when class_ref is already zero, which is its state after an earlier
			// Dispose.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing right after the delete makes a repeated Dispose skip the delete, so the same
			// global reference is not released a second time.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Wraps an existing Java object. Validate runs in the base initializer, so the body only
		/// sees a handle that is an instance of the interface. The body then captures that object's
		/// concrete class for the method ID lookups.
		/// </summary>
		public ISyvezaDeviceConnectionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only in the current JNI frame,
			// which is too short-lived to keep in a field.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// Promoted to a global reference so class_ref outlives this frame and stays usable by
			// later calls on any thread until Dispose deletes it.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local copy is dropped once the global one exists. Otherwise each constructed
			// invoker would leave an entry behind in the caller's local reference table, which has
			// limited room.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static, so shared by all instances: the delegate that Java invokes for getDevice, built
		/// on the first request and reused afterwards.
		/// </summary>
		static Delegate cb_getDevice;
#pragma warning disable 0169
		/// <summary>
		/// Returns that delegate, creating it if needed. Nothing in this class calls it; it is
		/// located by its name, so renaming it or n_GetDevice cuts the Java-to-.NET route for
		/// getDevice.
		/// </summary>
		static Delegate GetGetDeviceHandler ()
		{
			// The Func type must match n_GetDevice exactly: the JNI environment pointer, the
			// receiver handle, and an object handle as the result. CreateDelegate wraps the call
			// so the runtime handles a managed exception raised while serving Java, instead of
			// letting it unwind through the native frame. The null test takes no lock, so
			// simultaneous first requests may each build a delegate; the last one stored is kept.
			if (cb_getDevice == null)
				cb_getDevice = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDevice);
			return cb_getDevice;
		}

		/// <summary>
		/// Serves a Java call to getDevice on an object whose implementation is managed. It maps
		/// the receiver handle back to its managed peer, reads Device there, and returns the result
		/// to Java as a JNI handle.
		/// </summary>
		static IntPtr n_GetDevice (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this is a local reference owned by the calling
			// JNI frame, so the wrapper must neither keep nor delete it. The same rule holds for
			// every argument handle in the n_ methods below.
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a fresh local reference for the returned device. JNI
			// releases it when this native method returns, which is the lifetime Java expects for
			// a returned object.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Device);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache for the getDevice method ID; it stays zero until the first Device
		/// read.
		/// </summary>
		IntPtr id_getDevice;
		/// <summary>
		/// Reads the device from the wrapped Java object. In the JNI signature, "()" means no
		/// arguments, and the part after it is the return type, an object of class
		/// RemoteBluetoothDevice.
		/// </summary>
		public unsafe global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice Device {
			get {
				// The ID is looked up once against class_ref and then reused. A JNI method ID
				// stays valid while its class is loaded, and the global reference in class_ref
				// keeps the class from being unloaded.
				if (id_getDevice == IntPtr.Zero)
					id_getDevice = JNIEnv.GetMethodID (class_ref, "getDevice", "()Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;");
				try {
					// CallObjectMethod returns a local reference. TransferLocalRef passes it to
					// the returned wrapper, so it is released rather than left in the local table.
					// The cast reads Handle from Java.Lang.Object explicitly, which is the wrapped
					// instance set up by the constructor. The empty finally means nothing here
					// needs releasing.
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getDevice), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for isAuthenticated calls arriving from Java, shared by all instances and built
		/// lazily.
		/// </summary>
		static Delegate cb_isAuthenticated;
#pragma warning disable 0169
		static Delegate GetIsAuthenticatedHandler ()
		{
			// Func<IntPtr, IntPtr, bool> takes the environment pointer and receiver and returns a
			// C# bool, which the runtime hands back to Java as a JNI boolean.
			if (cb_isAuthenticated == null)
				cb_isAuthenticated = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAuthenticated);
			return cb_isAuthenticated;
		}

		/// <summary>
		/// Maps the receiver to its managed implementation and returns its IsAuthenticated value.
		/// No JNI references are created, so nothing needs releasing.
		/// </summary>
		static bool n_IsAuthenticated (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsAuthenticated;
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for isAuthenticated, filled on the first read.
		/// </summary>
		IntPtr id_isAuthenticated;
		/// <summary>
		/// Asks the wrapped Java object whether it is authenticated. "()Z" means no arguments and a
		/// Java boolean result.
		/// </summary>
		public unsafe bool IsAuthenticated {
			get {
				if (id_isAuthenticated == IntPtr.Zero)
					id_isAuthenticated = JNIEnv.GetMethodID (class_ref, "isAuthenticated", "()Z");
				try {
					// CallBooleanMethod converts the JNI boolean into a C# bool. Each read is a
					// new call into Java; nothing is cached on the managed side.
					return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isAuthenticated);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to isClosed, shared and built lazily like the others.
		/// </summary>
		static Delegate cb_isClosed;
#pragma warning disable 0169
		static Delegate GetIsClosedHandler ()
		{
			// Same shape as the isAuthenticated handler: the delegate type must match n_IsClosed's
			// parameters, and the unlocked null test may let two first callers each build one.
			if (cb_isClosed == null)
				cb_isClosed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsClosed);
			return cb_isClosed;
		}

		/// <summary>
		/// Returns the managed implementation's IsClosed to Java. The receiver handle is borrowed,
		/// not owned.
		/// </summary>
		static bool n_IsClosed (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsClosed;
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for isClosed, kept separate from isConnected because a JNI ID is bound
		/// to one name and signature.
		/// </summary>
		IntPtr id_isClosed;
		/// <summary>
		/// Reads the wrapped Java object's closed flag through "()Z". IsClosed and IsConnected are
		/// separate JNI calls, and nothing here reads them together, so two reads are not taken at
		/// one instant.
		/// </summary>
		public unsafe bool IsClosed {
			get {
				if (id_isClosed == IntPtr.Zero)
					id_isClosed = JNIEnv.GetMethodID (class_ref, "isClosed", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isClosed);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to isConnected.
		/// </summary>
		static Delegate cb_isConnected;
#pragma warning disable 0169
		static Delegate GetIsConnectedHandler ()
		{
			// Built with the same Func<IntPtr, IntPtr, bool> shape as the other boolean handlers;
			// only the target method differs.
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsConnected);
			return cb_isConnected;
		}

		/// <summary>
		/// Bridges Java's isConnected to the managed implementation and returns the bool as a JNI
		/// boolean.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsConnected;
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for isConnected, resolved once per invoker.
		/// </summary>
		IntPtr id_isConnected;
		/// <summary>
		/// Reads the connection state from the wrapped object. Each read is a fresh JNI call with
		/// no managed caching, so two reads can differ if the state changes between them.
		/// </summary>
		public unsafe bool IsConnected {
			get {
				if (id_isConnected == IntPtr.Zero)
					id_isConnected = JNIEnv.GetMethodID (class_ref, "isConnected", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isConnected);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to acceptProfile. Its name lists the Java parameter types, the
		/// same way the other handler fields do.
		/// </summary>
		static Delegate cb_acceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_;
#pragma warning disable 0169
		static Delegate GetAcceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_Handler ()
		{
			// Action with four IntPtr parameters: the environment, the receiver, and the two
			// object arguments. There is no result because the Java method returns void.
			if (cb_acceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_ == null)
				cb_acceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AcceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_);
			return cb_acceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_;
		}

		/// <summary>
		/// Rebuilds both arguments as managed wrappers around the borrowed handles and forwards
		/// them to the implementation's AcceptProfile. Nothing is returned to Java.
		/// </summary>
		static void n_AcceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Preset wrapper is made without taking ownership, so the caller's local reference
			// stays valid and JNI releases it on return.
			global::Com.Syveza.Sdk.Android.Common.Model.Preset p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Preset> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The listener arrives as a Java object and is wrapped as the interface. A managed
			// implementation that calls it reaches the Java listener through this wrapper.
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AcceptProfile (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached acceptProfile ID.
		/// </summary>
		IntPtr id_acceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_;
		/// <summary>
		/// Passes a preset and a batch listener to acceptProfile on the wrapped Java object. The
		/// signature lists both parameter classes and ends in V, a void return, so no result comes
		/// back through this call.
		/// </summary>
		public unsafe void AcceptProfile (global::Com.Syveza.Sdk.Android.Common.Model.Preset p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener p1)
		{
			if (id_acceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_ == IntPtr.Zero)
				id_acceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_ = JNIEnv.GetMethodID (class_ref, "acceptProfile", "(Lcom/syveza/sdk/android/common/model/Preset;Lcom/syveza/sdk/android/ble/connection/WriteBatchListener;)V");
			try {
				// Two JValue slots on the stack, one per Java parameter in signature order.
				// stackalloc avoids a heap allocation and is why the method is marked unsafe. The
				// slots live until this method returns, which covers the synchronous call.
				JValue* __args = stackalloc JValue [2];
				// A JValue built from a Java object wrapper carries its JNI handle. Slot order
				// must match the signature: Preset first, listener second.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Invokes the method on the wrapped instance with the packed slots. No local
				// references were created here, so the finally has nothing to release.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_acceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to applyConfig.
		/// </summary>
		static Delegate cb_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_;
#pragma warning disable 0169
		static Delegate GetApplyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_Handler ()
		{
			// Same Action<IntPtr, IntPtr, IntPtr, IntPtr> shape as the acceptProfile handler,
			// because applyConfig also takes two objects and returns void.
			if (cb_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_ == null)
				cb_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_);
			return cb_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_;
		}

		/// <summary>
		/// Same flow as acceptProfile, with a Config in place of the Preset: both handles are
		/// borrowed, wrapped and handed to the managed ApplyConfig.
		/// </summary>
		static void n_ApplyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Config p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplyConfig (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached applyConfig ID.
		/// </summary>
		IntPtr id_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_;
		/// <summary>
		/// Sends a Config and a batch listener to applyConfig on the wrapped object. The Java
		/// method returns void (V), so nothing comes back here.
		/// </summary>
		public unsafe void ApplyConfig (global::Com.Syveza.Sdk.Android.Common.Model.Config p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener p1)
		{
			if (id_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_ == IntPtr.Zero)
				id_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_ = JNIEnv.GetMethodID (class_ref, "applyConfig", "(Lcom/syveza/sdk/android/common/model/Config;Lcom/syveza/sdk/android/ble/connection/WriteBatchListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// The listener fills slot 1, matching its second place in the signature; swapping
				// the slots would pass objects of the wrong class to Java.
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the three-argument applySecureConfig. Each applySecureConfig overload keeps
		/// its own delegate field because Java tells them apart only by their parameter lists.
		/// </summary>
		static Delegate cb_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetApplySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			// Action with five IntPtr parameters: the environment, the receiver, and the three
			// object arguments.
			if (cb_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Takes three borrowed handles (a Config, an AuthToken and a write listener), wraps each
		/// without ownership, and forwards them in the same order to the managed ApplySecureConfig.
		/// </summary>
		static void n_ApplySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Config p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The AuthToken is wrapped like any other Java object; its contents are not read or
			// copied here.
			global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p2 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.ApplySecureConfig (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for applySecureConfig(Config, AuthToken, WriteListener). A JNI ID is bound to one
		/// exact signature, so the string overload's ID would target the other Java method.
		/// </summary>
		IntPtr id_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Three-argument overload. The JNI signature names Config, AuthToken and WriteListener in
		/// that order, matching the three JValue slots below.
		/// </summary>
		public unsafe void ApplySecureConfig (global::Com.Syveza.Sdk.Android.Common.Model.Config p0, global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p1, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p2)
		{
			if (id_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "applySecureConfig", "(Lcom/syveza/sdk/android/common/model/Config;Lcom/syveza/sdk/android/ble/security/auth/AuthToken;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			try {
				// Three slots in signature order: slot 0 the Config, slot 1 the AuthToken, slot 2
				// the listener.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the String overload of applySecureConfig.
		/// </summary>
		static Delegate cb_applySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetApplySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_applySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_applySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_applySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// A Java string has to be copied: the first argument is read into a managed string, while
		/// the listener handle is wrapped as usual.
		/// </summary>
		static void n_ApplySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string's characters into a new managed string.
			// DoNotTransfer leaves native_p0 with the caller, and JNI cleans it up on return.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplySecureConfig (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for applySecureConfig(String, WriteListener).
		/// </summary>
		IntPtr id_applySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Passes a string and a write listener to the wrapped object. A managed string has no JNI
		/// handle, so it is first copied into a new Java string.
		/// </summary>
		public unsafe void ApplySecureConfig (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_applySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_applySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "applySecureConfig", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			// NewString makes a java.lang.String holding a copy of p0 and returns a local
			// reference to it. This happens before the try, so the finally only runs once the
			// reference exists.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				// Slot 0 carries the new Java string's handle, not the managed string.
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_applySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
				// The local reference is dropped whether the call returns or throws. Deleting it
				// releases only this handle; if the Java side stored the string, its own reference
				// keeps the string alive.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for Java calls to authorize.
		/// </summary>
		static Delegate cb_authorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_;
#pragma warning disable 0169
		static Delegate GetAuthorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_Handler ()
		{
			if (cb_authorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_ == null)
				cb_authorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Authorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_);
			return cb_authorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_;
		}

		/// <summary>
		/// Wraps the AuthToken and the authorization callback around the borrowed handles and
		/// forwards them to the managed Authorize. Nothing is returned.
		/// </summary>
		static void n_Authorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IAuthorizationCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IAuthorizationCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Authorize (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached authorize ID.
		/// </summary>
		IntPtr id_authorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_;
		/// <summary>
		/// Hands an AuthToken and an authorization callback to authorize on the wrapped object. The
		/// void return means no result comes back through this call itself.
		/// </summary>
		public unsafe void Authorize (global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IAuthorizationCallback p1)
		{
			if (id_authorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_ == IntPtr.Zero)
				id_authorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_ = JNIEnv.GetMethodID (class_ref, "authorize", "(Lcom/syveza/sdk/android/ble/security/auth/AuthToken;Lcom/syveza/sdk/android/ble/connection/AuthorizationCallback;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Both slots hold object handles only, so no temporary references exist and the
				// finally stays empty.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_authorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls to close. It is an Action&lt;IntPtr, IntPtr&gt; because the
		/// method takes no arguments and returns nothing.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Forwards close from Java to the managed implementation.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for close.
		/// </summary>
		IntPtr id_close;
		/// <summary>
		/// Calls close on the wrapped Java object with no arguments ("()V"). This does not dispose
		/// the invoker: class_ref and the instance handle stay held until Dispose runs, and
		/// IsClosed still queries the Java object.
		/// </summary>
		public unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {
				// The CallVoidMethod overload without an argument array fits a method that has no
				// parameters.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_close);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the no-argument connect.
		/// </summary>
		static Delegate cb_connect;
#pragma warning disable 0169
		static Delegate GetConnectHandler ()
		{
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Connect);
			return cb_connect;
		}

		/// <summary>
		/// Returns the managed implementation's Connect() result to Java as a JNI boolean.
		/// </summary>
		static bool n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Connect ();
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for connect(). It is separate from the connect(RemoteBluetoothDevice) ID field below
		/// because the two Java methods share a name and differ only in signature.
		/// </summary>
		IntPtr id_connect;
		/// <summary>
		/// Calls the no-argument connect on the wrapped object and returns its boolean result
		/// ("()Z").
		/// </summary>
		public unsafe bool Connect ()
		{
			if (id_connect == IntPtr.Zero)
				id_connect = JNIEnv.GetMethodID (class_ref, "connect", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_connect);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for connect taking a RemoteBluetoothDevice.
		/// </summary>
		static Delegate cb_connect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_;
#pragma warning disable 0169
		static Delegate GetConnect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Handler ()
		{
			// Func<IntPtr, IntPtr, IntPtr, bool>: the extra IntPtr is the device handle, and the
			// bool goes back to Java.
			if (cb_connect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_ == null)
				cb_connect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Connect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_);
			return cb_connect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_;
		}

		/// <summary>
		/// Wraps the borrowed device handle as IRemoteBluetoothDevice, passes it to the managed
		/// Connect overload that takes a device, and returns that overload's result to Java.
		/// </summary>
		static bool n_Connect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Connect (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for connect(RemoteBluetoothDevice).
		/// </summary>
		IntPtr id_connect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_;
		/// <summary>
		/// Asks the wrapped object to connect to the given device and returns its boolean. The
		/// signature ending in "RemoteBluetoothDevice;)Z" selects this overload; the "()Z" ID would
		/// run the other connect.
		/// </summary>
		public unsafe bool Connect (global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice p0)
		{
			if (id_connect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_ == IntPtr.Zero)
				id_connect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_ = JNIEnv.GetMethodID (class_ref, "connect", "(Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;)Z");
			try {
				// One slot for the single object argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_connect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for enableDfuMode.
		/// </summary>
		static Delegate cb_enableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetEnableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_enableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_enableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_EnableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_enableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the Java string argument into a managed string, wraps the listener, and forwards
		/// both to the managed EnableDfuMode.
		/// </summary>
		static void n_EnableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.EnableDfuMode (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for enableDfuMode.
		/// </summary>
		IntPtr id_enableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Sends a string and a write listener to enableDfuMode on the wrapped object, with the
		/// same string handling as the string overload of ApplySecureConfig: a temporary Java
		/// string is created before the call and deleted after it.
		/// </summary>
		public unsafe void EnableDfuMode (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_enableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_enableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "enableDfuMode", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			// Java strings are immutable, so unlike the byte array in UpdateFirmware, nothing has
			// to be copied back after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_enableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
				// Released in the finally so the local reference does not outlive this call, even
				// if the call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for enableNonConnectableMode.
		/// </summary>
		static Delegate cb_enableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetEnableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_enableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_enableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_EnableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_enableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Same shape as n_EnableDfuMode: the string is copied in, the listener is wrapped, and
		/// both are forwarded.
		/// </summary>
		static void n_EnableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.EnableNonConnectableMode (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for enableNonConnectableMode.
		/// </summary>
		IntPtr id_enableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Passes a string and a listener to enableNonConnectableMode on the wrapped object; the
		/// Java method returns void.
		/// </summary>
		public unsafe void EnableNonConnectableMode (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_enableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_enableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "enableNonConnectableMode", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			// The temporary Java string is created outside the try, so a failure inside NewString
			// leaves nothing for the finally to delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_enableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for executeSecureCommand.
		/// </summary>
		static Delegate cb_executeSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetExecuteSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_executeSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_executeSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ExecuteSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_executeSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Converts the command string from Java, wraps the listener, and forwards both to the
		/// managed ExecuteSecureCommand.
		/// </summary>
		static void n_ExecuteSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ExecuteSecureCommand (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for executeSecureCommand.
		/// </summary>
		IntPtr id_executeSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Passes a string and a write listener to executeSecureCommand on the wrapped object. The
		/// string is copied into a temporary Java string that lives only for the call.
		/// </summary>
		public unsafe void ExecuteSecureCommand (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_executeSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_executeSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "executeSecureCommand", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_executeSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for overwriteAdvertisingInterval.
		/// </summary>
		static Delegate cb_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			// The third type argument is long, not IntPtr, because a Java long arrives as a plain
			// 64-bit value rather than as a reference.
			if (cb_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_OverwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_);
			return cb_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// p0 is a primitive, so it needs no conversion or ownership handling; only the listener is
		/// wrapped. A Java value of 1000L reaches the managed OverwriteAdvertisingInterval as 1000.
		/// </summary>
		static void n_OverwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteAdvertisingInterval (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for overwriteAdvertisingInterval.
		/// </summary>
		IntPtr id_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// In the signature "(JLcom/...WriteListener;)V", J is a Java long, matching the C# long.
		/// Both are signed 64-bit, so every value passes unchanged in either direction, including
		/// negatives; nothing here checks the range.
		/// </summary>
		public unsafe void OverwriteAdvertisingInterval (long p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteAdvertisingInterval", "(JLcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				// The long goes into the JValue by value. There is no local reference to release,
				// which is why the finally is empty.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for overwriteInstanceId.
		/// </summary>
		static Delegate cb_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the instance ID string from Java and forwards it, with the wrapped listener, to
		/// the managed OverwriteInstanceId.
		/// </summary>
		static void n_OverwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteInstanceId (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for overwriteInstanceId.
		/// </summary>
		IntPtr id_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Sends an ID string and a listener to overwriteInstanceId. The string travels as a
		/// temporary Java copy that is deleted once the call ends.
		/// </summary>
		public unsafe void OverwriteInstanceId (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteInstanceId", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for overwriteMajor. Its Action has an int in third place because the Java
		/// parameter is an int.
		/// </summary>
		static Delegate cb_overwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_overwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OverwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_);
			return cb_overwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// p0 is a Java int passed by value; only the listener handle is wrapped.
		/// </summary>
		static void n_OverwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteMajor (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for overwriteMajor.
		/// </summary>
		IntPtr id_overwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_;
		public unsafe void OverwriteMajor (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteMajor", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for overwriteMinor, with the same int-plus-listener shape as overwriteMajor.
		/// </summary>
		static Delegate cb_overwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_overwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OverwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_);
			return cb_overwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Forwards the int and the wrapped listener to the managed OverwriteMinor.
		/// </summary>
		static void n_OverwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteMinor (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for overwriteMinor, separate from overwriteMajor's because the method names differ.
		/// </summary>
		IntPtr id_overwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Passes an int and a listener to overwriteMinor. As with OverwriteMajor, values pass
		/// through unchecked; for instance, 70000 reaches Java as 70000.
		/// </summary>
		public unsafe void OverwriteMinor (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteMinor", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for overwriteModelName.
		/// </summary>
		static Delegate cb_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the model name from Java into a managed string and forwards it with the wrapped
		/// listener.
		/// </summary>
		static void n_OverwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteModelName (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for overwriteModelName.
		/// </summary>
		IntPtr id_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Sends a model name string and a listener to overwriteModelName, using a temporary Java
		/// string for the duration of the call.
		/// </summary>
		public unsafe void OverwriteModelName (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteModelName", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for overwriteNamespaceId.
		/// </summary>
		static Delegate cb_overwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_overwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_overwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the namespace ID string from Java and forwards it, with the wrapped listener, to
		/// the managed OverwriteNamespaceId.
		/// </summary>
		static void n_OverwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteNamespaceId (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for overwriteNamespaceId.
		/// </summary>
		IntPtr id_overwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Passes a namespace ID string and a listener to overwriteNamespaceId. The string is
		/// handled the same way as in OverwriteInstanceId.
		/// </summary>
		public unsafe void OverwriteNamespaceId (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteNamespaceId", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for overwritePassword.
		/// </summary>
		static Delegate cb_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the string argument from Java and forwards it, with the wrapped listener, to the
		/// managed OverwritePassword.
		/// </summary>
		static void n_OverwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwritePassword (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for overwritePassword.
		/// </summary>
		IntPtr id_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Passes a string and a listener to overwritePassword. The string is copied into a
		/// temporary Java string like the other string arguments, and its local reference is
		/// deleted in the finally.
		/// </summary>
		public unsafe void OverwritePassword (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwritePassword", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for overwritePowerLevel; an int value plus a listener, like overwriteMajor.
		/// </summary>
		static Delegate cb_overwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_overwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OverwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_);
			return cb_overwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Forwards the int as received, with the wrapped listener, to the managed
		/// OverwritePowerLevel.
		/// </summary>
		static void n_OverwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwritePowerLevel (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for overwritePowerLevel.
		/// </summary>
		IntPtr id_overwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Passes an int and a listener to overwritePowerLevel ("(ILcom/...WriteListener;)V"). The
		/// int goes across unchanged, with no range check on either side of this bridge.
		/// </summary>
		public unsafe void OverwritePowerLevel (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwritePowerLevel", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for overwriteProximityUUID.
		/// </summary>
		static Delegate cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Bridges a Java call that carries a java.util.UUID object and a listener into the managed
		/// OverwriteProximityUUID.
		/// </summary>
		static void n_OverwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The UUID is wrapped as Java.Util.UUID, not converted to System.Guid, so the managed
			// side receives the Java object itself.
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteProximityUUID (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for overwriteProximityUUID.
		/// </summary>
		IntPtr id_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// The caller must supply a Java.Util.UUID wrapper. Its handle goes to Java directly, so
		/// unlike a string argument, no temporary Java object is made and nothing is deleted
		/// afterwards.
		/// </summary>
		public unsafe void OverwriteProximityUUID (global::Java.Util.UUID p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteProximityUUID", "(Ljava/util/UUID;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for overwriteUrl.
		/// </summary>
		static Delegate cb_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the URL string from Java and forwards it, with the wrapped listener, to the
		/// managed OverwriteUrl.
		/// </summary>
		static void n_OverwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteUrl (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for overwriteUrl.
		/// </summary>
		IntPtr id_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Passes a string and a listener to overwriteUrl. The characters are copied as they are;
		/// this bridge does no validation or encoding of its own.
		/// </summary>
		public unsafe void OverwriteUrl (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteUrl", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for readAll.
		/// </summary>
		static Delegate cb_readAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_;
#pragma warning disable 0169
		static Delegate GetReadAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_Handler ()
		{
			if (cb_readAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_ == null)
				cb_readAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ReadAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_);
			return cb_readAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_;
		}

		/// <summary>
		/// Wraps the AuthToken and the read listener and forwards them to the managed ReadAll. Read
		/// calls here take an IReadListener where write calls take an IWriteListener.
		/// </summary>
		static void n_ReadAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ReadAll (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for readAll.
		/// </summary>
		IntPtr id_readAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_;
		/// <summary>
		/// Asks the wrapped object to read with the given AuthToken, passing a read listener. The
		/// method returns void, so this call returns no read data itself.
		/// </summary>
		public unsafe void ReadAll (global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p1)
		{
			if (id_readAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_ == IntPtr.Zero)
				id_readAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_ = JNIEnv.GetMethodID (class_ref, "readAll", "(Lcom/syveza/sdk/android/ble/security/auth/AuthToken;Lcom/syveza/sdk/android/ble/connection/ReadListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_readAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for readLightSensor; the Action has three IntPtr parameters because the method
		/// takes a single listener.
		/// </summary>
		static Delegate cb_readLightSensor_Lcom_obrario_android_ble_connection_ReadListener_;
#pragma warning disable 0169
		static Delegate GetReadLightSensor_Lcom_obrario_android_ble_connection_ReadListener_Handler ()
		{
			if (cb_readLightSensor_Lcom_obrario_android_ble_connection_ReadListener_ == null)
				cb_readLightSensor_Lcom_obrario_android_ble_connection_ReadListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReadLightSensor_Lcom_obrario_android_ble_connection_ReadListener_);
			return cb_readLightSensor_Lcom_obrario_android_ble_connection_ReadListener_;
		}

		/// <summary>
		/// Wraps the one listener handle and forwards it to the managed ReadLightSensor.
		/// </summary>
		static void n_ReadLightSensor_Lcom_obrario_android_ble_connection_ReadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReadLightSensor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for readLightSensor.
		/// </summary>
		IntPtr id_readLightSensor_Lcom_obrario_android_ble_connection_ReadListener_;
		/// <summary>
		/// Passes only a read listener to readLightSensor on the wrapped object; no other arguments
		/// are sent.
		/// </summary>
		public unsafe void ReadLightSensor (global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0)
		{
			if (id_readLightSensor_Lcom_obrario_android_ble_connection_ReadListener_ == IntPtr.Zero)
				id_readLightSensor_Lcom_obrario_android_ble_connection_ReadListener_ = JNIEnv.GetMethodID (class_ref, "readLightSensor", "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_readLightSensor_Lcom_obrario_android_ble_connection_ReadListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for readTime.
		/// </summary>
		static Delegate cb_readTime_Lcom_obrario_android_ble_connection_ReadListener_;
#pragma warning disable 0169
		static Delegate GetReadTime_Lcom_obrario_android_ble_connection_ReadListener_Handler ()
		{
			if (cb_readTime_Lcom_obrario_android_ble_connection_ReadListener_ == null)
				cb_readTime_Lcom_obrario_android_ble_connection_ReadListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReadTime_Lcom_obrario_android_ble_connection_ReadListener_);
			return cb_readTime_Lcom_obrario_android_ble_connection_ReadListener_;
		}

		/// <summary>
		/// Wraps the read listener and forwards it to the managed ReadTime.
		/// </summary>
		static void n_ReadTime_Lcom_obrario_android_ble_connection_ReadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReadTime (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for readTime.
		/// </summary>
		IntPtr id_readTime_Lcom_obrario_android_ble_connection_ReadListener_;
		/// <summary>
		/// Passes a read listener to readTime on the wrapped object. The method is void, so no time
		/// value comes back through this call.
		/// </summary>
		public unsafe void ReadTime (global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0)
		{
			if (id_readTime_Lcom_obrario_android_ble_connection_ReadListener_ == IntPtr.Zero)
				id_readTime_Lcom_obrario_android_ble_connection_ReadListener_ = JNIEnv.GetMethodID (class_ref, "readTime", "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_readTime_Lcom_obrario_android_ble_connection_ReadListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for resetDevice.
		/// </summary>
		static Delegate cb_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetResetDevice_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ResetDevice_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Wraps the write listener and forwards it to the managed ResetDevice.
		/// </summary>
		static void n_ResetDevice_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ResetDevice (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for resetDevice.
		/// </summary>
		IntPtr id_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Calls resetDevice on the wrapped object with only a write listener. This invoker's state
		/// is untouched: class_ref and cached IDs remain as they were.
		/// </summary>
		public unsafe void ResetDevice (global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0)
		{
			if (id_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "resetDevice", "(Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for restoreDefaultSettings.
		/// </summary>
		static Delegate cb_restoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetRestoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_restoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_restoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RestoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_restoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the string argument from Java and forwards it, with the wrapped listener, to the
		/// managed RestoreDefaultSettings.
		/// </summary>
		static void n_RestoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RestoreDefaultSettings (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for restoreDefaultSettings.
		/// </summary>
		IntPtr id_restoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Passes a string and a write listener to restoreDefaultSettings, with the usual temporary
		/// Java string that is created before the call and deleted in the finally.
		/// </summary>
		public unsafe void RestoreDefaultSettings (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_restoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_restoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "restoreDefaultSettings", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_restoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for switchToDeviceProfile.
		/// </summary>
		static Delegate cb_switchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetSwitchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_switchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_switchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SwitchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_switchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Bridges Java's switchToDeviceProfile, whose arguments are a DeviceProfile object and a
		/// listener, into the managed SwitchToDeviceProfile.
		/// </summary>
		static void n_SwitchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DeviceProfile is wrapped as a Java object around the borrowed handle; it is not
			// converted to a managed enum or value.
			global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SwitchToDeviceProfile (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for switchToDeviceProfile.
		/// </summary>
		IntPtr id_switchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Passes a DeviceProfile object and a write listener to switchToDeviceProfile. Both are
		/// object handles, so nothing needs releasing afterwards.
		/// </summary>
		public unsafe void SwitchToDeviceProfile (global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_switchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_switchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "switchToDeviceProfile", "(Lcom/syveza/sdk/android/common/profile/DeviceProfile;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_switchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for syncTime.
		/// </summary>
		static Delegate cb_syncTime_Lcom_obrario_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetSyncTime_Lcom_obrario_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_syncTime_Lcom_obrario_android_ble_connection_WriteListener_ == null)
				cb_syncTime_Lcom_obrario_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SyncTime_Lcom_obrario_android_ble_connection_WriteListener_);
			return cb_syncTime_Lcom_obrario_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Wraps the write listener and forwards it to the managed SyncTime; no time value is
		/// passed in from Java.
		/// </summary>
		static void n_SyncTime_Lcom_obrario_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SyncTime (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for syncTime.
		/// </summary>
		IntPtr id_syncTime_Lcom_obrario_android_ble_connection_WriteListener_;
		/// <summary>
		/// Calls syncTime on the wrapped object with only a write listener; this bridge supplies no
		/// clock value.
		/// </summary>
		public unsafe void SyncTime (global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0)
		{
			if (id_syncTime_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_syncTime_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "syncTime", "(Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_syncTime_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the updateFirmware overload that takes a byte array.
		/// </summary>
		static Delegate cb_updateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_;
#pragma warning disable 0169
		static Delegate GetUpdateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_Handler ()
		{
			// Six IntPtr parameters: the environment, the receiver, and four object arguments, one
			// of which is the byte array's handle.
			if (cb_updateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_ == null)
				cb_updateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_);
			return cb_updateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_;
		}

		/// <summary>
		/// Unlike the other n_ methods, this one copies data both ways. The Java byte array is read
		/// into a managed array, the managed UpdateFirmware runs, and the managed array's contents
		/// are then written back into the Java array so the Java caller sees any changes.
		/// </summary>
		static void n_UpdateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Firmware p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Firmware> (native_p0, JniHandleOwnership.DoNotTransfer);
			// GetArray builds a new managed byte[] holding a copy of the Java array's contents.
			// From here on, the managed array and the Java array are separate storage.
			byte[] p1 = (byte[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p2 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p3 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.UpdateFirmware (p0, p1, p2, p3);
			// Writes the managed contents back into the Java array after the call. For example, if
			// the implementation sets p1[0] = 7, element 0 of the Java array is 7 when control
			// returns to Java. The write-back is skipped when p1 is null.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the four-argument updateFirmware.
		/// </summary>
		IntPtr id_updateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_;
		/// <summary>
		/// Passes a Firmware, a byte array, a cloud object and a firmware update listener to
		/// updateFirmware; "[B" in the signature is a Java byte[]. The managed bytes are copied
		/// into a new Java array for the call and copied back afterwards.
		/// </summary>
		public unsafe void UpdateFirmware (global::Com.Syveza.Sdk.Android.Common.Model.Firmware p0, byte[] p1, global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p2, global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p3)
		{
			if (id_updateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_ == IntPtr.Zero)
				id_updateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_ = JNIEnv.GetMethodID (class_ref, "updateFirmware", "(Lcom/syveza/sdk/android/common/model/Firmware;[BLcom/syveza/sdk/android/cloud/SyvezaCloud;Lcom/syveza/sdk/android/ble/dfu/FirmwareUpdateListener;)V");
			// NewArray creates a Java byte[] and copies p1 into it. Like NewString, it sits
			// outside the try, so the finally only runs once the array exists.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				// Slot 1 carries the Java array's handle, not the managed array.
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_, __args);
			} finally {
				// The copy-back and the release both sit under the null test, so for a null p1
				// neither runs.
				if (p1 != null) {
					// Copies the Java array back into p1, so whatever Java wrote during the call
					// becomes visible to the managed caller. Bit patterns are kept: a Java byte of
					// -1 reads back as 255, since Java's byte is signed and C#'s byte is not.
					JNIEnv.CopyArray (native_p1, p1);
					// The local array reference is deleted only after the copy-back, because the
					// copy needs the handle to be valid.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}

		/// <summary>
		/// Delegate for the updateFirmware overload without a byte array.
		/// </summary>
		static Delegate cb_updateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_;
#pragma warning disable 0169
		static Delegate GetUpdateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_Handler ()
		{
			if (cb_updateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_ == null)
				cb_updateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_);
			return cb_updateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_;
		}

		/// <summary>
		/// Wraps the Firmware, cloud object and listener handles and forwards them to the
		/// three-argument managed UpdateFirmware. No array is involved, so nothing is copied back.
		/// </summary>
		static void n_UpdateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			ISyvezaDeviceConnection __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Firmware p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Firmware> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p2 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.UpdateFirmware (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the three-argument updateFirmware, kept apart from the four-argument one because
		/// their signatures differ by the "[B" entry.
		/// </summary>
		IntPtr id_updateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_;
		/// <summary>
		/// Passes a Firmware, a cloud object and a firmware update listener to updateFirmware
		/// without any byte data. All three are Java object wrappers passed by handle, so no
		/// temporary references are made.
		/// </summary>
		public unsafe void UpdateFirmware (global::Com.Syveza.Sdk.Android.Common.Model.Firmware p0, global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p1, global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p2)
		{
			if (id_updateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_ == IntPtr.Zero)
				id_updateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_ = JNIEnv.GetMethodID (class_ref, "updateFirmware", "(Lcom/syveza/sdk/android/common/model/Firmware;Lcom/syveza/sdk/android/cloud/SyvezaCloud;Lcom/syveza/sdk/android/ble/dfu/FirmwareUpdateListener;)V");
			try {
				// Three slots in signature order: Firmware, cloud object, listener.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_, __args);
			} finally {
			}
		}

	}
}
