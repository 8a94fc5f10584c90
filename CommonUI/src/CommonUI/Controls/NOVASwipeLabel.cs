using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// A label the heads make swipeable (NOVASwipeLabelRenderer).
    /// </summary>
    public class NOVASwipeLabel : Label
    {
    }
}
