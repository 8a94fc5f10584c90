using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's DatePicker.
    /// </summary>
    public class NOVADatePicker : DatePicker
    {
    }
}
