using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's WebView; NorbeRo.Droid draws it with NOVAWebViewRenderer.
    /// </summary>
    public class NOVAWebView : WebView
    {
    }
}
