using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's StackLayout.
    /// </summary>
    public class NOVAStackLayout : StackLayout
    {
    }
}
