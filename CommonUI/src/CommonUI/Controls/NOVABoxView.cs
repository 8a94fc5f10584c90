using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's BoxView.
    /// </summary>
    public class NOVABoxView : BoxView
    {
    }
}
