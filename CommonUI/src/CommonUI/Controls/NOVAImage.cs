using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Image.
    /// </summary>
    public class NOVAImage : Image
    {
    }
}
