/*
 * Concrete subclass that lets the runtime wrap an existing Java SimpleIBeaconListener even though
 * the managed type is abstract; it reports itself as ThresholdType.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple
{
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleIBeaconListener", DoNotGenerateAcw=true)]
	internal class SimpleIBeaconListenerInvoker : SimpleIBeaconListener {

		public SimpleIBeaconListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleIBeaconListenerInvoker); }
		}
	}
}
