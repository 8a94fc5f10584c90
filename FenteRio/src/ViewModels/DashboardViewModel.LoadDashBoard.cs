/*
 * When a menu item is selected, the setter of SelectedMenuItem fills the localized dashboard
 * labels and reads the tab list from LoadDashBoardTaps. It then counts the enabled tabs in
 * settings, takes the dashboard number of the first tab, and starts LoadDashBoard as profile 1
 * (employee) or 0 (user). LoadDashBoard records the profile type, sets the page-count and view
 * flags, and awaits the loader for the chosen dashboard. The timesheet loader shown here gets pay
 * periods, the current week's range, timesheet data and a message count, and it lets the clock in
 * OnTimerTick run. Failures are shown through DisplayError and passed to PostError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommonUI.ViewModels;
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using FenteRio.Models.HomeModel;
using Plugin.DeviceInfo;
using Xamarin.Forms;
using MenuItem = FenteRio.Models.HomeModel.MenuItem;
using PayPeriod = FenteRio.Data.Models.PayPeriodModel.PayPeriod;

namespace FenteRio.ViewModels
{
	public partial class DashboardViewModel : BaseViewModel
	{
        /// <summary>
        /// Selecting a menu item rebuilds the dashboard state. The getter returns
        /// _selectedMenuItem, and a null value makes the setter do nothing.
        /// </summary>
        public MenuItem SelectedMenuItem
        {
            get => _selectedMenuItem;
            set
            {
                try
                {
                    if (value != null)
                    {
                        // The labels are read from the resources on each selection, so they match
                        // the resource values at that moment.
                        DashboardMeStr = PortableResources.Resources.AppResources.Myself;
                        DashboardTeamStr = PortableResources.Resources.AppResources.MyTeam;
                        DashboardPTOStr = PortableResources.Resources.AppResources.PTO;
                        DashboardFMLAStr = PortableResources.Resources.AppResources.FMLA;
                        DashboardTSStr = PortableResources.Resources.AppResources.Attendance;
                        DashboardSchStr = PortableResources.Resources.AppResources.Schedule;
                        DashboardEmptyMsgStr = PortableResources.Resources.AppResources.DashboardEmptyMsg;
                        DashboardManagerStr = PortableResources.Resources.AppResources.Manager;
                        DashboardApproachBreakTimeStr = PortableResources.Resources.AppResources.ApproachBreakTime;
                        DashboardScheduleWorkHoursStr = PortableResources.Resources.AppResources.ScheduleWorkHours;
                        DashboardApproachWeeklyOTStr = PortableResources.Resources.AppResources.ApproachWeeklyOT;
                        DashboardHrsStr = PortableResources.Resources.AppResources.Hrs;
                        DashboardGoToTSStr = PortableResources.Resources.AppResources.GoToTimesheet;
                        DashboardSubmitStr = PortableResources.Resources.AppResources.Submit;
                        DashboardSummaryStr = PortableResources.Resources.AppResources.Summary;
                        DashboardRegStr = PortableResources.Resources.AppResources.Reg;
                        DashboardOTStr = PortableResources.Resources.AppResources.OT;
                        DashboardPayStr = PortableResources.Resources.AppResources.Pay;
                        DashboardRequestLeaveStr = PortableResources.Resources.AppResources.RequestLeave;
                        DashboardNoScheduleFoundStr = PortableResources.Resources.AppResources.NoScheduleFound;
                        DashboardWeeklyPeriodStr = PortableResources.Resources.AppResources.WeeklyPeriod;
                        DashboardTotalHoursStr = PortableResources.Resources.AppResources.TotalHours;
                        DashboardINStr = PortableResources.Resources.AppResources.In;
                        DashboardOUTStr = PortableResources.Resources.AppResources.Out;
                        DashboardNextStr = PortableResources.Resources.AppResources.Next;
                        DashboardBackStr = PortableResources.Resources.AppResources.Back;
                        View6 = true;
                       
                        // LoadDashBoardTaps returns the tab configuration as a string. A blank or
                        // whitespace-only result skips the rest of the setup, so no dashboard is
                        // loaded.
                        var selectedMenu = LoadDashBoardTaps();
                        if (selectedMenu.Trim() != "")
                        {
                            MenuTitle = PortableResources.Resources.AppResources.DashBoard;
                            // Counts how many of the three tab settings are on, giving a value
                            // from 0 to 3. LoadDashBoard uses it to choose the one-, two- or
                            // three-page layout; 0 matches no case there.
                            DashBoardTapCount = 0;
                            if (App.Context.Settings.lDashBoardTap1)
                                DashBoardTapCount = DashBoardTapCount + 1;
                            if (App.Context.Settings.lDashBoardTap2)
                                DashBoardTapCount = DashBoardTapCount + 1;
                            if (App.Context.Settings.lDashBoardTap3)
                                DashBoardTapCount = DashBoardTapCount + 1;
                            // The highlight starts on the first tab, which matches the tab whose
                            // number is parsed below.
                            DashBoardTapHighlight1 = true;
                            DashBoardTapHighlight2 = false;
                            DashBoardTapHighlight3 = false;
                            DashBoardTapHighlight4 = false;
                            DashBoardTapHighlight5 = false;
                            DashBoardTapHighlight6 = false;
                            // The string holds comma-separated entries, each with the dashboard
                            // number after a semicolon. For "A;1,B;2" the first entry "A;1" gives
                            // 1; a single entry "C;3" gives 3. A missing semicolon or a
                            // non-numeric part throws, and the catch below shows a generic error.
                            var selectedDashboard = 1;
                            if (selectedMenu.Contains(","))
                            {
                                selectedDashboard = Convert.ToInt32(selectedMenu.Split(',')[0].Split(';')[1]);
                            }
                            else
                            {
                                selectedDashboard = Convert.ToInt32(selectedMenu.Split(';')[1]);
                            }
                            DashBoardPageValue = selectedDashboard;
                            // The right-hand buttons show whenever at least one profile exists.
                            // The toggle between self and team shows only when both employee and
                            // user profiles exist. With neither profile, the toggle flag keeps its
                            // earlier value.
                            if (App.Context.Profile.Employee != null && App.Context.Profile.User != null)
                            {
                                IsShowDashBoardRightButtons = true;
                                IsShowDashBoardToggleButtons = true;
                            }
                            else if (App.Context.Profile.Employee != null && App.Context.Profile.User == null)
                            {
                                IsShowDashBoardRightButtons = true;
                                IsShowDashBoardToggleButtons = false;
                            }
                            else if (App.Context.Profile.Employee == null && App.Context.Profile.User != null)
                            {
                                IsShowDashBoardRightButtons = true;
                                IsShowDashBoardToggleButtons = false;
                            }
                            else
                            {
                                IsShowDashBoardRightButtons = false;
                            }
                            // The employee profile wins when both exist. With neither profile, no
                            // dashboard is loaded but the refresh message is still sent.
                            if (App.Context.Profile.Employee != null)
                            {
                                IsDashBoardSelfSelected = true;
                                // A property setter cannot await, so this call only starts the
                                // task. LoadDashBoard catches its own errors, and the code after
                                // it runs once the loader first yields, possibly before the data
                                // has arrived.
                                LoadDashBoard(1, selectedDashboard);
                            }
                            else if (App.Context.Profile.User != null)
                            {
                                IsDashBoardSelfSelected = false;
                                LoadDashBoard(0, selectedDashboard);
                            }
                            // Subscribers get the raw tab string under "RefreshDashBoardTaps",
                            // presumably to redraw the tab row.
                            MessagingCenter.Send(this, "RefreshDashBoardTaps", selectedMenu);


                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any error in the synchronous part of the setter, including a failed tab
                    // parse, produces a generic message and is then reported.
                    DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        }

            /// <summary>
            /// ProfileSelected 0 means user and 1 means employee; any other value leaves
            /// CurrentProfileType unchanged. DashBoardSelected 1, 2 and 3 choose the timesheet,
            /// leave (PTO) and schedule views. Other values show nothing new and load no data.
            /// IsBusy stays true for the whole load and is cleared on both the normal and the error
            /// path.
            /// </summary>
            public async Task LoadDashBoard(int ProfileSelected, int DashBoardSelected)
            {
                try
                {
                    IsBusy = true;
                    if (ProfileSelected == 0)
                    {
                        App.Context.CurrentProfileType = ProfileType.User;
                    }
                    else if (ProfileSelected == 1)
                    {
                        App.Context.CurrentProfileType = ProfileType.Employee;
                    }
                    // Exactly one layout flag is set for counts 1 to 3. Any other count leaves the
                    // three flags as they were.
                    switch (DashBoardTapCount)
                    {
                        case 1:
                            IsDashboardOnePage = true;
                            IsDashboardTwoPages = false;
                            IsDashboardThreePages = false;
                            break;
                        case 2:
                            IsDashboardOnePage = false;
                            IsDashboardTwoPages = true;
                            IsDashboardThreePages = false;
                            break;
                        case 3:
                            IsDashboardOnePage = false;
                            IsDashboardTwoPages = false;
                            IsDashboardThreePages = true;
                            break;
                    }
                    // Each case shows one view and hides the other five before it awaits its
                    // loader, so the view switches before its data arrives.
                    switch (DashBoardSelected)
                    {
                        case 1:
                            DashBoardView1 = true;
                            DashBoardView2 = false;
                            DashBoardView3 = false;
                            DashBoardView4 = false;
                            DashBoardView5 = false;
                            DashBoardView6 = false;
                            await LoadDashBoardTimesheet(ProfileSelected);
                            break;
                        case 2:
                            DashBoardView1 = false;
                            DashBoardView2 = true;
                            DashBoardView3 = false;
                            DashBoardView4 = false;
                            DashBoardView5 = false;
                            DashBoardView6 = false;
                            await LoadDashBoardPTO(ProfileSelected);
                            break;
                        case 3:
                            DashBoardView1 = false;
                            DashBoardView2 = false;
                            DashBoardView3 = true;
                            DashBoardView4 = false;
                            DashBoardView5 = false;
                            DashBoardView6 = false;
                            await LoadDashBoardSchedule(ProfileSelected, "");
                            break;
                    }
                    IsBusy = false;
                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }

            /// <summary>
            /// For employees (ProfileSelected 1), this works out whether timesheet submission is
            /// allowed, shows the current weekly pay period, loads that week's timesheet data and
            /// counts employee messages. For any other value, it works out whether approval is
            /// allowed, loads user timesheet data with no date range and counts user messages.
            /// </summary>
            private async Task LoadDashBoardTimesheet(int ProfileSelected)
            {
                try
                {
                    // Clears the swipe state of the three dashboard items and restarts the clock.
                    // OnTimerTick keeps updating while isStopDashboardTimeClock is false.
                    DashboardItem1_isSwiped = false;
                    DashboardItem2_isSwiped = false;
                    DashboardItem3_isSwiped = false;
                    isStopDashboardTimeClock = false;
                    DashBoardPageDotBackgroundColor = "#E5F2FF";
                    if (ProfileSelected == 1)
                    {
                        // Only whether a key with the SUBMIT_TIMESHEET code exists matters; the
                        // ordering and projection do not change that. If the key list or its
                        // employee part is null, IsTimesheetFunckeyEnabled keeps its previous
                        // value.
                        if (App.Context.FunctionKeyList != null && App.Context.FunctionKeyList.Employee != null)
                        {
                            var myFuncKey = App.Context.FunctionKeyList.Employee.OrderBy(a => a.cOrder).Select(a => new MenuItem { FunctionKeyObject = a, PageLabel = a.cDescription }).ToList().Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeyCode.SUBMIT_TIMESHEET).FirstOrDefault();
                            if (myFuncKey != null)
                            {
                                IsTimesheetFunckeyEnabled = true;
                            }
                            else
                            {
                                IsTimesheetFunckeyEnabled = false;
                            }
                        }
                        // The employee's iSeq is the value passed to GetPayPeriods.
                        var result = App.Context.Profile.Employee.iSeq;
                        SelectedTSBtnColor1 = "#329FE3";
                        SelectedTSBtnColor2 = "#329FE3";
                        SelectedTSBtnColor3 = "#329FE3";
                        SelectedTSBtnColor4 = "#329FE3";
                        // If the request fails, the error code is shown and loading goes on with
                        // an empty list.
                        var payPeriodResponse = await App.Context.GetPayPeriods<PayPeriod>(result);
                        if (payPeriodResponse._errorCode == ErrorCodes.OK)
                        {
                            _DashBoardPayPeriodObjList = payPeriodResponse.DataList.ToList();
                        }
                        else
                        {
                            _DashBoardPayPeriodObjList = new List<PayPeriod>();
                            DisplayError(payPeriodResponse._errorCode);
                        }
                        // Null entries are dropped before the list is searched for the current
                        // week.
                        _DashBoardPayPeriodObjList = _DashBoardPayPeriodObjList.Where(p => p != null).ToList();
                        if (_DashBoardPayPeriodObjList != null)
                        {
                            var startDateText = "";
                            var endDateText = "";
                            // The first period marked WeeklyCurrent supplies both dates. Each date
                            // is formatted as the abbreviated month, a two-digit day and a
                            // four-digit year.
                            var weekStart = _DashBoardPayPeriodObjList.Where(x => x.PayPeriodEnum == Data.Enumerations.PayPeriod.WeeklyCurrent).FirstOrDefault()?.dStartDate;
                            startDateText = weekStart.Value.ToString("MMM dd, yyyy");
                            var weekEnd = _DashBoardPayPeriodObjList.Where(x => x.PayPeriodEnum == Data.Enumerations.PayPeriod.WeeklyCurrent).FirstOrDefault()?.dEndDate;
                            endDateText = weekEnd.Value.ToString("MMM dd, yyyy");
                            // The period label is shown as "start - end".
                            DashBoardTSPayperiodDate = startDateText + " - " + endDateText;
                            if (startDateText.Trim() != "" && endDateText.Trim() != "")
                            {
                                // The dates are parsed back from the formatted text, so any time
                                // of day is dropped. Both formatting and parsing use the current
                                // culture, and the resulting range is what
                                // LoadDashBoardTimesheetData receives.
                                DateTime StartDate = Convert.ToDateTime(startDateText);
                                DateTime EndDate = Convert.ToDateTime(endDateText);
                                await LoadDashBoardTimesheetData((ProfileType.Employee), StartDate, EndDate);
                            }
                        }
                        // The badge count is the number of employee messages returned. Any error
                        // code sets it to 0 instead of showing an error.
                        var response = await App.Context.GetMessages<Message>(UserType.Employee);
                        if (response._errorCode == ErrorCodes.OK)
                        {
                            DashboardMsgCount = response.DataList.Count;
                        }
                        else
                        {
                            DashboardMsgCount = 0;
                        }
                        // Closes the transfer detail view and resets the second timesheet button
                        // to "Transfer".
                        DashBoardTSOpenTranferDetailView = false;
                        SelectedTSBtn2 = "Transfer";
                        // Sends the cached employee image to subscribers under "LoadEmpImage1".
                        MessagingCenter.Send(this, "LoadEmpImage1", EmpImageTemp);                    
                    }
                    else
                    {
                        // The user profile checks for the APPROVE_TIMESHEET key. As with
                        // employees, a null list leaves the flag unchanged.
                        if (App.Context.FunctionKeyList != null && App.Context.FunctionKeyList.User != null)
                        {
                            var myFuncKey = App.Context.FunctionKeyList.User.OrderBy(a => a.cOrder).Select(a => new MenuItem { FunctionKeyObject = a, PageLabel = a.cDescription }).ToList().Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeyCode.APPROVE_TIMESHEET).FirstOrDefault();
                            if (myFuncKey != null)
                            {
                                IsTimesheetFunckeyEnabled = true;
                            }
                            else
                            {
                                IsTimesheetFunckeyEnabled = false;
                            }
                        }
                        // User timesheet data is requested with null start and end dates, so no
                        // pay-period range is given.
                        await LoadDashBoardTimesheetData((ProfileType.User), null, null);
                        var responseUser = await App.Context.GetMessages<Message>(UserType.User);
                        if (responseUser._errorCode == ErrorCodes.OK)
                        {
                            DashboardMsgCount = responseUser.DataList.Count;
                        }
                        else
                        {
                            DashboardMsgCount = 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are handled here and never reach LoadDashBoard's catch. IsBusy is
                    // cleared here, and LoadDashBoard clears it again once this method returns.
                    IsBusy = false;
                    DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }

            /// <summary>
            /// Returns true while isStopDashboardTimeClock is false and false once it is set. Under
            /// the Xamarin.Forms Device.StartTimer convention, true keeps the timer repeating and
            /// false stops it. LoadDashBoardTimesheet clears the flag, but a stopped timer is not
            /// restarted by that alone.
            /// </summary>
            public bool OnTimerTick()
            {
                if (!isStopDashboardTimeClock)
                {
                    try
                    {
                        DateTime current = DateTime.Now;
                        // Uses a 12-hour clock with an AM/PM designator; 14:05 becomes "02:05 PM"
                        // in cultures that use those designators.
                        DashboardTimeClock = current.ToString("hh:mm tt");
                    }
                    catch (Exception ex)
                    {
                        // A formatting error is only reported, not displayed. The method still
                        // returns true, so the clock keeps ticking.
                        IsBusy = false;
                        PostError(ex);
                    }
                    return true;
                }
                return false;
            }

        
    }
}
