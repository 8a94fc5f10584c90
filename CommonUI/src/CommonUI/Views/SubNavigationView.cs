/*
 * Shows the pages of one menu as a list of rows, each of which builds and pushes its page when
 * tapped. Only the Management menu adds rows, four of them; any other menu type gives an empty
 * list. The view model holds the menu type and is also the page's binding context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using CommonUI.ViewModels;

namespace CommonUI.Views
{
    /// <summary>
    /// The pages of one menu. Management lists the supervisor's pages.
    /// </summary>
    public class SubNavigationView : ListPage
    {
        private readonly SubNavigationViewModel _viewModel;

        public SubNavigationView(SubNavigationViewModel.MenuType pMenuType)
        {
            _viewModel = new SubNavigationViewModel(Navigation, pMenuType);
            BindingContext = _viewModel;
            // The title is the same for every menu type.
            Title = AppResources.Manager;
            MainMenu.AddTo(this);
        }

        /// <summary>
        /// No awaits are needed, so the rows are wrapped in a completed task.
        /// </summary>
        protected override Task<IEnumerable<ListRow>> LoadRows()
        {
            var rows = new List<ListRow>();
            if (_viewModel.Menu == SubNavigationViewModel.MenuType.Management)
            {
                rows.Add(CreateRow(AppResources.requests, () => new ManageTimeOffRequestsDualView(AppResources.requests)));
                rows.Add(CreateRow(AppResources.PTO, () => new ViewAccrualEmployeeSearchView()));
                rows.Add(CreateRow(AppResources.Attendance, () => new ViewPointEmployeeSearchView()));
                rows.Add(CreateRow(AppResources.Employees, () => new EmployeeDirectoryView()));
            }
            return Task.FromResult<IEnumerable<ListRow>>(rows);
        }

        /// <summary>
        /// pCreatePage runs on every tap, so each tap pushes a fresh page; pTitle then replaces any
        /// title that page set itself.
        /// </summary>
        private ListRow CreateRow(string pTitle, Func<Page> pCreatePage)
        {
            return new ListRow
            {
                Text = pTitle,
                Tapped = () =>
                {
                    var page = pCreatePage();
                    page.Title = pTitle;
                    return Navigation.PushAsync(page);
                }
            };
        }
    }
}
