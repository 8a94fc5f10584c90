/*
 * Concrete subclass so that an existing Java SimpleSecureProfileListener can be wrapped even
 * though the managed type is abstract; it reports itself as ThresholdType.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple
{
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/SimpleSecureProfileListener", DoNotGenerateAcw=true)]
	internal class SimpleSecureProfileListenerInvoker : SimpleSecureProfileListener {

		public SimpleSecureProfileListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleSecureProfileListenerInvoker); }
		}
	}
}
