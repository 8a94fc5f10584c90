using Android.Runtime;
using Java.Lang;
using System;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='ReadListener']"
	[Register ("com/syveza/sdk/android/ble/connection/ReadListener", "", "Com.Syveza.Sdk.Android.Ble.Connection.IReadListenerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IReadListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='ReadListener']/method[@name='onReadFailure' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.ble.connection.ErrorCause']]"
		[Register ("onReadFailure", "(Lcom/syveza/sdk/android/ble/connection/ErrorCause;)V", "GetOnReadFailure_Lcom_obrario_android_ble_connection_ErrorCause_Handler:Com.Syveza.Sdk.Android.Ble.Connection.IReadListenerInvoker, ObraRio")]
		void OnReadFailure (global::Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='ReadListener']/method[@name='onReadSuccess' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("onReadSuccess", "(Ljava/lang/Object;)V", "GetOnReadSuccess_Ljava_lang_Object_Handler:Com.Syveza.Sdk.Android.Ble.Connection.IReadListenerInvoker, ObraRio")]
		void OnReadSuccess (global::Java.Lang.Object p0);

	}
}
