// Members of SimpleScanStatusListener that its other piece lacks, in the binding generator's form (the handlers they name are in SimpleScanStatusListener.cs).
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple {

	partial class SimpleScanStatusListener {
		/// <summary>
		/// Binds to the Java method onScanError even though the managed name is
		/// OnScanErrorOccurred. The JNI lookups below must keep the name "onScanError" or the
		/// method ID will not resolve.
		/// </summary>
		[Register ("onScanError", "(Lcom/syveza/sdk/android/ble/exception/ScanError;)V", "GetOnScanErrorOccurred_Lcom_obrario_android_ble_exception_ScanError_Handler")]
		public virtual unsafe void OnScanErrorOccurred (Com.Syveza.Sdk.Android.Ble.Exception.ScanError p0)
		{
			if (id_onScanError_Lcom_obrario_android_ble_exception_ScanError_ == IntPtr.Zero)
				id_onScanError_Lcom_obrario_android_ble_exception_ScanError_ = JNIEnv.GetMethodID (class_ref, "onScanError", "(Lcom/syveza/sdk/android/ble/exception/ScanError;)V");
			try {
				// One argument slot, matching the single ScanError parameter in the signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Instances of exactly this type call Java virtually, while managed subclasses
				// call the Java class's own implementation nonvirtually.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onScanError_Lcom_obrario_android_ble_exception_ScanError_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScanError", "(Lcom/syveza/sdk/android/ble/exception/ScanError;)V"), __args);
			} finally {
			}
		}
	}
}
