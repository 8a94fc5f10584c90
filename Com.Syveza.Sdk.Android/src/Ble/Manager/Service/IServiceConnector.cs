/*
 * Binds a Java service connector that connects, disconnects and reports whether it is connected.
 * Connect takes a ready listener, and the connection state can be read through IsConnected.
 */
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Service
{
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/service/ServiceConnector", "", "Com.Syveza.Sdk.Android.Ble.Manager.Service.IServiceConnectorInvoker")]
	public interface IServiceConnector : global::Android.Runtime.IJavaObject
	{
		/// <summary>
		/// Read-only; the getter maps to Java isConnected with a ()Z descriptor, which returns a
		/// boolean.
		/// </summary>
		bool IsConnected {
			[global::Android.Runtime.Register ("isConnected", "()Z", "GetIsConnectedHandler:Com.Syveza.Sdk.Android.Ble.Manager.Service.IServiceConnectorInvoker, ObraRio")]
			get;
		}

		/// <summary>
		/// p0 is an IOnServiceReadyListener, which the descriptor names as the Java
		/// OnServiceReadyListener type.
		/// </summary>
		[global::Android.Runtime.Register ("connect", "(Lcom/syveza/sdk/android/ble/connection/OnServiceReadyListener;)V", "GetConnect_Lcom_obrario_android_ble_connection_OnServiceReadyListener_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Service.IServiceConnectorInvoker, ObraRio")]
		void Connect (Com.Syveza.Sdk.Android.Ble.Connection.IOnServiceReadyListener p0);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[global::Android.Runtime.Register ("disconnect", "()V", "GetDisconnectHandler:Com.Syveza.Sdk.Android.Ble.Manager.Service.IServiceConnectorInvoker, ObraRio")]
		void Disconnect ();

	}
}
