using System;
using System.Globalization;
using Xamarin.Forms;

namespace CommonUI.Converters.Shared
{
    /// <summary>
    /// For a picker's SelectedItem bound to a view model: a picker clears its selection (null)
    /// while its items are replaced, and that null is not written back, so the view model's
    /// choice stands until it selects an item of the new list.
    /// </summary>
    public class PickerSelectionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ?? Binding.DoNothing;
        }
    }
}
