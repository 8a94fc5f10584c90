using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimeOffRequestModel;

namespace CommonUI.Views
{
    /// <summary>
    /// The supervisor's time off requests from a month back to a year ahead; a tapped request
    /// opens its details, where it is approved or declined.
    /// </summary>
    public class ManageTimeOffRequestsDualView : ListPage
    {
        private readonly string _menuTitle;

        public ManageTimeOffRequestsDualView(string pMenuTitle)
        {
            _menuTitle = pMenuTitle;
            // A manager's page: the calls run on the user (manager) profile, as the dashboard's
            // manager side sets it (DashboardViewModel.LoadDashBoard).
            App.Context.CurrentProfileType = ProfileType.User;
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetTimeOffRequests<TimeOffRequest>(DateTime.Today.AddMonths(-1), DateTime.Today.AddYears(1), null);
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            return response.DataList.OrderBy(r => r.dWorkDate).Select(r => new ListRow
            {
                Text = r.cEmployeeLastName + ", " + r.cEmployeeFirstName + "  " + FormatDate(r.dWorkDate),
                Detail = r.cExpCode + "  " + r.nHoursRequested.ToString("0.00") + " " + AppResources.hours + "  " + ManageTimeOffRequestDetailsView.StatusText(r.iStatus),
                Tapped = () => Navigation.PushAsync(new ManageTimeOffRequestDetailsView(r, null))
            });
        }
    }
}
