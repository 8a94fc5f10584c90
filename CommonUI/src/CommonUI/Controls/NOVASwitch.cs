using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Switch; the heads draw it with NOVASwitchRenderer.
    /// </summary>
    public class NOVASwitch : Switch
    {
    }
}
