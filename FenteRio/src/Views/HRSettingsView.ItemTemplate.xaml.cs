/*
 * Builds the row template for a list, where each row is a padded grid whose centred label shows an
 * item's cCaption text on its cColor background. The template is a factory, so every call creates
 * a new label, grid and cell for each row it renders.
 */
using CommonUI.Controls;
using FenteRio.ViewModels;
using Xamarin.Forms;

namespace FenteRio.Views
{
    public partial class HRSettingsView : ContentPage
    {
        static DataTemplate CreateItemTemplate()
        {
            var dataTempleate = new DataTemplate(() =>
            {
                var label = new NOVALabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 14
                };
                // The label goes in row 0, column 1, the star column between two 5-unit gutters,
                // so the text takes all the width except 10 units plus padding.
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 1);
                label.SetBinding(Label.TextProperty, "cCaption");
                label.SetBinding(VisualElement.BackgroundColorProperty, "cColor");

                var cell = new NOVAViewCell
                {
                    View = new NOVAGrid
                    {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Padding = 10,
                        RowDefinitions =
                        {
                            new RowDefinition
                            {
                                // Auto height lets the single row grow to fit the 14-point label.
                                Height =GridLength.Auto
                            }
                        },
                        ColumnDefinitions =
                        {
                            new ColumnDefinition
                            {
                                Width = new GridLength(5)
                            },
                            new ColumnDefinition
                            {
                                Width = GridLength.Star
                            },
                            new ColumnDefinition
                            {
                                Width = new GridLength(5)
                            }
                        },
                        Children =
                        {
                            label
                        }
                    }
                };
                return cell;
            });
            return dataTempleate;
        }
    }
}
