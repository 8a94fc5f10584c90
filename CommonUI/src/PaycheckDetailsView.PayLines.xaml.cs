/*
 * Builds in code the row template for pay lines. Each row is a one-row, four-column grid of
 * right-aligned labels showing hours, rate, current amount and year-to-date amount. The template
 * factory calls the cell helper once per column, and each label's automation id is built from the
 * item's cDescription.
 */
using Xamarin.Forms;
using CommonUI.Resources;
using CommonUI.Controls;
using Microcharts.Forms;

namespace CommonUI.Views
{
	public partial class PaycheckDetailsView : ContentPage
	{
		private static DataTemplate CreatePayLineTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new NOVAGrid
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Padding = new Thickness(0),
					Margin = new Thickness(0)
				};
				// A dynamic resource lets the background follow later changes to the
				// "TableBackground" resource.
				grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");

				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				// The columns have fixed widths of 80, 80, 100 and 100, for 360 units in total, so
				// they do not stretch with the screen.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

				grid.Children.Add(CreatePayLineCell("nHours", "{0:N}", "aid_Row{0}Hours_label"), 0, 0);
				grid.Children.Add(CreatePayLineCell("nRate", "{0:N}", "aid_Row{0}Rate_label"), 1, 0);
				// "{0:C}" formats currency for the current culture, so 1234.5 shows as "$1,234.50"
				// under en-US.
				grid.Children.Add(CreatePayLineCell("nAmount", "{0:C}", "aid_Row{0}Current_label"), 2, 0);
				grid.Children.Add(CreatePayLineCell("nYTDAmount", "{0:C}", "aid_Row{0}YTD_label"), 3, 0);

				return grid;
			});
		}

		private static NOVALabel CreatePayLineCell(string path, string format, string automationIdFormat)
		{
			var label = new NOVALabel
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.End,
				FontSize = 12
			};
			label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: format));
			// For example, a cDescription of "Regular" in the hours cell gives the automation id
			// "aid_RowRegularHours_label".
			label.SetBinding(Element.AutomationIdProperty, new Binding("cDescription", stringFormat: automationIdFormat));
			return label;
		}
	}
}
