/*
 * Adds three bindable styling values to Entry: a border colour, a flag to drop the border and a
 * background colour for the focused state. The class only stores them for a renderer to read.
 */
using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Entry, with the border and focus colours a head renderer can draw.
    /// </summary>
    public class NOVAEntry : Entry
    {
        /// <summary>
        /// Color.Default means no border colour has been chosen.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(NOVAEntry), Color.Default);
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        /// <summary>
        /// False by default; a page sets it to true to ask for no border.
        /// </summary>
        public static readonly BindableProperty DisableBorderProperty =
            BindableProperty.Create(nameof(DisableBorder), typeof(bool), typeof(NOVAEntry), false);
        public bool DisableBorder
        {
            get { return (bool)GetValue(DisableBorderProperty); }
            set { SetValue(DisableBorderProperty, value); }
        }

        /// <summary>
        /// Color.Default means no separate focus colour has been chosen.
        /// </summary>
        public static readonly BindableProperty FocusBackgroundColorProperty =
            BindableProperty.Create(nameof(FocusBackgroundColor), typeof(Color), typeof(NOVAEntry), Color.Default);
        public Color FocusBackgroundColor
        {
            get { return (Color)GetValue(FocusBackgroundColorProperty); }
            set { SetValue(FocusBackgroundColorProperty, value); }
        }
    }
}
