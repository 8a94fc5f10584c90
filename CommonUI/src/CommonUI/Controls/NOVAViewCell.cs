using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's ViewCell.
    /// </summary>
    public class NOVAViewCell : ViewCell
    {
    }
}
