/*
 * Builds in code the row template for a non-earnings list on the paycheck details page. Each row
 * is a one-row, three-column grid whose labels bind to an item's description, current amount and
 * year-to-date amount.
 */
using CommonUI.Controls;
using CommonUI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CommonUI.Views
{
    public partial class PaycheckDetailsView : ContentPage
    {
        private DataTemplate CreateNonEarningsRowTemplate()
        {
            // Passing the method rather than a built grid lets DataTemplate call it for every row,
            // so no two rows share views.
            return new DataTemplate(LoadNonEarningsRow);
        }

        private object LoadNonEarningsRow()
        {
            var grid = new NOVAGrid
            {
                Padding = new Thickness(0),
                Margin = new Thickness(0)
            };
            // A dynamic resource follows the "TableBackground" value if the resource changes at
            // runtime.
            grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // The description column takes whatever width the two fixed 95-unit amount columns
            // leave; a 320-wide row gives it 130.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(95) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(95) });

            var descriptionLabel = new NOVALabel
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetRow(descriptionLabel, 0);
            Grid.SetColumn(descriptionLabel, 0);
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("cDescription"));
            // The automation id is built from the description, so "Tax" gives
            // "aid_nonEarningsRowTaxDescription_label"; two rows with the same description get the
            // same id.
            descriptionLabel.SetBinding(Element.AutomationIdProperty,
                new Binding("cDescription", stringFormat: "aid_nonEarningsRow{0}Description_label"));
            grid.Children.Add(descriptionLabel);

            var currentLabel = new NOVALabel
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                FontSize = 12
            };
            Grid.SetRow(currentLabel, 0);
            Grid.SetColumn(currentLabel, 1);
            // The "N" format uses the current culture, so 1234.5 shows as 1,234.50 under en-US.
            currentLabel.SetBinding(Label.TextProperty, new Binding("nAmount", stringFormat: "{0:N}"));
            currentLabel.SetBinding(Element.AutomationIdProperty,
                new Binding("cDescription", stringFormat: "aid_nonEarningsRow{0}Current_label"));
            grid.Children.Add(currentLabel);

            var ytdLabel = new NOVALabel
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End,
                FontSize = 12
            };
            Grid.SetRow(ytdLabel, 0);
            Grid.SetColumn(ytdLabel, 2);
            // The year-to-date amount uses the same culture-based format as the current amount.
            ytdLabel.SetBinding(Label.TextProperty, new Binding("nYTDAmount", stringFormat: "{0:N}"));
            ytdLabel.SetBinding(Element.AutomationIdProperty,
                new Binding("cDescription", stringFormat: "aid_nonEarningsRow{0}YTD_label"));
            grid.Children.Add(ytdLabel);

            return grid;
        }
    }
}
