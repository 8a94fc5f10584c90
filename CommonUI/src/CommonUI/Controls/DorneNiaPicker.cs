using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's time picker; the heads draw it with DorneNiaPickerRenderer, which reads
    /// IsTablet and PlusFontSize (points added on tablets, 5 when not set) as for NOVALabel.
    /// </summary>
    public class DorneNiaPicker : TimePicker
    {
        public static readonly BindableProperty IsTabletProperty =
            BindableProperty.Create(nameof(IsTablet), typeof(bool), typeof(DorneNiaPicker), Device.Idiom == TargetIdiom.Tablet);
        public bool IsTablet
        {
            get { return (bool)GetValue(IsTabletProperty); }
            set { SetValue(IsTabletProperty, value); }
        }

        public static readonly BindableProperty PlusFontSizeProperty =
            BindableProperty.Create(nameof(PlusFontSize), typeof(float), typeof(DorneNiaPicker), 0f);
        public float PlusFontSize
        {
            get { return (float)GetValue(PlusFontSizeProperty); }
            set { SetValue(PlusFontSizeProperty, value); }
        }
    }
}
