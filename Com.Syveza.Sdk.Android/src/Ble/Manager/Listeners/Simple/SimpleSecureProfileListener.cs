/*
 * Lets managed code subclass the Java class SimpleSecureProfileListener and receive three
 * callbacks over JNI: a profile found, a profile lost, and an updated list of profiles. The class
 * reference, the threshold members and the constructor work as in the other listeners. The
 * parameterless constructor creates a Java object of either the exact class or the managed
 * subclass's own class. Each callback has a cached delegate leading to an n_ method. That method
 * turns the raw handles into ISecureProfile wrappers, or into a list of them, and calls the
 * managed method on the receiving instance.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple
{
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleSecureProfileListener", DoNotGenerateAcw=true)]
	public abstract partial class SimpleSecureProfileListener : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISecureProfileListener {
		/// <summary>
		/// Cached JNI class reference, filled on the first read of class_ref and shared by every
		/// instance.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleSecureProfileListener", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() to tell this exact type, or its invoker, from a managed
		/// subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleSecureProfileListener); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one.
		/// </summary>
		protected SimpleSecureProfileListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe SimpleSecureProfileListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java peer exists; returning here avoids making
			// a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A subclass gets a Java object of its own Java class, so that Java's callbacks
				// reach its overrides.
				if (GetType () != typeof (SimpleSecureProfileListener)) {
					SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact type: the constructor ID is resolved once and reused, and the new local
				// reference is handed to this wrapper.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created on the first request and cached in the static field.
		/// </summary>
		static Delegate GetOnProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_Handler ()
		{
			if (cb_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_ == null)
				cb_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_);
			return cb_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_;
		}

		/// <summary>
		/// Called from Java with one profile pointer; both it and the receiver are borrowed, not
		/// owned, and the profile is passed to OnProfileDiscovered.
		/// </summary>
		static void n_OnProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSecureProfileListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSecureProfileListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnProfileDiscovered (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_;

		static Delegate cb_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_;
#pragma warning disable 0169
		static Delegate GetOnProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_Handler ()
		{
			if (cb_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_ == null)
				cb_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_);
			return cb_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_;
		}

		/// <summary>
		/// Same conversion as in the discovered case, delivered to OnProfileLost.
		/// </summary>
		static void n_OnProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSecureProfileListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSecureProfileListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnProfileLost (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_;

		static Delegate cb_onProfilesUpdated_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetOnProfilesUpdated_Ljava_util_List_Handler ()
		{
			if (cb_onProfilesUpdated_Ljava_util_List_ == null)
				cb_onProfilesUpdated_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnProfilesUpdated_Ljava_util_List_);
			return cb_onProfilesUpdated_Ljava_util_List_;
		}

		/// <summary>
		/// The argument is a java.util.List, exposed through JavaList as an IList of ISecureProfile
		/// without taking the reference, and then passed to OnProfilesUpdated.
		/// </summary>
		static void n_OnProfilesUpdated_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSecureProfileListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleSecureProfileListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> p0 = global::Android.Runtime.JavaList<global::Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnProfilesUpdated (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onProfilesUpdated_Ljava_util_List_;
	}
}
