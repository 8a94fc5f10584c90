// Members of WriteDescriptorListener1 that its other piece lacks, in the binding generator's form (the handlers they name are in ObraRio.cs).
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection {

	partial class WriteDescriptorListener1 {
		/// <summary>
		/// Register ties this method to the Java method onDescriptorWriteFailure and names the
		/// connector getter that is used when a .NET subclass overrides it. The body itself calls
		/// into Java.
		/// </summary>
		[Register ("onDescriptorWriteFailure", "(Landroid/bluetooth/BluetoothGattDescriptor;)V", "GetOnDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_Handler")]
		public virtual unsafe void OnDescriptorWriteFailure (global::Android.Bluetooth.BluetoothGattDescriptor p0)
		{
			if (id_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_ == IntPtr.Zero)
				id_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_ = JNIEnv.GetMethodID (class_ref, "onDescriptorWriteFailure", "(Landroid/bluetooth/BluetoothGattDescriptor;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// When this object is exactly the bound type, a virtual call is enough. For a .NET
				// subclass, a virtual Java call would reach the subclass's Java wrapper, which
				// forwards back into the .NET override, so a base call would loop. The nonvirtual
				// call on ThresholdClass runs the Java class's own implementation instead, and its
				// method ID is looked up on every such call rather than cached.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onDescriptorWriteFailure_Landroid_bluetooth_BluetoothGattDescriptor_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDescriptorWriteFailure", "(Landroid/bluetooth/BluetoothGattDescriptor;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Success counterpart. It uses the same two-way choice between a virtual call and a
		/// nonvirtual call on ThresholdClass.
		/// </summary>
		[Register ("onDescriptorWriteSuccess", "(Landroid/bluetooth/BluetoothGattDescriptor;)V", "GetOnDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_Handler")]
		public virtual unsafe void OnDescriptorWriteSuccess (global::Android.Bluetooth.BluetoothGattDescriptor p0)
		{
			if (id_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_ == IntPtr.Zero)
				id_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_ = JNIEnv.GetMethodID (class_ref, "onDescriptorWriteSuccess", "(Landroid/bluetooth/BluetoothGattDescriptor;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Exact type match: the cached ID from class_ref is used. A subclass instance
				// falls to the nonvirtual branch.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onDescriptorWriteSuccess_Landroid_bluetooth_BluetoothGattDescriptor_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDescriptorWriteSuccess", "(Landroid/bluetooth/BluetoothGattDescriptor;)V"), __args);
			} finally {
			}
		}
	}
}
