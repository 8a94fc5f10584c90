/*
 * Renders text as a QR code bitmap with ZXing and wraps it as a Xamarin.Forms ImageSource.
 * GenerateQRCode draws the bitmap, and ConvertBitmapToImage turns it into a stream-backed image.
 */
using Android.Graphics;
using CommonUI.Interface;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZXing.Mobile;
using ZXing.QrCode;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.QRCodeGen))]

namespace FenteRio.Droid.Interface
{
    public class QRCodeGen : IQRCodeGen
    {
        Bitmap bMapImage;
        ImageSource imgsrc;
        /// <summary>
        /// Contains no await, so it runs synchronously and returns a completed task; the last
        /// bitmap and image also stay in the two fields.
        /// </summary>
        public async Task<ImageSource> GenerateQRCode(string QRCodeContent)
        {
            BarcodeWriter barCodeWriter = new BarcodeWriter()
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Renderer = new BitmapRenderer
                {
                    Background = Android.Graphics.Color.White,
                    Foreground = Android.Graphics.Color.Black
                }
            };
            // Produces 400 by 400 pixels with a margin of 10; PureBarcode leaves out the readable
            // text under the code.
            barCodeWriter.Options.Height = 400;
            barCodeWriter.Options.Width = 400;
            barCodeWriter.Options.Margin = 10;
            barCodeWriter.Options.PureBarcode = true;
            bMapImage = barCodeWriter.Write(QRCodeContent);

            imgsrc = ConvertBitmapToImage(bMapImage);

            return imgsrc;
        }

        public ImageSource ConvertBitmapToImage(Bitmap bMapTemp)
        {
            // The factory runs each time the image source opens its stream, giving a fresh JPEG at
            // quality 100; rewinding to 0 lets the reader start at the first byte.
            return ImageSource.FromStream(() =>
            {
                var stream = new System.IO.MemoryStream();
                bMapTemp.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                return stream;
            });
        }
    }
}
