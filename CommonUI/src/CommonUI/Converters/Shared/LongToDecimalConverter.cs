using System;
using System.Globalization;
using Xamarin.Forms;

namespace CommonUI.Converters.Shared
{
    /// <summary>
    /// An amount kept as a whole number of cents becomes the currency text of amount / 100. The
    /// parameter is the currency format (a NumberFormatInfo); without it the culture's is used.
    /// </summary>
    public class LongToDecimalConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            decimal amount = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture) / 100m;
            IFormatProvider format = parameter as NumberFormatInfo ?? (IFormatProvider)culture ?? CultureInfo.CurrentCulture;
            return amount.ToString("C", format);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
