/*
 * Turns a numeric percentage into rounded whole-percent text for one-way bindings, for example
 * 12.5 into "13%".
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace CommonUI.Converters.PaycheckDetailsConverters
{
    /// <summary>
    /// A percentage (12.345) becomes its text rounded to whole percent ("12%").
    /// </summary>
    public class DoublePercentToRoundedStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            // The invariant culture makes a string such as "12.5" parse with a dot whatever the
            // device language; null has already returned empty text.
            double percent = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            // AwayFromZero rounds halves outward, so 12.5 gives 13 and -12.5 gives -13, not the
            // even neighbours 12 and -12.
            return Math.Round(percent, MidpointRounding.AwayFromZero).ToString("0", culture ?? CultureInfo.CurrentCulture) + "%";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
