// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Spec {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='EddystoneFrameType']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/spec/EddystoneFrameType", DoNotGenerateAcw=true)]
	public sealed partial class EddystoneFrameType : global::Java.Lang.Enum {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/spec/EddystoneFrameType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EddystoneFrameType); }
		}

		internal EddystoneFrameType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='Telemetry']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/spec/Telemetry", DoNotGenerateAcw=true)]
	public partial class Telemetry : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/spec/Telemetry", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Telemetry); }
		}

		protected Telemetry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaTelemetry']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/spec/SyvezaTelemetry", DoNotGenerateAcw=true)]
	public partial class SyvezaTelemetry : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/spec/SyvezaTelemetry", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SyvezaTelemetry); }
		}

		protected SyvezaTelemetry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

}
