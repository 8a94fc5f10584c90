// Members of IWriteDescriptorListenerInvoker that its other piece lacks, in the binding generator's form (the handlers they name are in ObraRio.cs).
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection {

	partial class IWriteDescriptorListenerInvoker {
		/// <summary>
		/// Calls onDescriptorWriteFailure on the wrapped Java object. The method ID is looked up on
		/// class_ref only while its field is still IntPtr.Zero, so later calls skip the JNI lookup.
		/// </summary>
		public unsafe void OnDescriptorWriteFailure (global::Android.Bluetooth.BluetoothGattDescriptor p0)
		{
			if (id_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_ == IntPtr.Zero)
				id_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_ = JNIEnv.GetMethodID (class_ref, "onDescriptorWriteFailure", "(Landroid/bluetooth/BluetoothGattDescriptor;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The descriptor crosses as its JNI handle inside the JValue, so Java receives a
				// reference to the same Java object.
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Success counterpart. It caches its own method ID and sends the descriptor the same way,
		/// so each callback keeps its own lookup state.
		/// </summary>
		public unsafe void OnDescriptorWriteSuccess (global::Android.Bluetooth.BluetoothGattDescriptor p0)
		{
			if (id_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_ == IntPtr.Zero)
				id_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_ = JNIEnv.GetMethodID (class_ref, "onDescriptorWriteSuccess", "(Landroid/bluetooth/BluetoothGattDescriptor;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_, __args);
			} finally {
			}
		}
	}
}
