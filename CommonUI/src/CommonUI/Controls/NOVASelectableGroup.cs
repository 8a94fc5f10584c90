/*
 * Builds one Button per ISelectable from ItemsSource and keeps a single selection by writing
 * IsSelected on every option when a button is tapped. The source is copied once with ToList. Each
 * button's handler keeps that copy and its own index, so a later change to the source collection
 * reaches the buttons only when ItemsSource is set again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// A vertical group of options (ISelectable, shown by Label) of which one is selected. Tapping
    /// an option selects it alone, sets SelectedIndex and raises SelectionChanged with it.
    /// </summary>
    public class NOVASelectableGroup : StackLayout
    {
        public event Action<ISelectable> SelectionChanged;

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<ISelectable>), typeof(NOVASelectableGroup), null, propertyChanged: OnItemsSourceChanged);
        public IEnumerable<ISelectable> ItemsSource
        {
            get { return (IEnumerable<ISelectable>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Two-way, but with no change callback: writing it from a binding changes no option's
        /// IsSelected and checks no button. Only a tap through Select updates both.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(NOVASelectableGroup), -1, BindingMode.TwoWay);
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var group = (NOVASelectableGroup)bindable;
            group.Children.Clear();
            if (newValue == null)
                return;

            // Labels are read once here, so a later change to an option's Label does not change
            // its button's text.
            var options = ((IEnumerable<ISelectable>)newValue).ToList();
            for (int i = 0; i < options.Count; i++)
            {
                var option = options[i];
                // The loop variable is copied because a for loop shares one i across all
                // iterations. Captured directly, every handler would see options.Count when
                // clicked and index past the end of the list.
                int index = i;
                var button = new Button { Text = option.Label };
                button.Clicked += (sender, e) => group.Select(options, index);
                group.Children.Add(button);
            }
        }

        private void Select(List<ISelectable> pOptions, int pIndex)
        {
            // Example: with three options and a tap on the second, IsSelected becomes false, true,
            // false; SelectedIndex becomes 1; and SelectionChanged receives options[1].
            for (int i = 0; i < pOptions.Count; i++)
                pOptions[i].IsSelected = i == pIndex;
            SelectedIndex = pIndex;
            SelectionChanged?.Invoke(pOptions[pIndex]);
        }
    }
}
