// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Configuration {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ScanMode']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/configuration/ScanMode", DoNotGenerateAcw=true)]
	public sealed partial class ScanMode : global::Java.Lang.Enum {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/configuration/ScanMode", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScanMode); }
		}

		internal ScanMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr LOW_LATENCY_jfieldId;

		[Register ("LOW_LATENCY")]
		public static ScanMode LowLatency {
			get {
				if (LOW_LATENCY_jfieldId == IntPtr.Zero)
					LOW_LATENCY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOW_LATENCY", "Lcom/syveza/sdk/android/ble/configuration/ScanMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOW_LATENCY_jfieldId);
				return global::Java.Lang.Object.GetObject<ScanMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.configuration']/class[@name='ScanPeriod']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/configuration/ScanPeriod", DoNotGenerateAcw=true)]
	public partial class ScanPeriod : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/configuration/ScanPeriod", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScanPeriod); }
		}

		protected ScanPeriod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr RANGING_jfieldId;

		[Register ("RANGING")]
		public static ScanPeriod Ranging {
			get {
				if (RANGING_jfieldId == IntPtr.Zero)
					RANGING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RANGING", "Lcom/syveza/sdk/android/ble/configuration/ScanPeriod;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RANGING_jfieldId);
				return global::Java.Lang.Object.GetObject<ScanPeriod> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

}
