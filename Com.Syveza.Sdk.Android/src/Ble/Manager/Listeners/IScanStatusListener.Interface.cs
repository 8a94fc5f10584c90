/*
 * Declares callbacks that report the state of scanning. There are callbacks for a monitoring cycle
 * starting and stopping, for a scan starting and stopping, and for a scan error. All take no
 * arguments except the error callback, and each returns void.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
	/// <summary>
	/// Binds to Java ScanStatusListener through IScanStatusListenerInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/ScanStatusListener", "", "Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListenerInvoker")]
	public interface IScanStatusListener : global::Android.Runtime.IJavaObject
	{

		/// <summary>
		/// The ()V descriptor means no arguments and no return value.
		/// </summary>
		[global::Android.Runtime.Register ("onMonitoringCycleStart", "()V", "GetOnMonitoringCycleStartHandler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListenerInvoker, ObraRio")]
		void OnMonitoringCycleStart ();

		/// <summary>
		/// Also no arguments and no return value.
		/// </summary>
		[global::Android.Runtime.Register ("onMonitoringCycleStop", "()V", "GetOnMonitoringCycleStopHandler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListenerInvoker, ObraRio")]
		void OnMonitoringCycleStop ();

		/// <summary>
		/// The C# name OnScanErrorOccurred differs from the Java name onScanError; the binding
		/// follows the Register string, so renaming the C# method does not change which Java method
		/// it maps to.
		/// </summary>
		[global::Android.Runtime.Register ("onScanError", "(Lcom/syveza/sdk/android/ble/exception/ScanError;)V", "GetOnScanErrorOccurred_Lcom_obrario_android_ble_exception_ScanError_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListenerInvoker, ObraRio")]
		void OnScanErrorOccurred (Com.Syveza.Sdk.Android.Ble.Exception.ScanError p0);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[global::Android.Runtime.Register ("onScanStart", "()V", "GetOnScanStartHandler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListenerInvoker, ObraRio")]
		void OnScanStart ();

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[global::Android.Runtime.Register ("onScanStop", "()V", "GetOnScanStopHandler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.IScanStatusListenerInvoker, ObraRio")]
		void OnScanStop ();

	}
}
