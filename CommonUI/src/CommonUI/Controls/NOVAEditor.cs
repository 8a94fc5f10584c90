/*
 * Declares the bindable values a platform renderer reads to size and outline the editor; the class
 * only stores them and adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Editor; NorbeRo.Droid draws it with NOVAEditorRenderer, which reads IsTablet,
    /// PlusFontSize (points added on tablets, 5 when not set) and BorderColor.
    /// </summary>
    public class NOVAEditor : Editor
    {
        /// <summary>
        /// The default is worked out once, from Device.Idiom, when the static field is initialised.
        /// Every editor starts with the device's answer, and a page can override it for each
        /// instance.
        /// </summary>
        public static readonly BindableProperty IsTabletProperty =
            BindableProperty.Create(nameof(IsTablet), typeof(bool), typeof(NOVAEditor), Device.Idiom == TargetIdiom.Tablet);
        public bool IsTablet
        {
            get { return (bool)GetValue(IsTabletProperty); }
            set { SetValue(IsTabletProperty, value); }
        }

        public static readonly BindableProperty PlusFontSizeProperty =
            BindableProperty.Create(nameof(PlusFontSize), typeof(float), typeof(NOVAEditor), 0f);
        public float PlusFontSize
        {
            get { return (float)GetValue(PlusFontSizeProperty); }
            set { SetValue(PlusFontSizeProperty, value); }
        }

        /// <summary>
        /// Color.Default leaves the border colour unset until a page supplies one.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(NOVAEditor), Color.Default);
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
    }
}
