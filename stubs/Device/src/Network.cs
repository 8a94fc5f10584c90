// Part of the phone stand-in (stubs/Device): the phone's network turned off and on while the app
// runs (the `network` command). The Android stand-in's active network (ConnectivityManager, which
// the heads' INetworkConnection reads) and the Xamarin.Essentials stand-in's Connectivity
// (FENTERIO_NETWORK) follow it, CONNECTIVITY_CHANGE is broadcast as Android does, and while it is
// off the app's requests to its servers (the FENTERIO_SERVER_URI origin) fail as they would with
// no network: they are sent to a proxy nobody answers.
using System;
using System.Net;
using System.Net.Http;
using Android.Content;
using Android.StandIn;

namespace FenteRio.Device
{
	public static class Network
	{
		public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

		/// <summary>Sets the active network: on (wifi), off (none), wifi, mobile or none. False for another word.</summary>
		public static bool Set(string pState)
		{
			string cState = (pState ?? "").Trim().ToLowerInvariant();
			if (cState == "on")
				cState = "wifi";
			else if (cState == "off")
				cState = "none";
			if (cState != "wifi" && cState != "mobile" && cState != "none")
				return false;
			Install();
			Host.Network = cState;
			System.Environment.SetEnvironmentVariable("FENTERIO_NETWORK", cState);
			Host.SendBroadcast(new Intent(ConnectivityAction));
			return true;
		}

		/// <summary>
		/// Puts the phone's proxy in place, once, before the app sends its first request: a client's
		/// handler takes HttpClient.DefaultProxy then and keeps it (the data access keeps its clients).
		/// </summary>
		public static void Install()
		{
			if (!(HttpClient.DefaultProxy is NoNetworkProxy))
				HttpClient.DefaultProxy = new NoNetworkProxy(HttpClient.DefaultProxy);
		}

		/// <summary>
		/// The requests' proxy: with no network the app's servers are reached through a proxy at a
		/// closed port (the connection is refused); otherwise as before.
		/// </summary>
		sealed class NoNetworkProxy : IWebProxy
		{
			static readonly Uri Nowhere = new Uri("http://127.0.0.1:9");
			readonly IWebProxy _before;

			public NoNetworkProxy(IWebProxy pBefore) { _before = pBefore; }

			public ICredentials Credentials { get; set; }

			static bool Cut(Uri pUri)
			{
				if (Host.Network != "none")
					return false;
				string cServer = System.Environment.GetEnvironmentVariable("FENTERIO_SERVER_URI");
				Uri oServer;
				return string.IsNullOrWhiteSpace(cServer) || !Uri.TryCreate(cServer, UriKind.Absolute, out oServer)
					|| (oServer.Host == pUri.Host && oServer.Port == pUri.Port);
			}

			public Uri GetProxy(Uri destination) => Cut(destination) ? Nowhere : _before?.GetProxy(destination);

			public bool IsBypassed(Uri host) => !Cut(host) && (_before == null || _before.IsBypassed(host));
		}
	}
}
