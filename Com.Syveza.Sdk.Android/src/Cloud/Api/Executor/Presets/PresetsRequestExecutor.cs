// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Presets {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.presets']/class[@name='PresetsRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/presets/PresetsRequestExecutor", DoNotGenerateAcw=true)]
	public partial class PresetsRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.PaginatedRequestExecutor {
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/presets/PresetsRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PresetsRequestExecutor); }
		}

		protected PresetsRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

}
