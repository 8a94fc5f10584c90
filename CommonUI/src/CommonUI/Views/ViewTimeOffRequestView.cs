/*
 * Builds a page whose controls are all bound to a ViewTimeOffRequestViewModel. A filter toolbar
 * item runs its FilterAction command, and a grouped list shows SchedulesGrouped with a two-way
 * SelectedRecord. A label shows PendingDescription and a spinner follows IsBusy. Each time the
 * page appears, the view model gets the page title and reloads, so the view itself holds no data.
 * Group headers pass through GroupKeyConverter, which hides a marker kept in the keys.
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
    /// The employee's time off requests grouped by day (ViewTimeOffRequestViewModel), with the
    /// filter; a tapped request opens its details.
    /// </summary>
    public class ViewTimeOffRequestView : ContentPage
    {
        private readonly ViewTimeOffRequestViewModel _viewModel;

        public ViewTimeOffRequestView()
        {
            _viewModel = new ViewTimeOffRequestViewModel(Navigation);
            BindingContext = _viewModel;

            var filterItem = new ToolbarItem { Text = AppResources.Filter_Requests };
            filterItem.SetBinding(MenuItem.CommandProperty, new Binding("FilterAction"));
            ToolbarItems.Add(filterItem);

            var rowTemplate = new DataTemplate(typeof(TextCell));
            // Rows bind to dWorkDate and cExpCode of each item, with the date in a fixed
            // month/day/year pattern.
            rowTemplate.SetBinding(TextCell.TextProperty, new Binding("dWorkDate", stringFormat: "{0:MM/dd/yyyy}"));
            rowTemplate.SetBinding(TextCell.DetailProperty, new Binding("cExpCode"));

            var requestList = new ListView
            {
                IsGroupingEnabled = true,
                HasUnevenRows = true,
                ItemTemplate = rowTemplate,
                GroupDisplayBinding = new Binding("Key", converter: new GroupKeyConverter())
            };
            requestList.SetBinding(ListView.ItemsSourceProperty, new Binding("SchedulesGrouped"));
            // Two-way, so the row the user selects is written back into SelectedRecord.
            requestList.SetBinding(ListView.SelectedItemProperty, new Binding("SelectedRecord", BindingMode.TwoWay));

            var summaryLabel = new Label { Margin = new Thickness(8, 4) };
            summaryLabel.SetBinding(Label.TextProperty, new Binding("PendingDescription"));

            var busyIndicator = new ActivityIndicator();
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsBusy"));
            // Binding visibility to IsBusy as well keeps the idle indicator from taking space
            // above the list.
            busyIndicator.SetBinding(IsVisibleProperty, new Binding("IsBusy"));

            Content = new StackLayout { Spacing = 0, Children = { summaryLabel, busyIndicator, requestList } };

            // Runs on every appearance, including a return from a pushed page; MenuTitle is set
            // before LoadData is called.
            Appearing += (sender, e) =>
            {
                _viewModel.MenuTitle = Title;
                _viewModel.LoadData();
            };
        }

        /// <summary>
        /// Group keys end in "||1" or "||0" to mark where upcoming and past days begin; the marker
        /// is not shown.
        /// </summary>
        private class GroupKeyConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var key = value as string;
                if (key == null)
                    return "";
                // Cuts at the first "||" found by ordinal search, so "Week 1||0" gives "Week 1". A
                // key without the marker is returned whole, and a null or non-string value gives
                // an empty string.
                int marker = key.IndexOf("||", StringComparison.Ordinal);
                return marker >= 0 ? key.Substring(0, marker) : key;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Headers are only displayed, so there is no conversion back.
                throw new NotSupportedException();
            }
        }
    }
}
