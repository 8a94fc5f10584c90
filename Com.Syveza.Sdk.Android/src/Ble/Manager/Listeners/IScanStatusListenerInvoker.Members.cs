// Members of IScanStatusListenerInvoker that its other piece lacks, in the binding generator's form (the handlers they name are in IScanStatusListener.cs).
using System;
using Android.Runtime;
using Java.Interop;
using Com.Syveza.Sdk.Android.Ble.Exception;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners {

	partial class IScanStatusListenerInvoker {
		public unsafe void OnScanErrorOccurred (Com.Syveza.Sdk.Android.Ble.Exception.ScanError p0)
		{
			if (id_onScanError_Lcom_obrario_android_ble_exception_ScanError_ == IntPtr.Zero)
				id_onScanError_Lcom_obrario_android_ble_exception_ScanError_ = JNIEnv.GetMethodID (class_ref, "onScanError", "(Lcom/syveza/sdk/android/ble/exception/ScanError;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onScanError_Lcom_obrario_android_ble_exception_ScanError_, __args);
			} finally {
			}
		}
	}
}
