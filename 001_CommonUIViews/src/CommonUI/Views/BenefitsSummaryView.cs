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
    /// The employee's benefit enrolments, one row per plan type.
    /// </summary>
    public class BenefitsSummaryView : ListPage
    {
        public BenefitsSummaryView()
        {
            Title = AppResources.Benefits;
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetBenefitSummary();
            if (response._errorCode != ErrorCodes.Success || response.Data == null || response.Data.GroupedEnrollmentPlans == null)
            {
                ShowError(response._errorCode);
                return null;
            }

            return response.Data.GroupedEnrollmentPlans.Select(g => new ListRow
            {
                Text = g.PlanType != null ? g.PlanType.Name : "",
                Detail = (g.EnrollmentPlans != null ? g.EnrollmentPlans.Count : 0).ToString()
            });
        }
    }
}
