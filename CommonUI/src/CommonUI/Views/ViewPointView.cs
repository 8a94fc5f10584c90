/*
 * Shows attendance point balances for one employee, one row per point rule, and on tap lists that
 * rule's postings in an alert. The public constructor uses the signed-in employee, while
 * ViewPointEmployeeSearchView passes the chosen one. The employee seq field is read both by
 * LoadRows and by each row's tap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using Point = FenteRio.Data.Models.PointModel.Point;

namespace CommonUI.Views
{
    /// <summary>
    /// Attendance point balances per rule of the signed-in employee, or of the employee chosen in
    /// ViewPointEmployeeSearchView; a tapped rule shows its postings.
    /// </summary>
    public class ViewPointView : ListPage
    {
        private readonly int _employeeSeq;

        public ViewPointView() : this(App.Context.Profile.Employee.iSeq)
        {
        }

        internal ViewPointView(int pEmployeeSeq)
        {
            _employeeSeq = pEmployeeSeq;
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetPointSummary<Point>(_employeeSeq);
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            // Rows keep the order the server returns.
            return response.DataList.Select(p => new ListRow
            {
                Text = p.cDescription + "  " + p.nBalance.ToString("0.00"),
                Detail = p.cPointRule + "  " + FormatDate(p.dLastPostDate),
                Tapped = async () =>
                {
                    // Postings are fetched anew on every tap; nothing is cached.
                    var details = await App.Context.GetPointDetails<Point>(_employeeSeq, p.cPointRule);
                    if (details._errorCode != ErrorCodes.Success || details.DataList == null)
                    {
                        ShowError(details._errorCode, details._errorDescription);
                        return;
                    }
                    // One line per posting with date, type and points to two decimals; an empty
                    // list gives an empty message.
                    string text = string.Join("\n", details.DataList.Select(d => FormatDate(d.dPostDate) + "  " + d.cPostType + "  " + d.nPoints.ToString("0.00")));
                    await DisplayAlert(p.cDescription, text, AppResources.OK);
                }
            });
        }
    }
}
