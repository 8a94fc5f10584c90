/*
 * Builds, in code, a row layout for an account: a two-column grid with the account number on the
 * left and its pay amount on the right. Both values come through bindings to the row's binding
 * context. A second nested class holds a reference to the page and an array of values.
 */
using CommonUI.Controls;
using Xamarin.Forms;

namespace CommonUI.Views
{
    public partial class PaycheckDetailsView : ContentPage
    {
        private sealed partial class AccountRowTemplate
        {
            /// <summary>
            /// Creates a new grid and new labels on each call, so no two rows share controls. The
            /// grid is returned as the row's root view.
            /// </summary>
            internal object LoadDataTemplate()
            {
                NOVAGrid grid = new NOVAGrid();
                grid.VerticalOptions = LayoutOptions.FillAndExpand;
                grid.HorizontalOptions = LayoutOptions.FillAndExpand;
                grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");
                grid.Padding = new Thickness(0.0);
                grid.Margin = new Thickness(0.0);
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // The star column takes whatever width the fixed 95-unit amount column leaves, so
                // a long account number squeezes only the first column.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(95.0) });

                NOVALabel accountNumberLabel = new NOVALabel();
                Grid.SetRow(accountNumberLabel, 0);
                Grid.SetColumn(accountNumberLabel, 0);
                accountNumberLabel.SetBinding(Label.TextProperty, new Binding("cAccountNumber"));
                accountNumberLabel.VerticalOptions = LayoutOptions.Start;
                accountNumberLabel.HorizontalOptions = LayoutOptions.End;
                accountNumberLabel.FontSize = 12.0;
                // The automation ID is built from the account number, so 1234 gives
                // aid_1234accountNumber_label. Rows get distinct IDs only when their account
                // numbers differ.
                accountNumberLabel.SetBinding(Element.AutomationIdProperty, new Binding("cAccountNumber", stringFormat: "aid_{0}accountNumber_label"));
                grid.Children.Add(accountNumberLabel);

                NOVALabel payAmountLabel = new NOVALabel();
                Grid.SetRow(payAmountLabel, 0);
                Grid.SetColumn(payAmountLabel, 1);
                // The N format adds group separators and two decimals using the current culture,
                // so 1234.5 shows as 1,234.50.
                payAmountLabel.SetBinding(Label.TextProperty, new Binding("nPayAmount", stringFormat: "{0:N}"));
                payAmountLabel.VerticalOptions = LayoutOptions.Start;
                payAmountLabel.HorizontalOptions = LayoutOptions.End;
                payAmountLabel.FontSize = 12.0;
                // This ID is also keyed on the account number rather than the amount, so 1234
                // gives aid_1234accountNumberPayAmount_label.
                payAmountLabel.SetBinding(Element.AutomationIdProperty, new Binding("cAccountNumber", stringFormat: "aid_{0}accountNumberPayAmount_label"));
                grid.Children.Add(payAmountLabel);

                return grid;
            }
        }

        private sealed partial class PageBoundTemplate
        {
            internal object[] parentValues;

            internal PaycheckDetailsView root;
        }
    }
}
