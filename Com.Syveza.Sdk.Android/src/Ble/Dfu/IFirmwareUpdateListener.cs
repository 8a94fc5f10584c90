/*
 * Receives firmware update events from Java: a start signal, progress as an int plus a string, a
 * finish that carries a long, and errors as SyvezaDfuException.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Dfu
{
	[Register ("com/syveza/sdk/android/ble/dfu/FirmwareUpdateListener", "", "Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListenerInvoker")]
	public interface IFirmwareUpdateListener : IJavaObject, IDisposable {

		[Register ("onError", "(Lcom/syveza/sdk/android/ble/exception/SyvezaDfuException;)V", "GetOnError_Lcom_obrario_android_ble_exception_SyvezaDfuException_Handler:Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListenerInvoker, ObraRio")]
		void OnError (Com.Syveza.Sdk.Android.Ble.Exception.SyvezaDfuException p0);

		/// <summary>
		/// J in the descriptor is a Java long, bound to a C# long.
		/// </summary>
		[Register ("onFinished", "(J)V", "GetOnFinished_JHandler:Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListenerInvoker, ObraRio")]
		void OnFinished (long p0);

		[Register ("onProgress", "(ILjava/lang/String;)V", "GetOnProgress_ILjava_lang_String_Handler:Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListenerInvoker, ObraRio")]
		void OnProgress (int p0, string p1);

		[Register ("onStarted", "()V", "GetOnStartedHandler:Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListenerInvoker, ObraRio")]
		void OnStarted ();

	}
}
