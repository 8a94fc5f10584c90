/*
 * Fills the dashboard's timesheet panel: punch-in and punch-out status, exception counts,
 * pay-period totals and three progress bars. It first resolves one employee (the signed-in
 * profile's own record, or for a supervisor the selected or first employee from the local list)
 * and that employee's sequence, shift, access and pay-policy numbers. It then awaits pay periods,
 * summary, detail, schedule, shift and policy calls one after another, and each result feeds the
 * bound properties. A failed call is reported through DisplayError, often with its own section
 * reset, and the later sections still run. IsBusy is raised around the fetches and lowered at the
 * end, on failures, and when any exception is caught and posted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources;

using CommonUI.ViewModels;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.PayPeriodModel;
using System.Collections.ObjectModel;
using FenteRio.Data.Models.PayPolicyModel;
using Newtonsoft.Json;
using CommonUI.Controls.RensaLio;
using FenteRio.Data;
using System.Net.Http;
using FenteRio.DataAccess;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.ScheduleModel;
using PayPeriod = FenteRio.Data.Models.PayPeriodModel.PayPeriod;
using RensaLio = CommonUI.Controls.RensaLio;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {
        /// <summary>
        /// Takes the profile type, which decides whose data is shown, and a nullable date range.
        /// For a supervisor the range is replaced by the current pay period when one is found. For
        /// an employee the caller's range is used as is by the date-range detail and schedule
        /// calls, which read StartDate.Value and EndDate.Value.
        /// </summary>
        private async Task LoadDashBoardTimesheetData(ProfileType profileType, DateTime? StartDate, DateTime? EndDate)
        {
            try
            {
                // IEMPSEQ stays 0 until an employee is resolved. Every remote fetch below runs
                // only when it is above 0, and a supervisor left with 0 falls through to the
                // noEmployeeLoad branch at the end.
                int IEMPSEQ = 0;
                decimal EmpShiftNum = 0;
                // CurrentAccessSeq is the employee's own access number and goes to the date-range
                // detail calls. AccessForException goes to the summary call: for a supervisor it
                // is the supervisor's own access number, and for an employee it equals
                // CurrentAccessSeq.
                int CurrentAccessSeq = 0;
                int tempDefaultAccessseq = 0;
                int EmpPolicyNum = 0;
                int AccessForException = 0;

                // Refreshed on every call, so the header follows the device clock, shown with an
                // abbreviated day name, abbreviated month, two-digit day and four-digit year.
                DashboardTodayDate = DateTime.Now.ToString("ddd, MMM dd yyyy");

                // Only ever set to true here. The flag is read at the end so that the no-employee
                // message is sent only after the background employee-list task has finished, not
                // while it is still loading.
                if (App.Context.GetEmployeeListTask != null && App.Context.GetEmployeeListTask.IsCompleted)
                {
                    EmployeeListLoadTaskCompleted = true;
                }
                
                // In the supervisor view the employee is either the one already selected or, on
                // first load, the first entry of the local employee list. Any other profile type
                // uses its own employee record in the else branch below.
                if (profileType == ProfileType.Supervisor)
                {
                    if (SelectedEmp == null)
                    {
                        // Polls once per second while the employee-list wait flag is set, for at
                        // most HttpClientTimeout seconds truncated to int. For example, a timeout
                        // of 30 allows up to 30 one-second delays; after that the local list is
                        // read in whatever state it is.
                        for (int taskTimeLimit = 0; taskTimeLimit < (int)App.Context.HttpClientTimeout; taskTimeLimit++)
                        {
                            if (App.Context.GetEmployeeListWait)
                            {
                                await Task.Delay(1000);
                            }
                            else
                            {
                                break;
                            }
                        }

                        // Read from local storage, so it holds whatever the background
                        // employee-list load has stored so far.
                        ObservableCollection<Employee> EmpResult = await App.Context.GetEmployeeListFromLocal();

                        var empPickerItems = new List<RensaLio.PickerItem>();
                        int empIndex = 0;
                        // ID is the position in the list and Code is the employee's iSeq as text.
                        // An employee with iSeq 42 at position 0 becomes ID 0 with Code "42", and
                        // the lookups below match Code back to iSeq by trimmed string comparison.
                        foreach (Employee row in EmpResult)
                        {
                            empPickerItems.Add(new RensaLio.PickerItem() { ID = empIndex, Code = row.iSeq.ToString().Trim(), Description = row.cEmployeeDisplayText, });
                            empIndex = empIndex + 1;
                        }

                        EmpList = new ObservableCollection<RensaLio.PickerItem>(empPickerItems);

                        if (EmpList != null && EmpList.Count > 0)
                        {
                            // The first employee becomes the selection. The backing field is
                            // written before the property because the four lookups below read
                            // _selectedEmp.Code.
                            _selectedEmp = EmpList[0];

                            SelectedEmp = _selectedEmp;

                            // Each lookup finds the same employee again by its code and reads one
                            // field: sequence, shift number, access number and pay policy.
                            IEMPSEQ = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().iSeq;

                            EmpShiftNum = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().nShiftNumber;

                            tempDefaultAccessseq = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().iAccessSeq;
                            EmpPolicyNum = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().nPayPolicy;

                            // For a supervisor, exception counts are requested with the
                            // supervisor's own access number, while the selected employee's access
                            // number is kept for the detail calls.
                            AccessForException = App.Context.Profile.User.iAccessSeq;
                            CurrentAccessSeq = tempDefaultAccessseq;
                        }
                        else
                        {
                            // With no employees the panel is blanked to placeholders and zeros and
                            // the function key is disabled. The method does not return here: it
                            // continues with IEMPSEQ at 0, skips every fetch, and sends
                            // noEmployeeLoad once the employee-list task has finished.
                            DashBoardPunchInColor = "#bdbdbd";
                            DashBoardPunchOutColor = "#bdbdbd";
                            DashBoardTSLastPunchInTime = "--:--";
                            DashBoardTSLastPunchOutTime = "--:--";
                            DashboardTSMissingCount = 0;
                            DashboardTSAbsentCount = 0;
                            DashboardTSTardyCount = 0;
                            DashboardTSEarlyOutCount = 0;
                            DashboardTSOvertimeCount = 0;

                            // Each exception colour uses the access setting unless that setting is
                            // blank or white after trimming and upper-casing, in which case the
                            // fallback is used. For example, " #ffffff " compares as "#FFFFFF" and
                            // falls back, while any other configured colour is assigned untrimmed.
                            DashBoardMissingColor = (App.Context.Access.User.cMissingPunchExceptionColor.Trim() != "" && App.Context.Access.User.cMissingPunchExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cMissingPunchExceptionColor : "#f0f0f0";
                            DashBoardAbsentColor = (App.Context.Access.User.cAbsentExceptionColor.Trim() != "" && App.Context.Access.User.cAbsentExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cAbsentExceptionColor : "#f0f0f0";
                            DashBoardTardyColor = (App.Context.Access.User.cTardyExceptionColor.Trim() != "" && App.Context.Access.User.cTardyExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cTardyExceptionColor : "#f0f0f0";
                            DashBoardEarlyOutColor = (App.Context.Access.User.cEarlyOutExceptionColor.Trim() != "" && App.Context.Access.User.cEarlyOutExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cEarlyOutExceptionColor : "#f0f0f0";
                            DashBoardOvertimeColor = (App.Context.Access.User.cOvertimeExceptionColor.Trim() != "" && App.Context.Access.User.cOvertimeExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cOvertimeExceptionColor : "#f0f0f0";

                            DashBoardTSTotalRegHr = "";
                            DashBoardTSTotalOTHr = "";
                            DashBoardTSTotalPay = "";
                            // lTSBtnAction4 is otherwise driven by the approval status of the
                            // first detail row; with no employee it is cleared.
                            lTSBtnAction4 = false;

                            // Each of the three bars has four bound parts: a fraction from 0 to 1,
                            // a pixel width, the current-value text and the maximum-value text.
                            DashBoardTSProgressBar1 = 0;
                            DashBoardTSProgressBarWidth1 = 0;
                            DashBoardTSProgressBarValue1 = "0.00";
                            DashBoardTSProgressBarMaxValue1 = "0.00";

                            DashBoardTSProgressBar2 = 0;
                            DashBoardTSProgressBarWidth2 = 0;
                            DashBoardTSProgressBarValue2 = "0.00";
                            DashBoardTSProgressBarMaxValue2 = "0.00";

                            DashBoardTSProgressBar3 = 0;
                            DashBoardTSProgressBarWidth3 = 0;
                            DashBoardTSProgressBarValue3 = "0.00";
                            DashBoardTSProgressBarMaxValue3 = "0.00";

                            IsTimesheetFunckeyEnabled = false;
                            DashBoardTSPayperiodDate = "";
                        }
                    }
                    else
                    {
                        // A selection already exists, so the list is reread only to find that
                        // employee's fields. The key is _selectedEmp.Code, not the SelectedEmp
                        // property checked above.
                        ObservableCollection<Employee> EmpResult = await App.Context.GetEmployeeListFromLocal();

                        if (EmpResult.Count > 0)
                        {
                            IEMPSEQ = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().iSeq;
                            EmpShiftNum = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().nShiftNumber;
                            tempDefaultAccessseq = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().iAccessSeq;
                            EmpPolicyNum = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().nPayPolicy;
                            CurrentAccessSeq = tempDefaultAccessseq;
                        }
                        else
                        {
                            // When the list is empty but a selection exists, the panel is blanked
                            // as above and the method returns early. This happens before IsBusy is
                            // raised and before the noEmployeeLoad check, so no message is sent on
                            // this path.
                            DashBoardPunchInColor = "#bdbdbd";
                            DashBoardPunchOutColor = "#bdbdbd";
                            DashBoardTSLastPunchInTime = "--:--";
                            DashBoardTSLastPunchOutTime = "--:--";
                            DashboardTSMissingCount = 0;
                            DashboardTSAbsentCount = 0;
                            DashboardTSTardyCount = 0;
                            DashboardTSEarlyOutCount = 0;
                            DashboardTSOvertimeCount = 0;

                            DashBoardMissingColor = (App.Context.Access.User.cMissingPunchExceptionColor.Trim() != "" && App.Context.Access.User.cMissingPunchExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cMissingPunchExceptionColor : "#f0f0f0";
                            DashBoardAbsentColor = (App.Context.Access.User.cAbsentExceptionColor.Trim() != "" && App.Context.Access.User.cAbsentExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cAbsentExceptionColor : "#f0f0f0";
                            DashBoardTardyColor = (App.Context.Access.User.cTardyExceptionColor.Trim() != "" && App.Context.Access.User.cTardyExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cTardyExceptionColor : "#f0f0f0";
                            DashBoardEarlyOutColor = (App.Context.Access.User.cEarlyOutExceptionColor.Trim() != "" && App.Context.Access.User.cEarlyOutExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cEarlyOutExceptionColor : "#f0f0f0";
                            DashBoardOvertimeColor = (App.Context.Access.User.cOvertimeExceptionColor.Trim() != "" && App.Context.Access.User.cOvertimeExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cOvertimeExceptionColor : "#f0f0f0";

                            DashBoardTSTotalRegHr = "";
                            DashBoardTSTotalOTHr = "";
                            DashBoardTSTotalPay = "";
                            lTSBtnAction4 = false;

                            DashBoardTSProgressBar1 = 0;
                            DashBoardTSProgressBarWidth1 = 0;
                            DashBoardTSProgressBarValue1 = "0.00";
                            DashBoardTSProgressBarMaxValue1 = "0.00";

                            DashBoardTSProgressBar2 = 0;
                            DashBoardTSProgressBarWidth2 = 0;
                            DashBoardTSProgressBarValue2 = "0.00";
                            DashBoardTSProgressBarMaxValue2 = "0.00";

                            DashBoardTSProgressBar3 = 0;
                            DashBoardTSProgressBarWidth3 = 0;
                            DashBoardTSProgressBarValue3 = "0.00";
                            DashBoardTSProgressBarMaxValue3 = "0.00";

                            DashBoardTSPayperiodDate = "";
                            IsTimesheetFunckeyEnabled = false;

                            return;
                        }

                        AccessForException = App.Context.Profile.User.iAccessSeq;
                    }

                    // All four timesheet buttons get the same colour on every supervisor load,
                    // which clears whichever one was highlighted before.
                    SelectedTSBtnColor1 = "#329FE3";
                    SelectedTSBtnColor2 = "#329FE3";
                    SelectedTSBtnColor3 = "#329FE3";
                    SelectedTSBtnColor4 = "#329FE3";

                    // Raised before the pay-period fetch. It is lowered on several failure paths,
                    // after the detail section and at the end of the method.
                    IsBusy = true;

                    // When IEMPSEQ is 0 the fetch is skipped and _DashBoardPayPeriodObjList keeps
                    // whatever an earlier call left in it, so the current period found below may
                    // come from that earlier result.
                    if (IEMPSEQ > 0)
                    {
                        DataResponseList<PayPeriod> payperiodObjResult = await App.Context.GetPayPeriods<PayPeriod>(IEMPSEQ);

                        // On failure the list is replaced by an empty one, so no current period is
                        // found and the caller's StartDate and EndDate are kept.
                        if (payperiodObjResult._errorCode == ErrorCodes.Success)
                        {
                            _DashBoardPayPeriodObjList = payperiodObjResult.DataList.ToList();
                        }
                        else
                        {
                            IsBusy = false;
                            _DashBoardPayPeriodObjList = new List<PayPeriod>();
                            DisplayError(payperiodObjResult._errorCode);
                        }
                    }

                    // get timesheet current payperiod based on PayPeriod Settings
                    if (_DashBoardPayPeriodObjList != null)
                    {
                        // Null entries are dropped first, so the Current search below reads
                        // PayPeriodEnum only on non-null elements.
                        _DashBoardPayPeriodObjList = _DashBoardPayPeriodObjList.Where(p => p != null).ToList();

                        string PayPeriodStartDate = "";
                        string PayPeriodEndDate = "";

                        if (_DashBoardPayPeriodObjList.Count > 0)
                        {
                            // Only the first period marked Current is used. Its start and end are
                            // each formatted as abbreviated month, two-digit day and year, and
                            // shown joined by " - ".
                            if (_DashBoardPayPeriodObjList.Where(x => x.PayPeriodEnum == FenteRio.Data.Enumerations.PayPeriod.Current).FirstOrDefault() != null)
                            {
                                PayPeriodStartDate = _DashBoardPayPeriodObjList.Where(x => x.PayPeriodEnum == FenteRio.Data.Enumerations.PayPeriod.Current).FirstOrDefault().dStartDate.Value.ToString("MMM dd, yyyy");
                                PayPeriodEndDate = _DashBoardPayPeriodObjList.Where(x => x.PayPeriodEnum == FenteRio.Data.Enumerations.PayPeriod.Current).FirstOrDefault().dEndDate.Value.ToString("MMM dd, yyyy");

                                DashBoardTSPayperiodDate = PayPeriodStartDate + " - " + PayPeriodEndDate;
                            }
                        }

                        // The formatted strings are parsed back to replace the date range, which
                        // drops any time of day. Formatting and parsing both use the current
                        // culture. When no Current period was found, the range passed by the
                        // caller stays unchanged.
                        if (PayPeriodStartDate.Trim() != "" && PayPeriodEndDate.Trim() != "")
                        {
                            StartDate = Convert.ToDateTime(PayPeriodStartDate);
                            EndDate = Convert.ToDateTime(PayPeriodEndDate);
                        }
                    }

                    // Colours are recomputed from the user access settings after the pay-period
                    // fetch, using the same blank-or-white fallback rule as above.
                    DashBoardMissingColor = (App.Context.Access.User.cMissingPunchExceptionColor.Trim() != "" && App.Context.Access.User.cMissingPunchExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cMissingPunchExceptionColor : "#f0f0f0";
                    DashBoardAbsentColor = (App.Context.Access.User.cAbsentExceptionColor.Trim() != "" && App.Context.Access.User.cAbsentExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cAbsentExceptionColor : "#f0f0f0";
                    DashBoardTardyColor = (App.Context.Access.User.cTardyExceptionColor.Trim() != "" && App.Context.Access.User.cTardyExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cTardyExceptionColor : "#f0f0f0";
                    DashBoardEarlyOutColor = (App.Context.Access.User.cEarlyOutExceptionColor.Trim() != "" && App.Context.Access.User.cEarlyOutExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cEarlyOutExceptionColor : "#f0f0f0";
                    DashBoardOvertimeColor = (App.Context.Access.User.cOvertimeExceptionColor.Trim() != "" && App.Context.Access.User.cOvertimeExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cOvertimeExceptionColor : "#f0f0f0";
                }
                else
                {
                    // In the employee view all identifiers come from the signed-in profile. There
                    // is no list lookup and no pay-period fetch, so the caller's StartDate and
                    // EndDate are used unchanged.
                    CurrentAccessSeq = App.Context.Profile.Employee.iAccessSeq;
                    IEMPSEQ = App.Context.Profile.Employee.iSeq;
                    EmpShiftNum = App.Context.Profile.Employee.nShiftNumber;
                    tempDefaultAccessseq = App.Context.Profile.Employee.iAccessSeq;
                    EmpPolicyNum = (int)App.Context.Profile.Employee.nPayPolicy;
                    AccessForException = tempDefaultAccessseq;

                    // Colours come from the employee access settings rather than the user settings
                    // that the supervisor branch reads.
                    DashBoardMissingColor = (App.Context.Access.Employee.cMissingPunchExceptionColor.Trim() != "" && App.Context.Access.Employee.cMissingPunchExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.Employee.cMissingPunchExceptionColor : "#f0f0f0";
                    DashBoardAbsentColor = (App.Context.Access.Employee.cAbsentExceptionColor.Trim() != "" && App.Context.Access.Employee.cAbsentExceptionColor.Trim() != "#FFFFFF") ? App.Context.Access.Employee.cAbsentExceptionColor : "#f0f0f0";
                    DashBoardTardyColor = (App.Context.Access.Employee.cTardyExceptionColor.Trim() != "" && App.Context.Access.Employee.cTardyExceptionColor.Trim() != "#FFFFFF") ? App.Context.Access.Employee.cTardyExceptionColor : "#f0f0f0";
                    DashBoardEarlyOutColor = (App.Context.Access.Employee.cEarlyOutExceptionColor.Trim() != "" && App.Context.Access.Employee.cEarlyOutExceptionColor.Trim() != "#FFFFFF") ? App.Context.Access.Employee.cEarlyOutExceptionColor : "#f0f0f0";
                    DashBoardOvertimeColor = (App.Context.Access.Employee.cOvertimeExceptionColor.Trim() != "" && App.Context.Access.Employee.cOvertimeExceptionColor.Trim() != "#FFFFFF") ? App.Context.Access.Employee.cOvertimeExceptionColor : "#f0f0f0";
                }

                // From here on the same steps run for both profile types: exception counts,
                // today's punches, range totals, today's hours bars and the weekly bar.
                if (IEMPSEQ > 0)
                {
                    // Only the first returned summary row supplies the four exception counts. An
                    // empty list or a failed call sets all four to zero, and a failure is also
                    // reported.
                    DataResponseList<TimesheetSummary> result = await App.Context.GetTimesheetSummary<TimesheetSummary>(FenteRio.Data.Enumerations.PayPeriod.Current, "", IEMPSEQ, null, AccessForException);
                    ObservableCollection<TimesheetSummary> items = new ObservableCollection<TimesheetSummary>();

                    if (result._errorCode == ErrorCodes.Success)
                    {
                        items = result.DataList;

                        if (items != null && items.Count > 0)
                        {
                            DashboardTSMissingCount = items[0].nMissPunchException;
                            DashboardTSAbsentCount = items[0].nAbsenceException;
                            DashboardTSTardyCount = items[0].nTardyException;
                            DashboardTSEarlyOutCount = items[0].nEarlyOutException;
                        }
                        else
                        {
                            DashboardTSMissingCount = 0;
                            DashboardTSAbsentCount = 0;
                            DashboardTSTardyCount = 0;
                            DashboardTSEarlyOutCount = 0;
                        }
                    }
                    else
                    {
                        DashboardTSMissingCount = 0;
                        DashboardTSAbsentCount = 0;
                        DashboardTSTardyCount = 0;
                        DashboardTSEarlyOutCount = 0;

                        items = new ObservableCollection<TimesheetSummary>();

                        DisplayError(result._errorCode);
                    }

                    // Punch fields and the overtime count are reset before the detail fetch, so
                    // values from an earlier employee do not survive a failed or empty result. The
                    // overtime count is then incremented from zero.
                    DashBoardPunchInColor = "#bdbdbd";
                    DashBoardPunchOutColor = "#bdbdbd";
                    DashBoardTSLastPunchInTime = "--:--";
                    DashBoardTSLastPunchOutTime = "--:--";
                    DashboardTSOvertimeCount = 0;

                    // Get Last Dash Punch detaild
                    DataResponseList<TimesheetDetail> result2 = await App.Context.GetTimesheetDetail<TimesheetDetail>(IEMPSEQ, FenteRio.Data.Enumerations.PayPeriod.Current);

                    // The current-pay-period details serve two purposes: counting overtime rows
                    // and finding today's last punch pair.
                    if (result2._errorCode == ErrorCodes.Success)
                    {
                        if (result2.DataList.Count > 0)
                        {
                            // Rows are counted, not hours. Each pay-code 0 row with any nonzero
                            // overtime bucket adds one, so three rows where only one has 1.5 OT1
                            // hours give a count of 1.
                            var itemCounts = result2.DataList.ToList().Where(x => x.nPayCode == 0);

                            if (itemCounts != null)
                            {
                                foreach (var val in itemCounts)
                                {
                                    if (val.nOT1Hours != 0 || val.nOT2Hours != 0 || val.nOT3Hours != 0 || val.nOT4Hours != 0 || val.nOT5Hours != 0)
                                    {
                                        DashboardTSOvertimeCount = DashboardTSOvertimeCount + 1;
                                    }
                                }
                            }
                        }
                        else
                        {
                            DashboardTSOvertimeCount = 0;
                        }

                        // Today's rows keep the order returned by the call, and the last one is
                        // treated as the latest punch pair. Its dIn and dOut each set a colour,
                        // date, time and flag on their own, so a row with an in but no out shows
                        // the in time and a missing out.
                        var items2 = result2.DataList.ToList().Where(x => x.dWorkDate.Date == DateTime.Now.Date).ToList();

                        if (items2.Count > 0)
                        {
                            int lastIndex = items2.Count - 1;

                            // Set dashboard punch in and punch out 
                            DashBoardPunchInColor = (items2[lastIndex].dIn != null) ? "#2d9c65" : "#CC0000";
                            DashBoardTSLastPunchInDate = (items2[lastIndex].dIn != null) ? items2[lastIndex].dIn.Value.ToString("MMM dd, yyyy") : "";
                            // Times use a 12-hour clock with the culture's AM/PM designator.
                            DashBoardTSLastPunchInTime = (items2[lastIndex].dIn != null) ? items2[lastIndex].dIn.Value.ToString("hh:mm tt") : "--:--";
                            hasDashBoardTSPunchInValue = (items2[lastIndex].dIn != null);

                            DashBoardPunchOutColor = (items2[lastIndex].dOut != null) ? "#2d9c65" : "#CC0000";
                            DashBoardTSLastPunchOutDate = (items2[lastIndex].dOut != null) ? items2[lastIndex].dOut.Value.ToString("MMM dd, yyyy") : "";
                            DashBoardTSLastPunchOutTime = (items2[lastIndex].dOut != null) ? items2[lastIndex].dOut.Value.ToString("hh:mm tt") : "--:--";
                            hasDashBoardTSPunchOutValue = (items2[lastIndex].dOut != null);
                        }
                        else
                        {
                            // Punch In 
                            DashBoardPunchInColor = "#CC0000";
                            DashBoardTSLastPunchInTime = "--:--";
                            hasDashBoardTSPunchInValue = false;

                            // Punch Out 
                            DashBoardPunchOutColor = "#CC0000";
                            DashBoardTSLastPunchOutTime = "--:--";
                            hasDashBoardTSPunchOutValue = false;
                        }
                    }
                    else
                    {
                        // Punch In 
                        DashBoardPunchInColor = "#CC0000";
                        DashBoardTSLastPunchInTime = "--:--";
                        hasDashBoardTSPunchInValue = false;

                        // Punch Out 
                        DashBoardPunchOutColor = "#CC0000";
                        DashBoardTSLastPunchOutTime = "--:--";
                        hasDashBoardTSPunchOutValue = false;

                        DisplayError(result2._errorCode);
                    }

                    // get timesheetdetail
                    _DashBoardTimesheetSummaryList = new List<TimesheetDetail>();

                    // These range detail rows drive the three totals, the approval button and
                    // today's hours. CurrentAccessSeq is passed here, not AccessForException.
                    DataResponseList<TimesheetDetail> result3 = await App.Context.GetTimesheetDetailWithDateRange<TimesheetDetail>(CurrentAccessSeq, IEMPSEQ, StartDate.Value, EndDate.Value);

                    if (result3._errorCode == ErrorCodes.Success)
                    {
                        _DashBoardTimesheetSummaryList = result3.DataList.ToList();

                        // Regular hours are the sum of nWorkHours, overtime is the sum of all five
                        // OT buckets, and pay is the sum of nTotalPay. Each is shown with two
                        // decimals and group separators, for example 1234.5 as "1,234.50" under an
                        // English culture; an empty list gives "0.00".
                        var PerEmpEffectOrder = _DashBoardTimesheetSummaryList.Sum(x => x.nWorkHours);
                        var PerEmpEffectHourssum = _DashBoardTimesheetSummaryList.Sum(x => x.nOT1Hours + x.nOT2Hours + x.nOT3Hours + x.nOT4Hours + x.nOT5Hours);
                        var PerEmpEffectAmountsum = _DashBoardTimesheetSummaryList.Sum(x => x.nTotalPay);

                        DashBoardTSTotalRegHr = PerEmpEffectOrder.ToString("N2");
                        DashBoardTSTotalOTHr = PerEmpEffectHourssum.ToString("N2");
                        DashBoardTSTotalPay = PerEmpEffectAmountsum.ToString("N2");

                        if (_DashBoardTimesheetSummaryList.Count > 0)
                        {
                            // Only the first row's approval status decides the action button: a
                            // status below 1 enables it, and any other status or an empty list
                            // disables it.
                            if (_DashBoardTimesheetSummaryList[0].nApprovalStatus < 1)
                            {
                                lTSBtnAction4 = true;
                            }
                            else
                            {
                                lTSBtnAction4 = false;
                            }
                        }
                        else
                        {
                            lTSBtnAction4 = false;
                        }

                        // Today's hours are the sum of nTotalHours over today's pay-code 0 rows.
                        // The property is zeroed first because it keeps its value between calls.
                        var dailyRegHourSummary = _DashBoardTimesheetSummaryList.Where(x => x.dWorkDate.Date == DateTime.Now.Date && x.nPayCode == 0).ToList();
                        if (dailyRegHourSummary.Count > 0)
                        {
                            DashBoardDailyTotalHrs = 0;
                            foreach (var regitem in dailyRegHourSummary)
                            {
                                DashBoardDailyTotalHrs = DashBoardDailyTotalHrs + regitem.nTotalHours;
                            }
                        }
                        else
                        {
                            DashBoardDailyTotalHrs = 0;
                        }

                        // align progress bar 2 first to get _Schedule for Reg Hr
                        DateTime tCurrentPayPeriod = DateTime.Now.Date;
                        // The schedule is requested for today within the pay-period range; bar 1
                        // below also needs its pay code.
                        DataResponse<TimesheetDetailV2> result4 = await App.Context.GetTimesheetSchedule<TimesheetDetailV2>(IEMPSEQ, tCurrentPayPeriod, StartDate.Value, EndDate.Value);

                        TimesheetDetailV2 _ScheduleHrsList;
                        if (result4._errorCode == ErrorCodes.Success)
                        {
                            _ScheduleHrsList = result4.Data;
                            if (_ScheduleHrsList != null)
                            {
                                // Below the scheduled hours the bar is worked over scheduled, for
                                // example 6 of 8 gives 0.75 and, with ScreenWidth 400, a width of
                                // 290. At or above the schedule the divisor becomes 8, so 9 hours
                                // give 1.125, which the clamp below turns into a full bar.
                                if (DashBoardDailyTotalHrs < _ScheduleHrsList.nScheduleHours)
                                {
                                    DashBoardTSProgressBar2 = Convert.ToDouble(DashBoardDailyTotalHrs / _ScheduleHrsList.nScheduleHours);
                                    DashBoardTSProgressBarWidth2 = Convert.ToInt32(ScreenWidth * DashBoardTSProgressBar2) - 10; // -10 to make space for label
                                }
                                else
                                {
                                    DashBoardTSProgressBar2 = Convert.ToDouble(DashBoardDailyTotalHrs / 8); // 8 daily hrs limit fix
                                    DashBoardTSProgressBarWidth2 = Convert.ToInt32(ScreenWidth * DashBoardTSProgressBar2) - 10; // -10 to make space for label
                                }

                                // A clamped bar spans the whole screen width, without the 10-unit
                                // label gap used for partial bars.
                                if (DashBoardTSProgressBar2 > 1)
                                {
                                    DashBoardTSProgressBar2 = 1;
                                    DashBoardTSProgressBarWidth2 = ScreenWidth;
                                }
                            }
                            else
                            {
                                // Progress Bar PP
                                DashBoardTSProgressBar2 = 0;
                                DashBoardTSProgressBarWidth2 = 0;
                            }
                        }
                        else
                        {
                            // A failed schedule call leaves a new empty schedule object rather
                            // than null, so the bar 1 section below still runs against that
                            // object's pay code and hours.
                            IsBusy = false;
                            DashBoardTSProgressBar2 = 0;
                            DashBoardTSProgressBarWidth2 = 0;
                            _ScheduleHrsList = new TimesheetDetailV2();
                            DisplayError(result4._errorCode);
                        }

                        // The value label is the bar fraction times the scheduled hours, so 6 of 8
                        // shows "6.00" of "8.00" and a clamped bar shows the scheduled hours
                        // themselves. A null schedule gives "0.00" for both labels.
                        double ProgressBarMath = DashBoardTSProgressBar2 * Convert.ToDouble(_ScheduleHrsList?.nScheduleHours ?? 0);

                        DashBoardTSProgressBarValue2 = ProgressBarMath.ToString("N2");
                        DashBoardTSProgressBarMaxValue2 = (_ScheduleHrsList?.nScheduleHours ?? 0).ToString("N2");

                        if (_ScheduleHrsList != null)
                        {
                            // align progress bar 1 after progress bar 2
                            var TimesheetWorkPC = _DashBoardTimesheetSummaryList.Where(x => x.dWorkDate.Date == DateTime.Now.Date && x.nPayCode == _ScheduleHrsList.nPayCode).ToList();
                            var TimesheetWorkPCFiltered = TimesheetWorkPC.ToList();

                            List<ShiftSettingV2> _shiftsettingsList = new List<ShiftSettingV2>();
                            // Only the first returned shift is read, for its four limits NLUCH1HR
                            // to NLUCH4HR, which are chosen by the meal count below.
                            DataResponseList<ShiftSettingV2> _shiftwithshiftnumberresult = await App.Context.GetShiftByShiftNum<ShiftSettingV2>(EmpShiftNum);
                            if (_shiftwithshiftnumberresult._errorCode == ErrorCodes.Success)
                            {
                                if (_shiftwithshiftnumberresult.DataList.Count > 0)
                                {
                                    _shiftsettingsList = _shiftwithshiftnumberresult.DataList.ToList();

                                    // MealCount starts at 1 and gains one for each of today's rows
                                    // whose cInExpression contains M, so two rows where the second
                                    // contains M give 2. The last row also sets TotalHrs: when it
                                    // has an out punch, from getApproachMealTime over the first
                                    // row's in to that out; otherwise from its nDailyHours. With
                                    // no rows, TotalHrs stays 0 and MealCount stays 1.
                                    int MealCount = 1;
                                    decimal TotalHrs = 0;
                                    for (int k = 0; k < TimesheetWorkPCFiltered.Count; k++)
                                    {
                                        if (k < TimesheetWorkPCFiltered.Count - 1)
                                        {
                                            if (TimesheetWorkPCFiltered[k].cInExpression.ToString().IndexOf("M") > -1)
                                            {
                                                MealCount = MealCount + 1;
                                            }
                                        }
                                        else
                                        {
                                            if (TimesheetWorkPCFiltered[k].cInExpression.ToString().IndexOf("M") > -1)
                                            {
                                                MealCount = MealCount + 1;
                                            }

                                            if (TimesheetWorkPCFiltered[k].dOut != null)
                                            {
                                                decimal TotalMealHrs = getApproachMealTime(TimesheetWorkPCFiltered[0].dIn, TimesheetWorkPCFiltered[k].dOut);
                                                TotalHrs = TotalMealHrs;
                                            }
                                            else
                                            {
                                                TotalHrs = TimesheetWorkPCFiltered[k].nDailyHours;
                                            }
                                        }
                                    }

                                    // MealCount selects the matching limit. A null limit or a
                                    // count above 4 leaves 0, and a 0 limit clears bar 1 below.
                                    decimal CurValueWithMealTime = 0;
                                    if (MealCount == 1)
                                    {
                                        CurValueWithMealTime = _shiftsettingsList[0].NLUCH1HR != null ? _shiftsettingsList[0].NLUCH1HR.Value : 0;
                                    }
                                    else if (MealCount == 2)
                                    {
                                        CurValueWithMealTime = _shiftsettingsList[0].NLUCH2HR != null ? _shiftsettingsList[0].NLUCH2HR.Value : 0;
                                    }
                                    else if (MealCount == 3)
                                    {
                                        CurValueWithMealTime = _shiftsettingsList[0].NLUCH3HR != null ? _shiftsettingsList[0].NLUCH3HR.Value : 0;
                                    }
                                    else if (MealCount == 4)
                                    {
                                        CurValueWithMealTime = _shiftsettingsList[0].NLUCH4HR != null ? _shiftsettingsList[0].NLUCH4HR.Value : 0;
                                    }

                                    if (CurValueWithMealTime != 0)
                                    {
                                        // Above the limit the bar is full and both labels show the
                                        // limit. Otherwise the bar is TotalHrs over the limit, for
                                        // example 3 of 4 gives 0.75 with labels "3.00" and "4.00".
                                        // Equal values give exactly 1 through the else branch and
                                        // keep the 10-unit gap.
                                        if (TotalHrs > CurValueWithMealTime)
                                        {
                                            DashBoardTSProgressBar1 = 1;
                                            DashBoardTSProgressBarWidth1 = ScreenWidth;
                                            DashBoardTSProgressBarValue1 = CurValueWithMealTime.ToString("N2");
                                            DashBoardTSProgressBarMaxValue1 = CurValueWithMealTime.ToString("N2");
                                        }
                                        else
                                        {
                                            DashBoardTSProgressBar1 = (double)(TotalHrs / CurValueWithMealTime);
                                            DashBoardTSProgressBarWidth1 = Convert.ToInt32(ScreenWidth * DashBoardTSProgressBar1) - 10; // -10 to make space for label
                                            DashBoardTSProgressBarValue1 = TotalHrs.ToString("N2");
                                            DashBoardTSProgressBarMaxValue1 = CurValueWithMealTime.ToString("N2");
                                        }

                                        if (DashBoardTSProgressBar1 > 1)
                                        {
                                            DashBoardTSProgressBar1 = 1;
                                            DashBoardTSProgressBarWidth1 = ScreenWidth;
                                        }
                                    }
                                    else
                                    {
                                        DashBoardTSProgressBar1 = 0;
                                        DashBoardTSProgressBarWidth1 = 0;
                                        DashBoardTSProgressBarValue1 = "0.00";
                                        DashBoardTSProgressBarMaxValue1 = "0.00";
                                    }
                                }
                            }
                            else
                            {
                                // When the shift call fails, or succeeds with no rows, bar 1 keeps
                                // the values from the previous load.
                                DisplayError(_shiftwithshiftnumberresult._errorCode);
                            }
                        }
                        else
                        {
                            DashBoardTSProgressBar1 = 0;
                            DashBoardTSProgressBarWidth1 = 0;
                            DashBoardTSProgressBarValue1 = "0.00";
                            DashBoardTSProgressBarMaxValue1 = "0.00";
                        }

                        // Lowered after the detail section, then raised again below for the
                        // pay-policy fetch.
                        IsBusy = false;
                    }
                    else
                    {
                        IsBusy = false;
                        DashBoardTSProgressBar2 = 0;
                        DashBoardTSProgressBarWidth2 = 0;
                        _DashBoardTimesheetSummaryList = new List<TimesheetDetail>();
                        DisplayError(result3._errorCode);
                    }
                    
                    IsBusy = true;

                    // Progress Bar PP
                    DataResponseList<PayPolicyV2> payPolidyResults = await App.Context.GetPolicyOvertimeList<PayPolicyV2>(EmpPolicyNum);
                    // Weekly overtime policies are those with nAppWkOt equal to 1. When there are
                    // none, or the policy call fails, bar 3 is not touched and keeps its earlier
                    // values.
                    if (payPolidyResults._errorCode == ErrorCodes.Success)
                    {
                        List<PayPolicyV2> MainPayPolicyList = payPolidyResults.DataList.ToList();

                        var _payPolicyList = MainPayPolicyList.Where(x => x.nAppWkOt == 1).ToList();

                        if (_payPolicyList.Count > 0)
                        {
                            // The same range query as the totals is issued again. The week's hours
                            // come from the last row's nWeeklyHours, not from a sum.
                            DataResponseList<TimesheetDetail> weekResult = await App.Context.GetTimesheetDetailWithDateRange<TimesheetDetail>(CurrentAccessSeq, IEMPSEQ, StartDate.Value, EndDate.Value);

                            if (weekResult._errorCode == ErrorCodes.Success)
                            {
                                ObservableCollection<TimesheetDetail> weekItems = weekResult.DataList;
                                decimal tempWeekTotalHours = 0; decimal tempMaxWkReg = 0;

                                if (weekResult.DataList.Count > 0)
                                {
                                    tempWeekTotalHours = 0;
                                    int cnt = weekItems.Count - 1;
                                    tempWeekTotalHours = weekItems[cnt].nWeeklyHours;
                                }
                                else
                                {
                                    tempWeekTotalHours = 0;
                                }

                                if (_payPolicyList.Count > 0)
                                {
                                    // The weekly limit is the first matching policy's nMaxWkReg. A
                                    // limit of 0 clears the bar and skips the division.
                                    tempMaxWkReg = (decimal)_payPolicyList[0].nMaxWkReg;
                                }
                                else
                                {
                                    tempMaxWkReg = 0;
                                }

                                if (tempMaxWkReg != 0)
                                {
                                    DashBoardTSProgressBar3 = 0;
                                    DashBoardTSProgressBarWidth3 = 0;
                                    if (tempWeekTotalHours < tempMaxWkReg)
                                    {
                                        // Below the limit the bar is the ratio, for example 30 of
                                        // 40 gives 0.75, with width 290 when ScreenWidth is 400.
                                        DashBoardTSProgressBar3 = ((double)tempWeekTotalHours) / ((double)tempMaxWkReg);
                                        DashBoardTSProgressBarWidth3 = Convert.ToInt32(ScreenWidth * DashBoardTSProgressBar3) - 10; // -10 to make space for label
                                    }
                                    else
                                    {
                                        // At or above the weekly limit, this floor is at least 1.
                                        // For example, 45 hours against 40 gives floor(1.125) = 1,
                                        // a full bar.
                                        DashBoardTSProgressBar3 = Math.Floor((((double)tempWeekTotalHours) / ((double)tempMaxWkReg)));
                                        DashBoardTSProgressBarWidth3 = Convert.ToInt32(ScreenWidth * DashBoardTSProgressBar3) - 10; // -10 to make space for label
                                    }

                                    if (DashBoardTSProgressBar3 > 1)
                                    {
                                        DashBoardTSProgressBar3 = 1;
                                        DashBoardTSProgressBarWidth3 = ScreenWidth;
                                    }
                                }
                                else
                                {
                                    DashBoardTSProgressBar3 = 0;
                                    DashBoardTSProgressBarWidth3 = 0;
                                }

                                // The value label is the fraction times the limit, so a clamped
                                // bar shows the limit rather than the hours worked: 45 of 40 shows
                                // "40.00", and 30 of 40 shows "30.00".
                                double ProgressBarMath = DashBoardTSProgressBar3 * Convert.ToDouble(tempMaxWkReg);

                                DashBoardTSProgressBarValue3 = ProgressBarMath.ToString("N2");
                                DashBoardTSProgressBarMaxValue3 = tempMaxWkReg.ToString("N2");
                            }
                            else
                            {
                                // A failed week call clears only the two labels; the fraction and
                                // width keep their earlier values.
                                IsBusy = false;
                                DashBoardTSProgressBarValue3 = "0.00";
                                DashBoardTSProgressBarMaxValue3 = "0.00";
                                DisplayError(weekResult._errorCode);
                            }
                        }
                    }
                    else
                    {
                        IsBusy = false;
                        DisplayError(payPolidyResults._errorCode);
                    }
                }
                else if (profileType == ProfileType.Supervisor && EmployeeListLoadTaskCompleted)
                {
                    // Sent through Xamarin.Forms MessagingCenter with this view model as sender.
                    // Only a supervisor with no resolved employee and a finished employee-list
                    // task reaches this branch.
                    MessagingCenter.Send(this, "noEmployeeLoad");
                }

                // Reached on every normal exit except the early return for an empty list with an
                // existing selection.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Any exception ends the load at the point where it was thrown. Properties already
                // set keep their new values and later ones keep their old values, while a generic
                // message is shown and the exception is posted.
                IsBusy = false;
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        } 
    }
}
