using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's time picker; the heads draw it with DorneNiaPickerRenderer.
    /// </summary>
    public class DorneNiaPicker : TimePicker
    {
    }
}
