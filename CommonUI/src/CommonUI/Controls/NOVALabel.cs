/*
 * Stores three bindable values on a Label for the Android renderer: whether the device is a
 * tablet, extra font points and a line limit. None of them changes how shared code lays out the
 * label.
 */
using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Label. FenteRio.Droid's NOVALabelRenderer reads IsTablet, PlusFontSize (points added on
    /// tablets, 5 when not set) and MaxLine (0 = no limit).
    /// </summary>
    public class NOVALabel : Label
    {
        /// <summary>
        /// The default is read from Device.Idiom once, when the static field is initialised, so
        /// every label starts with the device's answer until a page sets a value.
        /// </summary>
        public static readonly BindableProperty IsTabletProperty =
            BindableProperty.Create(nameof(IsTablet), typeof(bool), typeof(NOVALabel), Device.Idiom == TargetIdiom.Tablet);
        public bool IsTablet
        {
            get { return (bool)GetValue(IsTabletProperty); }
            set { SetValue(IsTabletProperty, value); }
        }

        public static readonly BindableProperty PlusFontSizeProperty =
            BindableProperty.Create(nameof(PlusFontSize), typeof(float), typeof(NOVALabel), 0f);
        public float PlusFontSize
        {
            get { return (float)GetValue(PlusFontSizeProperty); }
            set { SetValue(PlusFontSizeProperty, value); }
        }

        /// <summary>
        /// An int with default 0, set separately on each label.
        /// </summary>
        public static readonly BindableProperty MaxLineProperty =
            BindableProperty.Create(nameof(MaxLine), typeof(int), typeof(NOVALabel), 0);
        public int MaxLine
        {
            get { return (int)GetValue(MaxLineProperty); }
            set { SetValue(MaxLineProperty, value); }
        }
    }
}
