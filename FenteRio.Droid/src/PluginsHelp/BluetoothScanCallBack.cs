/*
 * Receives Bluetooth LE scan results. For each single result it looks for a beacon frame in the
 * raw advertisement bytes and parses its UUID, major and minor values from there. Batch results
 * only read the first device, and scan failures are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Util;


namespace FenteRio.Droid.PluginsHelp
{
    //BluetoothScanCallback call back OnScanResult
    public class BluetoothScanCallBack : ScanCallback
    {
        public override void OnBatchScanResults(IList<ScanResult> results)
        {
            base.OnBatchScanResults(results);
            if(results != null && results.Count > 0)
            {
                BluetoothDevice blueToothDevice = results[0].Device;
            }

        }

        public override void OnScanFailed([GeneratedEnum] ScanFailure errorCode)
        {
        }

        //BluetoothScanCallback call back OnScanResult
        public override void OnScanResult([GeneratedEnum] ScanCallbackType callbackType, ScanResult result)
        {
            // ScanRecord(null, mFlags=5, mAdvertiseFlags=5, mServiceUuids=null, mServiceSolicitationUuids=null, mManufacturerSpecificData={}, mServiceData={}, mTxPowerLevel=4, mDeviceName=null)

            BluetoothDevice device = result.Device;
            ParcelUuid[] deviceBuids = device.GetUuids();
            String deviceName = device.Name;
            byte[] scanByte = result.ScanRecord.GetBytes();

            int i = 2;
            bool ibeacon = false;

            // The marker bytes 0x02, 0x15 are searched at offsets 4 to 8 for start values i from 2
            // to 5. If none match, i ends at 6 and nothing is parsed. The record needs at least 9
            // bytes for this search.
            for (; i <= 5; i++)
            {
                if (((scanByte[i + 2] & 0xff) == 0x02) &&
                        ((scanByte[i + 3] & 0xff) == 0x15))
                {
                    ibeacon = true;
                    break;
                }
            }
            if (ibeacon)
            {
                byte[] uuidBytes = new byte[16];
                // The 16 bytes after the marker become 32 hex digits, split 8-4-4-4-12 into the
                // usual UUID text form.
                System.Array.Copy(scanByte, i + 4, uuidBytes, 0, 16);
                String hexString = System.BitConverter.ToString(uuidBytes);
                hexString = hexString.Replace("-", "");
                StringBuilder sb = new StringBuilder();
                sb.Append(hexString.Substring(0, 8));
                sb.Append("-");
                sb.Append(hexString.Substring(8, 4));
                sb.Append("-");
                sb.Append(hexString.Substring(12, 4));
                sb.Append("-");
                sb.Append(hexString.Substring(16, 4));
                sb.Append("-");
                sb.Append(hexString.Substring(20, 12));

                // Major and minor are big-endian 16-bit values from 0 to 65535; bytes 0x01 0x02
                // give 1 * 256 + 2 = 258. A match needs at least i + 24 bytes in the record.
                int major = (scanByte[i + 20] & 0xff) * 0x100 + (scanByte[i + 21] & 0xff);
                int minor = (scanByte[i + 22] & 0xff) * 0x100 + (scanByte[i + 23] & 0xff);
            }
        }
    }
}
