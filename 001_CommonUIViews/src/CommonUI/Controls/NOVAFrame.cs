using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Frame; 003 draws it with NOVAFrameRenderer.
    /// </summary>
    public class NOVAFrame : Frame
    {
    }
}
