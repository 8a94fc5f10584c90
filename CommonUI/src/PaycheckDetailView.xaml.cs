using CommonUI.Controls;
using Xamarin.Forms;

namespace CommonUI.Views
{
    public partial class PaycheckDetailsView : ContentPage
    {
        #region Data Templates

        /// <summary>
        /// Gets the template that shows the description of a deduction.
        /// </summary>
        private DataTemplate DeductionDescriptionTemplate
            => new DataTemplate(() => CreateDescriptionCell("aid_{0}DeductionDescription_label", false));

        /// <summary>
        /// Gets the template that shows the description of a post tax deduction.
        /// </summary>
        private DataTemplate PostTaxDeductionDescriptionTemplate
            => new DataTemplate(() => CreateDescriptionCell("aid_{0}PostTaxDeductionDescription_label", true));

        /// <summary>
        /// Builds a table row with the bold description of an item.
        /// </summary>
        /// <param name="automationIdFormat">Format of the automation id, filled with the description.</param>
        /// <param name="fillAndExpand">Whether the row fills and expands in both directions.</param>
        /// <returns>The view of the row.</returns>
        private static View CreateDescriptionCell(string automationIdFormat, bool fillAndExpand)
        {
            var grid = new NOVAGrid();

            // Only the post tax row fills and expands; the other row keeps the default layout
            // options.
            if (fillAndExpand)
            {
                grid.VerticalOptions = LayoutOptions.FillAndExpand;
                grid.HorizontalOptions = LayoutOptions.FillAndExpand;
            }

            // A dynamic resource follows later changes to the "TableBackground" entry, such as a
            // theme switch, which a one-time colour lookup would not.
            grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");
            grid.Padding = new Thickness(0);
            grid.Margin = new Thickness(0);
            // One auto-height row and one star column let the label set the row height while
            // taking the full width.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var label = new NOVALabel();
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, 0);
            // The text binds to the item's "cDescription" property, so each row must have an item
            // with that property as its binding context.
            label.SetBinding(Label.TextProperty, "cDescription");
            label.VerticalOptions = LayoutOptions.Center;
            label.HorizontalOptions = LayoutOptions.Start;
            label.FontSize = 12;
            label.FontAttributes = FontAttributes.Bold;
            // The description fills the {0} slot of the format, so an item described "Dental" gets
            // the id "aid_DentalDeductionDescription_label"; UI tests depend on this exact shape.
            label.SetBinding(Element.AutomationIdProperty, "cDescription", stringFormat: automationIdFormat);

            grid.Children.Add(label);
            return grid;
        }

        #endregion //Data Templates
    }
}
