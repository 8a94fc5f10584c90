/*
 * Delivers the result of a firmware file request made through
 * IFirmwareFilesManager.GetFirmwareFile, either as a Java.IO.File or as a SyvezaDfuException.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Dfu.Firmwares
{
	[Register ("com/syveza/sdk/android/ble/dfu/firmwares/FirmwareFileCallback", "", "Com.Syveza.Sdk.Android.Ble.Dfu.Firmwares.IFirmwareFileCallbackInvoker")]
	public interface IFirmwareFileCallback : IJavaObject, IDisposable {

		[Register ("onError", "(Lcom/syveza/sdk/android/ble/exception/SyvezaDfuException;)V", "GetOnError_Lcom_obrario_android_ble_exception_SyvezaDfuException_Handler:Com.Syveza.Sdk.Android.Ble.Dfu.Firmwares.IFirmwareFileCallbackInvoker, ObraRio")]
		void OnError (Com.Syveza.Sdk.Android.Ble.Exception.SyvezaDfuException p0);

		/// <summary>
		/// The file arrives as Java.IO.File, not a System.IO type, so its path and contents are
		/// reached through the Java API.
		/// </summary>
		[Register ("onFileAvailable", "(Ljava/io/File;)V", "GetOnFileAvailable_Ljava_io_File_Handler:Com.Syveza.Sdk.Android.Ble.Dfu.Firmwares.IFirmwareFileCallbackInvoker, ObraRio")]
		void OnFileAvailable (Java.IO.File p0);

	}
}
