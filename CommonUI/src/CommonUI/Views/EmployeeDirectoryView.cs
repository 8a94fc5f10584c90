using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;

namespace CommonUI.Views
{
    /// <summary>
    /// The company's employee directory, searched by name; a tapped employee shows how to reach
    /// them.
    /// </summary>
    public class EmployeeDirectoryView : ListPage
    {
        private const int PageSize = 50;
        private readonly SearchBar _searchBar;

        public EmployeeDirectoryView() : this(false)
        {
        }

        /// <summary>
        /// pIsMainPage is true when the page is the app's main page (the My Company home page).
        /// </summary>
        public EmployeeDirectoryView(bool pIsMainPage)
        {
            Title = AppResources.MyCompany;
            if (pIsMainPage)
                MainMenu.AddTo(this);
            _searchBar = new SearchBar();
            _searchBar.SearchButtonPressed += async (sender, e) => await Reload();
            Header.Children.Add(_searchBar);
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetEmployeeDirectory(1, PageSize, _searchBar.Text);
            if (response._errorCode != ErrorCodes.Success || response.Data == null || response.Data.Data == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            return response.Data.Data.Select(p => new ListRow
            {
                Text = p.cFullName,
                Detail = p.cJobTitle + "  " + p.cDepartment,
                Tapped = () => DisplayAlert(p.cFullName, AppResources.WorkEmail + ": " + p.cWorkEmail + "\n" + AppResources.Phone1 + ": " + p.cWorkPhone, AppResources.OK)
            });
        }
    }
}
