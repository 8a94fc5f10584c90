/*
 * Builds one row of a pre-tax deduction table in code: a five-column grid holding four
 * currency-formatted amounts and a payee name. Each label is bound to a property of whatever
 * BindingContext the grid receives. Each label also gets an automation id built from the row's
 * cDescription. LoadDataTemplate returns the grid typed as a plain object.
 */
namespace CommonUI.Views
{

  using CommonUI.Controls;
  using Xamarin.Forms;
  using Xamarin.Forms.Xaml;

  public partial class PaycheckDetailsView : ContentPage
  {
    private sealed partial class gs
    {
      /// <summary>
      /// Every call creates a new grid and new labels, so no controls are shared between rows.
      /// Binding paths are plain strings. If a name does not match the bound item's property, the
      /// label stays empty and no exception is thrown.
      /// </summary>
      internal object LoadDataTemplate()
      {
        var rowGrid = new NOVAGrid();
        rowGrid.VerticalOptions = LayoutOptions.FillAndExpand;
        rowGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
        // A dynamic resource keeps following the "TableBackground" key, so the row recolors if
        // that resource is replaced at runtime.
        rowGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");
        rowGrid.Padding = new Thickness(0);
        rowGrid.Margin = new Thickness(0);
        rowGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        // All five columns are a fixed 100 units, so the row is 500 units wide whatever the screen
        // size or text length.
        rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
        rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
        rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
        rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
        rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

        var currentAmountLabel = new NOVALabel();
        Grid.SetRow(currentAmountLabel, 0);
        Grid.SetColumn(currentAmountLabel, 0);
        // "{0:C}" uses the current culture's currency format. For example, 1234.5 shows as
        // $1,234.50 under en-US.
        currentAmountLabel.SetBinding(Label.TextProperty, new Binding("nAmount", stringFormat: "{0:C}"));
        currentAmountLabel.VerticalOptions = LayoutOptions.Center;
        currentAmountLabel.HorizontalOptions = LayoutOptions.End;
        currentAmountLabel.FontSize = 12;
        // The id embeds the description. For example, "Dental" yields
        // "aid_DentalPreTaxDeductionCurrent_label". Two rows with the same description get the
        // same id.
        currentAmountLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}PreTaxDeductionCurrent_label"));
        rowGrid.Children.Add(currentAmountLabel);

        var ytdAmountLabel = new NOVALabel();
        Grid.SetRow(ytdAmountLabel, 0);
        Grid.SetColumn(ytdAmountLabel, 1);
        ytdAmountLabel.SetBinding(Label.TextProperty, new Binding("nYTDAmount", stringFormat: "{0:C}"));
        ytdAmountLabel.VerticalOptions = LayoutOptions.Center;
        ytdAmountLabel.HorizontalOptions = LayoutOptions.End;
        ytdAmountLabel.FontSize = 12;
        ytdAmountLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}PreTaxDeductionYTD_label"));
        rowGrid.Children.Add(ytdAmountLabel);

        var limitLabel = new NOVALabel();
        Grid.SetRow(limitLabel, 0);
        Grid.SetColumn(limitLabel, 2);
        // The limit and limit-amount columns use the same currency format and end alignment as the
        // two amount columns before them.
        limitLabel.SetBinding(Label.TextProperty, new Binding("nLimit", stringFormat: "{0:C}"));
        limitLabel.VerticalOptions = LayoutOptions.Center;
        limitLabel.HorizontalOptions = LayoutOptions.End;
        limitLabel.FontSize = 12;
        limitLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}PreTaxDeductionLimit_label"));
        rowGrid.Children.Add(limitLabel);

        var limitAmountLabel = new NOVALabel();
        Grid.SetRow(limitAmountLabel, 0);
        Grid.SetColumn(limitAmountLabel, 3);
        limitAmountLabel.SetBinding(Label.TextProperty, new Binding("nLimitAmount", stringFormat: "{0:C}"));
        limitAmountLabel.VerticalOptions = LayoutOptions.Center;
        limitAmountLabel.HorizontalOptions = LayoutOptions.End;
        limitAmountLabel.FontSize = 12;
        limitAmountLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}PreTaxDeductionLimitAmount_label"));
        rowGrid.Children.Add(limitAmountLabel);

        var payeeLabel = new NOVALabel();
        Grid.SetRow(payeeLabel, 0);
        Grid.SetColumn(payeeLabel, 4);
        // The payee is shown as raw text with no format. It is start-aligned, unlike the
        // end-aligned amounts.
        payeeLabel.SetBinding(Label.TextProperty, new Binding("cPayee"));
        payeeLabel.VerticalOptions = LayoutOptions.Center;
        payeeLabel.HorizontalOptions = LayoutOptions.Start;
        payeeLabel.FontSize = 12;
        payeeLabel.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: "aid_{0}PreTaxDeductionPayee_label"));
        rowGrid.Children.Add(payeeLabel);

        return rowGrid;
      }
    }
  }
}
