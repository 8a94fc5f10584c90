/*
 * Maps a nullable boolean enabled flag to a text color for binding: true gives one fixed hex
 * color, false gives another, and null or any non-boolean value falls back to gray.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace FenteRio.Converters.MenuMDConverters
{
    public class EnabledToConfigTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The as-cast yields null for anything that is not a boolean, so those inputs reach
            // the gray fallback.
            var IsEnabled = value as bool?;
            if (IsEnabled != null)
            {
                if ((bool)IsEnabled)
                    return Color.FromHex("#006666");
                else
                    return Color.FromHex("#663300");
            }
            return Color.Gray;

        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
