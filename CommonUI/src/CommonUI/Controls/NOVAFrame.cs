using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Frame; NorbeRo.Droid draws it with NOVAFrameRenderer.
    /// </summary>
    public class NOVAFrame : Frame
    {
    }
}
