/*
 * Lets managed code subclass the Java class SimpleIBeaconListener and receive its iBeacon
 * callbacks over JNI. The class_ref lookup and the ThresholdClass/ThresholdType pair identify the
 * Java class and its managed type, and the parameterless constructor creates the matching Java
 * object. That object is of the exact class, or of the caller's own subclass. Each of the three
 * callbacks (device discovered, device lost, list updated) has a static getter that builds and
 * caches a delegate around an n_ method. That method turns the raw JNI handles into managed
 * wrappers and calls the managed method on the receiving instance.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple
{
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleIBeaconListener", DoNotGenerateAcw=true)]
	public abstract partial class SimpleIBeaconListener : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IBeaconListener {
		/// <summary>
		/// Holds the JNI class reference once class_ref has found it, shared by every instance;
		/// 'new' hides the base member of the same name so this type resolves its own Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Each read passes the cached handle by ref to FindClass, so the class is looked up on
		/// first use and the stored reference is returned afterwards.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleIBeaconListener", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the Java class to use when a call must go to this class's own Java implementation
		/// rather than through virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() to tell an instance of this exact type, or of its invoker, from
		/// a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleIBeaconListener); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; the ownership flag says whether this wrapper
		/// takes over the given reference or only borrows it.
		/// </summary>
		protected SimpleIBeaconListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Java no-argument constructor ID, looked up on the first construction of the exact type
		/// and reused after that.
		/// </summary>
		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public unsafe SimpleIBeaconListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached to this object, so building
			// another Java instance here would leave two Java objects for one managed one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own Java class so that Java's
				// calls to the callbacks reach the managed overrides; that class is found from the
				// managed type and the "()V" signature instead of the cached ID.
				if (GetType () != typeof (SimpleIBeaconListener)) {
					// TransferLocalRef hands the local reference returned by the create call to
					// this wrapper, which owns it from then on.
					SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact type: resolve the constructor ID once, then create and initialise the Java
				// object in two steps with that ID.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;
#pragma warning disable 0169
		/// <summary>
		/// Returns a delegate over n_OnIBeaconDiscovered..., created on the first request and kept
		/// in the static field so every later request gets the same instance.
		/// </summary>
		static Delegate GetOnIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// Entry point for Java's onIBeaconDiscovered: jnienv and native__this identify the call
		/// and the receiving Java object, and the two pointers are the device and the region.
		/// DoNotTransfer makes each wrapper borrow its reference, because the Java caller still
		/// owns it.
		/// </summary>
		static void n_OnIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleIBeaconListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleIBeaconListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed instance found for native__this receives the converted values, so a
			// subclass override is where the event is handled.
			__this.OnIBeaconDiscovered (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_onIBeaconDiscovered_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;

		static Delegate cb_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached delegate as for the discovered callback, here for the lost callback.
		/// </summary>
		static Delegate GetOnIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// Java's onIBeaconLost arrives with the same layout (device, region) and the same
		/// borrowed-reference conversion as the discovered case.
		/// </summary>
		static void n_OnIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleIBeaconListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleIBeaconListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnIBeaconLost (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_onIBeaconLost_Lcom_obrario_android_common_profile_IBeaconDevice_Lcom_obrario_android_common_profile_IBeaconRegion_;

		static Delegate cb_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_;
#pragma warning disable 0169
		static Delegate GetOnIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// Unlike the single-device callbacks, the first argument is a java.util.List;
		/// JavaList.FromJniHandle presents it as an IList of IBeaconDevice without taking ownership
		/// of the reference.
		/// </summary>
		static void n_OnIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleIBeaconListener __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple.SimpleIBeaconListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice> p0 = global::Android.Runtime.JavaList<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconDevice>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p1 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnIBeaconsUpdated (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_onIBeaconsUpdated_Ljava_util_List_Lcom_obrario_android_common_profile_IBeaconRegion_;
	}
}
