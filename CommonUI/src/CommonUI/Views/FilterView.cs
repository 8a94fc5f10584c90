/*
 * Builds the filter form in code and binds it to the FilterViewModel passed in, which serves as
 * BindingContext. The name, pay code and status controls use bindings, the two dates are pushed by
 * event handlers, and the Apply button runs the model's ApplyAction command. The page keeps no
 * filter state of its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using CommonUI.ViewModels;

namespace CommonUI.Views
{
    /// <summary>
    /// The filter of a request list: date range, name, pay code and status; Apply hands the
    /// choices back through the FilterViewModel.
    /// </summary>
    public class FilterView : ContentPage
    {
        private readonly FilterViewModel _viewModel;

        public FilterView(FilterViewModel pViewModel, string pBackTitle)
        {
            _viewModel = pViewModel;
            BindingContext = _viewModel;
            // The back button of a page pushed over this one shows pBackTitle.
            NavigationPage.SetBackButtonTitle(this, pBackTitle);

            // A null model date shows today, but the model stays null until the user picks a date,
            // since only DateSelected writes it back.
            var fromDatePicker = new DatePicker { Format = "MM/dd/yyyy", Date = _viewModel.FromDate ?? DateTime.Today };
            fromDatePicker.DateSelected += (sender, e) => _viewModel.FromDate = e.NewDate;
            var toDatePicker = new DatePicker { Format = "MM/dd/yyyy", Date = _viewModel.ToDate ?? DateTime.Today };
            toDatePicker.DateSelected += (sender, e) => _viewModel.ToDate = e.NewDate;

            var nameEntry = new Entry { Placeholder = AppResources.NameID };
            nameEntry.SetBinding(Entry.TextProperty, new Binding("Name", BindingMode.TwoWay));

            // Both pickers show each item's Description and write the chosen item back to the
            // model through a two-way SelectedItem binding.
            var payCodePicker = new Picker { Title = AppResources.PTO, ItemDisplayBinding = new Binding("Description") };
            payCodePicker.SetBinding(Picker.ItemsSourceProperty, new Binding("PaycodePickerItemList"));
            payCodePicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedPaycodePickerItem", BindingMode.TwoWay));

            var statusPicker = new Picker { Title = AppResources.All, ItemDisplayBinding = new Binding("Description") };
            statusPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("StatusPickerItemList"));
            statusPicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedStatusPickerItem", BindingMode.TwoWay));

            var applyButton = new Button { Text = AppResources.OK };
            applyButton.SetBinding(Button.CommandProperty, new Binding("ApplyAction"));

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(16),
                    Children = { fromDatePicker, toDatePicker, nameEntry, payCodePicker, statusPicker, applyButton }
                }
            };
        }
    }
}
