/*
 * Bridges three Java listener interfaces, for write batches, descriptor writes and single writes,
 * to .NET. Invoker classes wrap a Java object that implements a listener. Each checks the object's
 * class on construction and holds a global reference to that class until it is disposed. Their
 * static n_ methods receive native calls, find the managed object for the handle and forward the
 * call. Implementor classes work the other way: they create a Java object and raise .NET handler
 * fields, wrapping each callback argument in a small EventArgs type. WriteDescriptorListener1,
 * WriteListener1 and WriteDescriptorListener expose the Java static NOOP_LISTENER field and cache
 * its field ID after the first read.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection {

	[Register ("com/syveza/sdk/android/ble/connection/WriteBatchListener", DoNotGenerateAcw=true)]
	internal partial class IWriteBatchListenerInvoker : global::Java.Lang.Object, IWriteBatchListener {

		/// <summary>
		/// Global reference to the wrapped object's runtime class. The constructor sets it, Dispose
		/// releases it and sets it back to zero, and OnWriteFailure looks up its method ID against
		/// it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed wrapper for a Java handle; transfer decides whether the wrapper
		/// takes ownership of the passed reference. The new modifier hides the base GetObject with
		/// a version typed to IWriteBatchListener.
		/// </summary>
		public static new IWriteBatchListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IWriteBatchListener> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor. A handle whose object is not an instance
		/// of the Java WriteBatchListener class is therefore rejected with InvalidCastException
		/// before any wrapper state exists. The check compares against java_class_ref, which the
		/// static initializer fills.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle),
						"com.syveza.sdk.android.ble.connection.WriteBatchListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the reference only when it is nonzero and then zeroes the field, so a
			// second Dispose call does not delete the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IWriteBatchListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only for the current native
			// frame. Promoting it to a global reference lets class_ref outlive this call. The
			// local reference is deleted at once so it does not stay in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Reports class_ref, the wrapped object's own runtime class, to the Java.Lang.Object base
		/// as this wrapper's Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed type reported alongside ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IWriteBatchListenerInvoker); }
		}

		/// <summary>
		/// Delegate for the error callback, shared by all instances and built on first request by
		/// the getter below.
		/// </summary>
		static Delegate cb_onErrorOccured_I;
		IntPtr id_onErrorOccured_I;

		/// <summary>
		/// Builds the delegate on the first call and returns the cached one on later calls.
		/// JNINativeWrapper.CreateDelegate wraps the static method so it can be registered as a
		/// native callback.
		/// </summary>
		static Delegate GetOnWriteBatchErrorOccurred_IHandler ()
		{
			if (cb_onErrorOccured_I == null)
				cb_onErrorOccured_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnWriteBatchErrorOccurred_I);
			return cb_onErrorOccured_I;
		}

		/// <summary>
		/// Entry point for a native call. native__this is the Java object receiving the call; it is
		/// mapped to its managed IWriteBatchListener with DoNotTransfer because the caller still
		/// owns that reference. The int argument is forwarded unchanged.
		/// </summary>
		static void n_OnWriteBatchErrorOccurred_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			IWriteBatchListener __this = global::Java.Lang.Object.GetObject<IWriteBatchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnWriteBatchErrorOccurred (p0);
		}

		static Delegate cb_onWriteBatchFinish_Ljava_lang_Object_;
		IntPtr id_onWriteBatchFinish_Ljava_lang_Object_;

		/// <summary>
		/// Same lazy build-once pattern as the error handler getter, for the finish callback.
		/// </summary>
		static Delegate GetOnWriteBatchFinish_Ljava_lang_Object_Handler ()
		{
			if (cb_onWriteBatchFinish_Ljava_lang_Object_ == null)
				cb_onWriteBatchFinish_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnWriteBatchFinish_Ljava_lang_Object_);
			return cb_onWriteBatchFinish_Ljava_lang_Object_;
		}

		/// <summary>
		/// Maps the receiver handle and the argument handle to managed objects without taking
		/// ownership, then forwards the argument. A zero argument handle gives a null p0.
		/// </summary>
		static void n_OnWriteBatchFinish_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IWriteBatchListener __this = global::Java.Lang.Object.GetObject<IWriteBatchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnWriteBatchFinish (p0);
		}

		static Delegate cb_onWriteBatchStart_Ljava_lang_Object_;
		IntPtr id_onWriteBatchStart_Ljava_lang_Object_;

		/// <summary>
		/// Lazily built delegate for the start callback.
		/// </summary>
		static Delegate GetOnWriteBatchStart_Ljava_lang_Object_Handler ()
		{
			if (cb_onWriteBatchStart_Ljava_lang_Object_ == null)
				cb_onWriteBatchStart_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnWriteBatchStart_Ljava_lang_Object_);
			return cb_onWriteBatchStart_Ljava_lang_Object_;
		}

		/// <summary>
		/// Same conversion as the finish path: the receiver and the argument are wrapped without
		/// taking ownership, then the argument goes to OnWriteBatchStart.
		/// </summary>
		static void n_OnWriteBatchStart_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IWriteBatchListener __this = global::Java.Lang.Object.GetObject<IWriteBatchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnWriteBatchStart (p0);
		}

		static Delegate cb_onWriteFailure;
		IntPtr id_onWriteFailure;

		/// <summary>
		/// Lazily built delegate for the argument-free failure callback.
		/// </summary>
		static Delegate GetOnWriteFailureHandler ()
		{
			if (cb_onWriteFailure == null)
				cb_onWriteFailure = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnWriteFailure);
			return cb_onWriteFailure;
		}

		/// <summary>
		/// There is no argument to convert, so only the receiver is mapped before forwarding.
		/// </summary>
		static void n_OnWriteFailure (IntPtr jnienv, IntPtr native__this)
		{
			IWriteBatchListener __this = global::Java.Lang.Object.GetObject<IWriteBatchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnWriteFailure ();
		}

		/// <summary>
		/// Calls the Java onWriteFailure method on the wrapped object. On the first call the method
		/// ID is looked up by name and by the ()V signature (no parameters, void result) on
		/// class_ref. It is then kept in the instance field so later calls skip the lookup. The
		/// first call therefore needs class_ref to still be set.
		/// </summary>
		public void OnWriteFailure ()
		{
			if (id_onWriteFailure == IntPtr.Zero)
				id_onWriteFailure = JNIEnv.GetMethodID (class_ref, "onWriteFailure", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onWriteFailure);
		}

		/// <summary>
		/// Resolved once when the type is initialized; Validate checks every incoming handle
		/// against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/WriteBatchListener");

	}
	
	/// <summary>
	/// Carries the int argument of OnWriteBatchErrorOccurred to .NET handlers. It is set once in
	/// the constructor and is read-only afterwards.
	/// </summary>
	public class WriteBatchErrorOccurredEventArgs : global::System.EventArgs {

		public WriteBatchErrorOccurredEventArgs (int p0)
		{
			this.p0 = p0;
		}

		int p0;
		public int P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Holds the Java object passed to OnWriteBatchFinish, stored exactly as given, including null.
	/// </summary>
	public class WriteBatchFinishEventArgs : global::System.EventArgs {

		public WriteBatchFinishEventArgs (global::Java.Lang.Object p0)
		{
			this.p0 = p0;
		}

		global::Java.Lang.Object p0;
		public global::Java.Lang.Object P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Holds the Java object passed to OnWriteBatchStart, stored exactly as given, including null.
	/// </summary>
	public class WriteBatchStartEventArgs : global::System.EventArgs {

		public WriteBatchStartEventArgs (global::Java.Lang.Object p0)
		{
			this.p0 = p0;
		}

		global::Java.Lang.Object p0;
		public global::Java.Lang.Object P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Java object that turns listener callbacks into .NET handler calls. Each Java callback
	/// arrives at the matching On method, which invokes the corresponding handler field with sender
	/// as the source. The Java class name registered here is the one the constructor creates.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/syveza/sdk/android/ble/connection/WriteBatchListenerImplementor")]
	sealed class IWriteBatchListenerImplementor : global::Java.Lang.Object, IWriteBatchListener {
		/// <summary>
		/// Source passed to every handler; it is fixed at construction.
		/// </summary>
		object sender;

		/// <summary>
		/// StartCreateInstance allocates the Java object for the no-argument ()V constructor and
		/// returns a local reference, which TransferLocalRef hands to the base to own.
		/// FinishCreateInstance then runs that Java constructor on the new handle. sender is stored
		/// only after the Java object exists.
		/// </summary>
		public IWriteBatchListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syveza/sdk/android/ble/connection/WriteBatchListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnWriteBatchErrorOccurred (int p0)
		{
			// The field is copied to a local before the null check, so a handler removed between
			// the check and the call cannot cause a NullReferenceException. With no handler, the
			// callback is dropped.
			var __h = OnWriteBatchErrorOccurredHandler;
			if (__h != null)
				__h (sender, new WriteBatchErrorOccurredEventArgs (p0));
		}

		public void OnWriteBatchFinish (global::Java.Lang.Object p0)
		{
			// Same copy-then-check pattern; the Java argument is passed on inside
			// WriteBatchFinishEventArgs.
			var __h = OnWriteBatchFinishHandler;
			if (__h != null)
				__h (sender, new WriteBatchFinishEventArgs (p0));
		}

		public void OnWriteBatchStart (global::Java.Lang.Object p0)
		{
			// Same copy-then-check pattern, wrapping the argument in WriteBatchStartEventArgs.
			var __h = OnWriteBatchStartHandler;
			if (__h != null)
				__h (sender, new WriteBatchStartEventArgs (p0));
		}

		public void OnWriteFailure ()
		{
			// The Java callback has no argument, so a fresh plain EventArgs is passed.
			var __h = OnWriteFailureHandler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}

		/// <summary>
		/// These are public fields rather than events, so callers assign or combine delegates
		/// directly. A null field means that callback has no subscriber.
		/// </summary>
		public EventHandler<WriteBatchErrorOccurredEventArgs> OnWriteBatchErrorOccurredHandler;

		public EventHandler<WriteBatchFinishEventArgs> OnWriteBatchFinishHandler;

		public EventHandler<WriteBatchStartEventArgs> OnWriteBatchStartHandler;

		public EventHandler OnWriteFailureHandler;

		/// <summary>
		/// True only when all four handler fields are null. value must not be null, since its
		/// fields are read without a check.
		/// </summary>
		internal static bool __IsEmpty (IWriteBatchListenerImplementor value)
		{
			return value.OnWriteBatchErrorOccurredHandler == null && value.OnWriteBatchFinishHandler == null && value.OnWriteBatchStartHandler == null && value.OnWriteFailureHandler == null;
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteDescriptorListener.1']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/WriteDescriptorListener$1", DoNotGenerateAcw=true)]
	public partial class WriteDescriptorListener1 : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteDescriptorListener {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='WriteDescriptorListener']/field[@name='NOOP_LISTENER']"
		public static class InterfaceConsts {

			/// <summary>
			/// Field ID for NOOP_LISTENER, looked up on the first read of NoopListener and reused
			/// after that.
			/// </summary>
			static IntPtr NOOP_LISTENER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteDescriptorListener.1']/field[@name='NOOP_LISTENER']"
			[global::Android.Runtime.Register ("NOOP_LISTENER")]
			public static global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteDescriptorListener NoopListener {
				// Reads the static NOOP_LISTENER field through WriteDescriptorListener1's Java
				// class, with the field typed as WriteDescriptorListener. The returned local
				// reference goes to GetObject with TransferLocalRef, so the wrapper owns it. Every
				// read fetches the current field value again; only the field ID is cached.
				get {
					if (NOOP_LISTENER_jfieldId == IntPtr.Zero)
						NOOP_LISTENER_jfieldId = JNIEnv.GetStaticFieldID (WriteDescriptorListener1.class_ref, "NOOP_LISTENER", "Lcom/syveza/sdk/android/ble/connection/WriteDescriptorListener;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (WriteDescriptorListener1.class_ref, NOOP_LISTENER_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteDescriptorListener> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
		}


		/// <summary>
		/// Class handle cache that the class_ref getter fills on the first lookup through its ref
		/// parameter.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class WriteDescriptorListener$1 by name. Passing java_class_handle by
		/// ref lets FindClass reuse the handle once it is set.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/WriteDescriptorListener$1", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WriteDescriptorListener1); }
		}

		/// <summary>
		/// Wraps an existing Java object. The constructor is protected, so instances come from the
		/// runtime or from subclasses rather than from callers.
		/// </summary>
		protected WriteDescriptorListener1 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}




		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteDescriptorListener.1']/method[@name='onDescriptorWriteFailure' and count(parameter)=1 and parameter[1][@type='android.bluetooth.BluetoothGattDescriptor']]"
		static void n_OnDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Maps the receiver to its WriteDescriptorListener1 wrapper and the descriptor handle
			// to a BluetoothGattDescriptor, without taking ownership of either, then forwards to
			// OnDescriptorWriteFailure.
			global::Com.Syveza.Sdk.Android.Ble.Connection.WriteDescriptorListener1 __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.WriteDescriptorListener1> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Bluetooth.BluetoothGattDescriptor p0 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothGattDescriptor> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDescriptorWriteFailure (p0);
		}
		/// <summary>
		/// Delegate for the failure callback, built once by the getter below.
		/// </summary>
		static Delegate cb_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_;
		static IntPtr id_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_;

		static Delegate GetOnDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_Handler ()
		{
			// Builds the delegate on the first call only; later calls return the cached instance.
			if (cb_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_ == null)
				cb_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_);
			return cb_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteDescriptorListener.1']/method[@name='onDescriptorWriteSuccess' and count(parameter)=1 and parameter[1][@type='android.bluetooth.BluetoothGattDescriptor']]"
		static void n_OnDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Same mapping as the failure path, forwarding the descriptor to
			// OnDescriptorWriteSuccess.
			global::Com.Syveza.Sdk.Android.Ble.Connection.WriteDescriptorListener1 __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.WriteDescriptorListener1> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Bluetooth.BluetoothGattDescriptor p0 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothGattDescriptor> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDescriptorWriteSuccess (p0);
		}
		/// <summary>
		/// Delegate for the success callback, built once by the getter below.
		/// </summary>
		static Delegate cb_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_;
		static IntPtr id_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_;

		static Delegate GetOnDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_Handler ()
		{
			// Builds the delegate on the first call only; later calls return the cached instance.
			if (cb_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_ == null)
				cb_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_);
			return cb_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_;
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteDescriptorListener']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/WriteDescriptorListener", DoNotGenerateAcw=true)]
	public abstract class WriteDescriptorListener : global::Java.Lang.Object {
		/// <summary>
		/// Looked up once in the static initializer. NoopListener uses it for both the field ID
		/// lookup and the read.
		/// </summary>
		internal static IntPtr class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/WriteDescriptorListener");

		/// <summary>
		/// Field ID cache that NoopListener fills on its first read.
		/// </summary>
		static IntPtr NOOP_LISTENER_jfieldId;

		/// <summary>
		/// The constructor is internal, so code outside this assembly cannot derive from this
		/// abstract class.
		/// </summary>
		internal WriteDescriptorListener ()
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteDescriptorListener']/field[@name='NOOP_LISTENER']"
		[Register ("NOOP_LISTENER")]
		public static global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteDescriptorListener NoopListener {
			// Same lazy field ID lookup and owned-reference read as
			// WriteDescriptorListener1.InterfaceConsts.NoopListener, but against the
			// WriteDescriptorListener class itself.
			get {
				if (NOOP_LISTENER_jfieldId == IntPtr.Zero)
					NOOP_LISTENER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOOP_LISTENER", "Lcom/syveza/sdk/android/ble/connection/WriteDescriptorListener;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOOP_LISTENER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteDescriptorListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	/// <summary>
	/// Obsolete alias registered to the same Java class as WriteDescriptorListener. Because it is
	/// abstract and its only constructor is private, it can be named in code but never instantiated
	/// or derived from.
	/// </summary>
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/WriteDescriptorListener", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'WriteDescriptorListener' type. This type will be removed in a future release.")]
	public abstract class WriteDescriptorListenerConsts : global::Com.Syveza.Sdk.Android.Ble.Connection.WriteDescriptorListener {
		WriteDescriptorListenerConsts () : base () {}
	}

	[Register ("com/syveza/sdk/android/ble/connection/WriteDescriptorListener", DoNotGenerateAcw=true)]
	internal partial class IWriteDescriptorListenerInvoker : global::Java.Lang.Object, IWriteDescriptorListener {

		/// <summary>
		/// Global reference to the wrapped object's runtime class, created in the constructor and
		/// released in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Typed lookup of the managed wrapper for a handle, hiding the base GetObject.
		/// </summary>
		public static new IWriteDescriptorListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IWriteDescriptorListener> (handle, transfer);
		}

		/// <summary>
		/// Rejects, with InvalidCastException, any handle whose object is not an instance of the
		/// Java WriteDescriptorListener class. Because it runs before the base constructor, no
		/// wrapper is built for a wrong object.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle),
						"com.syveza.sdk.android.ble.connection.WriteDescriptorListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The nonzero check plus zeroing keeps a repeated Dispose from deleting the global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IWriteDescriptorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Turns the short-lived local class reference into a global one kept in class_ref,
			// then frees the local reference straight away.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Reports class_ref, the wrapped object's own runtime class, to the base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IWriteDescriptorListenerInvoker); }
		}

		/// <summary>
		/// Shared delegate for the failure callback, created by the getter below on first use.
		/// </summary>
		static Delegate cb_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_;
		IntPtr id_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_;

		static Delegate GetOnDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_Handler ()
		{
			// Builds the delegate once and reuses it for every later request.
			if (cb_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_ == null)
				cb_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_);
			return cb_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_;
		}

		/// <summary>
		/// Maps the receiver to its IWriteDescriptorListener and the descriptor handle to a
		/// BluetoothGattDescriptor, both with DoNotTransfer because the native caller keeps
		/// ownership, then forwards the call.
		/// </summary>
		static void n_OnDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IWriteDescriptorListener __this = global::Java.Lang.Object.GetObject<IWriteDescriptorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Bluetooth.BluetoothGattDescriptor p0 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothGattDescriptor> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDescriptorWriteFailure (p0);
		}

		/// <summary>
		/// Shared delegate for the success callback, created by the getter below on first use.
		/// </summary>
		static Delegate cb_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_;
		IntPtr id_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_;

		static Delegate GetOnDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_Handler ()
		{
			// Builds the delegate once and reuses it for every later request.
			if (cb_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_ == null)
				cb_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_);
			return cb_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_;
		}

		/// <summary>
		/// Same conversion as the failure path, forwarding to OnDescriptorWriteSuccess.
		/// </summary>
		static void n_OnDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IWriteDescriptorListener __this = global::Java.Lang.Object.GetObject<IWriteDescriptorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Bluetooth.BluetoothGattDescriptor p0 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothGattDescriptor> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDescriptorWriteSuccess (p0);
		}

		/// <summary>
		/// Resolved when the type is initialized; Validate checks every incoming handle against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/WriteDescriptorListener");

	}
	
	/// <summary>
	/// Holds the descriptor passed to OnDescriptorWriteFailure; it is read-only after construction.
	/// </summary>
	public class DescriptorWriteFailureEventArgs : global::System.EventArgs {

		public DescriptorWriteFailureEventArgs (global::Android.Bluetooth.BluetoothGattDescriptor p0)
		{
			this.p0 = p0;
		}

		global::Android.Bluetooth.BluetoothGattDescriptor p0;
		public global::Android.Bluetooth.BluetoothGattDescriptor P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Holds the descriptor passed to OnDescriptorWriteSuccess; it is read-only after construction.
	/// </summary>
	public class DescriptorWriteSuccessEventArgs : global::System.EventArgs {

		public DescriptorWriteSuccessEventArgs (global::Android.Bluetooth.BluetoothGattDescriptor p0)
		{
			this.p0 = p0;
		}

		global::Android.Bluetooth.BluetoothGattDescriptor p0;
		public global::Android.Bluetooth.BluetoothGattDescriptor P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Java object that raises the two descriptor handler fields, passing sender as the source,
	/// when the Java side calls the matching listener method.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/syveza/sdk/android/ble/connection/WriteDescriptorListenerImplementor")]
	sealed class IWriteDescriptorListenerImplementor : global::Java.Lang.Object, IWriteDescriptorListener {
		object sender;

		/// <summary>
		/// Allocates the Java object by its registered name, with the base owning the local
		/// reference, runs its ()V constructor, and only then stores sender.
		/// </summary>
		public IWriteDescriptorListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syveza/sdk/android/ble/connection/WriteDescriptorListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnDescriptorWriteFailure (global::Android.Bluetooth.BluetoothGattDescriptor p0)
		{
			// Copying the handler before the null check avoids a NullReferenceException if it is
			// cleared in between. With no handler, the failure callback is ignored.
			var __h = OnDescriptorWriteFailureHandler;
			if (__h != null)
				__h (sender, new DescriptorWriteFailureEventArgs (p0));
		}

		public void OnDescriptorWriteSuccess (global::Android.Bluetooth.BluetoothGattDescriptor p0)
		{
			// Same copy-then-check pattern for the success callback.
			var __h = OnDescriptorWriteSuccessHandler;
			if (__h != null)
				__h (sender, new DescriptorWriteSuccessEventArgs (p0));
		}

		/// <summary>
		/// Public delegate fields; null means that callback is not handled.
		/// </summary>
		public EventHandler<DescriptorWriteFailureEventArgs> OnDescriptorWriteFailureHandler;

		public EventHandler<DescriptorWriteSuccessEventArgs> OnDescriptorWriteSuccessHandler;

		/// <summary>
		/// True only when both handler fields are null. value is dereferenced without a check.
		/// </summary>
		internal static bool __IsEmpty (IWriteDescriptorListenerImplementor value)
		{
			return value.OnDescriptorWriteFailureHandler == null && value.OnDescriptorWriteSuccessHandler == null;
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteListener.1']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/WriteListener$1", DoNotGenerateAcw=true)]
	public partial class WriteListener1 : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='WriteListener']/field[@name='NOOP_LISTENER']"
		public static class InterfaceConsts {

			/// <summary>
			/// Field ID for NOOP_LISTENER, filled on the first read of NoopListener.
			/// </summary>
			static IntPtr NOOP_LISTENER_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteListener.1']/field[@name='NOOP_LISTENER']"
			[global::Android.Runtime.Register ("NOOP_LISTENER")]
			public static global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener NoopListener {
				// Reads the static NOOP_LISTENER field through WriteListener1's Java class, with
				// the field typed as WriteListener, and returns a wrapper that owns the returned
				// local reference.
				get {
					if (NOOP_LISTENER_jfieldId == IntPtr.Zero)
						NOOP_LISTENER_jfieldId = JNIEnv.GetStaticFieldID (WriteListener1.class_ref, "NOOP_LISTENER", "Lcom/syveza/sdk/android/ble/connection/WriteListener;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (WriteListener1.class_ref, NOOP_LISTENER_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
		}


		/// <summary>
		/// Class handle cache filled through the ref parameter of FindClass below.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class WriteListener$1 by name, reusing java_class_handle once it is
		/// set.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/WriteListener$1", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WriteListener1); }
		}

		/// <summary>
		/// Wraps an existing Java object; it is protected, so instances come from the runtime or
		/// from subclasses.
		/// </summary>
		protected WriteListener1 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}




		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteListener.1']/method[@name='onWriteFailure' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.ble.connection.ErrorCause']]"
		static void n_OnWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Maps the receiver to its WriteListener1 wrapper and the argument to an ErrorCause
			// object, without taking ownership of either, then forwards to OnWriteFailure.
			global::Com.Syveza.Sdk.Android.Ble.Connection.WriteListener1 __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.WriteListener1> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnWriteFailure (p0);
		}
		/// <summary>
		/// Delegate for the failure callback, built once by the getter below.
		/// </summary>
		static Delegate cb_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_;
		static IntPtr id_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_;

		static Delegate GetOnWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_Handler ()
		{
			// Builds the delegate on the first call only; later calls return the cached instance.
			if (cb_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_ == null)
				cb_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_);
			return cb_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteListener.1']/method[@name='onWriteSuccess' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.ble.connection.WriteListener.WriteResponse']]"
		static void n_OnWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Maps the argument to a WriteListenerWriteResponse without taking ownership and
			// forwards it to OnWriteSuccess.
			global::Com.Syveza.Sdk.Android.Ble.Connection.WriteListener1 __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.WriteListener1> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Ble.Connection.WriteListenerWriteResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.WriteListenerWriteResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnWriteSuccess (p0);
		}
		/// <summary>
		/// Delegate for the success callback, built once by the getter below.
		/// </summary>
		static Delegate cb_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_;
		static IntPtr id_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_;

		static Delegate GetOnWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_Handler ()
		{
			// Builds the delegate on the first call only; later calls return the cached instance.
			if (cb_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_ == null)
				cb_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_);
			return cb_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_;
		}

	}
}
