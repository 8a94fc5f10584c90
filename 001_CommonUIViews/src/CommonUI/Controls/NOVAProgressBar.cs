using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's ProgressBar; 005 draws it with its own renderer.
    /// </summary>
    public class NOVAProgressBar : ProgressBar
    {
    }
}
