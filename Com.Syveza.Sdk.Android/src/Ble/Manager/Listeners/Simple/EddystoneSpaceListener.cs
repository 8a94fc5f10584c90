/*
 * Abstract .NET base for the Java listener class, which lets C# subclasses receive its four
 * callbacks. A Java call reaches a static n_ method through a delegate that the matching
 * Get...Handler method creates once and caches. The n_ method turns the raw JNI handles into
 * managed objects without taking ownership, then calls the matching method on the managed
 * instance, where a subclass override can run. The Java class handle is looked up on first use and
 * cached. The public constructor chooses between creating the subclass's own Java type and the
 * base Java class.
 */
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='EddystoneSpaceListener']"
    [global::Android.Runtime.Register("com/syveza/sdk/android/ble/manager/listeners/simple/EddystoneSpaceListener", DoNotGenerateAcw=true)]
    public abstract partial class EddystoneSpaceListener : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISpaceListener
    {
        /// <summary>
        /// Filled by JNIEnv.FindClass the first time class_ref is read, so later reads skip the
        /// class lookup.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/simple/EddystoneSpaceListener", ref java_class_handle); }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType name the Java class and .NET type this binding stands
        /// for; the invoker overrides ThresholdType with its own type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (EddystoneSpaceListener); }
        }

        /// <summary>
        /// Wraps an existing Java reference; transfer decides whether this object takes over that
        /// reference or leaves it with the caller.
        /// </summary>
        protected EddystoneSpaceListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Method ID of the Java no-argument constructor, fetched once on the first direct
        /// construction of the base type and reused after that.
        /// </summary>
        static IntPtr id_ctor;
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public EddystoneSpaceListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means a Java instance exists for this object, so
            // creating another would give it two; the constructor returns early.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            // A C# subclass, for example class MyListener : EddystoneSpaceListener, gets the Java
            // type registered for that subclass, created by type, so Java calls reach its
            // overrides rather than the base class.
            if (GetType () != typeof (EddystoneSpaceListener)) {
                SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                return;
            }

            // Only the exact base type reaches this point; it uses the cached constructor ID and
            // instantiates the base Java class directly.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
        }

        /// <summary>
        /// The delegate Java calls for onNamespaceAbandoned; it is created on the first request and
        /// kept in a static field, so every later request returns the same delegate.
        /// </summary>
        static Delegate cb_onNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_;
        static Delegate GetOnNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_Handler ()
        {
            if (cb_onNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_ == null)
                cb_onNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_);
            return cb_onNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_;
        }

        /// <summary>
        /// Entry point from Java. Both handles are resolved with DoNotTransfer because Java still
        /// owns those references, then the call goes to OnNamespaceAbandoned, which may be a C#
        /// override.
        /// </summary>
        static void n_OnNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<EddystoneSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnNamespaceAbandoned (p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='EddystoneSpaceListener']/method[@name='onNamespaceAbandoned' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.common.profile.IEddystoneNamespace']]"
        [global::Android.Runtime.Register("onNamespaceAbandoned", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_Handler")]
        public abstract void OnNamespaceAbandoned (global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0);

        /// <summary>
        /// Cached delegate for onNamespaceEntered, built on first request like the abandoned one.
        /// </summary>
        static Delegate cb_onNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_;
        static Delegate GetOnNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_Handler ()
        {
            if (cb_onNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_ == null)
                cb_onNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_);
            return cb_onNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_;
        }

        /// <summary>
        /// Same resolve-and-dispatch steps as the abandoned entry point, ending in
        /// OnNamespaceEntered.
        /// </summary>
        static void n_OnNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<EddystoneSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnNamespaceEntered (p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='EddystoneSpaceListener']/method[@name='onNamespaceEntered' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.common.profile.IEddystoneNamespace']]"
        [global::Android.Runtime.Register("onNamespaceEntered", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_Handler")]
        public abstract void OnNamespaceEntered (global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0);

        static Delegate cb_onRegionAbandoned_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_;
        static IntPtr id_onRegionAbandoned_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_;
        /// <summary>
        /// Builds the onRegionAbandoned delegate once and caches it statically.
        /// </summary>
        static Delegate GetOnRegionAbandoned_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_Handler ()
        {
            if (cb_onRegionAbandoned_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_ == null)
                cb_onRegionAbandoned_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRegionAbandoned_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_);
            return cb_onRegionAbandoned_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_;
        }

        /// <summary>
        /// Resolves the listener and the beacon region from their handles without taking ownership,
        /// then calls OnRegionAbandoned on the managed instance.
        /// </summary>
        static void n_OnRegionAbandoned_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<EddystoneSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnRegionAbandoned (p0);
        }

        static Delegate cb_onRegionEntered_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_;
        static IntPtr id_onRegionEntered_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_;
        /// <summary>
        /// Builds the onRegionEntered delegate once and caches it statically.
        /// </summary>
        static Delegate GetOnRegionEntered_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_Handler ()
        {
            if (cb_onRegionEntered_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_ == null)
                cb_onRegionEntered_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRegionEntered_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_);
            return cb_onRegionEntered_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_;
        }

        /// <summary>
        /// Resolves the listener and the beacon region without taking ownership, then dispatches to
        /// OnRegionEntered.
        /// </summary>
        static void n_OnRegionEntered_Lcom_syveza_sdk_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<EddystoneSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnRegionEntered (p0);
        }
    }
}
