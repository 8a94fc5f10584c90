/*
 * Firmware update controller that is itself a listener. By extending the characteristic-change,
 * descriptor-write and write listener interfaces, it can be passed anywhere those listener types
 * are expected. It reports update events to the IFirmwareUpdateListener given to
 * SetFirmwareUpdateListener.
 */
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Connection;

namespace Com.Syveza.Sdk.Android.Ble.Dfu
{
	[Register ("com/syveza/sdk/android/ble/dfu/DfuController", "", "Com.Syveza.Sdk.Android.Ble.Dfu.IDfuControllerInvoker")]
	public interface IDfuController : IChangeCharacteristicListener, IWriteDescriptorListener, IWriteListener {

		[Register ("close", "()V", "GetCloseHandler:Com.Syveza.Sdk.Android.Ble.Dfu.IDfuControllerInvoker, ObraRio")]
		void Close ();
		[Register ("initialize", "()V", "GetInitializeHandler:Com.Syveza.Sdk.Android.Ble.Dfu.IDfuControllerInvoker, ObraRio")]
		void Initialize ();
		[Register ("setFirmwareUpdateListener", "(Lcom/syveza/sdk/android/ble/dfu/FirmwareUpdateListener;)V", "GetSetFirmwareUpdateListener_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_Handler:Com.Syveza.Sdk.Android.Ble.Dfu.IDfuControllerInvoker, ObraRio")]
		void SetFirmwareUpdateListener (Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p0);

	}
}
