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
    /// The supervisor's employees; a tapped one opens their point balances.
    /// </summary>
    public class ViewPointEmployeeSearchView : ListPage
    {
        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            // The team is downloaded from the server into the phone's list first.
            await App.Context.GetEmployeesSync();
            var employees = await App.Context.GetEmployeeListFromLocal();
            return employees.OrderBy(e => e.cLastName).Select(e => new ListRow
            {
                Text = e.cLastName + ", " + e.cFirstName,
                Detail = e.cID,
                Tapped = () => Navigation.PushAsync(new ViewPointView(e.iSeq) { Title = e.cFirstName + " " + e.cLastName })
            });
        }
    }
}
