/*
 * Wraps a Java read listener with two callbacks, one for failure carrying an ErrorCause and one
 * for success carrying a Java object, so .NET can call it and Java can call into managed code. The
 * constructor checks the handle's type and keeps a global reference to its class, which Dispose
 * releases. Each outgoing call looks up its JNI method ID on first use and passes its one argument
 * through a one-element JValue array. The static n_ entries turn the incoming handles into managed
 * objects and call the matching listener method.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/ble/connection/ReadListener", DoNotGenerateAcw=true)]
	internal class IReadListenerInvoker : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener
	{
		/// <summary>
		/// Resolved once, when the type is initialised; Validate tests every incoming handle
		/// against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/ReadListener");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IReadListenerInvoker); }
		}

		/// <summary>
		/// Global reference to the wrapped instance's runtime class; both method IDs are looked up
		/// on it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate runs first, so a wrong handle throws InvalidCastException before the base class
		/// takes it; the local class reference is freed once a global copy exists.
		/// </summary>
		public IReadListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
				
		public static global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.connection.ReadListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Cleared so a repeated Dispose skips DeleteGlobalRef.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		static Delegate GetOnReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_Handler ()
		{
			// Created on first request and cached in the static field, so later requests return
			// the same delegate.
			if (cb_onReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_ == null)
				cb_onReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_);
			return cb_onReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_;
		}

		static void n_OnReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both the listener and the ErrorCause argument are fetched with DoNotTransfer, so the
			// caller keeps ownership of their handles.
			global::Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnReadFailure (p0);
		}

		static Delegate cb_onReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_;

		IntPtr id_onReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_;
		public unsafe void OnReadFailure (global::Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0)
		{
			// Looked up once per instance against the signature taking an ErrorCause and returning
			// void, then reused.
			if (id_onReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_ == IntPtr.Zero)
				id_onReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_ = JNIEnv.GetMethodID (class_ref, "onReadFailure", "(Lcom/syveza/sdk/android/ble/connection/ErrorCause;)V");
			// A single stack slot is enough, since the Java method takes exactly one argument.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_, __args);
		}

		static Delegate GetOnReadSuccess_Ljava_lang_Object_Handler ()
		{
			// Same lazy caching as the failure handler, keyed to the success callback.
			if (cb_onReadSuccess_Ljava_lang_Object_ == null)
				cb_onReadSuccess_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnReadSuccess_Ljava_lang_Object_);
			return cb_onReadSuccess_Ljava_lang_Object_;
		}

		static void n_OnReadSuccess_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is passed on as a plain Java object; the listener must cast it to the
			// type it expects.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnReadSuccess (p0);
		}

		static Delegate cb_onReadSuccess_Ljava_lang_Object_;

		IntPtr id_onReadSuccess_Ljava_lang_Object_;
		public unsafe void OnReadSuccess (global::Java.Lang.Object p0)
		{
			// Cached per instance on the first call; the signature takes a java.lang.Object and
			// returns void.
			if (id_onReadSuccess_Ljava_lang_Object_ == IntPtr.Zero)
				id_onReadSuccess_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onReadSuccess", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onReadSuccess_Ljava_lang_Object_, __args);
		}

	}
}
