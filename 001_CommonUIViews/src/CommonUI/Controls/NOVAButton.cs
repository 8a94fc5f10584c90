using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Button.
    /// </summary>
    public class NOVAButton : Button
    {
    }
}
