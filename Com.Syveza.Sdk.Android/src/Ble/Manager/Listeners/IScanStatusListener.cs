/*
 * Connects a Java scan-status listener interface to .NET in both directions.
 * IScanStatusListenerInvoker wraps a Java object handle so .NET code can call onScanStart,
 * onScanStop and the monitoring-cycle callbacks on it. It looks up each JNI method ID on first
 * use, against a global class reference held for the wrapper's lifetime. The static n_ methods are
 * the entry points Java calls into: each finds the .NET peer for the incoming handle and forwards
 * to its interface method. IScanStatusListenerImplementor goes the other way, as a Java-visible
 * object whose callbacks raise .NET EventHandler fields with a fixed sender.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Syveza.Sdk.Android.Ble.Exception;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
    [global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/ScanStatusListener", DoNotGenerateAcw=true)]
    internal partial class IScanStatusListenerInvoker : global::Java.Lang.Object, IScanStatusListener {

        /// <summary>
        /// Resolved once for the type. Validate checks every incoming handle against it, so a
        /// handle whose class does not implement the interface is rejected before the base
        /// constructor takes ownership.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/ScanStatusListener");

        /// <summary>
        /// Global reference to the wrapped object's concrete class, not the interface, and method
        /// IDs are looked up against it. Dispose frees it and sets it to zero.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Validate runs inside the base call, so an invalid handle throws before the peer is
        /// built. The local class reference is promoted to a global one and then deleted, because
        /// JNI local references only last for the current native frame.
        /// </summary>
        public IScanStatusListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IScanStatusListenerInvoker); }
        }

        /// <summary>
        /// Uses the runtime's peer lookup, which returns the .NET wrapper for the handle. transfer
        /// decides whether ownership of the handle passes to that wrapper.
        /// </summary>
        public static new IScanStatusListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListener> (handle, transfer);
        }

        /// <summary>
        /// Throws InvalidCastException naming the actual Java class when the object does not
        /// implement the listener interface. Otherwise it returns the handle unchanged for the base
        /// constructor.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.manager.listeners.ScanStatusListener"));
            return handle;
        }

        /// <summary>
        /// Deletes the global class reference before base disposal releases the object handle.
        /// Zeroing it means a repeated Dispose fails the check and deletes nothing twice.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Created on first request and then reused, so each callback has one delegate.
        /// CreateDelegate wraps n_OnMonitoringCycleStart for calls arriving from Java.
        /// </summary>
        static Delegate cb_onMonitoringCycleStart;
        static Delegate GetOnMonitoringCycleStartHandler ()
        {
            if (cb_onMonitoringCycleStart == null)
                cb_onMonitoringCycleStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnMonitoringCycleStart);
            return cb_onMonitoringCycleStart;
        }

        /// <summary>
        /// Entry point from Java. The peer for native__this is looked up with DoNotTransfer, so
        /// Java keeps its own reference, and the null-forgiving operator treats the lookup as
        /// always producing a peer.
        /// </summary>
        static void n_OnMonitoringCycleStart (IntPtr jnienv, IntPtr native__this)
        {
            IScanStatusListener __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnMonitoringCycleStart ();
        }

        /// <summary>
        /// Zero until the first call. After that the ID is reused, which stays valid while
        /// class_ref keeps the class loaded.
        /// </summary>
        IntPtr id_onMonitoringCycleStart;
        /// <summary>
        /// Resolves onMonitoringCycleStart with signature ()V, meaning no arguments and a void
        /// return, on the object's class, then invokes it on the wrapped handle.
        /// </summary>
        public unsafe void OnMonitoringCycleStart ()
        {
            if (id_onMonitoringCycleStart == IntPtr.Zero)
                id_onMonitoringCycleStart = JNIEnv.GetMethodID (class_ref, "onMonitoringCycleStart", "()V");
            JNIEnv.CallVoidMethod  (Handle, id_onMonitoringCycleStart);
        }

        /// <summary>
        /// Same cached-delegate pattern as the start callback, targeting n_OnMonitoringCycleStop.
        /// </summary>
        static Delegate cb_onMonitoringCycleStop;
        static Delegate GetOnMonitoringCycleStopHandler ()
        {
            if (cb_onMonitoringCycleStop == null)
                cb_onMonitoringCycleStop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnMonitoringCycleStop);
            return cb_onMonitoringCycleStop;
        }

        static void n_OnMonitoringCycleStop (IntPtr jnienv, IntPtr native__this)
        {
            IScanStatusListener __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnMonitoringCycleStop ();
        }

        IntPtr id_onMonitoringCycleStop;
        public unsafe void OnMonitoringCycleStop ()
        {
            if (id_onMonitoringCycleStop == IntPtr.Zero)
                id_onMonitoringCycleStop = JNIEnv.GetMethodID (class_ref, "onMonitoringCycleStop", "()V");
            JNIEnv.CallVoidMethod  (Handle, id_onMonitoringCycleStop);
        }

        static Delegate cb_onScanError_Lcom_obrario_android_ble_exception_ScanError_;
        static Delegate GetOnScanErrorOccurred_Lcom_obrario_android_ble_exception_ScanError_Handler ()
        {
            if (cb_onScanError_Lcom_obrario_android_ble_exception_ScanError_ == null)
                cb_onScanError_Lcom_obrario_android_ble_exception_ScanError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnScanErrorOccurred_Lcom_obrario_android_ble_exception_ScanError_);
            return cb_onScanError_Lcom_obrario_android_ble_exception_ScanError_;
        }

        /// <summary>
        /// Both handles are converted without transferring ownership. The error is typed nullable
        /// and is forwarded exactly as the lookup returns it.
        /// </summary>
        static void n_OnScanErrorOccurred_Lcom_obrario_android_ble_exception_ScanError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IScanStatusListener __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            Com.Syveza.Sdk.Android.Ble.Exception.ScanError? p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Exception.ScanError> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnScanErrorOccurred (p0);
        }

        IntPtr id_onScanError_Lcom_obrario_android_ble_exception_ScanError_;


        static Delegate cb_onScanStart;
        static Delegate GetOnScanStartHandler ()
        {
            if (cb_onScanStart == null)
                cb_onScanStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnScanStart);
            return cb_onScanStart;
        }

        /// <summary>
        /// Forwards Java's onScanStart to the .NET peer in the same way as the monitoring-cycle
        /// callbacks.
        /// </summary>
        static void n_OnScanStart (IntPtr jnienv, IntPtr native__this)
        {
            IScanStatusListener __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnScanStart ();
        }

        IntPtr id_onScanStart;
        public unsafe void OnScanStart ()
        {
            if (id_onScanStart == IntPtr.Zero)
                id_onScanStart = JNIEnv.GetMethodID (class_ref, "onScanStart", "()V");
            JNIEnv.CallVoidMethod  (Handle, id_onScanStart);
        }

        static Delegate cb_onScanStop;
        static Delegate GetOnScanStopHandler ()
        {
            if (cb_onScanStop == null)
                cb_onScanStop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnScanStop);
            return cb_onScanStop;
        }

        static void n_OnScanStop (IntPtr jnienv, IntPtr native__this)
        {
            IScanStatusListener __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnScanStop ();
        }

        IntPtr id_onScanStop;
        /// <summary>
        /// Same lookup-then-call as OnScanStart, but each method caches its ID in its own field, so
        /// the two never share or overwrite an ID.
        /// </summary>
        public unsafe void OnScanStop ()
        {
            if (id_onScanStop == IntPtr.Zero)
                id_onScanStop = JNIEnv.GetMethodID (class_ref, "onScanStop", "()V");
            JNIEnv.CallVoidMethod  (Handle, id_onScanStop);
        }

    }

    /// <summary>
    /// Holds the error passed to OnScanErrorOccurredHandler. The constructor sets P0 and nothing
    /// changes it afterwards, and P0 may be null.
    /// </summary>
    public class ScanErrorOccurredEventArgs : global::System.EventArgs {

        public ScanErrorOccurredEventArgs (Com.Syveza.Sdk.Android.Ble.Exception.ScanError? p0)
        {
            this.p0 = p0;
        }

        Com.Syveza.Sdk.Android.Ble.Exception.ScanError? p0;
        public Com.Syveza.Sdk.Android.Ble.Exception.ScanError? P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Java-visible listener that .NET code can hand to Java. Each callback from Java becomes a
    /// call to the matching public EventHandler field.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/syveza/sdk/android/ble/manager/listeners/ScanStatusListenerImplementor")]
    internal sealed class IScanStatusListenerImplementor : global::Java.Lang.Object, IScanStatusListener {
        object sender;

	/// <summary>
	/// StartCreateInstance builds the Java instance through its no-argument constructor, and this
	/// wrapper takes over the local reference. FinishCreateInstance must follow once the base
	/// constructor has bound Handle. Every handler receives sender as its first argument.
	/// </summary>
	public IScanStatusListenerImplementor (object sender) : base (
		global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syveza/sdk/android/ble/manager/listeners/ScanStatusListenerImplementor", "()V"),
		JniHandleOwnership.TransferLocalRef)
        {
		global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
		this.sender = sender;
	}

	public EventHandler OnMonitoringCycleStartHandler;
	public void OnMonitoringCycleStart ()
        {
		// The handler is read into a local once, so the null check and the invocation see the same
		// delegate. With no handler attached, the callback does nothing.
		var __h = OnMonitoringCycleStartHandler;
		if (__h != null)
			__h (sender, new System.EventArgs ());
	}

	public EventHandler OnMonitoringCycleStopHandler;
	public void OnMonitoringCycleStop ()
        {
		var __h = OnMonitoringCycleStopHandler;
		if (__h != null)
			__h (sender, new System.EventArgs ());
	}

	public EventHandler<ScanErrorOccurredEventArgs> OnScanErrorOccurredHandler;
	public void OnScanErrorOccurred (Com.Syveza.Sdk.Android.Ble.Exception.ScanError? p0)
        {
		var __h = OnScanErrorOccurredHandler;
		if (__h != null)
			__h (sender, new ScanErrorOccurredEventArgs (p0));
	}

	public EventHandler OnScanStartHandler;
	public void OnScanStart ()
        {
		var __h = OnScanStartHandler;
		if (__h != null)
			__h (sender, new System.EventArgs ());
	}

	public EventHandler OnScanStopHandler;
	public void OnScanStop ()
        {
		var __h = OnScanStopHandler;
		if (__h != null)
			__h (sender, new System.EventArgs ());
	}

        /// <summary>
        /// True only when all five handler fields are null, so no .NET subscriber would see any
        /// callback.
        /// </summary>
        internal static bool __IsEmpty (IScanStatusListenerImplementor value)
        {
		return value.OnMonitoringCycleStartHandler == null && value.OnMonitoringCycleStopHandler == null && value.OnScanErrorOccurredHandler == null && value.OnScanStartHandler == null && value.OnScanStopHandler == null;
        }
    }

}
