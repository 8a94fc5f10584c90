// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud']/class[@name='SyvezaCloudFactory']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/SyvezaCloudFactory", DoNotGenerateAcw=true)]
	public sealed partial class SyvezaCloudFactory : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/SyvezaCloudFactory", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SyvezaCloudFactory); }
		}

		internal SyvezaCloudFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_create_Ljava_lang_String_;
		[Register ("create", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/SyvezaCloud;", "")]
		public static unsafe global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud Create (string p0)
		{
			if (id_create_Ljava_lang_String_ == IntPtr.Zero)
				id_create_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "create", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/SyvezaCloud;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud> (JNIEnv.CallStaticObjectMethod  (class_ref, id_create_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}

}
