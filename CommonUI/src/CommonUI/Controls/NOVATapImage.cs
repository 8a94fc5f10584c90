using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// An image the heads make tappable (NOVATapImageRenderer).
    /// </summary>
    public class NOVATapImage : Image
    {
    }
}
