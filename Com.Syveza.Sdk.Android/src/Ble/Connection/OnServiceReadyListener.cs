using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='OnServiceReadyListener']"
	[Register ("com/syveza/sdk/android/ble/connection/OnServiceReadyListener", "", "Com.Syveza.Sdk.Android.Ble.Connection.IOnServiceReadyListenerInvoker")]
	public interface IOnServiceReadyListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='OnServiceReadyListener']/method[@name='onServiceReady' and count(parameter)=0]"
		[Register ("onServiceReady", "()V", "GetOnServiceReadyHandler:Com.Syveza.Sdk.Android.Ble.Connection.IOnServiceReadyListenerInvoker, ObraRio")]
		void OnServiceReady ();

	}
}
