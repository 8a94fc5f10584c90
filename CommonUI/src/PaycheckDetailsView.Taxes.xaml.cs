/*
 * Builds in code the row template for a taxes list on the paycheck details page. Each row is a
 * four-column grid that shows an item's description, its current amount and its year-to-date
 * amount. The constructor only loads the page's XAML. The static template factory shares no state
 * with it.
 */
using CommonUI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CommonUI.Views
{
    public partial class PaycheckDetailsView : ContentPage
    {
        public PaycheckDetailsView()
        {
            InitializeComponent();
        }

        private static DataTemplate CreateTaxesItemTemplate()
        {
            // This factory overload runs the lambda each time a row is created, so every row gets
            // its own grid and labels.
            return new DataTemplate(() =>
            {
                var grid = new NOVAGrid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0)
                };
                // A dynamic resource lets the row background follow later changes to the
                // "TableBackground" resource.
                grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Column 0 is a 5-unit spacer that holds no label; the star column takes whatever
                // width is left after the two fixed 80-unit amount columns.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });

                var description = new NOVALabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold
                };
                Grid.SetRow(description, 0);
                Grid.SetColumn(description, 1);
                description.SetBinding(Label.TextProperty, "cDescription");
                // The ID is built from the bound description, e.g. "Medicare" gives
                // "aid_MedicareTaxesDescription_label", so each row's labels can be located by
                // description.
                description.SetBinding(Element.AutomationIdProperty, "cDescription", stringFormat: "aid_{0}TaxesDescription_label");
                grid.Children.Add(description);

                var current = new NOVALabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 12
                };
                Grid.SetRow(current, 0);
                Grid.SetColumn(current, 2);
                // "{0:C}" renders the amount as currency in the current culture.
                current.SetBinding(Label.TextProperty, "nAmount", stringFormat: "{0:C}");
                current.SetBinding(Element.AutomationIdProperty, "cDescription", stringFormat: "aid_{0}TaxesCurrent_label");
                grid.Children.Add(current);

                var yearToDate = new NOVALabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 12
                };
                Grid.SetRow(yearToDate, 0);
                Grid.SetColumn(yearToDate, 3);
                yearToDate.SetBinding(Label.TextProperty, "nYTDAmount", stringFormat: "{0:C}");
                yearToDate.SetBinding(Element.AutomationIdProperty, "cDescription", stringFormat: "aid_{0}TaxesYTD_label");
                grid.Children.Add(yearToDate);

                return grid;
            });
        }
    }
}
