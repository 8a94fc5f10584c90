/*
 * Wraps a Java object that implements the SpaceListener interface so managed code can use it as an
 * ISpaceListener. The constructor first checks that the handle is an instance of that Java class,
 * then keeps a global reference to the object's own runtime class, which Dispose releases. Four
 * static n_ methods receive raw JNI handles for a receiver and one argument, turn both into
 * managed objects without taking ownership, and forward to the matching interface method. Each
 * Get…Handler method builds the delegate for one of these on its first call and caches it in a
 * static field shared by all instances.
 */
using System;
using Android.Runtime;


namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
	[Register ("com/syveza/sdk/android/ble/manager/listeners/SpaceListener", DoNotGenerateAcw=true)]
	internal partial class ISpaceListenerInvoker : Java.Lang.Object, ISpaceListener {

		/// <summary>
		/// Looked up once, when the type is initialized, and used only by Validate for the instance
		/// check.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/SpaceListener");

		/// <summary>
		/// Owned by this instance: it is created in the constructor and deleted in Dispose.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// Validate runs on the handle before the base constructor takes it, so an object of the
		/// wrong class throws InvalidCastException before any wrapping happens.
		/// </summary>
		public ISpaceListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate(handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid during the current JNI
			// call, so it is promoted to a global reference and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Reports the wrapped object's actual class, which may be a subclass, rather than the
		/// interface class held in java_class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
	
		protected override Type ThresholdType {
			get { return typeof (ISpaceListenerInvoker); }
		}

		/// <summary>
		/// Passes the ownership mode through, so the caller decides whether the handle is released
		/// after wrapping.
		/// </summary>
		public static ISpaceListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ISpaceListener> (handle, transfer);
		}
		
		static IntPtr Validate (IntPtr handle)
		{
			// For example, a handle to a plain java.lang.String throws, and the message names that
			// class and the expected interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.manager.listeners.SpaceListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after the delete means a second Dispose call skips the delete
			// instead of freeing the same reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
	

		/// <summary>
		/// Static, so one delegate serves every instance once it has been created.
		/// </summary>
		static Delegate cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		IntPtr id_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate only on the first call; later calls return the cached one.
		/// </summary>
		static Delegate GetOnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// DoNotTransfer is used because the receiver and argument handles belong to the calling
		/// JNI frame and must not be deleted here.
		/// </summary>
		static void n_OnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISpaceListener __this = Java.Lang.Object.GetObject<ISpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0 = Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch sends the call to whatever ISpaceListener implementation is the
			// managed peer of the Java object.
			__this.OnNamespaceAbandoned (p0);
		}
#pragma warning restore 0169

		static Delegate cb_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		IntPtr id_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
#pragma warning disable 0169
		/// <summary>
		/// Uses the same lazy caching as the abandoned-namespace handler.
		/// </summary>
		static Delegate GetOnNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_onNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// Converts its handles like the abandoned-namespace callback and forwards to
		/// OnNamespaceEntered.
		/// </summary>
		static void n_OnNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISpaceListener __this = Java.Lang.Object.GetObject<ISpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0 = Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnNamespaceEntered (p0);
		}
#pragma warning restore 0169

		static Delegate cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_;
		IntPtr id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_;
#pragma warning disable 0169
		/// <summary>
		/// The region handlers follow the same pattern, but their argument is converted to
		/// IBeaconRegion instead of a namespace.
		/// </summary>
		static Delegate GetOnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// The receiver is resolved as ISpaceListener, and p0 is wrapped without taking ownership
		/// of native_p0.
		/// </summary>
		static void n_OnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISpaceListener __this = Java.Lang.Object.GetObject<ISpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0 = Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnRegionAbandoned (p0);
		}
#pragma warning restore 0169

		static Delegate cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_;
		IntPtr id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_;
#pragma warning disable 0169
		/// <summary>
		/// Created on first request and reused on every later call.
		/// </summary>
		static Delegate GetOnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// Forwards to OnRegionEntered after converting both handles without taking ownership.
		/// </summary>
		static void n_OnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISpaceListener __this = Java.Lang.Object.GetObject<ISpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0 = Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnRegionEntered (p0);
		}
#pragma warning restore 0169
	}
}
