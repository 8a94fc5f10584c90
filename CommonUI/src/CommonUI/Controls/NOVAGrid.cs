using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Grid; the heads may style it.
    /// </summary>
    public class NOVAGrid : Grid
    {
    }
}
