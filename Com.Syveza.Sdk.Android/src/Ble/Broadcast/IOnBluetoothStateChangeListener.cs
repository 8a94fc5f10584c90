// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Broadcast {

	[Register ("com/syveza/sdk/android/ble/broadcast/OnBluetoothStateChangeListener", "", "Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListenerInvoker")]
	public partial interface IOnBluetoothStateChangeListener : IJavaObject {

		[Register ("onBluetoothConnected", "()V", "GetOnBluetoothConnectedHandler:Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListenerInvoker, ObraRio")]
		void OnBluetoothConnected ();

		[Register ("onBluetoothConnecting", "()V", "GetOnBluetoothConnectingHandler:Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListenerInvoker, ObraRio")]
		void OnBluetoothConnecting ();

		[Register ("onBluetoothDisconnected", "()V", "GetOnBluetoothDisconnectedHandler:Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListenerInvoker, ObraRio")]
		void OnBluetoothDisconnected ();

		[Register ("onBluetoothDisconnecting", "()V", "GetOnBluetoothDisconnectingHandler:Com.Syveza.Sdk.Android.Ble.Broadcast.IOnBluetoothStateChangeListenerInvoker, ObraRio")]
		void OnBluetoothDisconnecting ();
	}

}
