using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's ContentView.
    /// </summary>
    public class NOVAContentView : ContentView
    {
    }
}
