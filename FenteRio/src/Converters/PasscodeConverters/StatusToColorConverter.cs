/*
 * Returns a fixed dark hex color when the bound value is exactly true, and Transparent for false,
 * null or any non-boolean value.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace FenteRio.Converters.PasscodeConverters
{
    public class StatusToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = value as bool?;
            // Comparing the nullable to true treats null as not equal, so no separate null check
            // is needed.
            if (val == true)
                return Color.FromHex("#474646");
            else
                return Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
