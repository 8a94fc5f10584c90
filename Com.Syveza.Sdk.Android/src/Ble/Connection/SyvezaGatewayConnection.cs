/*
 * Lets managed code call a Java object that implements the Java interface
 * com.syveza.sdk.android.ble.connection.SyvezaGatewayConnection, and lets Java calls on that
 * interface reach a managed implementation. Outgoing calls go through the public members: each one
 * looks up its Java method ID once against the peer's runtime class, wraps its arguments in JValue
 * and calls through JNIEnv. Incoming calls arrive at the static n_ methods, which are reached
 * through delegates cached by the Get...Handler methods. Those methods wrap the JNI handles and
 * dispatch through ISyvezaGatewayConnection. The constructor must validate the handle and create
 * the class_ref global reference before any member runs, because every method-ID lookup depends on
 * it. Dispose releases that reference.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Syveza.Sdk.Android.Ble.Connection {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaGatewayConnection']"
	[Register ("com/syveza/sdk/android/ble/connection/SyvezaGatewayConnection", DoNotGenerateAcw=true)]
	internal class ISyvezaGatewayConnectionInvoker : Java.Lang.Object, ISyvezaGatewayConnection {

		/// <summary>
		/// Looked up once, when the type is first initialized, and kept in a static field after
		/// that. Only Validate reads it, to check that an incoming handle's object implements the
		/// interface. It names the interface rather than any concrete class, so it is shared by
		/// every instance.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/SyvezaGatewayConnection");

		/// <summary>
		/// Returns this instance's class_ref, the concrete Java class of the wrapped object, rather
		/// than the static interface class. After Dispose it returns IntPtr.Zero.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Paired with ThresholdClass: names the invoker itself as the managed type that stands for
		/// the wrapped Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ISyvezaGatewayConnectionInvoker); }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object. The constructor
		/// creates it and Dispose deletes it. Every GetMethodID call below resolves against it, so
		/// method IDs come from the class the object actually has, not from the interface.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed wrapper for a JNI handle, typed as ISyvezaGatewayConnection. The
		/// base type either finds an existing wrapper or creates one. The transfer argument says
		/// whether the caller hands over its reference (TransferLocalRef) or keeps it
		/// (DoNotTransfer).
		/// </summary>
		public static ISyvezaGatewayConnection GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISyvezaGatewayConnection> (handle, transfer);
		}

		/// <summary>
		/// Checks the handle against the interface class, so any Java class that implements
		/// SyvezaGatewayConnection passes. On failure the exception message gives the object's own
		/// class name first and the expected interface name second, which shows exactly what was
		/// handed in.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.connection.SyvezaGatewayConnection"));
			// The handle is returned unchanged, so the call can sit directly in the
			// base-constructor argument list and either pass the handle through or throw.
			return handle;
		}

		/// <summary>
		/// Releases the global class reference this instance owns, then lets the base type release
		/// the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check stops a second Dispose from deleting the same global reference twice.
			// Zeroing the field on the next line makes that check hold after the first call.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// The base type runs last. By then class_ref is already zero, so ThresholdClass
			// reports IntPtr.Zero while the base type tears down the object handle.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs as the base-constructor argument, before the peer exists. A handle whose
		/// object is not a SyvezaGatewayConnection throws here instead of producing a wrapper. The
		/// transfer mode decides whether the base takes ownership of the handle.
		/// </summary>
		public ISyvezaGatewayConnectionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference to the object's runtime class. A local
			// reference is valid only until the current native frame returns, so it cannot be
			// stored in a field as it is.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// Promoting it to a global reference lets class_ref outlive this constructor and stay
			// usable from any thread. This is the reference Dispose deletes.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// Once the global copy exists the local one is no longer needed. Deleting it frees its
			// slot in the JNI local-reference table, which has a limited size.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static cache for the delegate that Java-to-managed calls of readNetworksCount go
		/// through. One delegate serves every instance. Holding it in a static field keeps it from
		/// being garbage collected while native code may still point at it.
		/// </summary>
		static Delegate cb_readNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first request and returns the cached one afterwards. The
		/// Action&lt;IntPtr, IntPtr, IntPtr&gt; cast fixes the native shape: the JNI environment,
		/// the Java this and the ReadListener handle, with no return value because the Java method
		/// is void.
		/// </summary>
		static Delegate GetReadNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_Handler ()
		{
			if (cb_readNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_ == null)
				cb_readNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReadNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_);
			return cb_readNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
		}

		/// <summary>
		/// Runs when Java calls readNetworksCount on an object whose implementation is managed.
		/// Both handles belong to the calling JNI frame, so DoNotTransfer is used: the wrappers
		/// borrow the references and nothing here frees them.
		/// </summary>
		static void n_ReadNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches through the interface, so the managed object that stands for native__this
			// handles the call.
			__this.ReadNetworksCount (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Instance field, so each invoker resolves the ID once against its own class_ref.
		/// IntPtr.Zero means the ID has not been looked up yet.
		/// </summary>
		IntPtr id_readNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
		public void ReadNetworksCount (global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0)
		{
			// Resolved on the first call only. The signature
			// "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V" means one ReadListener
			// parameter and a void return. It must match the Java declaration exactly, or the
			// lookup fails.
			if (id_readNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_ == IntPtr.Zero)
				id_readNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_ = JNIEnv.GetMethodID (class_ref, "readNetworksCount", "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V");
			// Calls the Java method through the object's handle with the cached ID. The listener
			// crosses as its Java handle inside a JValue. The Java method is void, so the call
			// itself returns nothing.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_readNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_, new JValue (p0));
		}

		/// <summary>
		/// Delegate cache for calls arriving from Java into readSelectedNetwork. It has the same
		/// shape as the readNetworksCount cache above.
		/// </summary>
		static Delegate cb_readSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once with the same three-IntPtr shape: environment, this and the
		/// ReadListener handle.
		/// </summary>
		static Delegate GetReadSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_Handler ()
		{
			if (cb_readSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_ == null)
				cb_readSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReadSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_);
			return cb_readSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
		}

		/// <summary>
		/// Wraps the Java this and the ReadListener without taking ownership of either, then calls
		/// ReadSelectedNetwork on the managed object.
		/// </summary>
		static void n_ReadSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReadSelectedNetwork (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID for readSelectedNetwork, kept apart from the readNetworksCount ID
		/// even though the two signatures differ only in the method name.
		/// </summary>
		IntPtr id_readSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
		/// <summary>
		/// Forwards to Java readSelectedNetwork with the listener as its only argument. Its
		/// signature string matches readNetworksCount's apart from the method name.
		/// </summary>
		public void ReadSelectedNetwork (global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0)
		{
			if (id_readSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_ == IntPtr.Zero)
				id_readSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_ = JNIEnv.GetMethodID (class_ref, "readSelectedNetwork", "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V");
			// The listener is passed by handle, so the Java side receives the same Java object the
			// wrapper stands for, not a copy.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_readSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_, new JValue (p0));
		}

		/// <summary>
		/// Delegate cache for selectNetworkToRead. This is the first member here whose Java
		/// signature begins with a primitive: I, a Java int.
		/// </summary>
		static Delegate cb_selectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// The cast is Action&lt;IntPtr, IntPtr, int, IntPtr&gt;. The Java int arrives as a plain
		/// 32-bit C# int rather than a handle, so only the listener needs wrapping.
		/// </summary>
		static Delegate GetSelectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_selectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_selectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_SelectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_selectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// p0 arrives by value and needs no conversion. Only the WriteListener handle is turned
		/// into a managed wrapper before dispatch.
		/// </summary>
		static void n_SelectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SelectNetworkToRead (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_selectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Java int and C# int are both 32-bit signed, so p0 goes into its JValue as it is. For
		/// example, 3 reaches Java as 3 and -1 as -1.
		/// </summary>
		public void SelectNetworkToRead (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_selectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_selectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "selectNetworkToRead", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			// Two JValues are passed, int first and listener second, to match the signature just
			// resolved.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_selectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for getDevice. This is the only native callback in the file that hands an
		/// object back to Java.
		/// </summary>
		static Delegate cb_getDevice;
#pragma warning disable 0169
		/// <summary>
		/// Func&lt;IntPtr, IntPtr, IntPtr&gt;: the environment and this come in, and the final
		/// IntPtr is the JNI reference returned to Java.
		/// </summary>
		static Delegate GetGetDeviceHandler ()
		{
			if (cb_getDevice == null)
				cb_getDevice = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDevice);
			return cb_getDevice;
		}

		/// <summary>
		/// Returns a raw JNI reference, because the Java caller expects a handle and not a managed
		/// object.
		/// </summary>
		static IntPtr n_GetDevice (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed device into a local reference that goes back as
			// the return value of the Java call.
			return JNIEnv.ToLocalJniHandle (__this.Device);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for getDevice. Like the others, it is resolved lazily on first use.
		/// </summary>
		IntPtr id_getDevice;
		/// <summary>
		/// Read-only property backed by Java getDevice(). Every read makes a new JNI call; nothing
		/// is cached on the managed side.
		/// </summary>
		public global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice Device {
			get {
				// "()Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;" means no
				// arguments and an object of that type as the result.
				if (id_getDevice == IntPtr.Zero)
					id_getDevice = JNIEnv.GetMethodID (class_ref, "getDevice", "()Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;");
				// CallObjectMethod returns a new local reference. TransferLocalRef gives that
				// reference to GetObject, which takes ownership, so no DeleteLocalRef follows
				// here.
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getDevice), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for isAuthenticated, the first of three boolean getters.
		/// </summary>
		static Delegate cb_isAuthenticated;
#pragma warning disable 0169
		/// <summary>
		/// Func&lt;IntPtr, IntPtr, bool&gt;: only the environment and this come in, and a boolean
		/// goes back.
		/// </summary>
		static Delegate GetIsAuthenticatedHandler ()
		{
			if (cb_isAuthenticated == null)
				cb_isAuthenticated = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAuthenticated);
			return cb_isAuthenticated;
		}

		/// <summary>
		/// Called when Java reads isAuthenticated on a managed implementation. The managed property
		/// value becomes the Java boolean result.
		/// </summary>
		static bool n_IsAuthenticated (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the property on the managed object; the bool is returned to Java as a
			// jboolean.
			return __this.IsAuthenticated;
		}
#pragma warning restore 0169

		IntPtr id_isAuthenticated;
		/// <summary>
		/// Each read asks the Java object again. The value is never stored here, so two reads can
		/// differ if the Java state changes between them.
		/// </summary>
		public bool IsAuthenticated {
			get {
				// "()Z" means no arguments and a Java boolean result, which CallBooleanMethod
				// returns as a C# bool.
				if (id_isAuthenticated == IntPtr.Zero)
					id_isAuthenticated = JNIEnv.GetMethodID (class_ref, "isAuthenticated", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isAuthenticated);
			}
		}

		/// <summary>
		/// Delegate cache for isClosed. It has the same Func&lt;IntPtr, IntPtr, bool&gt; shape as
		/// isAuthenticated.
		/// </summary>
		static Delegate cb_isClosed;
#pragma warning disable 0169
		static Delegate GetIsClosedHandler ()
		{
			if (cb_isClosed == null)
				cb_isClosed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsClosed);
			return cb_isClosed;
		}

		/// <summary>
		/// Wraps the Java this and returns the managed IsClosed value to Java.
		/// </summary>
		static bool n_IsClosed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsClosed;
		}
#pragma warning restore 0169

		IntPtr id_isClosed;
		/// <summary>
		/// Backed by Java isClosed() and read fresh on every access. Close and Dispose do not
		/// change this property on the managed side.
		/// </summary>
		public bool IsClosed {
			get {
				if (id_isClosed == IntPtr.Zero)
					id_isClosed = JNIEnv.GetMethodID (class_ref, "isClosed", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isClosed);
			}
		}

		/// <summary>
		/// Delegate cache for isConnected, the third boolean getter.
		/// </summary>
		static Delegate cb_isConnected;
#pragma warning disable 0169
		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsConnected);
			return cb_isConnected;
		}

		/// <summary>
		/// Wraps the Java this and hands the managed IsConnected value back as the Java boolean.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsConnected;
		}
#pragma warning restore 0169

		IntPtr id_isConnected;
		/// <summary>
		/// Backed by Java isConnected() and re-queried on every read, with the method ID resolved
		/// on the first read only.
		/// </summary>
		public bool IsConnected {
			get {
				if (id_isConnected == IntPtr.Zero)
					id_isConnected = JNIEnv.GetMethodID (class_ref, "isConnected", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isConnected);
			}
		}

		/// <summary>
		/// Delegate cache for acceptProfile. It takes a Preset and a WriteBatchListener rather than
		/// the plain WriteListener used by most write calls here.
		/// </summary>
		static Delegate cb_acceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_;
#pragma warning disable 0169
		/// <summary>
		/// Action with four IntPtrs: environment, this, the Preset handle and the
		/// WriteBatchListener handle.
		/// </summary>
		static Delegate GetAcceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_Handler ()
		{
			if (cb_acceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_ == null)
				cb_acceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AcceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_);
			return cb_acceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_;
		}

		/// <summary>
		/// Preset is wrapped through GetObject&lt;Preset&gt;, a class binding, and the listener
		/// through its interface binding. Both wrappers borrow the caller's references.
		/// </summary>
		static void n_AcceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Preset p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Preset> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AcceptProfile (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_acceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_;
		/// <summary>
		/// Passes both arguments as JValue handles, Preset first and WriteBatchListener second.
		/// That order must match the signature string on the next lines.
		/// </summary>
		public void AcceptProfile (global::Com.Syveza.Sdk.Android.Common.Model.Preset p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener p1)
		{
			// The signature lists the Preset type and then the WriteBatchListener type, with a
			// void return.
			if (id_acceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_ == IntPtr.Zero)
				id_acceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_ = JNIEnv.GetMethodID (class_ref, "acceptProfile", "(Lcom/syveza/sdk/android/common/model/Preset;Lcom/syveza/sdk/android/ble/connection/WriteBatchListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_acceptProfile_Lcom_syveza_sdk_android_common_model_Preset_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for applyConfig, which has the same shape as acceptProfile but takes a
		/// Config in first position.
		/// </summary>
		static Delegate cb_applyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_;
#pragma warning disable 0169
		static Delegate GetApplyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_Handler ()
		{
			if (cb_applyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_ == null)
				cb_applyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_);
			return cb_applyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_;
		}

		/// <summary>
		/// Wraps the Config through its class binding and the batch listener through its interface
		/// binding, then dispatches ApplyConfig.
		/// </summary>
		static void n_ApplyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Config p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplyConfig (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_applyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_;
		/// <summary>
		/// Forwards to Java applyConfig. It has its own method-ID field because the Java method
		/// differs from acceptProfile even though both take a batch listener.
		/// </summary>
		public void ApplyConfig (global::Com.Syveza.Sdk.Android.Common.Model.Config p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener p1)
		{
			if (id_applyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_ == IntPtr.Zero)
				id_applyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_ = JNIEnv.GetMethodID (class_ref, "applyConfig", "(Lcom/syveza/sdk/android/common/model/Config;Lcom/syveza/sdk/android/ble/connection/WriteBatchListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_applyConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_connection_WriteBatchListener_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for the three-argument applySecureConfig overload. The String overload
		/// below has a separate cache, because the two differ in their JNI signatures.
		/// </summary>
		static Delegate cb_applySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Action with five IntPtrs: environment, this, and one handle each for Config, AuthToken
		/// and WriteListener.
		/// </summary>
		static Delegate GetApplySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_applySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_applySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_applySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Wraps all three arguments without taking ownership, then calls the three-argument
		/// ApplySecureConfig overload on the managed object.
		/// </summary>
		static void n_ApplySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Config p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p2 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.ApplySecureConfig (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_applySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Resolved with the Config, AuthToken and WriteListener signature, so it binds only to
		/// that Java overload of applySecureConfig.
		/// </summary>
		public void ApplySecureConfig (global::Com.Syveza.Sdk.Android.Common.Model.Config p0, global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p1, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p2)
		{
			if (id_applySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_applySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "applySecureConfig", "(Lcom/syveza/sdk/android/common/model/Config;Lcom/syveza/sdk/android/ble/security/auth/AuthToken;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			// Three JValues are passed in the order Config, AuthToken, WriteListener, matching the
			// signature.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_applySecureConfig_Lcom_syveza_sdk_android_common_model_Config_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (p0), new JValue (p1), new JValue (p2));
		}

		/// <summary>
		/// Delegate cache for the applySecureConfig overload that takes a java.lang.String and a
		/// WriteListener.
		/// </summary>
		static Delegate cb_applySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetApplySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_applySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_applySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_applySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// The String overload's entry point. Here the first argument arrives as a Java string
		/// handle, not as an object wrapper.
		/// </summary>
		static void n_ApplySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string's characters into a managed string. DoNotTransfer
			// leaves native_p0 owned by the Java caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplySecureConfig (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_applySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// A managed string cannot be passed to Java as it is, so it is first copied into a new
		/// Java string.
		/// </summary>
		public void ApplySecureConfig (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			// Resolved with "(Ljava/lang/String;…WriteListener;)V", which picks this overload
			// instead of the Config/AuthToken one that shares the name applySecureConfig.
			if (id_applySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_applySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "applySecureConfig", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			// NewString creates a java.lang.String with p0's characters and returns a local
			// reference to it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_applySecureConfig_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (native_p0), new JValue (p1));
			// The local reference is freed right after the call. Otherwise each call would leave
			// one more reference in the table until the native frame returns.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for authorize. It takes an AuthToken and an AuthorizationCallback, not
		/// one of the listener types.
		/// </summary>
		static Delegate cb_authorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_;
#pragma warning disable 0169
		static Delegate GetAuthorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_Handler ()
		{
			if (cb_authorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_ == null)
				cb_authorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Authorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_);
			return cb_authorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_;
		}

		/// <summary>
		/// Wraps the AuthToken through its class binding and the callback through its interface
		/// binding, then dispatches Authorize.
		/// </summary>
		static void n_Authorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IAuthorizationCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IAuthorizationCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Authorize (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_authorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_;
		/// <summary>
		/// Forwards to Java authorize with both arguments passed by handle. The method is void, so
		/// the call returns nothing itself; the callback is simply handed along.
		/// </summary>
		public void Authorize (global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IAuthorizationCallback p1)
		{
			if (id_authorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_ == IntPtr.Zero)
				id_authorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_ = JNIEnv.GetMethodID (class_ref, "authorize", "(Lcom/syveza/sdk/android/ble/security/auth/AuthToken;Lcom/syveza/sdk/android/ble/connection/AuthorizationCallback;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_authorize_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_AuthorizationCallback_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for close, which takes no arguments and returns nothing.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		/// <summary>
		/// Action&lt;IntPtr, IntPtr&gt;: only the environment and the Java this.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Wraps the Java this and calls Close on the managed object. There are no arguments to
		/// convert.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		IntPtr id_close;
		/// <summary>
		/// Makes a "()V" call on the Java object. It does not dispose this invoker or release
		/// class_ref; those stay until Dispose runs.
		/// </summary>
		public void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_close);
		}

		/// <summary>
		/// Delegate cache for the no-argument connect. The device overload below shares the Java
		/// name, so the field names carry the signature to keep the two apart.
		/// </summary>
		static Delegate cb_connect;
#pragma warning disable 0169
		/// <summary>
		/// Func&lt;IntPtr, IntPtr, bool&gt;: no arguments besides the environment and this, and a
		/// boolean result.
		/// </summary>
		static Delegate GetConnectHandler ()
		{
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Connect);
			return cb_connect;
		}

		/// <summary>
		/// Returns the managed Connect() result to Java as its boolean return value.
		/// </summary>
		static bool n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Connect ();
		}
#pragma warning restore 0169

		IntPtr id_connect;
		/// <summary>
		/// Returns the Java boolean from connect() as it is; this wrapper adds no meaning to true
		/// or false.
		/// </summary>
		public bool Connect ()
		{
			// "()Z" selects the no-argument connect. The device overload is resolved separately
			// with its own signature.
			if (id_connect == IntPtr.Zero)
				id_connect = JNIEnv.GetMethodID (class_ref, "connect", "()Z");
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_connect);
		}

		/// <summary>
		/// Delegate cache for connect(RemoteBluetoothDevice).
		/// </summary>
		static Delegate cb_connect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_;
#pragma warning disable 0169
		/// <summary>
		/// Func&lt;IntPtr, IntPtr, IntPtr, bool&gt;: the device handle comes in and the boolean
		/// result goes back.
		/// </summary>
		static Delegate GetConnect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_Handler ()
		{
			if (cb_connect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_ == null)
				cb_connect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Connect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_);
			return cb_connect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_;
		}

		/// <summary>
		/// Wraps the device through its interface binding, then calls the one-argument Connect on
		/// the managed object.
		/// </summary>
		static bool n_Connect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The result is held in __ret and returned as the Java boolean outcome.
			bool __ret = __this.Connect (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_connect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_;
		/// <summary>
		/// A different Java method from the no-argument Connect: the signature
		/// "(Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;)Z" adds a device. Each
		/// overload keeps its own ID.
		/// </summary>
		public bool Connect (global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice p0)
		{
			if (id_connect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_ == IntPtr.Zero)
				id_connect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_ = JNIEnv.GetMethodID (class_ref, "connect", "(Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;)Z");
			// The device crosses as its Java handle, and the boolean returned by Java is passed
			// straight back.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_connect_Lcom_syveza_sdk_android_common_profile_RemoteBluetoothDevice_, new JValue (p0));
		}

		/// <summary>
		/// Delegate cache for enableDfuMode, which takes a string and a WriteListener.
		/// </summary>
		static Delegate cb_enableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetEnableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_enableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_enableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_EnableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_enableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the incoming Java string into a managed string, wraps the listener, and
		/// dispatches EnableDfuMode.
		/// </summary>
		static void n_EnableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.EnableDfuMode (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_enableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Copies p0 into a new Java string, calls enableDfuMode, and then frees that string. The
		/// listener crosses by handle and is not copied.
		/// </summary>
		public void EnableDfuMode (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_enableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_enableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "enableDfuMode", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_enableDfuMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (native_p0), new JValue (p1));
			// Deletes the temporary Java string created two lines up.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for enableNonConnectableMode, which has the same
		/// string-plus-WriteListener shape as enableDfuMode.
		/// </summary>
		static Delegate cb_enableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetEnableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_enableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_enableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_EnableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_enableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Converts the Java string with GetString and wraps the listener, then calls
		/// EnableNonConnectableMode.
		/// </summary>
		static void n_EnableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.EnableNonConnectableMode (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_enableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Forwards to Java enableNonConnectableMode. It follows the same copy-string, call,
		/// free-string sequence as the other string-taking writers.
		/// </summary>
		public void EnableNonConnectableMode (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_enableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_enableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "enableNonConnectableMode", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_enableNonConnectableMode_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for executeSecureCommand.
		/// </summary>
		static Delegate cb_executeSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetExecuteSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_executeSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_executeSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ExecuteSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_executeSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the command string into managed memory before dispatch. The Java caller keeps
		/// ownership of its string reference.
		/// </summary>
		static void n_ExecuteSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ExecuteSecureCommand (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_executeSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Sends p0 to Java executeSecureCommand as a fresh Java string and frees that string once
		/// the call returns.
		/// </summary>
		public void ExecuteSecureCommand (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_executeSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_executeSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "executeSecureCommand", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_executeSecureCommand_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for overwriteAdvertisingInterval, the only member here that takes a Java
		/// long.
		/// </summary>
		static Delegate cb_overwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		/// <summary>
		/// Action&lt;IntPtr, IntPtr, long, IntPtr&gt;: the J parameter maps to a 64-bit C# long and
		/// is passed by value, like the int parameters elsewhere.
		/// </summary>
		static Delegate GetOverwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_overwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, IntPtr>) n_OverwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_overwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// p0 arrives as a plain long and needs no wrapping; only the listener is converted.
		/// </summary>
		static void n_OverwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteAdvertisingInterval (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// C# long and Java long are both 64-bit, so a value such as 1000 or 4294967296 crosses
		/// without truncation. There is no range check here.
		/// </summary>
		public void OverwriteAdvertisingInterval (long p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			// J in "(JLcom/…/WriteListener;)V" is Java long, followed by the listener type.
			if (id_overwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteAdvertisingInterval", "(JLcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteAdvertisingInterval_JLcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for overwriteInstanceId, which takes a string and a WriteListener.
		/// </summary>
		static Delegate cb_overwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_overwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_overwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Converts the Java string and wraps the listener before calling OverwriteInstanceId on
		/// the managed object.
		/// </summary>
		static void n_OverwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteInstanceId (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Forwards p0 as a temporary Java string and deletes that string after the call. The text
		/// is not checked or changed here.
		/// </summary>
		public void OverwriteInstanceId (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteInstanceId", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteInstanceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for overwriteMajor, an int-plus-WriteListener method with the same shape
		/// as selectNetworkToRead.
		/// </summary>
		static Delegate cb_overwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_overwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OverwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_overwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// p0 is already a C# int, so only the listener handle is wrapped.
		/// </summary>
		static void n_OverwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteMajor (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// p0 goes to Java without any range check here; for example, 70000 crosses unchanged as a
		/// 32-bit int.
		/// </summary>
		public void OverwriteMajor (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteMajor", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteMajor_ILcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for overwriteMinor, with the same int-plus-listener shape as
		/// overwriteMajor.
		/// </summary>
		static Delegate cb_overwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_overwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OverwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_overwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Passes the int through unchanged and wraps the listener, then calls OverwriteMinor.
		/// </summary>
		static void n_OverwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteMinor (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Forwards to Java overwriteMinor. Its ID field is separate from overwriteMajor's even
		/// though the signatures match, because the method names differ.
		/// </summary>
		public void OverwriteMinor (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteMinor", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteMinor_ILcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for overwriteModelName.
		/// </summary>
		static Delegate cb_overwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_overwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_overwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the Java string into managed memory and wraps the listener before dispatch.
		/// </summary>
		static void n_OverwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteModelName (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Sends p0 to Java overwriteModelName as a temporary Java string and deletes it after the
		/// call.
		/// </summary>
		public void OverwriteModelName (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteModelName", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteModelName_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for overwriteNamespaceId.
		/// </summary>
		static Delegate cb_overwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_overwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_overwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Converts the Java string with GetString and wraps the listener, then calls
		/// OverwriteNamespaceId.
		/// </summary>
		static void n_OverwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteNamespaceId (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Forwards p0 as a new Java string. Whatever format the text needs is not checked on this
		/// side.
		/// </summary>
		public void OverwriteNamespaceId (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteNamespaceId", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteNamespaceId_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for overwritePassword, which has the same string-plus-listener shape as
		/// the other string writers.
		/// </summary>
		static Delegate cb_overwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_overwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_overwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the incoming Java string into a managed string before calling OverwritePassword
		/// on the managed object.
		/// </summary>
		static void n_OverwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwritePassword (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Only the temporary Java copy is deleted after the call. The managed string p0 is left as
		/// it is.
		/// </summary>
		public void OverwritePassword (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwritePassword", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwritePassword_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for overwritePowerLevel, another int-plus-WriteListener method.
		/// </summary>
		static Delegate cb_overwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_overwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OverwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_overwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// The int arrives by value; only the listener handle is wrapped before dispatch.
		/// </summary>
		static void n_OverwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwritePowerLevel (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Forwards p0 as a Java int, for example -4 as -4. Any limit on valid values is not
		/// enforced here.
		/// </summary>
		public void OverwritePowerLevel (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwritePowerLevel", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwritePowerLevel_ILcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for overwriteProximityUUID. Its first argument is a Java.Util.UUID
		/// object, not a string.
		/// </summary>
		static Delegate cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_overwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Wraps the UUID through the Java.Util.UUID class binding, so the managed side gets a Java
		/// UUID wrapper rather than a System.Guid.
		/// </summary>
		static void n_OverwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteProximityUUID (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Because p0 is already a bound Java object, it crosses by handle; no string or array
		/// conversion is needed, and nothing has to be freed afterwards.
		/// </summary>
		public void OverwriteProximityUUID (global::Java.Util.UUID p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteProximityUUID", "(Ljava/util/UUID;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteProximityUUID_Ljava_util_UUID_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for overwriteUrl.
		/// </summary>
		static Delegate cb_overwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetOverwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_overwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_overwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OverwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_overwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Converts the Java string and wraps the listener, then calls OverwriteUrl.
		/// </summary>
		static void n_OverwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OverwriteUrl (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_overwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Forwards p0 as a temporary Java string. The text is passed as given, with no checking on
		/// this side.
		/// </summary>
		public void OverwriteUrl (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_overwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_overwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteUrl", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteUrl_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for readAll, which takes an AuthToken as well as a ReadListener.
		/// </summary>
		static Delegate cb_readAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
#pragma warning disable 0169
		static Delegate GetReadAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_Handler ()
		{
			if (cb_readAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_ == null)
				cb_readAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ReadAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_);
			return cb_readAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
		}

		/// <summary>
		/// Wraps the AuthToken through its class binding and the ReadListener through its interface
		/// binding, then dispatches ReadAll.
		/// </summary>
		static void n_ReadAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ReadAll (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_readAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
		/// <summary>
		/// Both arguments cross by handle. The method is void, so the call returns nothing itself.
		/// </summary>
		public void ReadAll (global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p1)
		{
			if (id_readAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_ == IntPtr.Zero)
				id_readAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_ = JNIEnv.GetMethodID (class_ref, "readAll", "(Lcom/syveza/sdk/android/ble/security/auth/AuthToken;Lcom/syveza/sdk/android/ble/connection/ReadListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_readAll_Lcom_syveza_sdk_android_ble_security_auth_AuthToken_Lcom_syveza_sdk_android_ble_connection_ReadListener_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for readLightSensor, a one-argument ReadListener call.
		/// </summary>
		static Delegate cb_readLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
#pragma warning disable 0169
		static Delegate GetReadLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_Handler ()
		{
			if (cb_readLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_ == null)
				cb_readLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReadLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_);
			return cb_readLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
		}

		/// <summary>
		/// Wraps the Java this and the listener without taking ownership, then calls
		/// ReadLightSensor.
		/// </summary>
		static void n_ReadLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReadLightSensor (p0);
		}
#pragma warning restore 0169

		IntPtr id_readLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
		/// <summary>
		/// Forwards to Java readLightSensor with the listener as its only argument.
		/// </summary>
		public void ReadLightSensor (global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0)
		{
			if (id_readLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_ == IntPtr.Zero)
				id_readLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_ = JNIEnv.GetMethodID (class_ref, "readLightSensor", "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_readLightSensor_Lcom_syveza_sdk_android_ble_connection_ReadListener_, new JValue (p0));
		}

		/// <summary>
		/// Delegate cache for readTime, another single-listener read.
		/// </summary>
		static Delegate cb_readTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
#pragma warning disable 0169
		static Delegate GetReadTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_Handler ()
		{
			if (cb_readTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_ == null)
				cb_readTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReadTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_);
			return cb_readTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
		}

		/// <summary>
		/// Borrows both handles and calls ReadTime on the managed object.
		/// </summary>
		static void n_ReadTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReadTime (p0);
		}
#pragma warning restore 0169

		IntPtr id_readTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_;
		/// <summary>
		/// Forwards to Java readTime. The method ID is cached after the first call, like every
		/// other member.
		/// </summary>
		public void ReadTime (global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0)
		{
			if (id_readTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_ == IntPtr.Zero)
				id_readTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_ = JNIEnv.GetMethodID (class_ref, "readTime", "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_readTime_Lcom_syveza_sdk_android_ble_connection_ReadListener_, new JValue (p0));
		}

		/// <summary>
		/// Delegate cache for resetDevice. The native shape is environment, this and the
		/// WriteListener handle.
		/// </summary>
		static Delegate cb_resetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetResetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_resetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_resetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ResetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_resetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Wraps the WriteListener without taking ownership and calls ResetDevice on the managed
		/// object.
		/// </summary>
		static void n_ResetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ResetDevice (p0);
		}
#pragma warning restore 0169

		IntPtr id_resetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Reset takes only a WriteListener, so the signature is
		/// "(Lcom/syveza/sdk/android/ble/connection/WriteListener;)V".
		/// </summary>
		public void ResetDevice (global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0)
		{
			if (id_resetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_resetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "resetDevice", "(Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			// The listener is the only argument, passed as a single JValue.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_resetDevice_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (p0));
		}

		/// <summary>
		/// Delegate cache for restoreDefaultSettings, which takes a string and a WriteListener.
		/// </summary>
		static Delegate cb_restoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetRestoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_restoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_restoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RestoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_restoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Copies the Java string into a managed string and wraps the listener before dispatch.
		/// </summary>
		static void n_RestoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RestoreDefaultSettings (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_restoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Sends p0 as a temporary Java string to restoreDefaultSettings and deletes that string
		/// afterwards.
		/// </summary>
		public void RestoreDefaultSettings (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_restoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_restoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "restoreDefaultSettings", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_restoreDefaultSettings_Ljava_lang_String_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for switchToDeviceProfile, whose first argument is a DeviceProfile
		/// object.
		/// </summary>
		static Delegate cb_switchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetSwitchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_switchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_switchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SwitchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_switchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Wraps DeviceProfile through its class binding and the listener through its interface
		/// binding, then calls SwitchToDeviceProfile.
		/// </summary>
		static void n_SwitchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SwitchToDeviceProfile (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_switchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Both arguments cross by handle, DeviceProfile first, matching the signature order.
		/// </summary>
		public void SwitchToDeviceProfile (global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1)
		{
			if (id_switchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_switchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "switchToDeviceProfile", "(Lcom/syveza/sdk/android/common/profile/DeviceProfile;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_switchToDeviceProfile_Lcom_syveza_sdk_android_common_profile_DeviceProfile_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for syncTime, a write call whose only argument is its WriteListener.
		/// </summary>
		static Delegate cb_syncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
#pragma warning disable 0169
		static Delegate GetSyncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_Handler ()
		{
			if (cb_syncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == null)
				cb_syncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SyncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_);
			return cb_syncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		}

		/// <summary>
		/// Borrows the listener handle and calls SyncTime on the managed object.
		/// </summary>
		static void n_SyncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SyncTime (p0);
		}
#pragma warning restore 0169

		IntPtr id_syncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_;
		/// <summary>
		/// Forwards to Java syncTime with only the listener; no other value is passed from this
		/// side.
		/// </summary>
		public void SyncTime (global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0)
		{
			if (id_syncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_syncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "syncTime", "(Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_syncTime_Lcom_syveza_sdk_android_ble_connection_WriteListener_, new JValue (p0));
		}

		/// <summary>
		/// Delegate cache for the four-argument updateFirmware overload, the only member that
		/// carries a byte array.
		/// </summary>
		static Delegate cb_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_;
#pragma warning disable 0169
		/// <summary>
		/// Action with six IntPtrs: the byte[] arrives as a handle to a Java byte array, not as
		/// managed bytes.
		/// </summary>
		static Delegate GetUpdateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_Handler ()
		{
			if (cb_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_ == null)
				cb_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_);
			return cb_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_;
		}

		/// <summary>
		/// The argument layout is jnienv, the Java this, then four IntPtrs for Firmware, byte[],
		/// SyvezaCloud and FirmwareUpdateListener. That matches the six-IntPtr Action cast in the
		/// handler getter.
		/// </summary>
		static void n_UpdateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Firmware p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Firmware> (native_p0, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java byte[] into a new managed array. From here on the two are
			// separate buffers.
			byte[] p1 = (byte[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p2 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p3 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener> (native_p3, JniHandleOwnership.DoNotTransfer);
			// Dispatches with the managed copy, so the implementation works on p1 and not on the
			// Java array itself.
			__this.UpdateFirmware (p0, p1, p2, p3);
			// After the call, whatever the managed implementation wrote into p1 is copied back
			// into the Java array, so the Java caller sees changes to the buffer. When p1 is null
			// there is nothing to copy back.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		IntPtr id_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_;
		/// <summary>
		/// The overload with a byte[] argument. The bytes cross as a copy in each direction, not as
		/// shared memory.
		/// </summary>
		public void UpdateFirmware (global::Com.Syveza.Sdk.Android.Common.Model.Firmware p0, byte[] p1, global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p2, global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p3)
		{
			// In the signature, [B is the Java byte array, placed between the Firmware and
			// SyvezaCloud types.
			if (id_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_ == IntPtr.Zero)
				id_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_ = JNIEnv.GetMethodID (class_ref, "updateFirmware", "(Lcom/syveza/sdk/android/common/model/Firmware;[BLcom/syveza/sdk/android/cloud/SyvezaCloud;Lcom/syveza/sdk/android/ble/dfu/FirmwareUpdateListener;)V");
			// NewArray creates a Java byte[] holding a copy of p1. For example, a 4-byte managed
			// array becomes a 4-element Java array with the same values.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			// The Java array handle goes in second position, where the signature puts [B. The
			// other three arguments cross by handle.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_arrayBLcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
			// Copies the Java array back into p1, so any change the Java method made to the buffer
			// shows up in the caller's array, and then frees the local reference. Both steps run
			// only when p1 is non-null.
			if (p1 != null) {
				JNIEnv.CopyArray (native_p1, p1);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate cache for the three-argument updateFirmware overload, which has no byte array.
		/// </summary>
		static Delegate cb_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_;
#pragma warning disable 0169
		static Delegate GetUpdateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_Handler ()
		{
			if (cb_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_ == null)
				cb_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_);
			return cb_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_;
		}

		/// <summary>
		/// Three handles arrive: Firmware, SyvezaCloud and FirmwareUpdateListener. With no array
		/// involved, nothing is copied back after dispatch.
		/// </summary>
		static void n_UpdateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Firmware p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Firmware> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p2 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.UpdateFirmware (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_;
		/// <summary>
		/// The overload without a byte[]. Only object handles cross, so there is no copy-back step
		/// and no local reference to free.
		/// </summary>
		public void UpdateFirmware (global::Com.Syveza.Sdk.Android.Common.Model.Firmware p0, global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p1, global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p2)
		{
			// Its signature omits [B, so it resolves to a different Java updateFirmware overload
			// than the four-argument one and keeps its own ID.
			if (id_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_ == IntPtr.Zero)
				id_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_ = JNIEnv.GetMethodID (class_ref, "updateFirmware", "(Lcom/syveza/sdk/android/common/model/Firmware;Lcom/syveza/sdk/android/cloud/SyvezaCloud;Lcom/syveza/sdk/android/ble/dfu/FirmwareUpdateListener;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateFirmware_Lcom_syveza_sdk_android_common_model_Firmware_Lcom_syveza_sdk_android_cloud_SyvezaCloud_Lcom_syveza_sdk_android_ble_dfu_FirmwareUpdateListener_, new JValue (p0), new JValue (p1), new JValue (p2));
		}

	}
}
