/*
 * Maps an enabled flag to a text color: true gives black, while false, null and any non-boolean
 * value all give gray, so only a real true shows as active.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace FenteRio.Converters.MenuMDConverters
{
    public class EnabledToTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var IsEnabled = value as bool?;
            if (IsEnabled != null)
            {
                if ((bool)IsEnabled)
                    return Color.Black;
                else
                    return Color.Gray;

            }
            return Color.Gray;

        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion runs one way only; ConvertBack throws.
            throw new NotImplementedException();
        }
    }
}
