/*
 * Lets C# code subclass a Java listener class and receive its beacon region and Eddystone
 * namespace callbacks. The Java class reference is looked up on first use and then cached. The
 * public constructor creates the matching Java object. For a managed subclass it creates the
 * subclass's own Java type, and for this exact type it calls the Java no-argument constructor.
 * Each callback pairs a cached static delegate with a static n_ method. The delegate's getter is
 * named in a Register attribute. The n_ method turns the raw JNI handles into managed wrappers and
 * calls the managed override. The Invoker subclass supplies a concrete type that wraps an existing
 * Java object.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='IBeaconSpaceListener']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/IBeaconSpaceListener", DoNotGenerateAcw=true)]
	public abstract partial class IBeaconSpaceListener : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISpaceListener {
		/// <summary>
		/// Cached JNI class reference for this Java class; it stays zero until class_ref is first
		/// read. The new modifier hides the inherited field, so this type keeps its own cache.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// JNIEnv.FindClass with a ref argument looks up the class only while java_class_handle is
		/// zero and stores the result there, so later reads reuse it.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/simple/IBeaconSpaceListener", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives Java.Lang.Object the Java class that corresponds to this binding type, paired with
		/// ThresholdType below, for its JNI method dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeaconSpaceListener); }
		}

		/// <summary>
		/// Wraps an already existing Java object. The transfer value decides whether the wrapper
		/// takes ownership of javaReference or leaves the caller's reference alone.
		/// </summary>
		protected IBeaconSpaceListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor, looked up once on the first direct
		/// construction of this exact type.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='IBeaconSpaceListener']/constructor[@name='IBeaconSpaceListener' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public IBeaconSpaceListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already attached, so returning here avoids
			// creating a second Java object for the same managed instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a subclass such as a hypothetical MyListener, GetType() differs from this
				// type, so the Java object is created from the subclass's own Java type with
				// signature ()V. That Java type is the one whose callbacks reach the subclass's
				// overrides.
				if (GetType () != typeof (IBeaconSpaceListener)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Reached only when the object is exactly this type. The constructor ID is fetched
				// lazily and then reused.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Construction is split in two steps. StartCreateInstance allocates the Java
				// object and SetHandle attaches it to this instance. Only then does
				// FinishCreateInstance run the Java constructor, so the managed peer already
				// exists if that constructor calls back into managed code.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Holds the native callback delegate once it is built. Keeping it in a static field keeps
		/// it reachable for as long as Java may call it.
		/// </summary>
		static Delegate cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute of OnRegionAbandoned, so the runtime
		/// calls it when binding the Java method to managed code. It builds the wrapped delegate on
		/// the first call and returns the cached one afterwards.
		/// </summary>
		static Delegate GetOnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// Entry point for Java calls to onRegionAbandoned. native__this is mapped to its managed
		/// peer and native_p0 to an IBeaconRegion wrapper, both with DoNotTransfer because the JNI
		/// caller still owns those references. The call then goes to the override.
		/// </summary>
		static void n_OnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.IBeaconSpaceListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.IBeaconSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnRegionAbandoned (p0);
		}
#pragma warning restore 0169

		static Delegate cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_;
#pragma warning disable 0169
		static Delegate GetOnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// Same path as n_OnRegionAbandoned, but it dispatches to OnRegionEntered.
		/// </summary>
		static void n_OnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.IBeaconSpaceListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.IBeaconSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnRegionEntered (p0);
		}
#pragma warning restore 0169

		static Delegate cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		static IntPtr id_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the delegate for n_OnNamespaceAbandoned, the same way the region
		/// handlers do.
		/// </summary>
		static Delegate GetOnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// Converts the Java listener and namespace handles to managed objects without taking
		/// ownership, then calls OnNamespaceAbandoned on the managed peer.
		/// </summary>
		static void n_OnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.IBeaconSpaceListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.IBeaconSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnNamespaceAbandoned (p0);
		}
#pragma warning restore 0169

		static Delegate cb_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		static IntPtr id_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
#pragma warning disable 0169
		static Delegate GetOnNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// Same conversion as n_OnNamespaceAbandoned, ending in a call to OnNamespaceEntered.
		/// </summary>
		static void n_OnNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.IBeaconSpaceListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.IBeaconSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnNamespaceEntered (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='IBeaconSpaceListener']/method[@name='onRegionAbandoned' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.common.profile.IBeaconRegion']]"
		[Register ("onRegionAbandoned", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_Handler")]
		public abstract void OnRegionAbandoned (global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='IBeaconSpaceListener']/method[@name='onRegionEntered' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.common.profile.IBeaconRegion']]"
		[Register ("onRegionEntered", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V", "GetOnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_Handler")]
		public abstract void OnRegionEntered (global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0);

	}

	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/IBeaconSpaceListener", DoNotGenerateAcw=true)]
	internal partial class IBeaconSpaceListenerInvoker : global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.IBeaconSpaceListener {

		static IntPtr id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_;
		static IntPtr id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_;

		/// <summary>
		/// Gives the runtime a concrete type that can wrap a Java object of this abstract class,
		/// taking the handle under the given ownership rule.
		/// </summary>
		public IBeaconSpaceListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Reports the Invoker type so Java.Lang.Object recognises wrappers of this class as plain
		/// bindings rather than managed subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IBeaconSpaceListenerInvoker); }
		}
	}

}
