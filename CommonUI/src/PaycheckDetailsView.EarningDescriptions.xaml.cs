/*
 * Builds the data template for one earning row: a one-cell grid holding a bold 12-point label
 * bound to the item's cDescription, with an automation id formatted from that same value, and a
 * background taken from the TableBackground resource.
 */
namespace CommonUI.Views
{
	using CommonUI;
	using CommonUI.Controls;
	using CommonUI.Resources;

	using Effects;

	using Microcharts;


	using ViewModels;

	using Xamarin.Forms;
	using Xamarin.Forms.PlatformConfiguration;
	using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
	using Xamarin.Forms.Shapes;
	using Xamarin.Forms.Xaml;
	using Button = Xamarin.Forms.Button;
	using Grid = Xamarin.Forms.Grid;
	using Image = Xamarin.Forms.Image;
	using Label = Xamarin.Forms.Label;
	using VisualElement = Xamarin.Forms.VisualElement;

	/// <summary>
	/// The paycheck details view.
	/// </summary>
	public partial class PaycheckDetailsView : ContentPage
	{
		/// <summary>
		/// Creates the template that shows the description of an earning.
		/// </summary>
		private DataTemplate CreateEarningDescriptionTemplate()
		{
			// The factory runs once per templated item, so each row gets its own label and grid.
			return new DataTemplate( () =>
			{
				var descriptionLabel = new NOVALabel
				{
					FontSize = 12,
					FontAttributes = FontAttributes.Bold,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Start,
				};
				Grid.SetRow( descriptionLabel, 0 );
				Grid.SetColumn( descriptionLabel, 0 );
				descriptionLabel.SetBinding( Label.TextProperty, "cDescription" );
				// A cDescription of "Salary" gives the automation id
				// "aid_SalaryEarningDescription_label".
				descriptionLabel.SetBinding( Element.AutomationIdProperty, "cDescription", stringFormat: "aid_{0}EarningDescription_label" );

				var itemView = new NOVAGrid
				{
					Padding = new Thickness( 0 ),
					Margin = new Thickness( 0 ),
					RowDefinitions =
					{
						new RowDefinition { Height = GridLength.Auto },
					},
					ColumnDefinitions =
					{
						new ColumnDefinition { Width = new GridLength( 1, GridUnitType.Star ) },
					},
				};
				// As a dynamic resource, the background follows later changes to TableBackground
				// instead of keeping the value from creation time.
				itemView.SetDynamicResource( VisualElement.BackgroundColorProperty, "TableBackground" );
				itemView.Children.Add( descriptionLabel );
				return itemView;
			} );
		}
	}
}
