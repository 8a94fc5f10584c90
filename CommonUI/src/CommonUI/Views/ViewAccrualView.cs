/*
 * Shows accrual balances for one employee, one row per accrual code with available hours, expense
 * code and post date. The public constructor uses the signed-in employee's seq and access seq,
 * while ViewAccrualEmployeeSearchView passes the chosen employee's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AccrualModel;

namespace CommonUI.Views
{
    /// <summary>
    /// Accrual balances (hours available per accrual code) of the signed-in employee, or of the
    /// employee chosen in ViewAccrualEmployeeSearchView.
    /// </summary>
    public class ViewAccrualView : ListPage
    {
        private readonly int _employeeSeq;
        private readonly int _accessSeq;

        public ViewAccrualView() : this(App.Context.Profile.Employee.iSeq, App.Context.Profile.Employee.iAccessSeq)
        {
        }

        /// <summary>
        /// Internal so that the search page can open another employee's balances.
        /// </summary>
        internal ViewAccrualView(int pEmployeeSeq, int pAccessSeq)
        {
            _employeeSeq = pEmployeeSeq;
            _accessSeq = pAccessSeq;
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            // The seq and access seq pick the employee; the other two arguments are fixed for
            // every call.
            var response = await App.Context.GetAccrualSummary<Accrual>(_employeeSeq, _accessSeq, false, -1);
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            // Rows keep the server's order; hours show two decimals, so 12.5 reads "12.50".
            return response.DataList.Select(a => new ListRow
            {
                Text = a.cAccrualCode + "  " + a.nAvailableHours.ToString("0.00") + " " + AppResources.hours,
                Detail = a.cExpCode + "  " + FormatDate(a.dPostDate)
            });
        }
    }
}
