// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Response.Paginated {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.response.paginated']/class[@name='Configs']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/response/paginated/Configs", DoNotGenerateAcw=true)]
	public sealed partial class Configs : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/response/paginated/Configs", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Configs); }
		}

		internal Configs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getConfigsList;
		public unsafe System.Collections.IList ConfigsList {
			// Metadata.xml XPath method reference: getter getConfigsList
			[Register ("getConfigsList", "()Ljava/util/List;", "")]
			get {
				if (id_getConfigsList == IntPtr.Zero)
					id_getConfigsList = JNIEnv.GetMethodID (class_ref, "getConfigsList", "()Ljava/util/List;");
				try {
					return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getConfigsList), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}

}
