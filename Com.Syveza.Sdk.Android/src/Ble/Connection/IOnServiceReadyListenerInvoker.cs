/*
 * Bridges a Java listener interface with a single no-argument onServiceReady callback to .NET, in
 * both directions. The invoker wraps an existing Java instance and checks its type first. Its
 * OnServiceReady calls the Java method through JNI, using a method ID it caches on first use. The
 * static n_OnServiceReady entry turns a call from Java into a call on the managed listener. The
 * implementor is a Java-visible object that turns onServiceReady into an EventHandler call with
 * the sender it stored.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/ble/connection/OnServiceReadyListener", DoNotGenerateAcw=true)]
	internal class IOnServiceReadyListenerInvoker : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Connection.IOnServiceReadyListener
	{
		/// <summary>
		/// Looked up once, when the type is initialised; Validate checks every wrapped handle
		/// against this class.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/OnServiceReadyListener");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IOnServiceReadyListenerInvoker); }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not the interface; method
		/// IDs are looked up on it, and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate runs before the base constructor, so a handle of the wrong type throws
		/// InvalidCastException before any wrapper exists. The local class reference is promoted to
		/// a global one so it outlives this call, then the local one is freed.
		/// </summary>
		public IOnServiceReadyListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
				
		public static global::Com.Syveza.Sdk.Android.Ble.Connection.IOnServiceReadyListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IOnServiceReadyListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.connection.OnServiceReadyListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing after release keeps a second Dispose from deleting the same global reference
			// twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		static Delegate GetOnServiceReadyHandler ()
		{
			// Built on the first request and reused afterwards, so every request gets the same
			// delegate.
			if (cb_onServiceReady == null)
				cb_onServiceReady = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnServiceReady);
			return cb_onServiceReady;
		}

		static void n_OnServiceReady (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of the incoming handle with the caller.
			global::Com.Syveza.Sdk.Android.Ble.Connection.IOnServiceReadyListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IOnServiceReadyListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnServiceReady ();
		}

		static Delegate cb_onServiceReady;

		IntPtr id_onServiceReady;
		public unsafe void OnServiceReady ()
		{
			// Looked up on the first call for this instance and reused on later calls.
			if (id_onServiceReady == IntPtr.Zero)
				id_onServiceReady = JNIEnv.GetMethodID (class_ref, "onServiceReady", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onServiceReady);
		}

	}

	[global::Android.Runtime.Register ("mono/com/syveza/sdk/android/ble/connection/OnServiceReadyListenerImplementor")]
	internal sealed class IOnServiceReadyListenerImplementor : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Connection.IOnServiceReadyListener {
		object sender;

		public IOnServiceReadyListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syveza/sdk/android/ble/connection/OnServiceReadyListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// The Java object is started in the base constructor call and completed here, before
			// the sender is stored.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public EventHandler Handler;

		public void OnServiceReady ()
		{
			// Reading the field once means the null check and the call use the same delegate; with
			// no handler attached, the callback does nothing.
			var __h = Handler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}

		internal static bool __IsEmpty (IOnServiceReadyListenerImplementor value)
		{
			// True when no handler is attached; a null value throws NullReferenceException.
			return value.Handler == null;
		}
	}
}
