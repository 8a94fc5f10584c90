/*
 * Renders a string as a 400×400 black-on-white QR code bitmap with ZXing and wraps it as a
 * Xamarin.Forms ImageSource. GenerateQRCode builds the writer and passes the bitmap to
 * ConvertBitmapToImage, which only encodes it when the image is loaded. The most recent bitmap and
 * image source stay in the two fields.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Xamarin.Forms;
using ZXing;
using ZXing.Common;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.QRCodeGen))]

namespace NorbeRo.Droid.Interface
{
    public class QRCodeGen : CommonUI.Interface.IQRCodeGen
    {
        Bitmap bMapImage;
        ImageSource imgsrc;
        public async Task<ImageSource> GenerateQRCode(string QRCodeContent)
        {
            var writer = new ZXing.Mobile.BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Renderer = new ZXing.Mobile.BitmapRenderer
                {
                    Background = Android.Graphics.Color.White,
                    Foreground = Android.Graphics.Color.Black
                },
                Options = new EncodingOptions
                {
                    Height = 400,
                    Width = 400,
                    Margin = 10,
                    PureBarcode = true
                },
            };

            bMapImage = writer.Write(QRCodeContent);
            imgsrc = ConvertBitmapToImage(bMapImage);

            return imgsrc;
        }

        public ImageSource ConvertBitmapToImage(Bitmap bMapTemp)
        {
            Func<Stream> image =  (() =>
            {
                MemoryStream outStream = null;

                outStream = new MemoryStream();
                // The stream factory re-encodes the bitmap as JPEG at quality 100 each time Forms
                // asks for a stream. Rewinding to position 0 is required because Compress leaves
                // the position at the end, and a reader starting there would get no bytes.
                bMapTemp.Compress(Bitmap.CompressFormat.Jpeg, 100, outStream);
                outStream.Seek(0, SeekOrigin.Begin);

                return outStream;
            });

            return ImageSource.FromStream(image);
        }
    }
}
