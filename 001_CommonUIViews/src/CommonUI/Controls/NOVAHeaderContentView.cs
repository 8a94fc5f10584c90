using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// Container of a page header; 003 draws it with its own renderer.
    /// </summary>
    public class NOVAHeaderContentView : ContentView
    {
    }
}
