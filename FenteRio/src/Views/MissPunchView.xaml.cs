/*
 * Shows the signed-in employee's timesheet rows for the daily period that have a time entry but
 * lack an in or out punch, and lets the user type in the missing time. The list is fetched again
 * on every Appearing. Tapping a row prompts for an HH:mm time and joins it to the row's day. The
 * result goes to App.Context as one unconfirmed punch, and a success reloads the list. Failed
 * calls and exceptions both end in an error alert, and the exception path also stops the loading
 * indicator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimesheetModel;
using PortableResources.Resources;
using Xamarin.Forms;

namespace FenteRio.Views
{
    /// <summary>
    /// The employee's punches of today that miss their in or out punch: the rows for which the
    /// dashboard's CheckMissedPunch offered to open this page ("UnConfirmPunchPage"). A row tapped
    /// asks the time of its missing punch, which is added as an unconfirmed punch.
    /// </summary>
    public partial class MissPunchView : ContentPage
    {
        /// <param name="pBackTitle">the title of the page that opened this one, shown on the back button</param>
        public MissPunchView(string pBackTitle)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, pBackTitle);
            // LoadData is async void and runs on each appearance, so coming back to this page
            // refreshes the list.
            Appearing += (sender, e) => LoadData();
            MissedPunchList.ItemTapped += OnMissedPunchTapped;
        }

        private async void OnMissedPunchTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var oRow = e.Item as TimesheetDetail;
                if (oRow == null)
                    return;
                // The day is taken from the in punch, else the out punch, else the work date. For
                // example, a row with only an out punch gives that punch's day at midnight, and an
                // entry of 08:15 then gives that day at 08:15.
                DateTime dDay = (oRow.dIn ?? oRow.dOut ?? oRow.dWorkDate).Date;
                string cTime = await DisplayPromptAsync(AppResources.MissedPunch, AppResources.Time + " (HH:mm)", AppResources.OK, AppResources.Cancel, "HH:mm");
                TimeSpan tTime;
                // Cancel returns null. Either cancel or text that TimeSpan cannot parse ends the
                // tap with no message.
                if (cTime == null || !TimeSpan.TryParse(cTime, out tTime))
                    return;
                // The sum takes its kind from dDay, so it is reset here to make the punch carry no
                // local or UTC marking.
                DateTime dPunch = DateTime.SpecifyKind(dDay + tTime, DateTimeKind.Unspecified);
                LoadingIndicator.IsRunning = true;
                // The punch is sent as a one-element list. It carries the date and time both as a
                // DateTime and as MM/dd/yyyy and HH:mm strings, plus the tapped row's pay code.
                var response = await App.Context.InsertUnconfirmedPunch(new List<UnconfirmedPunchObj>
                {
                    new UnconfirmedPunchObj { EmpSeq = App.Context.Profile.Employee.iSeq, DateString = dPunch.ToString("MM/dd/yyyy"), TimeString = dPunch.ToString("HH:mm"), UnconfirmedPunchDate = dPunch, PayCode = oRow.nPayCode }
                });
                LoadingIndicator.IsRunning = false;
                // Success needs the call's error code, a returned list, and no item in it that
                // failed. The alert prefers the first failed item's description and falls back to
                // the call's error description.
                var oFailed = response.DataList?.FirstOrDefault(x => !x.Success);
                if (response._errorCode == ErrorCodes.Success && response.DataList != null && oFailed == null)
                {
                    await DisplayAlert(AppResources.Success, AppResources.MissedPunch + " " + dPunch.ToString("g"), AppResources.OK);
                    LoadData();
                }
                else
                {
                    await DisplayAlert(AppResources.Error, oFailed?.Description ?? response._errorDescription, AppResources.OK);
                }
            }
            catch (Exception ex)
            {
                // The exception may come after the indicator was started, for example from
                // InsertUnconfirmedPunch, so it is stopped here.
                LoadingIndicator.IsRunning = false;
                DataAccess.Tools.PostError(ex, "");
                await DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }

        private async void LoadData()
        {
            try
            {
                LoadingIndicator.IsRunning = true;
                var timesheetDetail = await App.Context.GetTimesheetDetailWithoutGroup<TimesheetDetail>(App.Context.Profile.Employee.iSeq, PayPeriod.DailyTS);
                LoadingIndicator.IsRunning = false;
                if (timesheetDetail._errorCode == ErrorCodes.Success && timesheetDetail.DataList != null)
                {
                    // The flags are nullable, so null counts as not missing. Rows without a time
                    // entry (iTimeSeq 0 or less) are left out.
                    MissedPunchList.ItemsSource = timesheetDetail.DataList.Where(x => x.iTimeSeq > 0 && (x.lMissingInPunch == true || x.lMissingOutPunch == true)).ToList();
                }
                else
                {
                    await DisplayAlert(AppResources.Error, timesheetDetail._errorDescription, AppResources.OK);
                }
            }
            catch (Exception ex)
            {
                LoadingIndicator.IsRunning = false;
                DataAccess.Tools.PostError(ex, "");
                await DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
    }
}
