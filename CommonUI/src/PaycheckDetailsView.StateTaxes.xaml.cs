/*
 * Builds the visual for one state tax row: a one-row grid showing the bound item's description
 * with its current and year-to-date amounts as currency, each label carrying an automation id
 * built from the description.
 */
using Xamarin.Forms;
using CommonUI.Controls;

namespace CommonUI.Views
{
	public partial class PaycheckDetailsView
	{
		/// <summary>
		/// Creates a new grid on each call, and its bindings resolve against whatever
		/// BindingContext the row is later given.
		/// </summary>
		View LoadDataTemplate()
		{
			// Columns are a 5-unit left gutter, a star column for the description, and two fixed
			// 80-unit columns for the amounts, which keeps the amounts lined up from row to row.
			var message = new NOVAGrid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(0),
				Margin = new Thickness(0),
				RowDefinitions = new RowDefinitionCollection
						{
							new RowDefinition {Height = GridLength.Auto },
						},
				ColumnDefinitions = new ColumnDefinitionCollection {
								new ColumnDefinition { Width = new GridLength(5)    },
								new ColumnDefinition { Width = GridLength.Star    },
								new ColumnDefinition { Width = new GridLength(80)   },
								new ColumnDefinition { Width = new GridLength(80)   },
							},
			};
			// A dynamic resource means the background follows later changes to the
			// "TableBackground" resource.
			message.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");

			var colDescription = new NOVALabel();
			Grid.SetRow(colDescription, 0);
			Grid.SetColumn(colDescription, 1);
			colDescription.SetBinding(Label.TextProperty, new Binding { Path = "cDescription", Mode = BindingMode.Default, });
			colDescription.VerticalOptions = LayoutOptions.Center;
			colDescription.HorizontalOptions = LayoutOptions.Start;
			colDescription.FontSize = 12;
			// Parses "Bold" through the converter and falls back to the default attributes if the
			// result is not a FontAttributes.
			colDescription.FontAttributes = new FontAttributesConverter().ConvertFromInvariantString("Bold") is FontAttributes fontAttributes3 ? fontAttributes3 : (FontAttributes)default;
			// For example, a cDescription of "CA" gives the id
			// "aid_CAStateTaxesDescription_label".
			colDescription.SetBinding(Element.AutomationIdProperty, new Binding { StringFormat = "aid_{0}StateTaxesDescription_label", Path = "cDescription", Mode = BindingMode.Default, });
			message.Children.Add(colDescription);

			var colCurrent = new NOVALabel();
			Grid.SetRow(colCurrent, 0);
			Grid.SetColumn(colCurrent, 2);
			colCurrent.SetBinding(Label.TextProperty, new Binding
			{
				StringFormat = "{0:C}",
				Path = "nAmount",
				Mode = BindingMode.Default
			});
			colCurrent.VerticalOptions = LayoutOptions.Center;
			colCurrent.HorizontalOptions = LayoutOptions.End;
			colCurrent.FontSize = 12;
			// The id comes from cDescription rather than nAmount, so every column's id carries the
			// row's description.
			colCurrent.SetBinding(Element.AutomationIdProperty, new Binding { StringFormat = "aid_{0}StateTaxesCurrent_label", Path = "cDescription", Mode = BindingMode.Default, });
			message.Children.Add(colCurrent);

			var colYTD = new NOVALabel();
			Grid.SetRow(colYTD, 0);
			Grid.SetColumn(colYTD, 3);
			colYTD.SetBinding(Label.TextProperty, new Binding
			{
				StringFormat = "{0:C}",
				Path = "nYTDAmount",
				Mode = BindingMode.Default
			});
			colYTD.VerticalOptions = LayoutOptions.Center;
			colYTD.HorizontalOptions = LayoutOptions.End;
			colYTD.FontSize = 12;
			colYTD.SetBinding(Element.AutomationIdProperty, new Binding { StringFormat = "aid_{0}StateTaxesYTD_label", Path = "cDescription", Mode = BindingMode.Default, });
			message.Children.Add(colYTD);

			return message;
		}
	}
}
