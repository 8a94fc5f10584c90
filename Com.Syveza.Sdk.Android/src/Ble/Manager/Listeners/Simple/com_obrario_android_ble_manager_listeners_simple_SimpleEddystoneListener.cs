/*
 * Lets C# code subclass a Java listener for Eddystone devices and receive discovered, lost and
 * updated callbacks from Java. The Java class reference is looked up on first use and cached. The
 * public constructor creates either the managed subclass's Java type or this class's own Java
 * object. For each callback, a getter builds and caches a delegate once. The matching static n_
 * method maps the JNI handles for the listener, the device or device list, and the namespace to
 * managed objects, then calls the managed override. The Invoker subclass gives the runtime a
 * concrete type for wrapping an existing Java object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='SimpleEddystoneListener']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleEddystoneListener", DoNotGenerateAcw=true)]
	public abstract partial class SimpleEddystoneListener : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IEddystoneListener {
		/// <summary>
		/// Per-type cache for the JNI class reference; it stays zero until class_ref is first read.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// FindClass performs the lookup only while the cached handle is zero and reuses the stored
		/// reference after that.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleEddystoneListener", ref java_class_handle);
			}
		}

		/// <summary>
		/// Identifies this binding's Java class for Java.Lang.Object, paired with ThresholdType,
		/// when it decides how to make JNI calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleEddystoneListener); }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer states whether this wrapper takes ownership of
		/// the incoming reference.
		/// </summary>
		protected SimpleEddystoneListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Java no-argument constructor ID, fetched once on the first direct construction of this
		/// exact type.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='SimpleEddystoneListener']/constructor[@name='SimpleEddystoneListener' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SimpleEddystoneListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java peer exists, so the constructor stops
			// rather than create a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Taken by any managed subclass: its Java object must be of the subclass's Java
				// type so that Java callbacks reach the C# overrides.
				if (GetType () != typeof (SimpleEddystoneListener)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// The object is allocated and attached with SetHandle before FinishCreateInstance
				// runs the Java constructor. This way a callback made during construction can
				// already find the managed instance.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for onEddystoneDiscovered. The static field keeps it reachable while
		/// Java can call it.
		/// </summary>
		static Delegate cb_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		static IntPtr id_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute of the managed method. It creates the
		/// wrapped delegate on the first call and returns the same one after that.
		/// </summary>
		static Delegate GetOnEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_onEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// Called from Java with the listener, the device and the namespace handles. Each is mapped
		/// to a managed object with DoNotTransfer, since the JNI caller keeps ownership. The call
		/// then goes to OnEddystoneDiscovered.
		/// </summary>
		static void n_OnEddystoneDiscovered_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleEddystoneListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleEddystoneListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnEddystoneDiscovered (p0, p1);
		}
#pragma warning restore 0169

		static Delegate cb_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		static IntPtr id_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the delegate for the lost callback in the same way as for the
		/// discovered one.
		/// </summary>
		static Delegate GetOnEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_onEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// Same mapping as the discovered path, but the call ends in OnEddystoneLost.
		/// </summary>
		static void n_OnEddystoneLost_Lcom_obrario_android_common_profile_IEddystoneDevice_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleEddystoneListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleEddystoneListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnEddystoneLost (p0, p1);
		}
#pragma warning restore 0169

		static Delegate cb_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		static IntPtr id_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the updated callback, which also takes two object handles after
		/// the JNI environment and the listener.
		/// </summary>
		static Delegate GetOnEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_onEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// Here the first argument is a java.util.List handle. JavaList.FromJniHandle presents it
		/// as a managed IList of IEddystoneDevice without taking ownership. The namespace is mapped
		/// as in the other callbacks before OnEddystonesUpdated runs.
		/// </summary>
		static void n_OnEddystonesUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleEddystoneListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleEddystoneListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			System.Collections.Generic.IList<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice> p0 = global::Android.Runtime.JavaList<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDevice>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnEddystonesUpdated (p0, p1);
		}
#pragma warning restore 0169

	}

	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleEddystoneListener", DoNotGenerateAcw=true)]
	internal partial class SimpleEddystoneListenerInvoker : global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleEddystoneListener {
		/// <summary>
		/// Lets the runtime wrap a Java object of this abstract class in a concrete managed type,
		/// using the given handle and ownership rule.
		/// </summary>
		public SimpleEddystoneListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returns the Invoker type, so wrappers created through it are treated as this binding
		/// rather than as a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleEddystoneListenerInvoker); }
		}
	}

}
