/*
 * Receives Bluetooth LE scan results and parses iBeacon advertisements out of the raw scan record.
 * OnScanResult looks for the iBeacon prefix at start offsets 2 to 5. It then reads the 16-byte
 * proximity UUID and the two-byte major and minor values that follow the prefix.
 * OnBatchScanResults looks only at the first device of a non-empty batch.
 */
using System;
using System.Collections.Generic;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Com.Syveza.Sdk.Android.Common.Profile;
using FenteRio;
using FenteRio.DataAccess;
using Android.App;

namespace NorbeRo.Droid.PluginsHelp
{
    public class BluetoothScanCallBack : ScanCallback
    {

        public override void OnBatchScanResults(IList<ScanResult> results)
        {
            base.OnBatchScanResults(results);

            if (results != null && results.Count > 0)
            {
                var deviceFind = results[0].Device;
            }

        }
        public override void OnScanFailed([GeneratedEnum] ScanFailure errorCode)
        {
        }

        public override void OnScanResult([GeneratedEnum] ScanCallbackType callbackType, ScanResult result)
        {
            BluetoothDevice device = result.Device;
            var ParcelUUids = device.GetUuids();
            var deviceName = device.Name;
            byte[] scanRecordBytes = result.ScanRecord.GetBytes();

            // The prefix is tried at start offsets 2 through 5. If none matches, patternFound
            // stays false and nothing is parsed.
            int startByte = 2;
            bool patternFound = false;
            while (startByte <= 5)
            {
                if ((scanRecordBytes[startByte + 2] & 0xff) == 0x02 && //Identifies an iBeacon
                    (scanRecordBytes[startByte + 3] & 0xff) == 0x15)
                { //Identifies correct data length


                    patternFound = true;
                    break;
                }
                startByte++;
            }

            if (patternFound)
            {
                //Convert to hex String
                byte[] uuidBytes = new byte[16];
                // The UUID fills the 16 bytes at start+4 to start+19. Major and minor follow as
                // big-endian pairs at start+20 and start+22, so bytes 0x01 0x2C give 1*256+44 =
                // 300.
                System.Array.Copy(scanRecordBytes, startByte + 4, uuidBytes, 0, 16);
                String hexString = BitConverter.ToString(uuidBytes);

                //UUID detection
                string UUID = hexString.Replace("-", "");
                // BitConverter.ToString joins the bytes as dash-separated hex pairs. With the
                // dashes removed, the 32 hex digits are regrouped 8-4-4-4-12 into the usual UUID
                // text form.
                String UUIDDeviceFound = UUID.Substring(0, 8) + "-" +
                        UUID.Substring(8, 4) + "-" +
                        UUID.Substring(12, 4) + "-" +
                        UUID.Substring(16, 4) + "-" +
                        UUID.Substring(20, 12);


                //Major detection
                int major = (scanRecordBytes[startByte + 20] & 0xff) * 0x100 + (scanRecordBytes[startByte + 21] & 0xff);

                //Minor detection
                int minor = (scanRecordBytes[startByte + 22] & 0xff) * 0x100 + (scanRecordBytes[startByte + 23] & 0xff);
            }
        }
    }
}
