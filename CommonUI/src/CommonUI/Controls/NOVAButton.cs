using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Button. FontSizeCustom sets the text size from code (the passcode keypad
    /// switches it between portrait and landscape).
    /// </summary>
    public class NOVAButton : Button
    {
        public double FontSizeCustom
        {
            get { return FontSize; }
            set { FontSize = value; }
        }
    }
}
