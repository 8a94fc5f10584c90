using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Editor; 003 draws it with NOVAEditorRenderer.
    /// </summary>
    public class NOVAEditor : Editor
    {
    }
}
