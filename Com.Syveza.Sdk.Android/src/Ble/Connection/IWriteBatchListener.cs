/*
 * Receives start, finish and error events for a batch of writes. JavaTypeParameters records that
 * the Java interface is generic in T, and because Java erases generics, the batch payloads arrive
 * as Java.Lang.Object and the implementer must cast them.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	[Register ("com/syveza/sdk/android/ble/connection/WriteBatchListener", "", "Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListenerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IWriteBatchListener : IJavaObject, IDisposable {

		// Java calls onErrorOccured with an int code, so the Java name in the first Register
		// argument, not the differing C# name, is the one that must match the Java interface.
		[Register ("onErrorOccured", "(I)V", "GetOnWriteBatchErrorOccurred_IHandler:Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListenerInvoker, ObraRio")]
		void OnWriteBatchErrorOccurred (int p0);

		[Register ("onWriteBatchFinish", "(Ljava/lang/Object;)V", "GetOnWriteBatchFinish_Ljava_lang_Object_Handler:Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListenerInvoker, ObraRio")]
		void OnWriteBatchFinish (Java.Lang.Object p0);

		[Register ("onWriteBatchStart", "(Ljava/lang/Object;)V", "GetOnWriteBatchStart_Ljava_lang_Object_Handler:Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListenerInvoker, ObraRio")]
		void OnWriteBatchStart (Java.Lang.Object p0);

		// Takes no arguments, unlike IWriteListener.OnWriteFailure, which receives an ErrorCause.
		[Register ("onWriteFailure", "()V", "GetOnWriteFailureHandler:Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListenerInvoker, ObraRio")]
		void OnWriteFailure ();

	}
}
