/*
 * Builds the row template for the paycheck page's local tax list. Each row is a one-row,
 * four-column grid showing a bold description, the current amount and the year-to-date amount,
 * with both amounts formatted as currency. Values bind to the item's cDescription, nAmount and
 * nYTDAmount, and each label's automation id is built from the description.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CommonUI.ViewModels;
using Microcharts.Forms;
using Microcharts;
using SkiaSharp;
using CommonUI.Resources;
using Xamarin.Essentials;
using PortableResources;
using CommonUI.Controls;

namespace CommonUI.Views
{
    public partial class PaycheckDetailsView : ContentPage
    {
        /// <summary>
        /// The factory is static because a field initializer cannot call instance members; it still
        /// runs once per page instance.
        /// </summary>
        readonly DataTemplate LocalTaxesTemplate = CreateLocalTaxesTemplate();

        static DataTemplate CreateLocalTaxesTemplate()
        {
            // This lambda runs for each row the list creates, so every row gets its own grid and
            // labels.
            return new DataTemplate(() =>
            {
                var grid = new NOVAGrid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0)
                };
                // Bound as a dynamic resource, so the background updates if the "TableBackground"
                // resource is replaced.
                grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");

                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Columns are a 5-unit gutter, a star column that takes the remaining width for
                // the description, and two fixed 80-unit amount columns that keep amounts aligned
                // across rows.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });

                var descriptionLabel = new NOVALabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold
                };
                Grid.SetRow(descriptionLabel, 0);
                Grid.SetColumn(descriptionLabel, 1);
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("cDescription"));
                // For a description of "City", the id becomes
                // "aid_CityLocalTaxesDescription_label".
                descriptionLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}LocalTaxesDescription_label"));
                grid.Children.Add(descriptionLabel);

                var currentLabel = new NOVALabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 12
                };
                Grid.SetRow(currentLabel, 0);
                Grid.SetColumn(currentLabel, 2);
                // "{0:C}" uses the current culture's currency format, so 12.5 shows as "$12.50"
                // under en-US.
                currentLabel.SetBinding(Label.TextProperty, new Binding("nAmount", stringFormat: "{0:C}"));
                currentLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}LocalTaxesCurrent_label"));
                grid.Children.Add(currentLabel);

                var ytdLabel = new NOVALabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 12
                };
                Grid.SetRow(ytdLabel, 0);
                Grid.SetColumn(ytdLabel, 3);
                ytdLabel.SetBinding(Label.TextProperty, new Binding("nYTDAmount", stringFormat: "{0:C}"));
                // Like the other ids, this one is keyed on the description rather than the amount,
                // so it does not change when amounts change.
                ytdLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}LocalTaxesYTD_label"));
                grid.Children.Add(ytdLabel);

                return grid;
            });
        }
    }
}
