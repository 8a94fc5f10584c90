using System;
using System.Linq;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimesheetModel;
using PortableResources.Resources;
using Xamarin.Forms;

namespace FenteRio.Views
{
    /// <summary>
    /// The employee's punches of today that miss their in or out punch: the rows for which the
    /// dashboard's CheckMissedPunch offered to open this page ("UnConfirmPunchPage").
    /// </summary>
    public partial class MissPunchView : ContentPage
    {
        /// <param name="pBackTitle">the title of the page that opened this one, shown on the back button</param>
        public MissPunchView(string pBackTitle)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, pBackTitle);
            Appearing += (sender, e) => LoadData();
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
