/*
 * Binds the Java ProximityManagerFactory class as a Java.Lang.Object so managed code can create or
 * wrap instances. The Java class reference is found once and kept in java_class_handle. The
 * no-argument constructor either builds a peer for a managed subclass from its type, or calls the
 * Java constructor through a lazily cached method ID.
 */
using System;
using Android.Content;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Manager;
using Com.Syveza.Sdk.Android.Ble.Manager.Configuration;
using Com.Syveza.Sdk.Android.Cloud;

namespace Com.Syveza.Sdk.Android.Ble.Manager
{
    // com.syveza.sdk.android.ble.manager.ProximityManagerFactory
    [global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/ProximityManagerFactory", DoNotGenerateAcw=true)]
    public partial class ProximityManagerFactory : global::Java.Lang.Object {
        /// <summary>
        /// Stays IntPtr.Zero until the first construction of an exact ProximityManagerFactory looks
        /// up the Java constructor.
        /// </summary>
        static IntPtr id_ctor;
        static IntPtr id_create_Landroid_content_Context_;
        static IntPtr id_create_Landroid_content_Context_Lcom_obrario_android_cloud_SyvezaCloud_;

        internal static IntPtr java_class_handle;
        /// <summary>
        /// FindClass stores the class reference into java_class_handle on first access, so every
        /// later read reuses it.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/ProximityManagerFactory", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ProximityManagerFactory); }
        }

        /// <summary>
        /// Wraps an existing Java object without creating a new one; transfer decides whether this
        /// wrapper owns the reference.
        /// </summary>
        protected ProximityManagerFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe ProximityManagerFactory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try {
                // Subclasses get a peer built from their own type and return here, so only the
                // exact base type uses id_ctor.
                if (GetType () != typeof (ProximityManagerFactory)) {
                    SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }

                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }
    }
}
