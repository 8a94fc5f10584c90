// Stand-in for ZXing.Mobile.BarcodeWriter of the ZXing.Net.Mobile package's Android part (not served
// here): a ZXing.Net writer whose output is an Android bitmap.
using Android.Graphics;

namespace ZXing.Mobile
{
    public class BarcodeWriter : BarcodeWriter<Bitmap>
    {
        public BarcodeWriter()
        {
            Renderer = new BitmapRenderer();
        }
    }
}
