/*
 * Event data holding the Java object delivered by a successful read, fixed at construction and
 * exposed read-only through P0.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	public class ReadSuccessEventArgs : global::System.EventArgs
	{

		public ReadSuccessEventArgs (global::Java.Lang.Object p0)
		{
			this.p0 = p0;
		}

		private global::Java.Lang.Object p0;
		public global::Java.Lang.Object P0 {
			get { return p0; }
		}
	}
}
