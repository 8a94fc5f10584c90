/*
 * Gives the shared code the device's network state through INetworkConnection.
 * CheckNetworkConnection reads the active network into IsConnected. IsNetworkChanged compares the
 * current Wi-Fi or mobile link with a static snapshot and updates that snapshot as it goes.
 * ResetIPAddress resolves a ping host and compares its addresses. It calls CheckNetworkConnection
 * itself, so IsConnected is fresh before it is read.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using CommonUI.Interface;
using FenteRio.DataAccess;

using System.Net.Sockets;
using System.Net;

using Android.Net;
using Android.Telephony;
using Java.Net;
using System.Net.NetworkInformation;
using Android.Text.Method;
[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.NetworkConnection_Android))]

namespace NorbeRo.Droid.Interface
{
    /// <summary>
    /// Snapshot of the last link seen. Each branch of IsNetworkChanged sets one flag and clears the
    /// other, so after a call at most one of them is true.
    /// </summary>
    public class NetworkConnectionType
    {
        public Boolean Mobile = false;
        public Boolean Wifi = false;
        public String IPAddress = "";
    }

    public class NetworkConnection_Android : INetworkConnection
    {
        /// <summary>
        /// Holds its default false until CheckNetworkConnection runs, and it is not refreshed on
        /// its own.
        /// </summary>
        public Boolean IsConnected { get; set; }
        /// <summary>
        /// Static so the last seen connection state is shared by all instances, and changes are
        /// detected across calls.
        /// </summary>
        private static NetworkConnectionType networkConnType = new NetworkConnectionType();
        #region INetworkConnection Members

        public void CheckNetworkConnection()
        {
            var cm = (ConnectivityManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.ConnectivityService);
            // ActiveNetworkInfo is null when no network is active, which counts as disconnected. A
            // link that is still connecting counts as connected.
            var activeConnection = cm.ActiveNetworkInfo;
            if (activeConnection != null && activeConnection.IsConnectedOrConnecting)
            {
                IsConnected = true;
            }
            else
            {
                IsConnected = false;
            }
        }

        /// <summary>
        /// Returns true once for each switch of link type. For example, the first call on Wi-Fi
        /// sets Wifi and returns true, and the next call on Wi-Fi returns false. A later call on
        /// mobile returns true and clears Wifi. With neither link up, the snapshot is left as it is
        /// and false is returned.
        /// </summary>
        public bool IsNetworkChanged()
        {
            bool isChanged = false;
            try
            {
                // Wi-Fi has priority over mobile. Switching between the two counts as a change,
                // and on unchanged Wi-Fi the host's IP is compared instead.
                if (MainActivity.ActiveConnection.GetNetworkInfo(ConnectivityType.Wifi).IsConnected)
                {
                    if (networkConnType.Wifi == false)
                    {
                        networkConnType.Wifi = true;
                        isChanged = true;
                    }
                    else
                    {
                        // IPAddress is never set before this check, so it stays empty and the
                        // comparison branch is skipped until something else fills it.
                        if (networkConnType.IPAddress.Length > 4)
                        {
                            foreach (var myIP in Dns.GetHostAddresses(Dns.GetHostName()))
                            {
                                // Only the first address longer than 4 characters is compared.
                                if (myIP.ToString().Length > 4)
                                {
                                    if (myIP.ToString() == networkConnType.IPAddress)
                                        break;
                                    else
                                    {
                                        networkConnType.IPAddress = myIP.ToString();
                                        isChanged = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    networkConnType.Mobile = false;
                }
                else if (MainActivity.ActiveConnection.GetNetworkInfo(ConnectivityType.Mobile).IsConnected)
                {
                    if (networkConnType.Mobile == false)
                    {
                        networkConnType.Mobile = true;
                        isChanged = true;
                    }
                    networkConnType.Wifi = false;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
            return isChanged;
        }

        public Boolean ResetIPAddress(String pingUri)
        {
            try
            {
                System.String sz = "";
                System.Text.StringBuilder webAddress = new System.Text.StringBuilder();
                webAddress.Append(pingUri + "/");
                webAddress.Append("ping.html");
                sz = webAddress.ToString().Trim();
                // Creating the request only parses the URL and sends nothing. Its Host is then
                // resolved through DNS, and a bad URI or a failed lookup lands in the catch.
                System.Net.HttpWebRequest varHttpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new System.Uri(sz));
                var varServicePoint = varHttpWebRequest.ServicePoint;
                System.Net.IPHostEntry IPHostEntryObject = Dns.GetHostEntry(varHttpWebRequest.Host);
                if (pingUri.Contains("/"))
                {
                    String[] urlArray = pingUri.Split('/');
                    String pingHost = "";
                    if (pingUri.Contains("//"))
                        pingHost = urlArray[2];
                    else
                        pingHost = urlArray[0];
                    CheckNetworkConnection();
                    if (IsConnected)
                    {
                        // Resolved only while connected. With no connection, the method returns
                        // false without this lookup.
                        IPAddress[] IPAddresses = System.Net.Dns.GetHostAddresses(pingHost);
                        // True only when the first DNS result for the ping host differs from the
                        // first address resolved for the request URL. Assigning AddressList
                        // changes only this local entry.
                        if (IPAddresses[0].ToString().Trim() != IPHostEntryObject.AddressList[0].ToString().Trim())
                        {
                            IPHostEntryObject.AddressList = new IPAddress[] { IPAddresses[0] };
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
               // Any failure, such as an unresolvable host or an empty address list, is reported
               // and gives false, the same result as for matching addresses.
               Tools.PostError(ex, "");
                return false;
            }
        }
        #endregion
    }
}
