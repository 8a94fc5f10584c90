/*
 * Connects a Java Eddystone listener interface with .NET in both directions.
 * IEddystoneListenerInvoker wraps a Java object that already implements the listener. On
 * construction it checks that the object is an instance of the Java EddystoneListener class, and
 * it keeps a global reference to the object's runtime class until disposal. Its static n_
 * callbacks turn the JNI arguments for a device and a namespace, or a device list and a namespace,
 * into managed objects and call the matching interface method. IEddystoneListenerImplementor owns
 * a Java peer of its own and raises one of three EventHandler delegates for each incoming call,
 * always with the sender given at construction.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
	[global::Android.Runtime.Register("com/syveza/sdk/android/ble/manager/listeners/EddystoneListener", DoNotGenerateAcw=true)]
	internal partial class IEddystoneListenerInvoker : global::Java.Lang.Object, IEddystoneListener
	{
		/// <summary>
		/// The Java type name here has no "I" prefix, unlike the managed interface; this single
		/// lookup, made at type initialization, is what Validate compares handles against.
		/// </summary>
		static IntPtr java_class_ref = global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/EddystoneListener");

		/// <summary>
		/// Holds a global reference to the wrapped object's concrete class from construction until
		/// Dispose; zero afterwards.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Goes through the runtime's object lookup, so an already registered managed peer for the
		/// handle is returned in place of a new wrapper.
		/// </summary>
		public static IEddystoneListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IEddystoneListener> (handle, transfer);
		}

		/// <summary>
		/// Evaluated as the base constructor's argument, so an object of the wrong Java class is
		/// rejected with InvalidCastException, quoting its actual class name, before the wrapper is
		/// built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.manager.listeners.EddystoneListener"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference at most once: after DeleteGlobalRef the field is set to
		/// zero, so the check skips the delete on any later call, and only then does base disposal
		/// run.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IEddystoneListenerInvoker (IntPtr handle, JniHandleOwnership transfer)
			: base (Validate (handle), transfer)
		{
			// The class reference from GetObjectClass is local to the current JNI frame. Making it
			// global lets it outlive the constructor, and deleting the local copy right away frees
			// its slot in the local reference table.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Supplies the concrete runtime class of the wrapped object, rather than the interface
		/// class, to the base class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (IEddystoneListenerInvoker); }
		}

		/// <summary>
		/// Static cache for the discovered callback's native delegate; it is filled on first
		/// demand.
		/// </summary>
		static Delegate cb_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;

		/// <summary>
		/// The first call creates the delegate around n_OnEddystoneDiscovered through
		/// JNINativeWrapper.CreateDelegate and stores it; every later call returns the stored
		/// instance.
		/// </summary>
		static Delegate GetOnEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// Called from Java with the JNI environment, the target object and two object references.
		/// The target is resolved to the managed IEddystoneListener, and the device and namespace
		/// are wrapped with DoNotTransfer because the caller keeps ownership of those references;
		/// then OnEddystoneDiscovered runs.
		/// </summary>
		static void n_OnEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IEddystoneListener __this = global::Java.Lang.Object.GetObject<IEddystoneListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnEddystoneDiscovered (p0, p1);
		}

		IntPtr id_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;

		/// <summary>
		/// Static cache for the lost callback's delegate, null until its getter first runs.
		/// </summary>
		static Delegate cb_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;

		static Delegate GetOnEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// Same conversions as the discovered callback, ending in OnEddystoneLost.
		/// </summary>
		static void n_OnEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IEddystoneListener __this = global::Java.Lang.Object.GetObject<IEddystoneListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnEddystoneLost (p0, p1);
		}

		IntPtr id_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;

		/// <summary>
		/// Static cache for the updated callback's delegate, filled lazily like the other two.
		/// </summary>
		static Delegate cb_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_;

		static Delegate GetOnEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// The first argument is a Java list handle, wrapped with JavaList.FromJniHandle and passed
		/// on as an IList of Eddystone devices; the namespace is wrapped as in the other callbacks,
		/// and neither wrapper takes ownership.
		/// </summary>
		static void n_OnEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IEddystoneListener __this = global::Java.Lang.Object.GetObject<IEddystoneListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> p0 = global::Android.Runtime.JavaList<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnEddystonesUpdated (p0, p1);
		}

		IntPtr id_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
	}

	/// <summary>
	/// Pairs a discovered device (P0) with its namespace (P1) for subscribers; the values are kept
	/// as passed, null included, with read-only access.
	/// </summary>
	public class EddystoneDiscoveredEventArgs : EventArgs
	{
		Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0;
		Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1;

		public EddystoneDiscoveredEventArgs (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1)
			: base ()
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice P0 {
			get { return p0; }
		}

		public Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// Same layout as EddystoneDiscoveredEventArgs, raised for a lost device.
	/// </summary>
	public class EddystoneLostEventArgs : EventArgs
	{
		Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0;
		Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1;

		public EddystoneLostEventArgs (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1)
			: base ()
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice P0 {
			get { return p0; }
		}

		public Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// P0 is the very list handed to OnEddystonesUpdated, so any change made through it by one
	/// subscriber is seen by the next.
	/// </summary>
	public class EddystonesUpdatedEventArgs : EventArgs
	{
		System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> p0;
		Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1;

		public EddystonesUpdatedEventArgs (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1)
			: base ()
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> P0 {
			get { return p0; }
		}

		public Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// The Java peer class name registered here is the one StartCreateInstance instantiates in the
	/// constructor below.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/syveza/sdk/android/ble/manager/listeners/EddystoneListenerImplementor")]
	internal sealed class IEddystoneListenerImplementor : global::Java.Lang.Object, IEddystoneListener {

		/// <summary>
		/// Fixed sender reported with every event this object raises.
		/// </summary>
		object sender;

		/// <summary>
		/// Subscribers are attached by assigning to or combining these fields; a callback whose
		/// field is null does nothing.
		/// </summary>
		public EventHandler<EddystoneDiscoveredEventArgs> OnEddystoneDiscoveredHandler;
		public EventHandler<EddystoneLostEventArgs> OnEddystoneLostHandler;
		public EventHandler<EddystonesUpdatedEventArgs> OnEddystonesUpdatedHandler;

		/// <summary>
		/// The Java object is built through its no-argument constructor ("()V"):
		/// StartCreateInstance yields a local reference that passes to the base with
		/// TransferLocalRef, and FinishCreateInstance then completes construction on Handle before
		/// sender is stored.
		/// </summary>
		public IEddystoneListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syveza/sdk/android/ble/manager/listeners/EddystoneListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public void OnEddystoneDiscovered (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1)
		{
			// Reading the field once into a local keeps the null check and the invocation on the
			// same delegate, even if another thread changes the field between them.
			var handler = OnEddystoneDiscoveredHandler;
			if (handler != null)
				handler (this.sender, new EddystoneDiscoveredEventArgs (p0, p1));
		}

		/// <summary>
		/// Wraps the device and namespace in new EddystoneLostEventArgs for each call, only when a
		/// handler is set.
		/// </summary>
		public void OnEddystoneLost (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1)
		{
			var handler = OnEddystoneLostHandler;
			if (handler != null)
				handler (this.sender, new EddystoneLostEventArgs (p0, p1));
		}

		/// <summary>
		/// Forwards the list and namespace unchanged inside new EddystonesUpdatedEventArgs.
		/// </summary>
		public void OnEddystonesUpdated (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> p0, Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1)
		{
			var handler = OnEddystonesUpdatedHandler;
			if (handler != null)
				handler (this.sender, new EddystonesUpdatedEventArgs (p0, p1));
		}

		/// <summary>
		/// Returns true only when none of the three handler fields is set. Because it dereferences
		/// value, a null argument throws instead of returning true.
		/// </summary>
		internal static bool __IsEmpty (IEddystoneListenerImplementor value)
		{
			return value.OnEddystoneDiscoveredHandler == null && value.OnEddystoneLostHandler == null && value.OnEddystonesUpdatedHandler == null;
		}
	}
}
