using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Security.Auth;
using Com.Syveza.Sdk.Android.Cloud;
using Com.Syveza.Sdk.Android.Common.Model;
using Com.Syveza.Sdk.Android.Common.Profile;
using Java.Lang;
using Java.Util;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaGatewayConnection']"
	[Register ("com/syveza/sdk/android/ble/connection/SyvezaGatewayConnection", "", "Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnectionInvoker")]
	public interface ISyvezaGatewayConnection : global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnection, global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaGatewayConnection']/method[@name='readNetworksCount' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.ble.connection.ReadListener']]"
		[Register ("readNetworksCount", "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V", "GetReadNetworksCount_Lcom_syveza_sdk_android_ble_connection_ReadListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnectionInvoker, ObraRio")]
		void ReadNetworksCount (global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaGatewayConnection']/method[@name='readSelectedNetwork' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.ble.connection.ReadListener']]"
		[Register ("readSelectedNetwork", "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V", "GetReadSelectedNetwork_Lcom_syveza_sdk_android_ble_connection_ReadListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnectionInvoker, ObraRio")]
		void ReadSelectedNetwork (global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaGatewayConnection']/method[@name='selectNetworkToRead' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("selectNetworkToRead", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetSelectNetworkToRead_ILcom_syveza_sdk_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaGatewayConnectionInvoker, ObraRio")]
		void SelectNetworkToRead (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

	}
}
