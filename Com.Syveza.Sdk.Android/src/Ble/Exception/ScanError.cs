// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Exception {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.exception']/class[@name='ScanError']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/exception/ScanError", DoNotGenerateAcw=true)]
	public sealed partial class ScanError : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/exception/ScanError", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScanError); }
		}

		internal ScanError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getMessage;
		public unsafe string Message {
			// Metadata.xml XPath method reference: getter getMessage
			[Register ("getMessage", "()Ljava/lang/String;", "")]
			get {
				if (id_getMessage == IntPtr.Zero)
					id_getMessage = JNIEnv.GetMethodID (class_ref, "getMessage", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getMessage), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.exception']/class[@name='SyvezaDfuException']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/exception/SyvezaDfuException", DoNotGenerateAcw=true)]
	public partial class SyvezaDfuException : global::Java.Lang.Exception {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/exception/SyvezaDfuException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SyvezaDfuException); }
		}

		protected SyvezaDfuException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

}
