/*
 * Pair of callbacks Java invokes after a GATT descriptor write. Each passes the Android
 * BluetoothGattDescriptor that succeeded or failed, so the implementer can tell which descriptor a
 * result belongs to.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	[Register ("com/syveza/sdk/android/ble/connection/WriteDescriptorListener", "", "Com.Syveza.Sdk.Android.Ble.Connection.IWriteDescriptorListenerInvoker")]
	public interface IWriteDescriptorListener : IJavaObject, IDisposable {

		/// <summary>
		/// The global:: prefix stops Android.Bluetooth from resolving to a nested Android namespace
		/// under Com.Syveza.Sdk.Android, which would otherwise win inside this namespace.
		/// </summary>
		[Register ("onDescriptorWriteFailure", "(Landroid/bluetooth/BluetoothGattDescriptor;)V", "GetOnDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_Handler:Com.Syveza.Sdk.Android.Ble.Connection.IWriteDescriptorListenerInvoker, ObraRio")]
		void OnDescriptorWriteFailure (global::Android.Bluetooth.BluetoothGattDescriptor p0);

		[Register ("onDescriptorWriteSuccess", "(Landroid/bluetooth/BluetoothGattDescriptor;)V", "GetOnDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_Handler:Com.Syveza.Sdk.Android.Ble.Connection.IWriteDescriptorListenerInvoker, ObraRio")]
		void OnDescriptorWriteSuccess (global::Android.Bluetooth.BluetoothGattDescriptor p0);

	}
}
