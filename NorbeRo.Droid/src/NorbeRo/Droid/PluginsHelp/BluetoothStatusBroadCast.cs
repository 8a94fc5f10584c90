/*
 * Reacts only to the Bluetooth adapter switching on. It then re-enables beacon scanning in
 * GeofenceService when the SB preference is "1", and logs the event either way. Other actions and
 * states are ignored, and any exception is reported through Tools.PostError.
 */
using System;
using Android.Content;
using Android.OS;
using Android.App;
using Android.Bluetooth.LE;
using Android.Preferences;
using Android.Util;
using NorbeRo.Droid.PluginsHelp;
using Com.Syveza.Sdk.Android.Common.Profile;
using FenteRio;
using FenteRio.DataAccess;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Android.Bluetooth;
using Java.Interop;

namespace NorbeRo.Droid.PluginsHelp
{
    [BroadcastReceiver(Exported = true)]
    class BluetoothStatusBroadCast : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            string action = intent.Action;
            try
            {
                if (BluetoothAdapter.ActionStateChanged.Equals(action))
                {
                    // A missing state extra reads as -1, which never matches State.On.
                    if (intent.GetIntExtra(BluetoothAdapter.ExtraState, -1) == (int)State.On)
                    {
                        ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
                        var edit = prefs.Edit();
                        // The default " " keeps a missing SB key from matching "1".
                        if (prefs.GetString("SB", " ").CompareTo("1") == 0)
                        {
                            GeofenceService.SetBeaconScan(true);
                        }

                        GeofenceService.SaveTextAsync("LogFile", "BeaconScan on");
                    }
                }
            }
            catch (Exception e)
            {
                Tools.PostError(e, "");
            }
        }
    }
}
