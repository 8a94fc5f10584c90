/*
 * Bridges a Java beacon listener interface and .NET in both directions. IBeaconListenerInvoker
 * wraps a Java object handle that already implements the listener. It checks the object's class
 * when constructed and holds a global reference to its runtime class until it is disposed. Its
 * static n_ methods receive calls from Java, turn each JNI handle into a managed object without
 * taking ownership, and forward the call to the managed interface method.
 * IBeaconListenerImplementor works the other way: it creates its own Java peer and turns each
 * listener call into an EventHandler invocation with a fixed sender and one of the three EventArgs
 * types.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
	[global::Android.Runtime.Register("com/syveza/sdk/android/ble/manager/listeners/IBeaconListener", DoNotGenerateAcw=true)]
	internal partial class IBeaconListenerInvoker : global::Java.Lang.Object, IBeaconListener
	{
		/// <summary>
		/// Looked up once when the type is initialized and shared by every instance; Validate tests
		/// incoming handles against this class.
		/// </summary>
		static IntPtr java_class_ref = global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/IBeaconListener");

		/// <summary>
		/// Global reference to the wrapped object's actual runtime class, which may be a subclass
		/// of the listener type; it is created in the constructor, released in Dispose, and zero
		/// after that.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Resolves a handle through the runtime's object lookup, so an existing managed peer can
		/// be returned instead of a new wrapper; transfer says whether the caller's reference is
		/// handed over.
		/// </summary>
		public static IBeaconListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBeaconListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor's argument list, so a handle whose object is not a
		/// listener instance throws InvalidCastException, naming its real class, before any wrapper
		/// state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.manager.listeners.IBeaconListener"));
			return handle;
		}

		/// <summary>
		/// class_ref is zeroed after it is deleted, so a second Dispose call skips DeleteGlobalRef
		/// instead of freeing the same reference twice; base disposal runs last.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBeaconListenerInvoker (IntPtr handle, JniHandleOwnership transfer)
			: base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference for the object's lifetime, and the local
			// one is deleted at once so it does not stay in the local reference table.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Gives the base Java.Lang.Object machinery the wrapped object's runtime class rather than
		/// the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (IBeaconListenerInvoker); }
		}

		/// <summary>
		/// Delegate shared by all instances; it stays null until the getter below first runs.
		/// </summary>
		static Delegate cb_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;

		/// <summary>
		/// Lazily wraps n_OnIBeaconDiscovered with JNINativeWrapper.CreateDelegate and caches the
		/// result, so later lookups return the same delegate.
		/// </summary>
		static Delegate GetOnIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// Entry point for calls from Java: jnienv and native__this identify the environment and
		/// target object, and native_p0 and native_p1 are the device and region references. Every
		/// conversion uses DoNotTransfer because these references belong to the JNI call, not to
		/// the managed wrappers.
		/// </summary>
		static void n_OnIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IBeaconListener __this = global::Java.Lang.Object.GetObject<IBeaconListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnIBeaconDiscovered (p0, p1);
		}

		IntPtr id_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;

		static Delegate cb_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;

		static Delegate GetOnIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// Follows the same path as the discovered callback but ends in OnIBeaconLost; its cached
		/// delegate above is built the same lazy way.
		/// </summary>
		static void n_OnIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IBeaconListener __this = global::Java.Lang.Object.GetObject<IBeaconListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnIBeaconLost (p0, p1);
		}

		IntPtr id_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;

		static Delegate cb_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_;

		static Delegate GetOnIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// Differs from the other two callbacks only in its first argument: the Java list handle is
		/// wrapped with JavaList.FromJniHandle and passed on as an IList of devices.
		/// </summary>
		static void n_OnIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IBeaconListener __this = global::Java.Lang.Object.GetObject<IBeaconListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> p0 = global::Android.Runtime.JavaList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnIBeaconsUpdated (p0, p1);
		}

		IntPtr id_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_;
	}

	/// <summary>
	/// Carries the device (P0) and region (P1) from a discovered callback to subscribers; both are
	/// stored exactly as given, including null.
	/// </summary>
	public class IBeaconDiscoveredEventArgs : EventArgs
	{
		Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0;
		Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1;

		public IBeaconDiscoveredEventArgs (Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
			: base ()
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice P0 {
			get { return p0; }
		}

		public Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Same shape as IBeaconDiscoveredEventArgs, used for the lost callback.
	/// </summary>
	public class IBeaconLostEventArgs : EventArgs
	{
		Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0;
		Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1;

		public IBeaconLostEventArgs (Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
			: base ()
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice P0 {
			get { return p0; }
		}

		public Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// P0 holds the list object the callback received, not a copy made here.
	/// </summary>
	public class IBeaconsUpdatedEventArgs : EventArgs
	{
		System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> p0;
		Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1;

		public IBeaconsUpdatedEventArgs (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
			: base ()
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> P0 {
			get { return p0; }
		}

		public Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Registered under its own Java name so the runtime can create a Java peer whose listener
	/// calls reach this class.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/syveza/sdk/android/ble/manager/listeners/IBeaconListenerImplementor")]
	internal sealed class IBeaconListenerImplementor : global::Java.Lang.Object, IBeaconListener {

		/// <summary>
		/// Passed unchanged as the sender of every raised event; it is set once, in the
		/// constructor.
		/// </summary>
		object sender;

		/// <summary>
		/// These are public delegate fields, not events: the owner assigns or combines delegates on
		/// them directly, and a null field means that callback is dropped.
		/// </summary>
		public EventHandler<IBeaconDiscoveredEventArgs> OnIBeaconDiscoveredHandler;
		public EventHandler<IBeaconLostEventArgs> OnIBeaconLostHandler;
		public EventHandler<IBeaconsUpdatedEventArgs> OnIBeaconsUpdatedHandler;

		/// <summary>
		/// Creates the Java peer through its no-argument constructor ("()V") in two steps,
		/// StartCreateInstance then FinishCreateInstance on Handle; the local reference from the
		/// first step passes to the base with TransferLocalRef.
		/// </summary>
		public IBeaconListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syveza/sdk/android/ble/manager/listeners/IBeaconListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public void OnIBeaconDiscovered (Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
		{
			// The field is copied first, so a handler cleared on another thread between the null
			// check and the call cannot cause a NullReferenceException; each call builds new
			// EventArgs.
			var handler = OnIBeaconDiscoveredHandler;
			if (handler != null)
				handler (this.sender, new IBeaconDiscoveredEventArgs (p0, p1));
		}

		public void OnIBeaconLost (Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
		{
			var handler = OnIBeaconLostHandler;
			if (handler != null)
				handler (this.sender, new IBeaconLostEventArgs (p0, p1));
		}

		public void OnIBeaconsUpdated (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> p0, Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1)
		{
			var handler = OnIBeaconsUpdatedHandler;
			if (handler != null)
				handler (this.sender, new IBeaconsUpdatedEventArgs (p0, p1));
		}

		/// <summary>
		/// True only when all three handler fields are null, for example after the last subscriber
		/// of each callback is removed. It reads value's fields directly, so a null argument
		/// throws.
		/// </summary>
		internal static bool __IsEmpty (IBeaconListenerImplementor value)
		{
			return value.OnIBeaconDiscoveredHandler == null && value.OnIBeaconLostHandler == null && value.OnIBeaconsUpdatedHandler == null;
		}
	}
}
