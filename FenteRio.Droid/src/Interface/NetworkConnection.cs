/*
 * Tracks network connectivity for shared code. CheckNetworkConnection refreshes IsConnected from
 * the active network, and IsNetworkChanged compares the current Wi-Fi or mobile link with the
 * state kept in a static NetworkConnectionType. ResetIPAddress compares two DNS lookups for a
 * server taken from a ping address. Because the tracked state is static, every instance shares it,
 * and IsNetworkChanged only means something when it is called repeatedly over time. Failures go to
 * Tool.PostError and are answered with false.
 */
using Android.Content;
using Android.Net;
using FenteRio.DataAccess;
using System;
using System.Net;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.NetworkConnection_Android))]

namespace FenteRio.Droid.Interface
{

    public class NetworkConnection_Android : INetworkConnection
    {
        /// <summary>
        /// Holds what the previous IsNetworkChanged call saw; shared by all instances.
        /// </summary>
        static NetworkConnectionType networkConnType = new NetworkConnectionType();

        #region INetworkConnection implementation


        public void CheckNetworkConnection()
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)Android.App.Application.Context.GetSystemService(Context.ConnectivityService);
            NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
            // A link that is still connecting also counts, and no active network at all gives
            // false.
            if ((activeConnection != null) && activeConnection.IsConnectedOrConnecting)
            {
                IsConnected = true;
            }
            else
            {
                IsConnected = false;
            }
        }
        /// <summary>
        /// Returns true when the link type switched since the last call, or when Wi-Fi stays up but
        /// the first host address changed. Example with no address stored yet: mobile then Wi-Fi
        /// gives true as the Wifi flag is set. The next Wi-Fi call records the address and gives
        /// false, and a later call on a new address gives true. With neither link connected nothing
        /// is updated and the result is false.
        /// </summary>
        public bool IsNetworkChanged()
        {
            bool bResult = false;
            try
            {
                if (MainActivity.ActiveConnection.GetNetworkInfo(ConnectivityType.Wifi).IsConnected)
                {
                    if (!networkConnType.Wifi)
                    {
                        networkConnType.Wifi = true;
                        bResult = true;
                    }
                    else
                    {
                        // The first address longer than 4 characters is stored when none is held yet,
                        // and compared with the stored one afterwards.
                        {
                            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
                            {
                                if (address.ToString().Length > 4)
                                {
                                    if (address.ToString() != networkConnType.IPAddress)//---20180516 Same Wifi,But Another AP IPAddress
                                    {
                                        // A change counts only if an address of more than 4
                                        // characters was already stored, so the first recorded
                                        // address reports false.
                                        bResult = networkConnType.IPAddress.Length > 4;
                                        networkConnType.IPAddress = address.ToString();
                                        break;
                                    }
                                    else
                                        break;
                                }
                            }
                        }
                    }
                    // Clearing the other link's flag makes a later switch back to it report a
                    // change.
                    networkConnType.Mobile = false;
                }
                else if (MainActivity.ActiveConnection.GetNetworkInfo(ConnectivityType.Mobile).IsConnected)
                {
                    if (!networkConnType.Mobile)
                    {
                        networkConnType.Mobile = true;
                        bResult = true;
                    }
                    networkConnType.Wifi = false;
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }

            return bResult;
        }

        public bool IsConnected { get; set; }

        /// <summary>
        /// Returns true only when the device is connected and the first address resolved for the
        /// server name differs from the first address resolved for the ping request's host; any
        /// exception returns false.
        /// </summary>
        public bool ResetIPAddress(string pingUri)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(pingUri + "/");
                sb.Append("ping.html");

                HttpWebRequest pingRequest = (HttpWebRequest)WebRequest.Create(new System.Uri(sb.ToString().Trim()));
                ServicePoint sp = pingRequest.ServicePoint;
                IPHostEntry ipHostInfo = Dns.GetHostEntry(pingRequest.Host);

                if (pingUri.Contains('/'))
                {
                    string[] sUrl = pingUri.Split('/');
                    string serverName = "";
                    if (pingUri.Contains("//"))
                    {
                        serverName = sUrl[2];
                    }
                    else
                    {
                        serverName = sUrl[0];
                    }
                    // IsConnected is refreshed first, so a disconnected device returns false
                    // without resolving the server name.
                    this.CheckNetworkConnection();
                    if (this.IsConnected)
                    {
                        IPAddress[] ipArr = Dns.GetHostAddresses(serverName);
                        if (ipArr[0].ToString().Trim() != ipHostInfo.AddressList[0].ToString().Trim())
                        {
                            ipHostInfo.AddressList = new IPAddress[]
                            {
                                ipArr[0]
                            };
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
                return false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Mobile and Wifi flag the last link type seen, and IPAddress holds the last Wi-Fi host
    /// address recorded.
    /// </summary>
    public class NetworkConnectionType
    {
        public bool Mobile = false;
        public bool Wifi = false;
        public string IPAddress = "";
    }
}
