/*
 * Exposes the Java SimpleSpaceListener class to .NET as an abstract Java.Lang.Object that
 * implements ISpaceListener, so managed code can subclass it to receive space events. Construction
 * takes one of two paths. A managed subclass gets a Java peer created from its own type. The exact
 * base type instead calls the Java no-argument constructor through a cached method ID. Four
 * callback pairs turn incoming Java calls into managed calls: a lazily built delegate wraps a
 * static n_ method, which maps the raw JNI handles for the listener and its argument back to
 * managed objects and invokes the matching instance method.
 */
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners;
using Com.Syveza.Sdk.Android.Common.Profile;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple
{
    // com.syveza.sdk.android.ble.manager.listeners.simple.SimpleSpaceListener
    [global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleSpaceListener", DoNotGenerateAcw=true)]
    public abstract partial class SimpleSpaceListener : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISpaceListener {
        /// <summary>
        /// Holds the JNI method ID of the Java no-argument constructor. It stays IntPtr.Zero until
        /// the first construction of an exact SimpleSpaceListener looks it up.
        /// </summary>
        static IntPtr id_ctor;

        /// <summary>
        /// JNIEnv.FindClass fills this through its ref parameter on first use, so later reads of
        /// class_ref reuse the stored class reference instead of searching again.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleSpaceListener", ref java_class_handle);
            }
        }

        /// <summary>
        /// Reports the Java class at this level of the binding. The Invoker subclass overrides only
        /// ThresholdType, so it keeps this same class reference.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (SimpleSpaceListener); }
        }

        /// <summary>
        /// Wraps an existing Java object rather than creating one; transfer says whether this
        /// wrapper takes over the given JNI reference.
        /// </summary>
        protected SimpleSpaceListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe SimpleSpaceListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a peer is already bound to this instance, so the constructor
            // leaves it as is.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // For a managed subclass, the Java object is created from the subclass's own type
                // with the ()V signature. For example, a MyListener : SimpleSpaceListener takes
                // this branch and returns early, never touching id_ctor.
                if (GetType () != typeof (SimpleSpaceListener)) {
                    SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }

                // Only the exact base type reaches this point. The constructor ID is looked up
                // once and reused by every later construction.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                // TransferLocalRef hands the local reference from StartCreateInstance to this
                // wrapper, and FinishCreateInstance then runs the Java constructor on the
                // allocated object.
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        /// <summary>
        /// Each callback has a delegate slot, filled on first request, and a method ID slot; this
        /// pair serves onNamespaceAbandoned.
        /// </summary>
        static Delegate cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
        static IntPtr id_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate once with JNINativeWrapper.CreateDelegate and returns that same
        /// instance on later calls. The Action&lt;IntPtr, IntPtr, IntPtr&gt; shape matches the JNI
        /// environment, the receiver and the single argument.
        /// </summary>
        static Delegate GetOnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
        {
            if (cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
                cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
            return cb_onNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
        }

        /// <summary>
        /// Java calls land here. native__this maps to its managed SimpleSpaceListener and native_p0
        /// to an IEddystoneNamespace, both with DoNotTransfer so the caller keeps ownership of the
        /// JNI references. The namespace is then passed to the managed OnNamespaceAbandoned.
        /// </summary>
        static void n_OnNamespaceAbandoned_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSpaceListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnNamespaceAbandoned (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Same lazy-delegate pattern, serving onNamespaceEntered.
        /// </summary>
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
        /// Converts both handles as above and forwards the namespace to OnNamespaceEntered.
        /// </summary>
        static void n_OnNamespaceEntered_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSpaceListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnNamespaceEntered (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// The region callbacks keep the same shape but convert their argument to IBeaconRegion.
        /// </summary>
        static Delegate cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_;
        static IntPtr id_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_;
#pragma warning disable 0169
        static Delegate GetOnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
        {
            if (cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
                cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_);
            return cb_onRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_;
        }

        /// <summary>
        /// Maps the receiver and the region handle, then calls OnRegionAbandoned.
        /// </summary>
        static void n_OnRegionAbandoned_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSpaceListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnRegionAbandoned (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate and method ID slots for onRegionEntered.
        /// </summary>
        static Delegate cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_;
        static IntPtr id_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_;
#pragma warning disable 0169
        static Delegate GetOnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
        {
            if (cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
                cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_);
            return cb_onRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_;
        }

        /// <summary>
        /// Maps the receiver and the region handle, then calls OnRegionEntered.
        /// </summary>
        static void n_OnRegionEntered_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSpaceListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSpaceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnRegionEntered (p0);
        }
#pragma warning restore 0169
    }

    /// <summary>
    /// Gives the abstract class a concrete subclass with only the handle constructor, so an
    /// existing Java object can be wrapped as a SimpleSpaceListener. It registers under the same
    /// Java class name.
    /// </summary>
    [global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleSpaceListener", DoNotGenerateAcw=true)]
    internal class SimpleSpaceListenerInvoker : SimpleSpaceListener {
        public SimpleSpaceListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

        /// <summary>
        /// Returns its own managed type, while ThresholdClass still comes from the base class.
        /// </summary>
        protected override  global::System.Type ThresholdType {
            get { return typeof (SimpleSpaceListenerInvoker); }
        }
    }
}
