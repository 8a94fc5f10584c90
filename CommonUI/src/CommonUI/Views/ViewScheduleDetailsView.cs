/*
 * Shows one schedule as list rows of date, times, expense code and employee name. The flag chosen
 * at construction picks both the read call and whether a pickup button appears. An open schedule
 * is read with GetOpenSchedulesById, which returns one item, and a regular one with
 * GetSchedulesById, which returns a list. Both results are gathered into one list before rows are
 * built. The pickup button sends a pickup request for the same seq and reports the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.ScheduleModel;

namespace CommonUI.Views
{
    /// <summary>
    /// One schedule. An open schedule (pIsOpenSchedule) is read by its open schedule id and can
    /// be picked up.
    /// </summary>
    public class ViewScheduleDetailsView : ListPage
    {
        /// <summary>
        /// Holds an open schedule id or a schedule id, as _isOpenSchedule says.
        /// </summary>
        private readonly int _scheduleSeq;
        private readonly bool _isOpenSchedule;

        public ViewScheduleDetailsView(int pScheduleSeq, bool pIsOpenSchedule)
        {
            _scheduleSeq = pScheduleSeq;
            _isOpenSchedule = pIsOpenSchedule;
            Title = AppResources.Schedule;

            // Only open schedules can be picked up, so only they get the button.
            if (_isOpenSchedule)
            {
                var pickupButton = new Button { Text = AppResources.Submit };
                pickupButton.Clicked += async (sender, e) =>
                {
                    try
                    {
                        // The list is not reloaded after a pickup; only an alert or error is
                        // shown.
                        var response = await App.Context.SubmitOpenSchedulePickupRequest(_scheduleSeq);
                        if (response._errorCode == ErrorCodes.Success)
                            await DisplayAlert(AppResources.Success, AppResources.SuccessSubmit, AppResources.OK);
                        else
                            ShowError(response._errorCode, response._errorDescription);
                    }
                    catch (Exception ex)
                    {
                        // Failures are posted without an alert.
                        FenteRio.DataAccess.Tools.PostError(ex, "");
                    }
                };
                Header.Children.Add(pickupButton);
            }
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var schedules = new List<Schedule>();
            // Open schedules come back as a single Data item and regular ones as DataList; both
            // end in the same list.
            if (_isOpenSchedule)
            {
                var response = await App.Context.GetOpenSchedulesById<Schedule>(_scheduleSeq);
                if (response._errorCode != ErrorCodes.Success || response.Data == null)
                {
                    ShowError(response._errorCode, response._errorDescription);
                    return null;
                }
                schedules.Add(response.Data);
            }
            else
            {
                var response = await App.Context.GetSchedulesById<Schedule>(_scheduleSeq);
                if (response._errorCode != ErrorCodes.Success || response.DataList == null)
                {
                    ShowError(response._errorCode, response._errorDescription);
                    return null;
                }
                schedules.AddRange(response.DataList);
            }

            // Rows keep the order the server returns.
            return schedules.Select(s => new ListRow
            {
                Text = FormatDate(s.dWorkDate) + "  " + FormatTime(s.tStartTime) + " - " + FormatTime(s.tEndTime),
                Detail = s.cExpCode + "  " + s.cEmployeeFirstName + " " + s.cEmployeeLastName
            });
        }
    }
}
