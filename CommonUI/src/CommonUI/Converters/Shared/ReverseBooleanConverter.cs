using System;
using System.Globalization;
using Xamarin.Forms;

namespace CommonUI.Converters.Shared
{
    /// <summary>
    /// true becomes false and false becomes true, both ways; a value that is not a bool gives true.
    /// </summary>
    public class ReverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }
    }
}
