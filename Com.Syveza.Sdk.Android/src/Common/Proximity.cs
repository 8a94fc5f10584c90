// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common']/class[@name='Proximity']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/Proximity", DoNotGenerateAcw=true)]
	public sealed partial class Proximity : global::Java.Lang.Enum {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/Proximity", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Proximity); }
		}

		internal Proximity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common']/class[@name='SyvezaSDK']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/SyvezaSDK", DoNotGenerateAcw=true)]
	public sealed partial class SyvezaSDK : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/SyvezaSDK", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SyvezaSDK); }
		}

		internal SyvezaSDK (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_initialize_Ljava_lang_String_;
		[Register ("initialize", "(Ljava/lang/String;)V", "")]
		public static unsafe void Initialize (string p0)
		{
			if (id_initialize_Ljava_lang_String_ == IntPtr.Zero)
				id_initialize_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "initialize", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_initialize_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}

}
