// Invoker of the Java interface com.syveza.sdk.android.ble.connection.SyvezaDeviceConnection$ConnectionListener (binding generator form): wraps a Java object handed out as ISyvezaDeviceConnectionConnectionListener, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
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

	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/SyvezaDeviceConnection$ConnectionListener", DoNotGenerateAcw=true)]
	internal partial class ISyvezaDeviceConnectionConnectionListenerInvoker : global::Java.Lang.Object, ISyvezaDeviceConnectionConnectionListener {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/SyvezaDeviceConnection$ConnectionListener");

		/// <summary>
		/// ThresholdClass here returns the per-instance class_ref, the wrapped object's own runtime
		/// class, not the interface class held in java_class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISyvezaDeviceConnectionConnectionListenerInvoker); }
		}

		/// <summary>
		/// Global reference to the wrapped object's class, set in the constructor and deleted in
		/// Dispose; the method IDs below are looked up against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the .NET object for a Java handle; transfer says whether the returned wrapper
		/// takes over the reference.
		/// </summary>
		public static ISyvezaDeviceConnectionConnectionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISyvezaDeviceConnectionConnectionListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so a handle that doesn't implement the Java
		/// interface throws before any wrapper exists; on success the handle is returned unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.connection.SyvezaDeviceConnection$ConnectionListener"));
			return handle;
		}

		/// <summary>
		/// Releases class_ref before the base disposal; zeroing the field makes a second Dispose
		/// skip the delete instead of freeing the reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The body runs after the base constructor has stored the handle, which GetObjectClass
		/// needs.
		/// </summary>
		public ISyvezaDeviceConnectionConnectionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame; promoting it to a global one lets this instance keep it, and the local copy
			// is then deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the Java-to-.NET direction, held in a static field so it stays
		/// reachable as long as Java may call it.
		/// </summary>
		static Delegate cb_onAuthenticationFailure_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the connector string of the interface method's Register attribute; the runtime
		/// calls it when registering native methods for a .NET class that implements the interface,
		/// and it builds the delegate only on the first call.
		/// </summary>
		static Delegate GetOnAuthenticationFailure_IHandler ()
		{
			if (cb_onAuthenticationFailure_I == null)
				cb_onAuthenticationFailure_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnAuthenticationFailure_I);
			return cb_onAuthenticationFailure_I;
		}

		/// <summary>
		/// Entry point for Java's onAuthenticationFailure: it finds the .NET object behind
		/// native__this with DoNotTransfer, since that reference belongs to the calling Java frame,
		/// then calls its OnAuthenticationFailure with the int as received.
		/// </summary>
		static void n_OnAuthenticationFailure_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			ISyvezaDeviceConnectionConnectionListener __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnectionConnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnAuthenticationFailure (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Instance field, unlike the static IDs in the bound classes, because it is resolved
		/// against this instance's own class_ref.
		/// </summary>
		IntPtr id_onAuthenticationFailure_I;
		/// <summary>
		/// The .NET-to-Java direction: calls the wrapped Java object's onAuthenticationFailure with
		/// p0 in a one-slot argument array.
		/// </summary>
		public unsafe void OnAuthenticationFailure (int p0)
		{
			if (id_onAuthenticationFailure_I == IntPtr.Zero)
				id_onAuthenticationFailure_I = JNIEnv.GetMethodID (class_ref, "onAuthenticationFailure", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onAuthenticationFailure_I, __args);
			} finally {
			}
		}

		static Delegate cb_onAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_;
#pragma warning disable 0169
		static Delegate GetOnAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_Handler ()
		{
			if (cb_onAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_ == null)
				cb_onAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_);
			return cb_onAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_;
		}

		/// <summary>
		/// Object arguments need one more step than ints: native_p0 is wrapped as
		/// IRemoteBluetoothDeviceCharacteristics, also with DoNotTransfer, before the call, and a
		/// null handle gives null.
		/// </summary>
		static void n_OnAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISyvezaDeviceConnectionConnectionListener __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnectionConnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristics p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristics> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAuthenticationSuccess (p0);
		}
#pragma warning restore 0169

		IntPtr id_onAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_;
		/// <summary>
		/// The descriptor names RemoteBluetoothDevice$Characteristics, the nested Java class that
		/// the .NET interface IRemoteBluetoothDeviceCharacteristics binds.
		/// </summary>
		public unsafe void OnAuthenticationSuccess (global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristics p0)
		{
			if (id_onAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_ == IntPtr.Zero)
				id_onAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_ = JNIEnv.GetMethodID (class_ref, "onAuthenticationSuccess", "(Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice$Characteristics;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Same handler pattern as onAuthenticationSuccess, for onCharacteristicsUpdated.
		/// </summary>
		static Delegate cb_onCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_;
#pragma warning disable 0169
		static Delegate GetOnCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_Handler ()
		{
			if (cb_onCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_ == null)
				cb_onCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_);
			return cb_onCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_;
		}

		static void n_OnCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISyvezaDeviceConnectionConnectionListener __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnectionConnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristics p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristics> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCharacteristicsUpdated (p0);
		}
#pragma warning restore 0169

		IntPtr id_onCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_;
		public unsafe void OnCharacteristicsUpdated (global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristics p0)
		{
			if (id_onCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_ == IntPtr.Zero)
				id_onCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_ = JNIEnv.GetMethodID (class_ref, "onCharacteristicsUpdated", "(Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice$Characteristics;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_, __args);
			} finally {
			}
		}

		static Delegate cb_onConnectionOpened;
#pragma warning disable 0169
		static Delegate GetOnConnectionOpenedHandler ()
		{
			if (cb_onConnectionOpened == null)
				cb_onConnectionOpened = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnConnectionOpened);
			return cb_onConnectionOpened;
		}

		/// <summary>
		/// A parameterless callback needs only the peer lookup and the call.
		/// </summary>
		static void n_OnConnectionOpened (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaDeviceConnectionConnectionListener __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnectionConnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnConnectionOpened ();
		}
#pragma warning restore 0169

		IntPtr id_onConnectionOpened;
		/// <summary>
		/// With no arguments, CallVoidMethod is used without an argument array.
		/// </summary>
		public unsafe void OnConnectionOpened ()
		{
			if (id_onConnectionOpened == IntPtr.Zero)
				id_onConnectionOpened = JNIEnv.GetMethodID (class_ref, "onConnectionOpened", "()V");
			try {
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onConnectionOpened);
			} finally {
			}
		}

		static Delegate cb_onDisconnected;
#pragma warning disable 0169
		static Delegate GetOnDisconnectedHandler ()
		{
			if (cb_onDisconnected == null)
				cb_onDisconnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDisconnected);
			return cb_onDisconnected;
		}

		static void n_OnDisconnected (IntPtr jnienv, IntPtr native__this)
		{
			ISyvezaDeviceConnectionConnectionListener __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnectionConnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDisconnected ();
		}
#pragma warning restore 0169

		IntPtr id_onDisconnected;
		public unsafe void OnDisconnected ()
		{
			if (id_onDisconnected == IntPtr.Zero)
				id_onDisconnected = JNIEnv.GetMethodID (class_ref, "onDisconnected", "()V");
			try {
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDisconnected);
			} finally {
			}
		}

		/// <summary>
		/// The name onErrorOccured stays spelled as it stands, since the Java method lookup and the
		/// handler name both depend on it.
		/// </summary>
		static Delegate cb_onErrorOccured_I;
#pragma warning disable 0169
		static Delegate GetOnErrorOccured_IHandler ()
		{
			if (cb_onErrorOccured_I == null)
				cb_onErrorOccured_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnErrorOccured_I);
			return cb_onErrorOccured_I;
		}

		/// <summary>
		/// The int error value is forwarded as received; nothing here maps it to ErrorCause or any
		/// other type.
		/// </summary>
		static void n_OnErrorOccured_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			ISyvezaDeviceConnectionConnectionListener __this = global::Java.Lang.Object.GetObject<ISyvezaDeviceConnectionConnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnErrorOccured (p0);
		}
#pragma warning restore 0169

		IntPtr id_onErrorOccured_I;
		/// <summary>
		/// p0 reaches Java as a 32-bit int through the (I)V descriptor.
		/// </summary>
		public unsafe void OnErrorOccured (int p0)
		{
			if (id_onErrorOccured_I == IntPtr.Zero)
				id_onErrorOccured_I = JNIEnv.GetMethodID (class_ref, "onErrorOccured", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onErrorOccured_I, __args);
			} finally {
			}
		}

	}
}
