using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's WebView; 003 draws it with NOVAWebViewRenderer.
    /// </summary>
    public class NOVAWebView : WebView
    {
    }
}
