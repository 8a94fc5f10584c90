/*
 * A list page that asks App.Context for the benefit summary and flattens its grouped enrolment
 * plans into one row list returned from LoadRows. Each group adds a heading row, then one row per
 * plan whose detail joins carrier name, employee cost and company cost formatted as currency.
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
    /// The employee's benefit enrolments: a row per plan type, then a row per plan enrolled in it
    /// (carrier, employee and company cost per paycheck).
    /// </summary>
    public class BenefitsSummaryView : ListPage
    {
        public BenefitsSummaryView()
        {
            Title = AppResources.Benefits;
            MainMenu.AddTo(this);
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetBenefitSummary();
            // Any error code or missing data shows the error with the server's description, and
            // null is returned instead of rows.
            if (response._errorCode != ErrorCodes.Success || response.Data == null || response.Data.GroupedEnrollmentPlans == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            var rows = new List<ListRow>();
            foreach (var g in response.Data.GroupedEnrollmentPlans)
            {
                // A group without a plan type gets an empty heading row.
                rows.Add(new ListRow { Text = g.PlanType != null ? g.PlanType.Name : "" });
                // A group without plans keeps just its heading; a missing plan or enrolment leaves
                // blanks in the detail text, because null joins as empty.
                if (g.EnrollmentPlans != null)
                    rows.AddRange(g.EnrollmentPlans.Select(p => new ListRow
                    {
                        Text = p.Plan?.Name,
                        Detail = p.Plan?.CarrierName + "  " + AppResources.Employee + " " + p.Enrollment?.EmployeeContributionPerPayCheck?.ToString("C") + "  " + AppResources.Company + " " + p.Enrollment?.CompanyContributionPerPayCheck?.ToString("C")
                    }));
            }
            return rows;
        }
    }
}
