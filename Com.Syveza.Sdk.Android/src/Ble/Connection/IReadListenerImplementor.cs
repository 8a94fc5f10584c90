/*
 * Turns Java read-listener callbacks into .NET event handler calls. The constructor creates the
 * Java peer object, and each callback raises its matching handler with the stored sender and the
 * Java argument wrapped in event args.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Syveza.Sdk.Android.Ble.Connection {
	[global::Android.Runtime.RegisterAttribute ("mono/com/syveza/sdk/android/ble/connection/ReadListenerImplementor")]
	internal sealed class IReadListenerImplementor : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener {

		private object sender;

		public EventHandler<ReadFailureEventArgs> OnReadFailureHandler;
		public EventHandler<ReadSuccessEventArgs> OnReadSuccessHandler;

		/// <summary>
		/// Peer creation is split in two steps, with the Java no-argument constructor signature
		/// "()V" given to both.
		/// </summary>
		public IReadListenerImplementor (object sender)
		: base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syveza/sdk/android/ble/connection/ReadListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnReadFailure (global::Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0)
		{
			// Reading the field once keeps a handler cleared after the null check from being
			// invoked as null.
			var handler = OnReadFailureHandler;
			if (handler != null)
				handler (this.sender, new ReadFailureEventArgs (p0));
		}

		public void OnReadSuccess (global::Java.Lang.Object p0)
		{
			var handler = OnReadSuccessHandler;
			if (handler != null)
				handler (this.sender, new ReadSuccessEventArgs (p0));
		}

		/// <summary>
		/// True only when both handler fields are null, meaning no subscriber remains on either
		/// callback.
		/// </summary>
		internal static bool __IsEmpty (IReadListenerImplementor value)
		{
			return value.OnReadFailureHandler == null && value.OnReadSuccessHandler == null;
		}
	}
}
