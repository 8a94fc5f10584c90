/*
 * A DatePicker subclass that adds two bindable properties, IsTablet and PlusFontSize, each with a
 * CLR wrapper that only forwards to GetValue and SetValue.
 */
using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's DatePicker. NorbeRo.Droid's NOVADatePickerRenderer reads IsTablet and PlusFontSize
    /// (points added on tablets, 4 when not set).
    /// </summary>
    public class NOVADatePicker : DatePicker
    {
        /// <summary>
        /// The default is computed once, when this static field is initialised, from Device.Idiom:
        /// true on a tablet and false on any other idiom.
        /// </summary>
        public static readonly BindableProperty IsTabletProperty =
            BindableProperty.Create(nameof(IsTablet), typeof(bool), typeof(NOVADatePicker), Device.Idiom == TargetIdiom.Tablet);
        public bool IsTablet
        {
            get { return (bool)GetValue(IsTabletProperty); }
            set { SetValue(IsTabletProperty, value); }
        }

        /// <summary>
        /// Typed as float with a default of 0f; the wrapper's getter casts the stored value back to
        /// float.
        /// </summary>
        public static readonly BindableProperty PlusFontSizeProperty =
            BindableProperty.Create(nameof(PlusFontSize), typeof(float), typeof(NOVADatePicker), 0f);
        public float PlusFontSize
        {
            get { return (float)GetValue(PlusFontSizeProperty); }
            set { SetValue(PlusFontSizeProperty, value); }
        }
    }
}
