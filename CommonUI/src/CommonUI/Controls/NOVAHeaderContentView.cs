using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// Container of a page header; NorbeRo.Droid draws it with its own renderer, which paints a gradient
    /// from GradientStartColor to GradientEndColor.
    /// </summary>
    public class NOVAHeaderContentView : ContentView
    {
        public static readonly BindableProperty GradientStartColorProperty =
            BindableProperty.Create(nameof(GradientStartColor), typeof(Color), typeof(NOVAHeaderContentView), Color.Default);
        public Color GradientStartColor
        {
            get { return (Color)GetValue(GradientStartColorProperty); }
            set { SetValue(GradientStartColorProperty, value); }
        }

        public static readonly BindableProperty GradientEndColorProperty =
            BindableProperty.Create(nameof(GradientEndColor), typeof(Color), typeof(NOVAHeaderContentView), Color.Default);
        public Color GradientEndColor
        {
            get { return (Color)GetValue(GradientEndColorProperty); }
            set { SetValue(GradientEndColorProperty, value); }
        }
    }
}
