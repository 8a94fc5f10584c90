/*
 * Reacts to the Bluetooth adapter turning on. When the stored SB preference is "1", it enables
 * beacon scanning through GeofenceService, and it logs the event in either case. Other actions and
 * other adapter states are ignored, and exceptions go to Tool.PostError.
 */
using System;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Preferences;
namespace FenteRio.Droid.PluginsHelp
{
    [BroadcastReceiver]
    class BluetoothStatusBroadCast : BroadcastReceiver
    {
        override public void OnReceive(Context context, Intent intent)
        {
            string action = intent.Action;
            try
            {
                if (BluetoothAdapter.ActionStateChanged.Equals(action))
                {
                    // The value is -1 when the extra is missing, and -1 never equals State.On.
                    int state = intent.GetIntExtra(BluetoothAdapter.ExtraState, -1);
                    if (state == (int)State.On)
                    {
                        //---as BluetoothAdapter is ON, start Beacon Power ON scan---
                        ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
                        ISharedPreferencesEditor editor = prefs.Edit();

                        // The default " " for a missing key never compares equal to "1", so a
                        // missing key does not enable scanning.
                        string BluetoothService_Enable = prefs.GetString("SB", " ");
                        if (BluetoothService_Enable.CompareTo("1") == 0)
                        {
                            GeofenceService.SetBeaconScan(true);
                        }
                        GeofenceService.SaveTextAsync("LogFile", "BeaconScan on");
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }
    }
}
