/*
 * Concrete subclass that wraps an existing Java SimpleScanStatusListener; because its
 * ThresholdType is itself, the On... methods use plain virtual Java calls for it.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple
{
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleScanStatusListener", DoNotGenerateAcw=true)]
	internal class SimpleScanStatusListenerInvoker : SimpleScanStatusListener {

		public SimpleScanStatusListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleScanStatusListenerInvoker); }
		}
	}
}
