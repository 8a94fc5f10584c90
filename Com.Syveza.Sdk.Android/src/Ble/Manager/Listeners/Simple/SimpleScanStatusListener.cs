/*
 * Lets managed code subclass the Java class SimpleScanStatusListener and receive its scan
 * lifecycle callbacks over JNI: monitoring-cycle start and stop, scan start and stop, and scan
 * errors. Calls travel both ways. From Java, a cached delegate for each callback leads to an n_
 * method that wraps the raw handles and calls the managed method. From managed code, the four
 * parameterless virtual methods call into Java, choosing virtual or non-virtual dispatch by
 * comparing GetType() with ThresholdType. Both directions rely on the shared class_ref and on
 * lazily filled method IDs.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple
{
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleScanStatusListener", DoNotGenerateAcw=true)]
	public abstract partial class SimpleScanStatusListener : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListener {
		/// <summary>
		/// Cached JNI class reference, filled on the first read of class_ref and shared by every
		/// instance; 'new' hides the base member of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleScanStatusListener", ref java_class_handle);
			}
		}

		/// <summary>
		/// Supplies the Java class for the non-virtual branch of the On... methods below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The On... methods below compare this with GetType(): equal means a plain wrapper or the
		/// invoker, unequal means a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleScanStatusListener); }
		}

		/// <summary>
		/// Wraps an existing Java object under the given ownership instead of creating a new one.
		/// </summary>
		protected SimpleScanStatusListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe SimpleScanStatusListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Already bound to a Java peer, so no new Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own Java class so that Java's
				// calls to its callbacks reach the managed overrides; that class is found from the
				// managed type and the "()V" signature.
				if (GetType () != typeof (SimpleScanStatusListener)) {
					SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact type: create the object through the no-argument constructor, whose ID is
				// looked up only on the first construction; the local reference is handed to this
				// wrapper.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_onMonitoringCycleStart;
#pragma warning disable 0169
		/// <summary>
		/// Built on the first request and cached, so each later request returns the same delegate.
		/// </summary>
		static Delegate GetOnMonitoringCycleStartHandler ()
		{
			if (cb_onMonitoringCycleStart == null)
				cb_onMonitoringCycleStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnMonitoringCycleStart);
			return cb_onMonitoringCycleStart;
		}

		/// <summary>
		/// Called from Java with only the JNI environment and the receiving object; it finds that
		/// object's managed wrapper, borrowing the reference, and runs its OnMonitoringCycleStart,
		/// which a subclass may override.
		/// </summary>
		static void n_OnMonitoringCycleStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleScanStatusListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnMonitoringCycleStart ();
		}
#pragma warning restore 0169

		static IntPtr id_onMonitoringCycleStart;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='SimpleScanStatusListener']/method[@name='onMonitoringCycleStart' and count(parameter)=0]"
		[Register ("onMonitoringCycleStart", "()V", "GetOnMonitoringCycleStartHandler")]
		public virtual unsafe void OnMonitoringCycleStart ()
		{
			// The method ID is resolved once and kept in the static field for all later calls.
			if (id_onMonitoringCycleStart == IntPtr.Zero)
				id_onMonitoringCycleStart = JNIEnv.GetMethodID (class_ref, "onMonitoringCycleStart", "()V");
			try {

				// For a wrapper or the invoker, GetType() equals ThresholdType and a normal
				// virtual Java call is made. Take a subclass MyListener that overrides this method
				// and calls base: GetType() is MyListener, so the Java class's own
				// onMonitoringCycleStart is called non-virtually. A virtual call there would
				// dispatch back into the managed override and repeat without end. The non-virtual
				// ID is looked up again on each such call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onMonitoringCycleStart);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onMonitoringCycleStart", "()V"));
			} finally {
			}
		}
		static Delegate cb_onMonitoringCycleStop;
#pragma warning disable 0169
		/// <summary>
		/// Same cached-delegate pattern as the monitoring-cycle start callback.
		/// </summary>
		static Delegate GetOnMonitoringCycleStopHandler ()
		{
			if (cb_onMonitoringCycleStop == null)
				cb_onMonitoringCycleStop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnMonitoringCycleStop);
			return cb_onMonitoringCycleStop;
		}

		/// <summary>
		/// Java's onMonitoringCycleStop lands here and is forwarded to the managed
		/// OnMonitoringCycleStop of the receiving object.
		/// </summary>
		static void n_OnMonitoringCycleStop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleScanStatusListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnMonitoringCycleStop ();
		}
#pragma warning restore 0169

		static IntPtr id_onMonitoringCycleStop;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='SimpleScanStatusListener']/method[@name='onMonitoringCycleStop' and count(parameter)=0]"
		[Register ("onMonitoringCycleStop", "()V", "GetOnMonitoringCycleStopHandler")]
		public virtual unsafe void OnMonitoringCycleStop ()
		{
			if (id_onMonitoringCycleStop == IntPtr.Zero)
				id_onMonitoringCycleStop = JNIEnv.GetMethodID (class_ref, "onMonitoringCycleStop", "()V");
			try {

				// Same dispatch choice as OnMonitoringCycleStart: virtual for this type or its
				// invoker, and non-virtual on the Java class for a subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onMonitoringCycleStop);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onMonitoringCycleStop", "()V"));
			} finally {
			}
		}
		static Delegate cb_onScanError_Lcom_obrario_android_ble_exception_ScanError_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for Java's onScanError callback, created once; on the managed side the event is
		/// handled as OnScanErrorOccurred.
		/// </summary>
		static Delegate GetOnScanErrorOccurred_Lcom_obrario_android_ble_exception_ScanError_Handler ()
		{
			if (cb_onScanError_Lcom_obrario_android_ble_exception_ScanError_ == null)
				cb_onScanError_Lcom_obrario_android_ble_exception_ScanError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnScanErrorOccurred_Lcom_obrario_android_ble_exception_ScanError_);
			return cb_onScanError_Lcom_obrario_android_ble_exception_ScanError_;
		}

		/// <summary>
		/// The one callback here with an argument: native_p0 is wrapped as a ScanError, borrowing
		/// the reference, and passed to OnScanErrorOccurred.
		/// </summary>
		static void n_OnScanErrorOccurred_Lcom_obrario_android_ble_exception_ScanError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleScanStatusListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Exception.ScanError p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Exception.ScanError> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnScanErrorOccurred (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onScanError_Lcom_obrario_android_ble_exception_ScanError_;

		static Delegate cb_onScanStart;
#pragma warning disable 0169
		/// <summary>
		/// Cached on the first request like the other handlers.
		/// </summary>
		static Delegate GetOnScanStartHandler ()
		{
			if (cb_onScanStart == null)
				cb_onScanStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnScanStart);
			return cb_onScanStart;
		}

		/// <summary>
		/// Forwards Java's onScanStart to the managed OnScanStart of the receiving object.
		/// </summary>
		static void n_OnScanStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleScanStatusListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnScanStart ();
		}
#pragma warning restore 0169

		static IntPtr id_onScanStart;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='SimpleScanStatusListener']/method[@name='onScanStart' and count(parameter)=0]"
		[Register ("onScanStart", "()V", "GetOnScanStartHandler")]
		public virtual unsafe void OnScanStart ()
		{
			// ID resolved on the first call and reused afterwards.
			if (id_onScanStart == IntPtr.Zero)
				id_onScanStart = JNIEnv.GetMethodID (class_ref, "onScanStart", "()V");
			try {

				// Virtual call for this type or its invoker; for a subclass, a non-virtual call on
				// the Java class, so that calling base does not loop back into the override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onScanStart);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScanStart", "()V"));
			} finally {
			}
		}

		static Delegate cb_onScanStop;
#pragma warning disable 0169
		static Delegate GetOnScanStopHandler ()
		{
			if (cb_onScanStop == null)
				cb_onScanStop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnScanStop);
			return cb_onScanStop;
		}

		/// <summary>
		/// Forwards Java's onScanStop to the managed OnScanStop of the receiving object.
		/// </summary>
		static void n_OnScanStop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleScanStatusListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleScanStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnScanStop ();
		}
#pragma warning restore 0169

		static IntPtr id_onScanStop;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='SimpleScanStatusListener']/method[@name='onScanStop' and count(parameter)=0]"
		[Register ("onScanStop", "()V", "GetOnScanStopHandler")]
		public virtual unsafe void OnScanStop ()
		{
			if (id_onScanStop == IntPtr.Zero)
				id_onScanStop = JNIEnv.GetMethodID (class_ref, "onScanStop", "()V");
			try {

				// Same dispatch rule as the other three methods that call into Java.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onScanStop);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScanStop", "()V"));
			} finally {
			}
		}
	}
}
