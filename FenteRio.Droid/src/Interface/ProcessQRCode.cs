/*
 * Prepares the ZXing mobile barcode scanner by initializing it with the main activity's
 * application.
 */
using CommonUI.Interface;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.ProcessQRCode))]

namespace FenteRio.Droid.Interface
{
    public class ProcessQRCode : IProcessQRCode
    {
        public void InitializingScanner()
        {
            ZXing.Mobile.MobileBarcodeScanner.Initialize(MainActivity.activity.Application);
        }
    }
}
