/*
 * Requests the file for a Firmware model and hands the result to an IFirmwareFileCallback instead
 * of returning it. Close is bound to Java close and takes no arguments.
 */
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Common.Model;

namespace Com.Syveza.Sdk.Android.Ble.Dfu.Firmwares
{
	[Register ("com/syveza/sdk/android/ble/dfu/firmwares/IFirmwareFilesManager", "", "Com.Syveza.Sdk.Android.Ble.Dfu.Firmwares.IFirmwareFilesManagerInvoker")]
	public interface IFirmwareFilesManager : IJavaObject, IDisposable {

		[Register ("close", "()V", "GetCloseHandler:Com.Syveza.Sdk.Android.Ble.Dfu.Firmwares.IFirmwareFilesManagerInvoker, ObraRio")]
		void Close ();
		/// <summary>
		/// Returns void, and the result reaches p1 through its OnFileAvailable or OnError method.
		/// </summary>
		[Register ("getFirmwareFile", "(Lcom/syveza/sdk/android/common/model/Firmware;Lcom/syveza/sdk/android/ble/dfu/firmwares/FirmwareFileCallback;)V", "GetGetFirmwareFile_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_ble_dfu_firmwares_FirmwareFileCallback_Handler:Com.Syveza.Sdk.Android.Ble.Dfu.Firmwares.IFirmwareFilesManagerInvoker, ObraRio")]
		void GetFirmwareFile (Firmware p0, Com.Syveza.Sdk.Android.Ble.Dfu.Firmwares.IFirmwareFileCallback p1);

	}
}
