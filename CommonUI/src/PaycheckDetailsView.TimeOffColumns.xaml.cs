/*
 * Builds one row of the paycheck details table in code: a single-row grid of ten fixed-width
 * cells, each holding a right-aligned label bound to the matching columnN property of the row's
 * data. Each cell's visibility is bound to PTOCount on the element named PaycheckDetails, through
 * a converter that also receives the cell's position. FindByName and FindResource both walk
 * parentValues in array order, so parentValues must be set before LoadDataTemplate is called.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using CommonUI.Controls;

namespace CommonUI.Views
{
    public partial class PaycheckDetailsView : ContentPage
    {
        private sealed partial class PaycheckDetailsRowTemplate
        {
            /// <summary>
            /// Drives both the column definitions and the cell loop, so the labels bind to column1
            /// through column10.
            /// </summary>
            private const int ColumnCount = 10;

            /// <summary>
            /// If this is null, both lookup helpers throw when they iterate it.
            /// </summary>
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                NOVAGrid grid = new NOVAGrid
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0),
                    ColumnSpacing = 0
                };
                grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "TableBackground");
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                for (int column = 0; column < ColumnCount; column++)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                }

                // index is 1-based so that it matches the property names and the converter
                // parameter, while the grid column is index - 1; for example, index 3 goes in grid
                // column 2 and binds "column3".
                for (int index = 1; index <= ColumnCount; index++)
                {
                    NOVAContentView cell = new NOVAContentView();
                    Grid.SetRow(cell, 0);
                    Grid.SetColumn(cell, index - 1);
                    cell.WidthRequest = 100;
                    // The source is the named page element, not the row's own context, so every
                    // row reads the same PTOCount; the converter gets the index as a string, such
                    // as "3", and shows or hides the cell for that position.
                    cell.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.PTOCount",
                        converter: (IValueConverter)FindResource("PTOColumnVisibilityConverter"),
                        converterParameter: index.ToString(),
                        source: FindByName("PaycheckDetails")));
                    // With a row Id of 5 and an index of 3, this gives "aid_Row5Col3_layout".
                    cell.SetBinding(Element.AutomationIdProperty, new Binding("Id", stringFormat: "aid_Row{0}Col" + index + "_layout"));

                    NOVALabel label = new NOVALabel();
                    label.SetBinding(Label.TextProperty, new Binding("column" + index));
                    label.VerticalOptions = LayoutOptions.Center;
                    label.HorizontalOptions = LayoutOptions.End;
                    label.FontSize = 12;
                    label.SetBinding(Element.AutomationIdProperty, new Binding("Id", stringFormat: "aid_Row{0}Col" + index + "_label"));

                    cell.Content = label;
                    grid.Children.Add(cell);
                }

                return grid;
            }

            private object FindByName(string name)
            {
                // Entries that are not bindable, or that have no name scope, are skipped, and the
                // first scope that resolves the name wins.
                foreach (object value in parentValues)
                {
                    BindableObject bindable = value as BindableObject;
                    if (bindable == null)
                    {
                        continue;
                    }

                    INameScope scope = NameScope.GetNameScope(bindable);
                    object found = scope?.FindByName(name);
                    if (found != null)
                    {
                        return found;
                    }
                }

                throw new InvalidOperationException("Can not find the object referenced by " + name);
            }

            /// <summary>
            /// Each parent's own Resources is checked in array order before the application's, so a
            /// key defined on several parents resolves to the first one.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (object value in parentValues)
                {
                    VisualElement element = value as VisualElement;
                    if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out object resource))
                    {
                        return resource;
                    }
                }

                if (Application.Current != null && Application.Current.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out object appResource))
                {
                    return appResource;
                }

                throw new InvalidOperationException("StaticResource not found for key " + key);
            }
        }
    }
}
