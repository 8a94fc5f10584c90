/*
 * Reads PercentageValue from a PayChartDataModel for display. Any other value, null included,
 * gives an empty string, and the conversion works in one direction only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using CommonUI.ViewModels;

namespace CommonUI.Converters.PaycheckDetailsConverters
{
    /// <summary>
    /// A pay category becomes its percentage text.
    /// </summary>
    public class PayCategoriesToPercentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var category = value as PayChartDataModel;
            // The as cast yields null for a wrong type instead of throwing, so a binding to the
            // wrong object shows nothing.
            return category != null ? category.PercentageValue : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
