// Stand-in for ZXing.Mobile.MobileBarcodeScanner of the ZXing.Net.Mobile package (not served here).
// There is no camera: a scan reads the barcode text from the setting FENTERIO_SCAN_TEXT (an
// environment variable); without it the scan ends as if the user had cancelled it.
using System;
using System.Threading.Tasks;
using ZXing;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public const string ScanTextSetting = "FENTERIO_SCAN_TEXT";

        public string TopText { get; set; }
        public string BottomText { get; set; }
        public string CancelButtonText { get; set; }

        /// <summary>
        /// Called by the Android head with its application before a scan. Nothing needs it here;
        /// it is taken as object so the shared app needs no Android types.
        /// </summary>
        public static void Initialize(object application)
        {
        }

        /// <summary>
        /// Scans one barcode: a QR code holding the setting's text, or null (cancelled) when the
        /// setting is empty.
        /// </summary>
        public Task<Result> Scan()
        {
            string text = Environment.GetEnvironmentVariable(ScanTextSetting);
            if (string.IsNullOrEmpty(text))
                return Task.FromResult<Result>(null);

            return Task.FromResult(new Result(text, null, null, BarcodeFormat.QR_CODE));
        }
    }
}
