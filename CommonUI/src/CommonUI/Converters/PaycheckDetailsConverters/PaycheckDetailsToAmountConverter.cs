/*
 * Reads Amount from a PaycheckDetailRow and scales it down by 100 for display; the conversion
 * works in one direction only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using CommonUI.ViewModels;

namespace CommonUI.Converters.PaycheckDetailsConverters
{
    /// <summary>
    /// A paycheck detail line becomes its amount in currency units (cents / 100).
    /// </summary>
    public class PaycheckDetailsToAmountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var row = value as PaycheckDetailRow;
            // Dividing by 100m gives a decimal, so an Amount of 12345 becomes 123.45. Anything
            // that is not a PaycheckDetailRow, null included, becomes 0.
            return row != null ? row.Amount / 100m : 0m;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
