using System;
using System.Globalization;
using Xamarin.Forms;

namespace CommonUI.Converters.Shared
{
    /// <summary>
    /// Text that holds markup (a '&lt;' followed later by '&gt;') is shown as Html, any other text as
    /// plain Text.
    /// </summary>
    public class TextTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (text != null)
            {
                int start = text.IndexOf('<');
                if (start >= 0 && text.IndexOf('>', start) > start)
                    return TextType.Html;
            }
            return TextType.Text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
