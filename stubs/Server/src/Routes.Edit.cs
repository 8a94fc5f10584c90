// Part of the stand-in for the vendor's web services: a supervisor's timesheet edits (save and
// delete a row, open a period's timesheet), the paged timesheet summary and team list, pay types
// and the paycheck's net pay accounts. Every call needs the session's AuthToken.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public partial class Routes
    {
        private void AddEditRoutes()
        {
            Add("Timesheet/SaveTimesheetDetail", c => WithSession(c, Interfaces.TIMESHEET_SAVE, false, s => SaveTimesheetDetail(c, s)));
            Add("Timesheet/DeleteTimesheetDetail", c => WithSession(c, Interfaces.TIMESHEET_DELETE, false, s => DeleteTimesheetDetail(c, s)));
            Add("Timesheet/OpenTimesheet", c => WithSession(c, Interfaces.TIMESHEET_DETAIL, false, s => OpenTimesheet(c, s)));
            Add("Timesheet/GetPagedTimesheetSummaryListByPayPeriod", c => WithSession(c, Interfaces.TIMESHEET_SUMMARY, false, s => PagedTimesheetSummary(c, s)));
            Add("EmployeeList/GetPagedEmployees", c => WithSession(c, Interfaces.EMPLOYEE_LIST, false, s => PagedEmployees(c, s)));
            Add("PayType/GetPayTypes", c => WithSession(c, Interfaces.PAYTYPE, true, s => Wire.List(new[] { new JObject { ["iPayTypeSeq"] = 1, ["nPayType"] = 1, ["cDescription"] = "Hourly" } }, Interfaces.PAYTYPE)));
            Add("ScheduleTemplate/GetScheduleTemplates", c => WithSession(c, Interfaces.SCHEDULE, true, s => ScheduleTemplates(c, s)));
            Add(new[] { "Notification/SendNotification", "AppStore/SendNotification" }, c => WithSession(c, Interfaces.PUSHNOTIFICATION, false, s => SendNotification(c, s)));
            Add("Paycheck/GetNetPayAccounts", c => WithSession(c, Interfaces.EMPLOYEE, true, s => NetPayAccounts(c, s)));
            Add("Paycheck/GetNonEarningsPay", c => WithSession(c, Interfaces.EMPLOYEE, true, s => PaycheckOf(c, s) == null
                ? Wire.FailList(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "No such paycheck for this employee."), Interfaces.EMPLOYEE)
                : Wire.List(new object[0], Interfaces.EMPLOYEE)));
        }

        /// <summary>
        /// Whether the session may edit the employee's timesheet of the day: only the employee's
        /// supervisor (INVALID_ACCESS), and not once it is approved (APPROVE_TIMESHEET).
        /// </summary>
        private Outcome CheckEdit(Session pSession, SeedEmployee pEmployee, DateTime pDay)
        {
            if (pEmployee == null)
                return Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "The employee is not known.");
            if (!pSession.User.isUser || pEmployee.supervisorSeq != pSession.User.employeeSeq)
                return Outcome.Fail(ErrorCodes.INVALID_ACCESS, "Only the employee's supervisor edits the timesheet.");
            if (_state.Timesheet(pSession.Company, pEmployee.employeeSeq, pDay).Approved)
                return Outcome.Fail(ErrorCodes.APPROVE_TIMESHEET, "The timesheet is approved.");
            return Outcome.Success();
        }

        /// <summary>
        /// A supervisor saves a timesheet row (the TimesheetDetail posted as JSON, EmployeeSeq in
        /// the query): with an iTimeSeq it moves that span's in and out punch to dIn and dOut,
        /// without one it adds a span. dOut must come after dIn (INCORRECT_DATE). The answer is the
        /// row's iTimeSeq.
        /// </summary>
        private object SaveTimesheetDetail(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            JObject oRow = pCall.Body as JObject;
            int nEmployee = (int?)oRow?["iEmployeeSeq"] is int nRowEmployee && nRowEmployee > 0 ? nRowEmployee : pCall.GetInt(0, "EmployeeSeq");
            SeedEmployee oEmployee = oCompany.FindEmployee(nEmployee);
            DateTime? dIn = oRow?["dIn"]?.Type == JTokenType.Date ? (DateTime?)oRow["dIn"] : null;
            DateTime? dOut = oRow?["dOut"]?.Type == JTokenType.Date ? (DateTime?)oRow["dOut"] : null;
            if (dIn == null || (dOut != null && dOut <= dIn))
                return Wire.Fail(Outcome.Fail(ErrorCodes.INCORRECT_DATE, "A row needs an in time and an out time after it."), Interfaces.TIMESHEET_SAVE);
            Outcome oOutcome = CheckEdit(pSession, oEmployee, dIn.Value);
            if (!oOutcome.Ok)
                return Wire.Fail(oOutcome, Interfaces.TIMESHEET_SAVE);

            int nTimeSeq = (int?)oRow["iTimeSeq"] ?? 0;
            string cGroups = string.Join(",", oEmployee.groupValueSeqs);
            if (nTimeSeq > 0)
            {
                PunchRecord oStart = _state.Punches.FirstOrDefault(p => p.ClientID == oCompany.clientId && p.EmployeeSeq == nEmployee && p.Seq == nTimeSeq);
                var oSpan = oStart == null ? default : _state.WorkSpans(oCompany, nEmployee, oStart.PunchTime, oStart.PunchTime.AddDays(1)).FirstOrDefault(s => s.start.Seq == nTimeSeq);
                if (oSpan.start == null)
                    return Wire.Fail(Outcome.Fail(ErrorCodes.MISSING_TIMESHEET, "Row " + nTimeSeq + " is not known."), Interfaces.TIMESHEET_SAVE);
                if (oSpan.start.DayApproved)
                    return Wire.Fail(Outcome.Fail(ErrorCodes.APPROVE_TIMESHEET, "The day is approved."), Interfaces.TIMESHEET_SAVE);
                oSpan.start.PunchTime = dIn.Value;
                if (oSpan.end != null && dOut != null)
                    oSpan.end.PunchTime = dOut.Value;
                else if (dOut != null)
                    _state.AddPunch(oCompany, nEmployee, dOut.Value, (int)FunctionKeyCode.PUNCH_OUT, cGroups, null, null, pCall.DeviceID, oRow.ToString());
                return Wire.Data(nTimeSeq, Interfaces.TIMESHEET_SAVE);
            }
            PunchRecord oIn = _state.AddPunch(oCompany, nEmployee, dIn.Value, (int)FunctionKeyCode.PUNCH_IN, cGroups, null, null, pCall.DeviceID, oRow.ToString());
            if (dOut != null)
                _state.AddPunch(oCompany, nEmployee, dOut.Value, (int)FunctionKeyCode.PUNCH_OUT, cGroups, null, null, pCall.DeviceID, oRow.ToString());
            return Wire.Data(oIn.Seq, Interfaces.TIMESHEET_SAVE);
        }

        /// <summary>A supervisor deletes timesheet rows (TimeSeqs): the span's in and out punches go; the answer is how many rows went.</summary>
        private object DeleteTimesheetDetail(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nDeleted = 0;
            foreach (int nSeq in SeqList(pCall.Get("TimeSeqs")))
            {
                PunchRecord oIn = _state.Punches.FirstOrDefault(p => p.ClientID == oCompany.clientId && p.Seq == nSeq);
                if (oIn == null)
                    continue;
                Outcome oOutcome = CheckEdit(pSession, oCompany.FindEmployee(oIn.EmployeeSeq), oIn.PunchTime);
                if (!oOutcome.Ok)
                    return Wire.Fail(oOutcome, Interfaces.TIMESHEET_DELETE);
                var oSpan = _state.WorkSpans(oCompany, oIn.EmployeeSeq, oIn.PunchTime, oIn.PunchTime.AddDays(1)).FirstOrDefault(s => s.start.Seq == nSeq);
                _state.Punches.Remove(oIn);
                if (oSpan.end != null)
                    _state.Punches.Remove(oSpan.end);
                nDeleted++;
            }
            return Wire.Data(nDeleted, Interfaces.TIMESHEET_DELETE);
        }

        /// <summary>The timesheet of the employee (own or team) for the pay period starting at PPStartDate (made on first use).</summary>
        private object OpenTimesheet(Call pCall, Session pSession)
        {
            DateTime dStart = pCall.GetDate("PPStartDate") ?? _state.Now();
            return Wire.Data(_state.Timesheet(pSession.Company, EmployeeSeqOf(pCall, pSession), dStart).Seq, Interfaces.TIMESHEET_DETAIL);
        }

        /// <summary>The summary rows, filtered (missing punch, first and last name) and paged (PageNumber from 1, PageSize).</summary>
        private object PagedTimesheetSummary(Call pCall, Session pSession)
        {
            JObject oAll = (JObject)TimesheetSummary(pCall, pSession);
            IEnumerable<JToken> lRows = oAll["DataList"];
            if (pCall.GetBool("MissingPunchException") == true)
                lRows = lRows.Where(r => (bool)r["lMissPunchException"]);
            string cFirst = pCall.Get("FirstNameFilter") ?? "";
            string cLast = pCall.Get("LastNameFilter") ?? "";
            lRows = lRows.Where(r => ((string)r["cEmployeeFirstName"]).StartsWith(cFirst, StringComparison.OrdinalIgnoreCase)
                                  && ((string)r["cEmployeeLastName"]).StartsWith(cLast, StringComparison.OrdinalIgnoreCase));
            return Wire.Data(Paged(lRows.ToList(), pCall), Interfaces.TIMESHEET_SUMMARY);
        }

        private object PagedEmployees(Call pCall, Session pSession)
        {
            var lRows = TeamOf(pSession).OrderBy(e => e.lastName).ThenBy(e => e.firstName).Select(e => (JToken)EmployeeJson(pSession.Company, e)).ToList();
            return Wire.Data(Paged(lRows, pCall), Interfaces.EMPLOYEE_LIST);
        }

        private static JObject Paged(List<JToken> pRows, Call pCall)
        {
            int nPage = Math.Max(1, pCall.GetInt(1, "PageNumber"));
            int nSize = Math.Max(1, pCall.GetInt(25, "PageSize"));
            var lPage = pRows.Skip((nPage - 1) * nSize).Take(nSize).ToList();
            return new JObject
            {
                ["ItemTotal"] = pRows.Count,
                ["CurrentPage"] = nPage,
                ["PageNumber"] = nPage,
                ["PageSize"] = nSize,
                ["TotalPages"] = (pRows.Count + nSize - 1) / nSize,
                ["TotalRecords"] = pRows.Count,
                ["PagedList"] = new JArray(lPage),
                ["Data"] = new JArray(lPage.Select(r => r.DeepClone()))
            };
        }

        private object NetPayAccounts(Call pCall, Session pSession)
        {
            SeedPaycheck oCheck = PaycheckOf(pCall, pSession);
            if (oCheck == null)
                return Wire.FailList(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "No such paycheck for this employee."), Interfaces.EMPLOYEE);
            return Wire.List(new[] { new JObject { ["cTransferType"] = "Checking", ["cAccountNumber"] = "XXXX" + (1000 + oCheck.employeeSeq), ["nPayAmount"] = Breakdown(pSession.Company, oCheck).net } }, Interfaces.EMPLOYEE);
        }
    
        /// <summary>
        /// The time-off templates of the employee: per time-off pay code a full day and a first
        /// half day, timed from the employee's weekly shift (hours = the shift, less a 30-minute meal
        /// for a full day), with the pay code's approval levels and whether its accrual still has
        /// hours.
        /// </summary>
        private object ScheduleTemplates(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nEmployee = EmployeeSeqOf(pCall, pSession);
            SeedSchedule oShift = oCompany.schedules.FirstOrDefault(x => x.employeeSeq == nEmployee);
            TimeSpan tStart = oShift != null ? TimeSpan.Parse(oShift.start) : new TimeSpan(8, 0, 0);
            TimeSpan tEnd = oShift != null ? TimeSpan.Parse(oShift.end) : new TimeSpan(16, 30, 0);
            double nShift = (tEnd > tStart ? tEnd - tStart : tEnd.Add(TimeSpan.FromDays(1)) - tStart).TotalHours;
            var lTemplates = new List<JObject>();
            int nSeq = 0;
            foreach (SeedPayCode oCode in oCompany.payCodes.Where(p => p.isTimeOff))
            {
                SeedAccrual oAccrual = oCompany.accruals.FirstOrDefault(a => a.payCode == oCode.code);
                bool lAvailable = oAccrual == null || _state.AccrualBalance(oCompany, oAccrual, nEmployee, _state.Now()).available > 0;
                foreach (var (cName, tFrom, tTo, nHours, nMeal) in new[] { ("Full day", tStart, tEnd, nShift - 0.5, 30), ("Half day", tStart, tStart.Add(TimeSpan.FromHours(nShift / 2)), nShift / 2, 0) })
                {
                    lTemplates.Add(new JObject
                    {
                        ["iScheduleTemplateSeq"] = ++nSeq,
                        ["cExpression"] = oCode.description + " - " + cName,
                        ["nPayCode"] = oCode.code,
                        ["cExpCode"] = oCode.description,
                        ["tStartTime"] = tFrom.ToString(@"hh\:mm\:ss"),
                        ["tEndTime"] = tTo.ToString(@"hh\:mm\:ss"),
                        ["nStartMinutes"] = (int)tFrom.TotalMinutes,
                        ["nEndMinutes"] = (int)tTo.TotalMinutes,
                        ["nHours"] = Math.Round(nHours, 2),
                        ["nMealMinutes"] = nMeal,
                        ["iEmployeeSeq"] = nEmployee,
                        ["isFMLAPaycode"] = oCompany.fmlaCases.Any(f => f.employeeSeq == nEmployee && f.payCode == oCode.code),
                        ["cPayCodeApprovalLevel"] = string.Join(",", LevelsFor(oCompany, oCode.code)),
                        ["IsPaycodeAvailable"] = lAvailable
                    });
                }
            }
            return Wire.List(lTemplates, Interfaces.SCHEDULE);
        }

        /// <summary>
        /// A notification from the session to a recipient (RecipientSeq, RecipientType 1 = a
        /// supervisor's user seq, 2 = an employee seq): an employee may notify its supervisor, a
        /// supervisor its team (INVALID_ACCESS otherwise). It reaches the recipient as a private
        /// message, and is printed for the recipient's device (there is no push service).
        /// </summary>
        private object SendNotification(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nRecipient = pCall.GetInt(0, "RecipientSeq", "pRecipientSeq");
            int nType = pCall.GetInt((int)UserType.EMPLOYEE, "RecipientType", "pRecipientType");
            SeedEmployee oTo = nType == (int)UserType.SUPERVISOR
                ? oCompany.FindEmployee(oCompany.users.FirstOrDefault(u => u.isUser && u.userSeq == nRecipient)?.employeeSeq ?? 0)
                : oCompany.FindEmployee(nRecipient);
            SeedEmployee oFrom = oCompany.FindEmployee(pSession.User.employeeSeq);
            if (oTo == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "The recipient is not known."), Interfaces.PUSHNOTIFICATION);
            bool lToSupervisor = oFrom != null && oFrom.supervisorSeq == oTo.employeeSeq;
            bool lToTeam = pSession.User.isUser && oTo.supervisorSeq == pSession.User.employeeSeq;
            if (!lToSupervisor && !lToTeam)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_ACCESS, "Notifications go to your supervisor or your team."), Interfaces.PUSHNOTIFICATION);
            string cTitle = pCall.Get("Title", "cTitle") ?? "Notification";
            string cMessage = pCall.Get("Message", "cMessage") ?? "";
            oCompany.messages.Add(new SeedMessage
            {
                seq = oCompany.messages.Count == 0 ? 1 : oCompany.messages.Max(m => m.seq) + 1,
                subject = cTitle,
                body = cMessage,
                isPublic = false,
                toEmployeeSeq = oTo.employeeSeq,
                fromName = oFrom?.FullName ?? pSession.User.loginId,
                date = _state.Now()
            });
            SeedUser oLogin = oCompany.users.FirstOrDefault(u => u.employeeSeq == oTo.employeeSeq);
            foreach (DeviceRecord d in _state.Devices.Values.Where(d => d.LoginID == oLogin?.loginId && !string.IsNullOrEmpty(d.NotificationToken)))
                _state.Log($"[server] notification to {oTo.FullName} on device {d.DeviceID}: {cTitle} - {cMessage}");
            return Wire.Data(1, Interfaces.PUSHNOTIFICATION);
        }
    }
}
