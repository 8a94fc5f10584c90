/*
 * Declares turning raw image bytes into a Xamarin.Forms ImageSource for display.
 */
using Xamarin.Forms;

namespace CommonUI.Interface
{
    public interface IImageProcess
    {
        ImageSource ConvertByteToImage(byte[] byteSource);
    }
}
