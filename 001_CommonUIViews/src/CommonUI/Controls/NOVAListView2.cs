using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's ListView; 005 draws it with NOVAListViewRenderer.
    /// </summary>
    public class NOVAListView2 : ListView
    {
    }
}
