/*
 * Initializes the ZXing mobile barcode scanner with the Application of the shared MainActivity
 * instance, which must already be set.
 */
using CommonUI.Interface;
using CommonUI.Models;
using FenteRio;
using FenteRio.DataAccess;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.ProcessQRCode))]

namespace NorbeRo.Droid.Interface
{
    public class ProcessQRCode : IProcessQRCode
    {
		#region IProcessQRCode Members

		public void InitializingScanner()
		{
			ZXing.Mobile.MobileBarcodeScanner.Initialize(MainActivity.activity.Application);
		}

		#endregion

	}


 }
