/*
 * Success-or-failure callback for a single write. Java reports failure with an ErrorCause and
 * success with a WriteResponse, which C# names WriteListenerWriteResponse for the nested Java
 * class WriteListener$WriteResponse.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	[Register ("com/syveza/sdk/android/ble/connection/WriteListener", "", "Com.Syveza.Sdk.Android.Ble.Connection.IWriteListenerInvoker")]
	public interface IWriteListener : IJavaObject, IDisposable {

		/// <summary>
		/// ErrorCause is a bound Java type, so the failure reason arrives as an object, not as the
		/// bare int code IWriteBatchListener receives.
		/// </summary>
		[Register ("onWriteFailure", "(Lcom/syveza/sdk/android/ble/connection/ErrorCause;)V", "GetOnWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_Handler:Com.Syveza.Sdk.Android.Ble.Connection.IWriteListenerInvoker, ObraRio")]
		void OnWriteFailure (Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0);

		[Register ("onWriteSuccess", "(Lcom/syveza/sdk/android/ble/connection/WriteListener$WriteResponse;)V", "GetOnWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_Handler:Com.Syveza.Sdk.Android.Ble.Connection.IWriteListenerInvoker, ObraRio")]
		void OnWriteSuccess (Com.Syveza.Sdk.Android.Ble.Connection.WriteListenerWriteResponse p0);

	}
}
