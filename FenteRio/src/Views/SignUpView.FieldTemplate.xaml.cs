/*
 * Builds in code the visual for one sign-up form field: a caption row with an optional
 * required-marker asterisk, above a value row holding a text, number and email entry plus a date
 * picker. Every control binds by path to whatever binding context the returned grid receives, so
 * one layout serves any field item. The value controls sit in the same cell, and boolean flags on
 * the bound item decide which one shows. Converters are looked up by key through FindResource,
 * page resources first, then application resources.
 */
using CommonUI.Controls;
using FenteRio.ViewModels;
using Plugin.DeviceInfo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenteRio.Views
{
    public partial class SignUpView : ContentPage
    {
        private object LoadFieldTemplate()
        {
            var grid = new NOVAGrid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5, 2)
            };
            // The caption row is fixed at 45 units and the value row sizes to its content; the
            // 5-unit outer columns act as side gutters, and the two star columns split the
            // remaining width.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });

            var captionStack = new NOVAStackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 2
            };
            Grid.SetRow(captionStack, 0);
            Grid.SetColumn(captionStack, 1);
            Grid.SetColumnSpan(captionStack, 2);

            var captionLabel = new NOVALabel
            {
                VerticalOptions = LayoutOptions.Center,
                FontSize = 14
            };
            captionLabel.SetBinding(Label.TextProperty, new Binding("FieldText"));
            captionLabel.SetDynamicResource(Label.TextColorProperty, "TableLabel");
            // The caption shows only when IsCustomField is false, because the reverse-boolean
            // converter inverts the flag.
            captionLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsCustomField", converter: (IValueConverter)FindResource("ReverseBooleanConverter")));
            captionLabel.SetBinding(Label.TextTypeProperty,
                new Binding("FieldText", converter: (IValueConverter)FindResource("TextTypeConverter")));
            // With FieldName "Email" this yields "aid_EmailDescription_label".
            captionLabel.SetBinding(Element.AutomationIdProperty,
                new Binding("FieldName", stringFormat: "aid_{0}Description_label"));
            captionStack.Children.Add(captionLabel);

            var requiredLabel = new NOVALabel
            {
                Text = "*",
                VerticalOptions = LayoutOptions.Center,
                FontSize = 14
            };
            requiredLabel.SetDynamicResource(Label.TextColorProperty, "TableLabel");
            // The asterisk appears only for fields whose IsRequired is true.
            requiredLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRequired"));
            captionStack.Children.Add(requiredLabel);

            grid.Children.Add(captionStack);

            // All three entries occupy the same cell and bind to the same FieldValue, so the text,
            // number and email kinds differ only in which flag makes them visible.
            grid.Children.Add(CreateValueEntry("IsTextControl"));
            grid.Children.Add(CreateValueEntry("IsNumberControl"));
            grid.Children.Add(CreateValueEntry("IsEmailControl"));

            var datePicker = new NOVADatePicker
            {
                FontSize = 14
            };
            Grid.SetRow(datePicker, 1);
            Grid.SetColumn(datePicker, 1);
            Grid.SetColumnSpan(datePicker, 2);
            // The date picker writes to SelectedDate rather than FieldValue.
            datePicker.SetBinding(DatePicker.DateProperty, new Binding("SelectedDate"));
            datePicker.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDateControl"));
            datePicker.SetBinding(Element.AutomationIdProperty,
                new Binding("FieldName", stringFormat: "aid_{0}Value_date"));
            grid.Children.Add(datePicker);

            return grid;
        }

        /// <summary>
        /// Places the entry in row 1 across both star columns, and visibilityPath names the boolean
        /// property that shows it. Each entry gets the pattern "aid_{0}Value_textbox", so the three
        /// built for one field share a single AutomationId.
        /// </summary>
        private static NOVAEntry CreateValueEntry(string visibilityPath)
        {
            var entry = new NOVAEntry
            {
                FontSize = 14
            };
            Grid.SetRow(entry, 1);
            Grid.SetColumn(entry, 1);
            Grid.SetColumnSpan(entry, 2);
            entry.SetBinding(Entry.TextProperty, new Binding("FieldValue"));
            entry.SetDynamicResource(Entry.TextColorProperty, "TableLabel");
            entry.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
            entry.SetBinding(Element.AutomationIdProperty,
                new Binding("FieldName", stringFormat: "aid_{0}Value_textbox"));
            return entry;
        }

        /// <summary>
        /// Returns null when neither dictionary holds the key, and the caller's cast then passes a
        /// null converter to the binding.
        /// </summary>
        private object FindResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
