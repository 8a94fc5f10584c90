/*
 * Lists FMLA cases in one of two modes chosen by the function key passed in. The FMLA summary key
 * loads the team's case summaries, whose rows open a detail alert when tapped. Any other key, or
 * none, loads the employee's own cases as plain rows. Each mode shows the server error and yields
 * an empty list on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;

namespace CommonUI.Views
{
    /// <summary>
    /// The employee's FMLA cases; opened from the supervisor's FMLA summary key (80), the team's
    /// cases, a tapped one showing its details.
    /// </summary>
    public class FmlaView : ListPage
    {
        private readonly FunctionKey _functionKeyObj;

        public FmlaView(FunctionKey pFunctionKeyObj)
        {
            _functionKeyObj = pFunctionKeyObj;
            Title = AppResources.FMLA;
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            // A null key falls through to the employee's own cases.
            if (_functionKeyObj != null && _functionKeyObj.nCode == (int)FunctionKeyCode.FMLA_SUMMARY)
                return await LoadSummaryRows();

            var response = await App.Context.GetFMLACases();
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            // These rows carry no Tapped action, so tapping one does nothing beyond clearing the
            // selection.
            return response.DataList.Select(c => new ListRow
            {
                Text = c.cCaseID + "  " + c.cDescript,
                Detail = FormatDate(c.dStart)
            });
        }

        private async Task<IEnumerable<ListRow>> LoadSummaryRows()
        {
            var response = await App.Context.GetFMLACasesSummary();
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            return response.DataList.Select(c => new ListRow
            {
                Text = c.cFullName + "  " + c.cReason,
                Detail = FormatDate(c.dStartDate) + " - " + FormatDate(c.dEndDate) + "  " + c.TaskStatus,
                Tapped = async () =>
                {
                    // The details are fetched on tap, not with the list; a case without an ID is
                    // requested with 0.
                    var details = await App.Context.GetFMLACasesDetail(c.iReqID, c.iCaseID ?? 0);
                    if (details._errorCode != ErrorCodes.Success || details.DataList == null)
                    {
                        ShowError(details._errorCode, details._errorDescription);
                        return;
                    }
                    // Each task becomes one line of due date and description, with a check mark
                    // appended when complete; an empty list gives an empty message.
                    string text = string.Join("\n", details.DataList.Select(d => FormatDate(d.dDueDate) + "  " + d.cDescription + (d.lComplete ? "  \u2713" : "")));
                    await DisplayAlert(c.cFullName + "  " + c.cReason, text, AppResources.OK);
                }
            });
        }
    }
}
