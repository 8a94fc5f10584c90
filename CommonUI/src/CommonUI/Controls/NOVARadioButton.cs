using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// A radio button drawn by the heads (NOVARadioButtonRenderer): Text, Checked and FontSize,
    /// and an Id for the option it stands for (-1 = no option).
    /// </summary>
    public class NOVARadioButton : View
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(NOVARadioButton), string.Empty);
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly BindableProperty CheckedProperty =
            BindableProperty.Create(nameof(Checked), typeof(bool), typeof(NOVARadioButton), false);
        public bool Checked
        {
            get { return (bool)GetValue(CheckedProperty); }
            set { SetValue(CheckedProperty, value); }
        }

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(float), typeof(NOVARadioButton), 14f);
        public float FontSize
        {
            get { return (float)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public new int Id { get; set; } = -1;
    }
}
