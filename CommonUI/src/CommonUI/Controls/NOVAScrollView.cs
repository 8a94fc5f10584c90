using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's ScrollView.
    /// </summary>
    public class NOVAScrollView : ScrollView
    {
    }
}
