/*
 * Exposes classes from a Java Bluetooth LE library to .NET through JNI: a broadcast receiver for
 * Bluetooth adapter state changes, a state-change listener interface with two .NET adapters, and
 * two configuration classes whose presets and getters are read from Java. Calls from .NET look up
 * a JNI class or member ID on first use, cache it in an IntPtr that stays zero until then, and
 * invoke the Java member on the object's Handle. Calls from Java arrive through static n_ methods,
 * which map the raw JNI pointers to managed wrappers and forward to the managed member, so managed
 * overrides run. The Invoker lets .NET code call a listener that lives in Java. The Implementor is
 * a Java-visible listener that turns each callback into a .NET EventHandler call.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Broadcast {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.broadcast']/class[@name='BluetoothStateChangeReceiver']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/broadcast/BluetoothStateChangeReceiver", DoNotGenerateAcw=true)]
	public class BluetoothStateChangeReceiver : global::Android.Content.BroadcastReceiver {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.broadcast']/class[@name='BluetoothStateChangeReceiver']/field[@name='ACTION']"
		[global::Android.Runtime.Register ("ACTION")]
		public const string Action = (string) "android.bluetooth.adapter.action.STATE_CHANGED";
		
		/// <summary>
		/// Cached JNI class reference, filled through the ref parameter of FindClass on the first
		/// read of class_ref. The new modifier hides the base member of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		
		/// <summary>
		/// Every JNI lookup and call in this class resolves the Java class through this property,
		/// which reuses java_class_handle once it is set.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/ble/broadcast/BluetoothStateChangeReceiver", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Used when wrapping a Java object that already exists; transfer says whether this wrapper
		/// takes over the given JNI reference.
		/// </summary>
		protected BluetoothStateChangeReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// ThresholdClass and ThresholdType let OnReceive tell an exact instance of this class from
		/// a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (BluetoothStateChangeReceiver); }
		}
		
		/// <summary>
		/// Delegate cached after its first creation, so repeated registrations reuse one instance.
		/// </summary>
		static Delegate cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on OnReceive, so the runtime can wire Java's onReceive
		/// to n_OnReceive. Without it, an override in a managed subclass would not be reached from
		/// Java.
		/// </summary>
		static Delegate GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler ()
		{
			if (cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ == null)
				cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnReceive_Landroid_content_Context_Landroid_content_Intent_);
			return cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		}

		/// <summary>
		/// Runs when Java calls onReceive. The receiver, context and intent are wrapped with
		/// DoNotTransfer because the caller still owns those references. The call to OnReceive is
		/// virtual, so a managed override runs.
		/// </summary>
		static void n_OnReceive_Landroid_content_Context_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Broadcast.BluetoothStateChangeReceiver __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Broadcast.BluetoothStateChangeReceiver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnReceive (p0, p1);
		}
#pragma warning restore 0169
		
		/// <summary>
		/// Constructor method ID, looked up once on the exact-type path below and then reused.
		/// </summary>
		static IntPtr id_ctor_Lcom_obrario_android_ble_broadcast_OnBluetoothStateChangeListener_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syveza.sdk.android.ble.broadcast']/class[@name='BluetoothStateChangeReceiver']/constructor[@name='BluetoothStateChangeReceiver' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.ble.broadcast.OnBluetoothStateChangeListener']]"
		[Register (".ctor", "(Lcom/syveza/sdk/android/ble/broadcast/OnBluetoothStateChangeListener;)V", "")]
		protected BluetoothStateChangeReceiver (Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListener p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this wrapper, so no second
			// one is created.
			if (Handle != IntPtr.Zero)
				return;


			try {
				// For a managed subclass, the Java type registered for GetType() is built from the
				// signature instead, so its Java side matches the subclass; the exact-type path
				// below is then skipped.
				if (GetType () != typeof (BluetoothStateChangeReceiver)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/syveza/sdk/android/ble/broadcast/OnBluetoothStateChangeListener;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/syveza/sdk/android/ble/broadcast/OnBluetoothStateChangeListener;)V", new JValue (p0));
					return;
				}

				// The constructor ID is fetched only while it is still zero, so later
				// constructions skip the lookup.
				if (id_ctor_Lcom_obrario_android_ble_broadcast_OnBluetoothStateChangeListener_ == IntPtr.Zero)
					id_ctor_Lcom_obrario_android_ble_broadcast_OnBluetoothStateChangeListener_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/syveza/sdk/android/ble/broadcast/OnBluetoothStateChangeListener;)V");
				// SetHandle takes over the local reference from StartCreateInstance
				// (TransferLocalRef). FinishCreateInstance then runs the Java constructor with the
				// listener, so the handle is set before the constructor runs.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_obrario_android_ble_broadcast_OnBluetoothStateChangeListener_, new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_obrario_android_ble_broadcast_OnBluetoothStateChangeListener_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Method ID for onReceive, cached after the first lookup against class_ref.
		/// </summary>
		static IntPtr id_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.broadcast']/class[@name='BluetoothStateChangeReceiver']/method[@name='onReceive' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public override void OnReceive (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			// Calls Java's onReceive with the context and intent.
			if (id_onReceive_Landroid_content_Context_Landroid_content_Intent_ == IntPtr.Zero)
				id_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V");
			try {
				// For an exact instance the call is virtual. For a managed subclass, such as an
				// override calling base.OnReceive, a nonvirtual call against this class runs the
				// Java base code instead of dispatching back into the override and recursing
				// without end. The nonvirtual branch looks its method ID up again on every call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (  Handle, id_onReceive_Landroid_content_Context_Landroid_content_Intent_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (  Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.ble.broadcast']/interface[@name='OnBluetoothStateChangeListener']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/broadcast/OnBluetoothStateChangeListener", DoNotGenerateAcw=true)]
	internal class IOnBluetoothStateChangeListenerInvoker : global::Java.Lang.Object, IOnBluetoothStateChangeListener {
		/// <summary>
		/// Global reference to the wrapped object's own Java class, held for this instance. Method
		/// IDs are looked up against it, and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed object bound to the handle, applying the given ownership transfer.
		/// </summary>
		public static IOnBluetoothStateChangeListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor stores the handle. An object that does not implement
		/// the Java interface throws InvalidCastException naming both types instead of being
		/// wrapped. Depends on java_class_ref already being resolved.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.broadcast.OnBluetoothStateChangeListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference only while it is non-zero, then zeroes it, so a
		/// second Dispose does not delete it twice; base disposal follows.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Gets the object's class as a local reference and promotes it to a global one so it
		/// outlives the current JNI frame. The local reference is then deleted so such references
		/// do not pile up.
		/// </summary>
		public IOnBluetoothStateChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IOnBluetoothStateChangeListenerInvoker); }
		}

		/// <summary>
		/// Delegate for the Java-to-managed onBluetoothConnected path, created once.
		/// </summary>
		static Delegate cb_onBluetoothConnected;
#pragma warning disable 0169
		/// <summary>
		/// Builds the JNI-callable wrapper around n_OnBluetoothConnected on first request and
		/// returns the cached one afterwards.
		/// </summary>
		static Delegate GetOnBluetoothConnectedHandler ()
		{
			if (cb_onBluetoothConnected == null)
				cb_onBluetoothConnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnBluetoothConnected);
			return cb_onBluetoothConnected;
		}

		/// <summary>
		/// Java entry point: wraps the caller's reference without taking ownership and forwards to
		/// the managed OnBluetoothConnected.
		/// </summary>
		static void n_OnBluetoothConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnBluetoothConnected ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Instance field rather than static, because the ID is looked up against this instance's
		/// class_ref.
		/// </summary>
		IntPtr id_onBluetoothConnected;
		/// <summary>
		/// Calls the Java onBluetoothConnected (no arguments, void) on the wrapped object, looking
		/// up the method ID on first use.
		/// </summary>
		public void OnBluetoothConnected ()
		{
			if (id_onBluetoothConnected == IntPtr.Zero)
				id_onBluetoothConnected = JNIEnv.GetMethodID (class_ref, "onBluetoothConnected", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onBluetoothConnected);
		}

		/// <summary>
		/// Same caching scheme for onBluetoothConnecting as for onBluetoothConnected above.
		/// </summary>
		static Delegate cb_onBluetoothConnecting;
#pragma warning disable 0169
		static Delegate GetOnBluetoothConnectingHandler ()
		{
			if (cb_onBluetoothConnecting == null)
				cb_onBluetoothConnecting = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnBluetoothConnecting);
			return cb_onBluetoothConnecting;
		}

		/// <summary>
		/// Forwards a Java onBluetoothConnecting call to the managed implementation.
		/// </summary>
		static void n_OnBluetoothConnecting (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnBluetoothConnecting ();
		}
#pragma warning restore 0169

		IntPtr id_onBluetoothConnecting;
		/// <summary>
		/// Looks up the method ID on first use, then calls the Java method on the wrapped object.
		/// </summary>
		public void OnBluetoothConnecting ()
		{
			if (id_onBluetoothConnecting == IntPtr.Zero)
				id_onBluetoothConnecting = JNIEnv.GetMethodID (class_ref, "onBluetoothConnecting", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onBluetoothConnecting);
		}

		/// <summary>
		/// Cached delegate for the onBluetoothDisconnected callback path.
		/// </summary>
		static Delegate cb_onBluetoothDisconnected;
#pragma warning disable 0169
		static Delegate GetOnBluetoothDisconnectedHandler ()
		{
			if (cb_onBluetoothDisconnected == null)
				cb_onBluetoothDisconnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnBluetoothDisconnected);
			return cb_onBluetoothDisconnected;
		}

		/// <summary>
		/// Forwards a Java onBluetoothDisconnected call to the managed implementation.
		/// </summary>
		static void n_OnBluetoothDisconnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnBluetoothDisconnected ();
		}
#pragma warning restore 0169

		IntPtr id_onBluetoothDisconnected;
		/// <summary>
		/// Looks up the method ID on first use, then calls onBluetoothDisconnected on the wrapped
		/// object.
		/// </summary>
		public void OnBluetoothDisconnected ()
		{
			if (id_onBluetoothDisconnected == IntPtr.Zero)
				id_onBluetoothDisconnected = JNIEnv.GetMethodID (class_ref, "onBluetoothDisconnected", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onBluetoothDisconnected);
		}

		/// <summary>
		/// Cached delegate for the onBluetoothDisconnecting callback path.
		/// </summary>
		static Delegate cb_onBluetoothDisconnecting;
#pragma warning disable 0169
		static Delegate GetOnBluetoothDisconnectingHandler ()
		{
			if (cb_onBluetoothDisconnecting == null)
				cb_onBluetoothDisconnecting = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnBluetoothDisconnecting);
			return cb_onBluetoothDisconnecting;
		}

		/// <summary>
		/// Forwards a Java onBluetoothDisconnecting call to the managed implementation.
		/// </summary>
		static void n_OnBluetoothDisconnecting (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnBluetoothDisconnecting ();
		}
#pragma warning restore 0169

		IntPtr id_onBluetoothDisconnecting;
		/// <summary>
		/// Looks up the method ID on first use, then calls onBluetoothDisconnecting on the wrapped
		/// object.
		/// </summary>
		public void OnBluetoothDisconnecting ()
		{
			if (id_onBluetoothDisconnecting == IntPtr.Zero)
				id_onBluetoothDisconnecting = JNIEnv.GetMethodID (class_ref, "onBluetoothDisconnecting", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onBluetoothDisconnecting);
		}

		/// <summary>
		/// Resolved once when the type is initialized, before any call to Validate, which checks
		/// handles against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/broadcast/OnBluetoothStateChangeListener");
	}

	/// <summary>
	/// Registered under its own Java class name, so Java code can hold this object as an
	/// OnBluetoothStateChangeListener.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/syveza/sdk/android/ble/broadcast/OnBluetoothStateChangeListenerImplementor")]
	internal sealed class IOnBluetoothStateChangeListenerImplementor : global::Java.Lang.Object, IOnBluetoothStateChangeListener {
		/// <summary>
		/// Passed as the first argument to every handler, so subscribers see the object that set
		/// the listener up rather than this adapter.
		/// </summary>
		object sender;

		/// <summary>
		/// Creates the Java object through its no-argument constructor and takes over the returned
		/// local reference. Construction is finished before sender is stored.
		/// </summary>
		public IOnBluetoothStateChangeListenerImplementor (object sender) :
			base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syveza/sdk/android/ble/broadcast/OnBluetoothStateChangeListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		/// <summary>
		/// Each of the four handlers may be null; a callback with no handler does nothing.
		/// </summary>
		public EventHandler OnBluetoothConnectedHandler;

		public EventHandler OnBluetoothConnectingHandler;

		public EventHandler OnBluetoothDisconnectedHandler;

		public EventHandler OnBluetoothDisconnectingHandler;

		/// <summary>
		/// Copies the handler to a local before the null check, so a handler removed by another
		/// thread in between cannot cause a null invocation. Each call passes a new EventArgs.
		/// </summary>
		public void OnBluetoothConnected ()
		{
			EventHandler handler = OnBluetoothConnectedHandler;
			if (handler != null)
				handler (sender, new EventArgs ());
		}

		/// <summary>
		/// Same null-safe dispatch for the connecting callback.
		/// </summary>
		public void OnBluetoothConnecting ()
		{
			EventHandler handler = OnBluetoothConnectingHandler;
			if (handler != null)
				handler (sender, new EventArgs ());
		}

		/// <summary>
		/// Same null-safe dispatch for the disconnected callback.
		/// </summary>
		public void OnBluetoothDisconnected ()
		{
			EventHandler handler = OnBluetoothDisconnectedHandler;
			if (handler != null)
				handler (sender, new EventArgs ());
		}

		/// <summary>
		/// Same null-safe dispatch for the disconnecting callback.
		/// </summary>
		public void OnBluetoothDisconnecting ()
		{
			EventHandler handler = OnBluetoothDisconnectingHandler;
			if (handler != null)
				handler (sender, new EventArgs ());
		}

		/// <summary>
		/// True only when all four handlers are null. The argument is dereferenced, so a null value
		/// throws NullReferenceException.
		/// </summary>
		internal static bool __IsEmpty (IOnBluetoothStateChangeListenerImplementor value)
		{
			return value.OnBluetoothConnectedHandler == null && value.OnBluetoothConnectingHandler == null && value.OnBluetoothDisconnectedHandler == null && value.OnBluetoothDisconnectingHandler == null;
		}
	}
}
namespace Com.Syveza.Sdk.Android.Ble.Configuration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ActivityCheckConfiguration']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/configuration/ActivityCheckConfiguration", DoNotGenerateAcw=true)]
	public sealed class ActivityCheckConfiguration : global::Java.Lang.Object {

		/// <summary>
		/// Static field ID for DEFAULT, cached after the first lookup.
		/// </summary>
		static IntPtr DEFAULT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ActivityCheckConfiguration']/field[@name='DEFAULT']"
		[Register ("DEFAULT")]
		public static global::Com.Syveza.Sdk.Android.Ble.Configuration.ActivityCheckConfiguration Default {
			// Every read fetches the Java static field again and wraps it with GetObject, taking
			// over the local reference. Only the field ID is cached, not the object.
			get {
				if (DEFAULT_jfieldId == IntPtr.Zero)
					DEFAULT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT", "Lcom/syveza/sdk/android/ble/configuration/ActivityCheckConfiguration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEFAULT_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Configuration.ActivityCheckConfiguration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for DISABLED, cached like DEFAULT.
		/// </summary>
		static IntPtr DISABLED_jfieldId;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ActivityCheckConfiguration']/field[@name='DISABLED']"
		[Register ("DISABLED")]
		public static global::Com.Syveza.Sdk.Android.Ble.Configuration.ActivityCheckConfiguration Disabled {
			// Reads the DISABLED preset from Java on every access.
			get {
				if (DISABLED_jfieldId == IntPtr.Zero)
					DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISABLED", "Lcom/syveza/sdk/android/ble/configuration/ActivityCheckConfiguration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DISABLED_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Configuration.ActivityCheckConfiguration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for MINIMAL, cached like DEFAULT.
		/// </summary>
		static IntPtr MINIMAL_jfieldId;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ActivityCheckConfiguration']/field[@name='MINIMAL']"
		[Register ("MINIMAL")]
		public static global::Com.Syveza.Sdk.Android.Ble.Configuration.ActivityCheckConfiguration Minimal {
			// Reads the MINIMAL preset from Java on every access.
			get {
				if (MINIMAL_jfieldId == IntPtr.Zero)
					MINIMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINIMAL", "Lcom/syveza/sdk/android/ble/configuration/ActivityCheckConfiguration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINIMAL_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Configuration.ActivityCheckConfiguration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// Cached JNI class reference for this type, filled on the first read of class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		
		/// <summary>
		/// Used by every preset, field and method lookup in this class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/ble/configuration/ActivityCheckConfiguration", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Internal, and the class is sealed with no other constructor here, so .NET code gets
		/// instances only from the static presets or from values Java returns.
		/// </summary>
		internal ActivityCheckConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (ActivityCheckConfiguration); }
		}
		
		/// <summary>
		/// Cached method ID for getCheckPeriod.
		/// </summary>
		static IntPtr id_getCheckPeriod;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ActivityCheckConfiguration']/method[@name='getCheckPeriod' and count(parameter)=0]"
		public long CheckPeriod {
			[Register ("getCheckPeriod", "()J", "GetGetCheckPeriodHandler")]
			get {
				// Because the class is sealed, the getter always makes a virtual call on the Java
				// object; no managed subclass needs the nonvirtual branch.
				if (id_getCheckPeriod == IntPtr.Zero)
					id_getCheckPeriod = JNIEnv.GetMethodID (class_ref, "getCheckPeriod", "()J");
				try {
					return JNIEnv.CallLongMethod  (Handle, id_getCheckPeriod);
				} finally {
				}
			}
		}
		
		/// <summary>
		/// Cached method ID for getInactivityTimeout.
		/// </summary>
		static IntPtr id_getInactivityTimeout;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ActivityCheckConfiguration']/method[@name='getInactivityTimeout' and count(parameter)=0]"
		public long InactivityTimeout {
			[Register ("getInactivityTimeout", "()J", "GetGetInactivityTimeoutHandler")]
			get {
				// Looks up the getter on first use and returns the Java long unchanged.
				if (id_getInactivityTimeout == IntPtr.Zero)
					id_getInactivityTimeout = JNIEnv.GetMethodID (class_ref, "getInactivityTimeout", "()J");
				try {
					return JNIEnv.CallLongMethod  (Handle, id_getInactivityTimeout);
				} finally {
				}
			}
		}
		
		static IntPtr id_create_JJ;
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ForceScanConfiguration']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/configuration/ForceScanConfiguration", DoNotGenerateAcw=true)]
	public class ForceScanConfiguration : global::Java.Lang.Object {

		/// <summary>
		/// Field ID for the DISABLED preset, cached after first use.
		/// </summary>
		static IntPtr DISABLED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ForceScanConfiguration']/field[@name='DISABLED']"
		[Register ("DISABLED")]
		public static global::Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration Disabled {
			// Reads the Java static DISABLED field on each access and wraps the result, taking
			// over the local reference.
			get {
				if (DISABLED_jfieldId == IntPtr.Zero)
					DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISABLED", "Lcom/syveza/sdk/android/ble/configuration/ForceScanConfiguration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DISABLED_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for the MINIMAL preset, cached after first use.
		/// </summary>
		static IntPtr MINIMAL_jfieldId;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ForceScanConfiguration']/field[@name='MINIMAL']"
		[Register ("MINIMAL")]
		public static global::Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration Minimal {
			// Reads the MINIMAL preset from Java on each access.
			get {
				if (MINIMAL_jfieldId == IntPtr.Zero)
					MINIMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINIMAL", "Lcom/syveza/sdk/android/ble/configuration/ForceScanConfiguration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINIMAL_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// Cached JNI class reference, filled on the first read of class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		
		internal static IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/ble/configuration/ForceScanConfiguration", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Used when wrapping an existing Java object; protected so managed subclasses can use it.
		/// </summary>
		protected ForceScanConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (ForceScanConfiguration); }
		}
		
		/// <summary>
		/// Constructor ID for the (long, long) Java constructor, looked up once on the exact-type
		/// path.
		/// </summary>
		static IntPtr id_ctor_JJ;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ForceScanConfiguration']/constructor[@name='ForceScanConfiguration' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register (".ctor", "(JJ)V", "")]
		public unsafe ForceScanConfiguration (long forceScanActivePeriod, long forceScanPassivePeriod)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java object already bound to this wrapper means construction is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Both arguments go into a stack-allocated JValue array that matches the (JJ)V
			// signature, two longs returning void. Active period is first and passive second, the
			// order the Java constructor receives them.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (forceScanActivePeriod);
			__args [1] = new JValue (forceScanPassivePeriod);
			try {
				// A managed subclass builds its registered Java type from the signature and
				// returns early.
				if (GetType () != typeof (ForceScanConfiguration)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(JJ)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(JJ)V", __args);
					return;
				}

				// Exact type: looks up the constructor once, then takes over the new object's
				// local reference and runs the constructor with the same arguments.
				if (id_ctor_JJ == IntPtr.Zero)
					id_ctor_JJ = JNIEnv.GetMethodID (class_ref, "<init>", "(JJ)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_JJ, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JJ, __args);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Delegate used when Java calls getForceScanActivePeriod on a managed subclass, created
		/// once.
		/// </summary>
		static Delegate cb_getForceScanActivePeriod;
		/// <summary>
		/// Named in the property's Register attribute, so a managed override of
		/// ForceScanActivePeriod can answer Java calls.
		/// </summary>
		static Delegate GetGetForceScanActivePeriodHandler ()
		{
			if (cb_getForceScanActivePeriod == null)
				cb_getForceScanActivePeriod = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetForceScanActivePeriod);
			return cb_getForceScanActivePeriod;
		}

		/// <summary>
		/// Wraps the caller's reference without taking ownership and returns the managed property
		/// value to Java.
		/// </summary>
		static long n_GetForceScanActivePeriod (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ForceScanActivePeriod;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Method ID for getForceScanActivePeriod, cached after first lookup.
		/// </summary>
		static IntPtr id_getForceScanActivePeriod;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ForceScanConfiguration']/method[@name='getForceScanActivePeriod' and count(parameter)=0]"
		public virtual long ForceScanActivePeriod {
			[Register ("getForceScanActivePeriod", "()J", "GetGetForceScanActivePeriodHandler")]
			get {
				if (id_getForceScanActivePeriod == IntPtr.Zero)
					id_getForceScanActivePeriod = JNIEnv.GetMethodID (class_ref, "getForceScanActivePeriod", "()J");
				try {

					// A virtual call for an exact instance; a nonvirtual call against this class
					// for a subclass, so base.ForceScanActivePeriod from an override does not loop
					// back into the override.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getForceScanActivePeriod);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getForceScanActivePeriod", "()J"));
				} finally {
				}
			}
		}
		
		#pragma warning disable 0169
		/// <summary>
		/// Delegate for the Java-to-managed getForceScanPassivePeriod path, created once.
		/// </summary>
		static Delegate cb_getForceScanPassivePeriod;
		/// <summary>
		/// Lets a managed override of ForceScanPassivePeriod answer Java calls.
		/// </summary>
		static Delegate GetGetForceScanPassivePeriodHandler ()
		{
			if (cb_getForceScanPassivePeriod == null)
				cb_getForceScanPassivePeriod = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetForceScanPassivePeriod);
			return cb_getForceScanPassivePeriod;
		}

		/// <summary>
		/// Returns the managed property value for a Java caller, without taking ownership of its
		/// reference.
		/// </summary>
		static long n_GetForceScanPassivePeriod (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Configuration.ForceScanConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ForceScanPassivePeriod;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Method ID for getForceScanPassivePeriod, cached after first lookup.
		/// </summary>
		static IntPtr id_getForceScanPassivePeriod;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ForceScanConfiguration']/method[@name='getForceScanPassivePeriod' and count(parameter)=0]"
		public virtual long ForceScanPassivePeriod {
			[Register ("getForceScanPassivePeriod", "()J", "GetGetForceScanPassivePeriodHandler")]
			get {
				if (id_getForceScanPassivePeriod == IntPtr.Zero)
					id_getForceScanPassivePeriod = JNIEnv.GetMethodID (class_ref, "getForceScanPassivePeriod", "()J");
				try {

					// Same dispatch choice as ForceScanActivePeriod. The nonvirtual branch looks
					// up its method ID on every call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getForceScanPassivePeriod);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getForceScanPassivePeriod", "()J"));
				} finally {
				}
			}
		}
		
	}
}
