/*
 * Lists the first page of the employee's paychecks, newest data as the server returns it, and
 * opens PaycheckDetailsView for a tapped row. LoadRows asks for page 1 of PageSize items with an
 * empty PaycheckFilter, then turns each paycheck into a row showing date, amount, pay period and
 * number.
 */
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
    /// The employee's paychecks; a tapped one opens its details.
    /// </summary>
    public class PaycheckListView : ListPage
    {
        /// <summary>
        /// Only page 1 is requested, so paychecks past the first 50 are not listed.
        /// </summary>
        private const int PageSize = 50;
        private readonly bool _isNotificationEntry;

        /// <summary>
        /// pIsNotificationEntry is true when a push notification opened the list.
        /// </summary>
        public PaycheckListView(bool pIsNotificationEntry)
        {
            _isNotificationEntry = pIsNotificationEntry;
            Title = AppResources.Paychecks;
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetPaycheckList(1, PageSize, new FenteRio.Data.Models.PaycheckModel.PaycheckFilter());
            // The list sits two levels down (response.Data.Data); a null at either level is
            // handled like an error.
            if (response._errorCode != ErrorCodes.Success || response.Data == null || response.Data.Data == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            // The amount uses the "C" format, so its currency symbol and separators follow the
            // current culture.
            return response.Data.Data.Select(p => new ListRow
            {
                Text = FormatDate(p.dPaycheckDate) + "  " + p.nAmount.ToString("C"),
                Detail = FormatDate(p.dPayPeriodStart) + " - " + FormatDate(p.dPayPeriodEnd) + "  #" + p.cPaycheckNumber,
                Tapped = () => Navigation.PushAsync(new PaycheckDetailsView(p.iPaycheckSeq))
            });
        }
    }
}
