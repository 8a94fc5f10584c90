// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Response {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.response']/class[@name='CloudError']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/response/CloudError", DoNotGenerateAcw=true)]
	public partial class CloudError : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/response/CloudError", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CloudError); }
		}

		protected CloudError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.response']/class[@name='CloudHeaders']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/response/CloudHeaders", DoNotGenerateAcw=true)]
	public partial class CloudHeaders : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/response/CloudHeaders", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CloudHeaders); }
		}

		protected CloudHeaders (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

}
