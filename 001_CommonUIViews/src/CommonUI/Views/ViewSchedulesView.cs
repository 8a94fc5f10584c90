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
    /// The signed-in employee's schedules for the next two weeks; a tapped one opens its details.
    /// </summary>
    public class ViewSchedulesView : ListPage
    {
        private const int DaysShown = 14;

        public ViewSchedulesView()
        {
            Title = AppResources.Schedule;
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetSchedulesByEmployee<Schedule>(DateTime.Today, DateTime.Today.AddDays(DaysShown), App.Context.Profile.Employee.iSeq, false);
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode);
                return null;
            }

            return response.DataList.OrderBy(s => s.tStartTime).Select(s => new ListRow
            {
                Text = FormatDate(s.dWorkDate) + "  " + FormatTime(s.tStartTime) + " - " + FormatTime(s.tEndTime),
                Detail = s.cExpCode,
                Tapped = () => Navigation.PushAsync(new ViewScheduleDetailsView(s.iScheduleSeq, false))
            });
        }
    }
}
