/*
 * Builds the row template for a list of paycheck memos. Each item becomes a one-row grid: the memo
 * description on the left, then its current and year-to-date amounts in two fixed columns.
 * Bindings resolve against each item's cDescription, nAmount and nYTDAmount properties.
 */
using Xamarin.Forms;
using CommonUI.Controls;

namespace CommonUI.Views
{
    public partial class PaycheckDetailsView : ContentPage
    {
        private static DataTemplate CreateMemoItemTemplate()
        {
            // The factory lambda runs for each row the list realizes, so every row gets its own
            // grid and labels rather than sharing one instance.
            return new DataTemplate(() =>
            {
                var grid = new NOVAGrid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0)
                };
                // A dynamic resource keeps the background tied to "TableBackground", so a later
                // change to that resource also recolors rows that already exist.
                grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");

                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // The star column takes whatever width is left after the two 100-unit amount
                // columns, so a long description is squeezed rather than the amounts.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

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
                // The automation id comes from the description text, e.g. "Tips" gives
                // "aid_TipsMemoDescription_label". Two memos with the same description therefore
                // get the same id.
                descriptionLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}MemoDescription_label"));
                grid.Children.Add(descriptionLabel);

                var currentLabel = new NOVALabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 12
                };
                Grid.SetRow(currentLabel, 0);
                Grid.SetColumn(currentLabel, 1);
                // "{0:N}" adds group separators and the culture's default decimals, e.g. 1234.5
                // shows as "1,234.50" under en-US.
                currentLabel.SetBinding(Label.TextProperty, new Binding("nAmount", stringFormat: "{0:N}"));
                currentLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}MemoCurrent_label"));
                grid.Children.Add(currentLabel);

                var yearToDateLabel = new NOVALabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 12
                };
                Grid.SetRow(yearToDateLabel, 0);
                Grid.SetColumn(yearToDateLabel, 2);
                yearToDateLabel.SetBinding(Label.TextProperty, new Binding("nYTDAmount", stringFormat: "{0:N}"));
                // This uses the same description-based id as the other two labels, and only the
                // suffix tells the columns apart.
                yearToDateLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}MemoYTD_label"));
                grid.Children.Add(yearToDateLabel);

                return grid;
            });
        }
    }
}
