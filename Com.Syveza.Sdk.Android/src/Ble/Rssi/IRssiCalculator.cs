/*
 * Binds a Java RSSI calculator that turns two ints into one int and can be cleared.
 */
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Rssi
{
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/rssi/RssiCalculator", "", "Com.Syveza.Sdk.Android.Ble.Rssi.IRssiCalculatorInvoker")]
	public interface IRssiCalculator : global::Android.Runtime.IJavaObject
	{
		[global::Android.Runtime.Register ("calculateRssi", "(II)I", "GetCalculateRssi_IIHandler:Com.Syveza.Sdk.Android.Ble.Rssi.IRssiCalculatorInvoker, ObraRio")]
		int CalculateRssi (int p0, int p1);

		/// <summary>
		/// Both Clear overloads map to the same Java name, clear; the JNI descriptor, ()V here and
		/// (I)V below, selects the overload.
		/// </summary>
		[global::Android.Runtime.Register ("clear", "()V", "GetClearHandler:Com.Syveza.Sdk.Android.Ble.Rssi.IRssiCalculatorInvoker, ObraRio")]
		void Clear ();

		[global::Android.Runtime.Register ("clear", "(I)V", "GetClear_IHandler:Com.Syveza.Sdk.Android.Ble.Rssi.IRssiCalculatorInvoker, ObraRio")]
		void Clear (int p0);
	}
}
