/*
 * Lists the employee's expense sheets through the ListPage flow: each appearance calls LoadRows,
 * which maps every sheet to a row of description, amount, period and approval status. A failed
 * call shows the error and leaves an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.ExpenseModel;

namespace CommonUI.Views
{
    /// <summary>
    /// The employee's expense sheets.
    /// </summary>
    public class ExpenseView : ListPage
    {
        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetExpenseSheet<ExpenseSheet>();
            // A null DataList counts as a failure even when the code is Success.
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            return response.DataList.Select(e => new ListRow
            {
                Text = e.cExpenseSheetDescription + "  " + e.nExpenseSheetAmount.ToString("C"),
                Detail = FormatDate(e.dExpensePeriodStart) + " - " + FormatDate(e.dExpensePeriodEnd) + "  " + e.cApprovalStatus
            });
        }
    }
}
