/*
 * Carries the ErrorCause of a failed read as event data; it is set once in the constructor and
 * exposed read-only through P0.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	public class ReadFailureEventArgs : global::System.EventArgs
	{

		public ReadFailureEventArgs (global::Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0)
		{
			this.p0 = p0;
		}

		private global::Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0;
		public global::Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause P0 {
			get { return p0; }
		}
	}
}
