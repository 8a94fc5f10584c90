/*
 * Declares an awaitable call that turns text content into a QR code image.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CommonUI.Interface
{
    public interface IQRCodeGen
    {
        Task<ImageSource> GenerateQRCode(string QRCodeContent);
    }
}
