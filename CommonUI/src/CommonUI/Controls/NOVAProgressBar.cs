using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's ProgressBar; FenteRio.Droid's renderer colours the bar with HexColorValue and scales its
    /// height by BarHeightRequest (20 when 0 or less).
    /// </summary>
    public class NOVAProgressBar : ProgressBar
    {
        public static readonly BindableProperty HexColorValueProperty =
            BindableProperty.Create(nameof(HexColorValue), typeof(string), typeof(NOVAProgressBar), "#000000");
        public string HexColorValue
        {
            get { return (string)GetValue(HexColorValueProperty); }
            set { SetValue(HexColorValueProperty, value); }
        }

        public static readonly BindableProperty BarHeightRequestProperty =
            BindableProperty.Create(nameof(BarHeightRequest), typeof(float), typeof(NOVAProgressBar), 0f);
        public float BarHeightRequest
        {
            get { return (float)GetValue(BarHeightRequestProperty); }
            set { SetValue(BarHeightRequestProperty, value); }
        }
    }
}
