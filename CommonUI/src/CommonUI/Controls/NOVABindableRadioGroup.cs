/*
 * Keeps a column of NOVARadioButtons in step with a bindable list and a two-way SelectedIndex.
 * Setting ItemsSource rebuilds every button, numbers them by position and checks the one at
 * SelectedIndex. Changing SelectedIndex sets Checked on each button by comparing its Id. A button
 * that becomes checked writes its Id back to SelectedIndex and then raises CheckedChanged.
 */
using System;
using System.Collections;
using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// A vertical group of NOVARadioButtons, one per item of ItemsSource (shown as text). Checking
    /// a button unchecks the others, sets SelectedIndex and raises CheckedChanged with the button
    /// as the sender and its index; each button's Id is its index.
    /// </summary>
    public class NOVABindableRadioGroup : StackLayout
    {
        public event EventHandler<int> CheckedChanged;

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(NOVABindableRadioGroup), null, propertyChanged: OnItemsSourceChanged);
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(NOVABindableRadioGroup), -1, BindingMode.TwoWay, propertyChanged: OnSelectedIndexChanged);
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var group = (NOVABindableRadioGroup)bindable;
            group.Children.Clear();
            if (newValue == null)
                return;

            int index = 0;
            foreach (var item in (IEnumerable)newValue)
            {
                // Checked is set in the initializer before the PropertyChanged handler is
                // attached, so building the buttons raises no CheckedChanged. A null item gives a
                // button with null text.
                var button = new NOVARadioButton { Text = item?.ToString(), Id = index, Checked = index == group.SelectedIndex };
                button.PropertyChanged += group.OnButtonPropertyChanged;
                group.Children.Add(button);
                index++;
            }
        }

        /// <summary>
        /// An index that matches no Id, such as the default -1, leaves every button unchecked.
        /// </summary>
        private static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var group = (NOVABindableRadioGroup)bindable;
            foreach (var child in group.Children)
            {
                var button = child as NOVARadioButton;
                if (button != null)
                    button.Checked = button.Id == (int)newValue;
            }
        }

        private void OnButtonPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var button = (NOVARadioButton)sender;
            // These three tests keep the handler from looping. Example: SelectedIndex is 0 and the
            // user checks button 2. SelectedIndex becomes 2, and OnSelectedIndexChanged unchecks
            // button 0, which returns here on !Checked. Button 2 is already true, so nothing fires
            // for it. CheckedChanged is then raised once, with 2. A button checked through
            // SelectedIndex returns on the last test, so a change made from code raises no event.
            if (e.PropertyName != NOVARadioButton.CheckedProperty.PropertyName || !button.Checked || button.Id == SelectedIndex)
                return;

            SelectedIndex = button.Id;
            CheckedChanged?.Invoke(button, button.Id);
        }
    }
}
