// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Device {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.device']/class[@name='BeaconRegion']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/device/BeaconRegion", DoNotGenerateAcw=true)]
	public sealed partial class BeaconRegion : global::Java.Lang.Object {
		/// <summary>
		/// Caches the Java class reference. It stays zero until class_ref is first read; after
		/// that, FindClass returns the stored reference instead of looking the class up again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/device/BeaconRegion", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which .NET type this wrapper binds, and both point at BeaconRegion itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeaconRegion); }
		}

		/// <summary>
		/// Wraps an existing Java BeaconRegion handle. The transfer argument decides whether this
		/// wrapper takes over the caller's reference or leaves it untouched.
		/// </summary>
		internal BeaconRegion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.device']/class[@name='BeaconRegion.Builder']"
		[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/device/BeaconRegion$Builder", DoNotGenerateAcw=true)]
		public sealed partial class Builder : global::Java.Lang.Object {
			/// <summary>
			/// The nested Java class BeaconRegion$Builder is a class of its own, so it keeps its
			/// own cached reference apart from the outer class's java_class_handle.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/ble/device/BeaconRegion$Builder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Holds the method ID of the no-argument Java constructor. It is looked up on first
			/// construction and reused afterwards, which works because class_ref is a cached global
			/// reference.
			/// </summary>
			static IntPtr id_ctor;

			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already set means the wrapper is being attached to an existing
				// Java object, so no new Java instance is created.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				try {
					// A .NET type derived from Builder is created through its own Java
					// counterpart, found by type and signature, rather than through Builder's
					// constructor ID.
					if (((object) this).GetType () != typeof (Builder)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (((object) this).GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// StartCreateInstance allocates the Java object and returns it as a local
					// reference. TransferLocalRef lets the wrapper take that reference over so it
					// outlives the current JNI frame, and FinishCreateInstance then runs the Java
					// constructor on the object.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
				} finally {
				}
			}

			static IntPtr id_identifier_Ljava_lang_String_;
			[Register ("identifier", "(Ljava/lang/String;)Lcom/syveza/sdk/android/ble/device/BeaconRegion$Builder;", "")]
			public unsafe global::Com.Syveza.Sdk.Android.Ble.Device.BeaconRegion.Builder Identifier (string p0)
			{
				// Each setter looks up its method ID the first time it runs and keeps it in a
				// static field, so only the first call pays for GetMethodID.
				if (id_identifier_Ljava_lang_String_ == IntPtr.Zero)
					id_identifier_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "identifier", "(Ljava/lang/String;)Lcom/syveza/sdk/android/ble/device/BeaconRegion$Builder;");
				// The .NET string becomes a new Java string local reference, and the finally block
				// deletes it even when the Java call throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// The builder Java returns arrives as a local reference, and GetObject hands
					// it to the wrapper it returns. This lets calls chain, as in new
					// Builder().Identifier(id).Major(1).Minor(2).Build().
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Device.BeaconRegion.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_identifier_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_proximity_Ljava_util_UUID_;
			[Register ("proximity", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/ble/device/BeaconRegion$Builder;", "")]
			public unsafe global::Com.Syveza.Sdk.Android.Ble.Device.BeaconRegion.Builder Proximity (global::Java.Util.UUID p0)
			{
				if (id_proximity_Ljava_util_UUID_ == IntPtr.Zero)
					id_proximity_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "proximity", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/ble/device/BeaconRegion$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// A bound Java object such as UUID is passed by its existing handle, so unlike
					// Identifier this method has no temporary reference to delete.
					__args [0] = new JValue (p0);
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Device.BeaconRegion.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_proximity_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_major_I;
			[Register ("major", "(I)Lcom/syveza/sdk/android/ble/device/BeaconRegion$Builder;", "")]
			public unsafe global::Com.Syveza.Sdk.Android.Ble.Device.BeaconRegion.Builder Major (int p0)
			{
				if (id_major_I == IntPtr.Zero)
					id_major_I = JNIEnv.GetMethodID (class_ref, "major", "(I)Lcom/syveza/sdk/android/ble/device/BeaconRegion$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// The int is sent as a Java int, matching the (I) in the signature. This
					// wrapper applies no range check, so a value such as -1 reaches the Java
					// method unchanged.
					__args [0] = new JValue (p0);
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Device.BeaconRegion.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_major_I, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_minor_I;
			[Register ("minor", "(I)Lcom/syveza/sdk/android/ble/device/BeaconRegion$Builder;", "")]
			public unsafe global::Com.Syveza.Sdk.Android.Ble.Device.BeaconRegion.Builder Minor (int p0)
			{
				if (id_minor_I == IntPtr.Zero)
					id_minor_I = JNIEnv.GetMethodID (class_ref, "minor", "(I)Lcom/syveza/sdk/android/ble/device/BeaconRegion$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// Works like Major, with its own cached method ID in id_minor_I.
					__args [0] = new JValue (p0);
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Device.BeaconRegion.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_minor_I, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_build;
			[Register ("build", "()Lcom/syveza/sdk/android/common/profile/IBeaconRegion;", "")]
			public unsafe global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/syveza/sdk/android/common/profile/IBeaconRegion;");
				try {
					// The Java build method returns the interface type, so GetObject yields an
					// IBeaconRegion wrapper rather than a BeaconRegion.
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_build), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}

}
