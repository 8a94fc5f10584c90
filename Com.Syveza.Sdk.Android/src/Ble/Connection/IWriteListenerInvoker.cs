// Invoker of the Java interface com.syveza.sdk.android.ble.connection.WriteListener (binding generator form): wraps a Java object handed out as IWriteListener, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/WriteListener", DoNotGenerateAcw=true)]
	internal partial class IWriteListenerInvoker : global::Java.Lang.Object, IWriteListener {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/WriteListener");

		/// <summary>
		/// Reports class_ref, the concrete Java class of the wrapped object, as this peer's JNI
		/// class. ThresholdType below reports the invoker as its managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IWriteListenerInvoker); }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. The constructor sets it and
		/// Dispose releases it. Every GetMethodID call in this class resolves against it, so it
		/// must stay nonzero while calls are made.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for handle, creating one if needed. transfer says whether the
		/// caller's JNI reference is taken over or left with the caller.
		/// </summary>
		public static IWriteListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IWriteListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor. A handle whose object is not a WriteListener is
		/// therefore rejected with an InvalidCastException that names its actual Java class, before
		/// any peer is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.connection.WriteListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference only once. Zeroing the field makes a second
			// Dispose skip the delete. The field is cleared before base.Dispose releases the
			// object's own handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IWriteListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only until the current JNI
			// call returns. A global copy is kept for later calls, and the local one is freed at
			// once so it does not occupy the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate created once and shared by every instance for Java-to-.NET calls of
		/// onWriteFailure.
		/// </summary>
		static Delegate cb_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_;
#pragma warning disable 0169
		/// <summary>
		/// Connector getter, found by name when native methods are registered. The delegate it
		/// returns is bound to onWriteFailure. It wraps n_OnWriteFailure on the first request and
		/// afterwards returns the cached delegate.
		/// </summary>
		static Delegate GetOnWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_Handler ()
		{
			if (cb_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_ == null)
				cb_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_);
			return cb_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_;
		}

		/// <summary>
		/// Entry point from Java. It finds the managed object behind native__this, wraps native_p0
		/// as an ErrorCause, and calls OnWriteFailure on the .NET implementation. DoNotTransfer is
		/// used because both references belong to the calling JNI frame.
		/// </summary>
		static void n_OnWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IWriteListener __this = global::Java.Lang.Object.GetObject<IWriteListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnWriteFailure (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the method ID, because it is resolved on this instance's own
		/// class_ref.
		/// </summary>
		IntPtr id_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_;
		/// <summary>
		/// The .NET-to-Java direction: forwards the call to onWriteFailure on the wrapped Java
		/// object with p0's handle.
		/// </summary>
		public unsafe void OnWriteFailure (Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0)
		{
			if (id_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_ == IntPtr.Zero)
				id_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_ = JNIEnv.GetMethodID (class_ref, "onWriteFailure", "(Lcom/syveza/sdk/android/ble/connection/ErrorCause;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the onWriteSuccess callback, built the same way as the one for
		/// onWriteFailure.
		/// </summary>
		static Delegate cb_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_;
#pragma warning disable 0169
		static Delegate GetOnWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_Handler ()
		{
			if (cb_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_ == null)
				cb_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_);
			return cb_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_;
		}

		/// <summary>
		/// Like the failure entry point, but it wraps the argument as a WriteListenerWriteResponse
		/// before calling OnWriteSuccess.
		/// </summary>
		static void n_OnWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IWriteListener __this = global::Java.Lang.Object.GetObject<IWriteListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Ble.Connection.WriteListenerWriteResponse p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Connection.WriteListenerWriteResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnWriteSuccess (p0);
		}
#pragma warning restore 0169

		IntPtr id_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_;
		public unsafe void OnWriteSuccess (Com.Syveza.Sdk.Android.Ble.Connection.WriteListenerWriteResponse p0)
		{
			// The JNI signature names WriteListener$WriteResponse, the nested Java class that
			// WriteListenerWriteResponse wraps. A mismatch would make GetMethodID fail.
			if (id_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_ == IntPtr.Zero)
				id_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_ = JNIEnv.GetMethodID (class_ref, "onWriteSuccess", "(Lcom/syveza/sdk/android/ble/connection/WriteListener$WriteResponse;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_, __args);
			} finally {
			}
		}

	}
}
