/*
 * Two event-argument classes each hold one namespace object, given to the constructor and exposed
 * read-only as P0, so a listener callback's argument can reach .NET event handlers.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners {

	public class NamespaceAbandonedEventArgs : EventArgs
	{
		public NamespaceAbandonedEventArgs (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
		{
			this.p0 = p0;
		}
		
		/// <summary>
		/// Set only by the constructor, so P0 never changes afterwards.
		/// </summary>
		Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0;
		public Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace P0 {
			get { return p0; }
		}
	}
	
	public class NamespaceEnteredEventArgs : EventArgs
	{
		public NamespaceEnteredEventArgs (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
		{
			this.p0 = p0;
		}
		
		Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0;
		public Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace P0 {
			get { return p0; }
		}
	}
	
}
