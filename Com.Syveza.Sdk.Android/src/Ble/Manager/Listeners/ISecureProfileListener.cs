/*
 * Connects a Java secure-profile listener interface to .NET. ISecureProfileListenerInvoker wraps a
 * Java handle after checking that its class implements the interface. Its static n_ methods
 * receive Java callbacks for a discovered profile, a lost profile and an updated profile list,
 * convert each argument to its .NET form and forward to the peer's interface method.
 * ISecureProfileListenerImplementor works in reverse: a Java-visible listener whose callbacks
 * raise .NET EventHandler fields. It wraps each argument in its own EventArgs type and passes the
 * sender given at construction.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;
using Com.Syveza.Sdk.Android.Common.Profile;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
    [Register ("com/syveza/sdk/android/ble/manager/listeners/SecureProfileListener", DoNotGenerateAcw=true)]
    internal partial class ISecureProfileListenerInvoker : global::Java.Lang.Object, ISecureProfileListener {

        /// <summary>
        /// Looked up once for the type and used only by Validate to check that incoming handles
        /// implement the interface.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/SecureProfileListener");

        /// <summary>
        /// Global reference to the concrete class of the wrapped object. It is released and zeroed
        /// in Dispose.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Validate runs before the base constructor takes the handle, so a mismatched object
        /// throws InvalidCastException and no wrapper is made. The local class reference is
        /// promoted to a global one and deleted, because it would not outlive the current JNI
        /// frame.
        /// </summary>
        public ISecureProfileListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ISecureProfileListenerInvoker); }
        }

        /// <summary>
        /// Returns the existing or new .NET peer for the handle, and transfer controls whether
        /// ownership moves to it.
        /// </summary>
        public static new ISecureProfileListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISecureProfileListener> (handle, transfer);
        }

        /// <summary>
        /// Reports the actual Java class name in the exception message, so a wrong listener type is
        /// identifiable at the failing cast.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.manager.listeners.SecureProfileListener"));
            return handle;
        }

        /// <summary>
        /// The class reference is freed before base disposal. Setting it to zero makes the check
        /// skip deletion if Dispose runs again.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Built on first request and then kept, so repeated registrations reuse one delegate
        /// wrapping n_OnProfileDiscovered.
        /// </summary>
        static Delegate cb_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_;
        static Delegate GetOnProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_Handler ()
        {
            if (cb_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_ == null)
                cb_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_);
            return cb_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_;
        }

        /// <summary>
        /// The peer and the profile argument are both obtained with DoNotTransfer, leaving Java's
        /// references in place. The profile is treated as non-null here, unlike the nullable error
        /// in the scan-status listener.
        /// </summary>
        static void n_OnProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ISecureProfileListener __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISecureProfileListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnProfileDiscovered (p0);
        }

        IntPtr id_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_;


        static Delegate cb_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_;
        static Delegate GetOnProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_Handler ()
        {
            if (cb_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_ == null)
                cb_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_);
            return cb_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_;
        }

        /// <summary>
        /// Mirrors the discovered callback but forwards to OnProfileLost, so both events deliver a
        /// single profile peer.
        /// </summary>
        static void n_OnProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ISecureProfileListener __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISecureProfileListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnProfileLost (p0);
        }

        IntPtr id_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_;


        static Delegate cb_onProfilesUpdated_Ljava_util_List_;
        static Delegate GetOnProfilesUpdated_Ljava_util_List_Handler ()
        {
            if (cb_onProfilesUpdated_Ljava_util_List_ == null)
                cb_onProfilesUpdated_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnProfilesUpdated_Ljava_util_List_);
            return cb_onProfilesUpdated_Ljava_util_List_;
        }

        /// <summary>
        /// JavaList.FromJniHandle presents the incoming java.util.List as an IList of profile peers
        /// without taking ownership of the handle. The .NET handler therefore sees the list Java
        /// passed, not a separate array.
        /// </summary>
        static void n_OnProfilesUpdated_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ISecureProfileListener __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISecureProfileListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> p0 = global::Android.Runtime.JavaList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnProfilesUpdated (p0);
        }

        IntPtr id_onProfilesUpdated_Ljava_util_List_;

    }

    /// <summary>
    /// Carries the discovered profile. Its value is fixed in the constructor and exposed read-only
    /// through P0.
    /// </summary>
    public class ProfileDiscoveredEventArgs : global::System.EventArgs {

        public ProfileDiscoveredEventArgs (Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0)
        {
            this.p0 = p0;
        }

        Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0;
        public Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Same shape as ProfileDiscoveredEventArgs, but raised through OnProfileLostHandler, so
    /// subscribers tell the two events apart by type.
    /// </summary>
    public class ProfileLostEventArgs : global::System.EventArgs {

        public ProfileLostEventArgs (Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0)
        {
            this.p0 = p0;
        }

        Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0;
        public Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Carries the whole updated profile list as received, and P0 returns that same list instance.
    /// </summary>
    public class ProfilesUpdatedEventArgs : global::System.EventArgs {

        public ProfilesUpdatedEventArgs (global::System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> p0)
        {
            this.p0 = p0;
        }

        global::System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> p0;
        public global::System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Java-visible listener object. Each callback from Java invokes the matching public handler
    /// field with the stored sender and a new EventArgs wrapping the argument.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/syveza/sdk/android/ble/manager/listeners/SecureProfileListenerImplementor")]
    internal sealed class ISecureProfileListenerImplementor : global::Java.Lang.Object, ISecureProfileListener {
        object sender;

	/// <summary>
	/// The Java instance is created with its no-argument constructor, and this wrapper adopts the
	/// local reference. FinishCreateInstance completes construction only after Handle is bound, and
	/// sender is stored last.
	/// </summary>
	public ISecureProfileListenerImplementor (object sender) : base (
		global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syveza/sdk/android/ble/manager/listeners/SecureProfileListenerImplementor", "()V"),
		JniHandleOwnership.TransferLocalRef)
        {
		global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
		this.sender = sender;
	}

	public EventHandler<ProfileDiscoveredEventArgs> OnProfileDiscoveredHandler;
	public void OnProfileDiscovered (Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0)
        {
		// Reading the field into a local means the null check and the call use the same delegate.
		// With no subscriber the callback is ignored.
		var __h = OnProfileDiscoveredHandler;
		if (__h != null)
			__h (sender, new ProfileDiscoveredEventArgs (p0));
	}

	public EventHandler<ProfileLostEventArgs> OnProfileLostHandler;
	public void OnProfileLost (Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0)
        {
		var __h = OnProfileLostHandler;
		if (__h != null)
			__h (sender, new ProfileLostEventArgs (p0));
	}

	public EventHandler<ProfilesUpdatedEventArgs> OnProfilesUpdatedHandler;
	public void OnProfilesUpdated (global::System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> p0)
        {
		var __h = OnProfilesUpdatedHandler;
		if (__h != null)
			__h (sender, new ProfilesUpdatedEventArgs (p0));
	}

        /// <summary>
        /// True only when none of the three handler fields has a subscriber, so the object would
        /// deliver no callbacks.
        /// </summary>
        internal static bool __IsEmpty (ISecureProfileListenerImplementor value)
        {
		return value.OnProfileDiscoveredHandler == null && value.OnProfileLostHandler == null && value.OnProfilesUpdatedHandler == null;
        }
    }

}
