/*
 * Builds the visual for one post-tax deduction row: a single-row grid of five fixed-width columns,
 * each holding a label bound to a field of the row's data context. LoadDataTemplate creates and
 * styles the grid, then hands each cell to CreateCell, which places it and sets its text binding,
 * alignment and automation id.
 */
using CommonUI.Controls;
using Xamarin.Forms;

namespace CommonUI.Views
{
    public partial class PaycheckDetailsView : ContentPage
    {
        private sealed partial class gt
        {
            internal object LoadDataTemplate()
            {
                var grid = new NOVAGrid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0d),
                    Margin = new Thickness(0d)
                };
                // A dynamic resource rather than a fixed color, so the background follows any
                // runtime change to the "TableBackground" resource.
                grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");

                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Five 100-unit columns give a 500-unit row; the column indexes passed to
                // CreateCell below must stay within 0 to 4.
                for (int column = 0; column < 5; column++)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100d) });
                }

                // Money columns use the currency format and right alignment; the payee column is
                // left-aligned text with no format.
                grid.Children.Add(CreateCell(0, "nAmount", "{0:C}", LayoutOptions.End, "aid_{0}PostTaxDeductionCurrent_label"));
                grid.Children.Add(CreateCell(1, "nYTDAmount", "{0:C}", LayoutOptions.End, "aid_{0}PostTaxDeductionYTD_label"));
                grid.Children.Add(CreateCell(2, "nLimit", "{0:C}", LayoutOptions.End, "aid_{0}PostTaxDeductionLimit_label"));
                grid.Children.Add(CreateCell(3, "nLimitAmount", "{0:C}", LayoutOptions.End, "aid_{0}PostTaxDeductionLimitAmount_label"));
                grid.Children.Add(CreateCell(4, "cPayee", null, LayoutOptions.Start, "aid_{0}PostTaxDeductionPayee_label"));

                return grid;
            }

            private static NOVALabel CreateCell(int column, string path, string stringFormat, LayoutOptions horizontalOptions, string automationIdFormat)
            {
                var label = new NOVALabel();
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, column);
                label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
                label.VerticalOptions = LayoutOptions.Center;
                label.HorizontalOptions = horizontalOptions;
                label.FontSize = 12d;
                // The automation id comes from the row's cDescription, so a description "Dental"
                // gives "aid_DentalPostTaxDeductionCurrent_label" in column 0.
                label.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: automationIdFormat));
                return label;
            }
        }
    }
}
