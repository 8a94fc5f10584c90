// Part of the stand-in for the vendor's web services: timesheets (hours computed from the stored
// punches per pay period, submit, the manager's summary, approve and undo), time off (request,
// list, multi-level approval, decline, undo), accrual balances, attendance points and paychecks,
// all computed from the seed and what the app has posted. Every call needs the session's
// AuthToken. Parameter names are the ones the data access writes (ServerAccess pieces
// TimeOffRequests, AutoPunch, LeaveAndDailyApproval, Accruals, HcmPaychecks, PointSummary,
// TimeOffRequestList, TimesheetDetail, TimesheetDetailV2, TransferGroups, MobileRegistration,
// SaveRequests, SubmitAndUnregister, EarningsAndDeductions).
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
        private void AddWorkRoutes()
        {
            Add("TimesheetDetail/GetTimesheetDetail", c => WithSession(c, Interfaces.TIMESHEET_DETAIL, true, s => TimesheetDetail(c, s)));
            // The REST form the data access sends with no AuthToken (ServerAccess.RestService: .../{employee}/absence?PayPeriod=n, .../GetTimesheetDetailGroup/{timeSeq}).
            Add("Timesheet/GetTimesheetDetail", c => TimesheetDetailRest(c), true);
            Add("Timesheet/GetTimesheetDetailGroup", c => TimesheetDetailGroup(c), true);
            Add("Timesheet/GetTimesheetSummary", c => TimesheetSummaryRest(c));
            // The employee download (DataContext.GetEmployeesSync): the session's team, as EmployeeList/GetEmployees answers.
            Add("Employee/GetEmployees", c => WithSession(c, Interfaces.EMPLOYEE_LIST, true, s => Wire.List(TeamOf(s).Select(e => EmployeeJson(s.Company, e)).ToList(), Interfaces.EMPLOYEE_LIST)));
            Add("Timesheet/SubmitTimesheet", c => WithSession(c, Interfaces.TIMESHEET_SAVE, false, s => SubmitTimesheet(c, s)));
            Add("TimesheetSummary/GetTimesheetSummary", c => WithSession(c, Interfaces.TIMESHEET_SUMMARY, true, s => TimesheetSummary(c, s)));
            Add("Timesheet/ApproveTimesheets", c => WithSession(c, Interfaces.TIMESHEET_APPROVAL, true, s => ApproveTimesheets(c, s, true)));
            Add("Timesheet/DailyApproveSubmitTimesheets", c => WithSession(c, Interfaces.TIMESHEET_APPROVAL, true, s => DailyApprove(c, s)));
            Add("Timesheet/RejectTimesheets", c => WithSession(c, Interfaces.TIMESHEET_APPROVAL, true, s => ApproveTimesheets(c, s, false)));

            Add(new[] { "TimeOff/AddTimeOffRequest", "TimeOff/AddTimeOffRequestMulti", "Employees/AddTimeOffRequestMulti" },
                c => WithSession(c, Interfaces.TIMEOFF_REQUEST, false, s => AddTimeOff(c, s)));
            Add(new[] { "TimeOff/GetTimeOffRequests", "TimeOff/GetTimeOffRequestById" },
                c => WithSession(c, Interfaces.TIMEOFF_REQUEST, true, s => TimeOffList(c, s)));
            Add(new[] { "TimeOff/SaveTimeOffRequests", "Employees/SaveTimeOffRequest" }, c => WithSession(c, Interfaces.TIMEOFF_SAVE, true, s => SaveTimeOffRequests(c, s)));
            Add(new[] { "TimeOff/UndoMultiLevelTimeOffRequests", "Employees/UndoMultiLevelTimeOffRequests" },
                c => WithSession(c, Interfaces.TIMEOFF_SAVE, true, s => UndoTimeOffRequests(c, s)));

            Add(new[] { "Accrual/GetAccrualSummary", "Accrual/GetAccrualDetails" },
                c => WithSession(c, Interfaces.ACCRUALS_REVIEW, true, s => AccrualSummary(c, s)));
            Add("Accrual/GetEnabledForecastUser", c => WithSession(c, Interfaces.ACCRUALS_REVIEW, false, s => Wire.Data(false, Interfaces.ACCRUALS_REVIEW)));

            Add("Point/GetPointSummary", c => WithSession(c, Interfaces.POINTS_REVIEW, true, s => PointSummary(c, s)));
            Add("Point/GetPointDetails", c => WithSession(c, Interfaces.POINTS_REVIEW, true, s => PointDetails(c, s)));

            Add("Paycheck/GetYTDPaycheckDetails", c => WithSession(c, Interfaces.EMPLOYEE, false, s => PaycheckDetails(c, s)));
            Add("Paycheck/GetEarnings", c => WithSession(c, Interfaces.EMPLOYEE, true, s => PaycheckEarnings(c, s)));
            Add("Paycheck/GetDeductions", c => WithSession(c, Interfaces.EMPLOYEE, true, s => PaycheckDeductions(c, s)));
        }

        #region Timesheets

        /// <summary>The PayPeriod a call names, by number or by name (the data access sends the enum's name, e.g. CURRENT).</summary>
        private static int PayPeriodOf(Call pCall)
        {
            string cPeriod = pCall.Get("PayPeriod", "pPayPeriod");
            if (int.TryParse(cPeriod, out int nPeriod))
                return nPeriod;
            return Enum.TryParse(cPeriod, true, out PayPeriod ePeriod) ? (int)ePeriod : (int)PayPeriod.CURRENT;
        }

        /// <summary>The pay period a call names: PayPeriod PREVIOUS (0), CURRENT (1, the default), OTHER (2, the next one).</summary>
        private (DateTime start, DateTime end) PeriodOfCall(Call pCall, SeedCompany pCompany)
        {
            var (dStart, dEnd) = pCompany.payPeriod.PeriodOf(_state.Now());
            int nPeriod = PayPeriodOf(pCall);
            if (nPeriod == (int)PayPeriod.PREVIOUS)
                return pCompany.payPeriod.PeriodOf(dStart.AddDays(-1));
            if (nPeriod == (int)PayPeriod.OTHER)
                return pCompany.payPeriod.PeriodOf(dEnd.AddDays(1));
            return (dStart, dEnd);
        }

        /// <summary>
        /// The employee's timesheet rows for the pay period: one row per punch in with the punch out
        /// that closes it (work hours = the time between them; an open span has no out and no
        /// hours), a row per punch out no punch in opened (no in, no hours), then a row per
        /// approved time-off request in the period.
        /// </summary>
        private object TimesheetDetail(Call pCall, Session pSession)
        {
            return TimesheetDetail(pCall, pSession.Company, EmployeeSeqOf(pCall, pSession));
        }

        /// <summary>The employee named first after the action (no session is sent): the company that holds that employee.</summary>
        private object TimesheetDetailRest(Call pCall)
        {
            int nEmployee = pCall.Tail.Count > 0 && int.TryParse(pCall.Tail[0], out int n) ? n : 0;
            SeedCompany oCompany = _state.Seed.companies.FirstOrDefault(co => co.FindEmployee(nEmployee) != null);
            if (oCompany == null)
                return Wire.FailList(Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "Employee " + nEmployee + " is not known."), Interfaces.TIMESHEET_DETAIL);
            return TimesheetDetail(pCall, oCompany, nEmployee);
        }

        /// <summary>The group values of the punch a timesheet row starts with (its location).</summary>
        private object TimesheetDetailGroup(Call pCall)
        {
            int nTimeSeq = pCall.Tail.Count > 0 && int.TryParse(pCall.Tail[0], out int n) ? n : 0;
            PunchRecord oPunch = _state.Punches.FirstOrDefault(p => p.Seq == nTimeSeq);
            if (oPunch == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "Time " + nTimeSeq + " is not known."), Interfaces.TIMESHEET_DETAIL);
            SeedCompany oCompany = _state.Seed.companies.First(co => co.clientId == oPunch.ClientID);
            var lSeqs = (oPunch.GroupValueSeqs ?? "").Split(',').Select(x => int.TryParse(x.Trim(), out int v) ? v : 0).Where(v => v > 0).ToList();
            var lValues = oCompany.groups.SelectMany(g => g.values.Where(v => lSeqs.Contains(v.seq)).Select(v => new JObject
            {
                ["iGroupValueSeq"] = v.seq,
                ["GroupDesc"] = g.caption,
                ["DisplayDesc"] = v.description
            })).ToList();
            // DataContext.GetTimesheetDetailWithoutGroup reads this answer's Success and Value (then keeps the row on the phone).
            JObject oAnswer = Wire.Data(new JObject { ["GroupValues"] = new JArray(lValues) }, Interfaces.TIMESHEET_DETAIL);
            oAnswer["Success"] = true;
            oAnswer["Value"] = oAnswer["Data"].DeepClone();
            return oAnswer;
        }

        private object TimesheetDetail(Call pCall, SeedCompany oCompany, int nEmployee)
        {
            SeedEmployee oEmployee = oCompany.FindEmployee(nEmployee);
            var (dStart, dEnd) = PeriodOfCall(pCall, oCompany);
            TimesheetRecord oSheet = _state.Timesheet(oCompany, nEmployee, dStart);

            var lRows = new List<JObject>();
            foreach (var oSpan in _state.WorkSpans(oCompany, nEmployee, dStart, dEnd))
            {
                JObject oRow = TimesheetRow(oSheet, oEmployee, oSpan.start.PunchTime.Date, 1, "REG", ServerState.Hours(oSpan.start, oSpan.end));
                oRow["iTimeSeq"] = oSpan.start.Seq;
                oRow["TimeSeq"] = oSpan.start.Seq;
                oRow["lCalculate"] = true;
                oRow["dPunchDate"] = oSpan.start.PunchTime;
                oRow["dIn"] = oSpan.start.PunchTime;
                oRow["dOut"] = oSpan.end == null ? null : (JToken)oSpan.end.PunchTime;
                oRow["cNotes"] = oSpan.start.Unconfirmed || (oSpan.end?.Unconfirmed ?? false) ? "Missed punch, not yet confirmed" : "";
                oRow["nApprovalStatus"] = oSheet.Approved || oSpan.start.DayApproved ? (int)TimesheetStatus.APPROVED : 0;
                oRow["lApprovalStatus"] = oSheet.Approved || oSpan.start.DayApproved;
                lRows.Add(oRow);
            }
            foreach (PunchRecord oOut in LonePunchOuts(oCompany, nEmployee, dStart, dEnd))
            {
                JObject oRow = TimesheetRow(oSheet, oEmployee, oOut.PunchTime.Date, 1, "REG", 0);
                oRow["iTimeSeq"] = oOut.Seq;
                oRow["TimeSeq"] = oOut.Seq;
                oRow["lCalculate"] = true;
                oRow["dPunchDate"] = oOut.PunchTime;
                oRow["dIn"] = null;
                oRow["dOut"] = oOut.PunchTime;
                lRows.Add(oRow);
            }
            foreach (TimeOffRecord r in ApprovedTimeOff(oCompany, nEmployee, dStart, dEnd))
            {
                SeedPayCode oCode = oCompany.payCodes.FirstOrDefault(p => p.code == r.PayCode);
                JObject oRow = TimesheetRow(oSheet, oEmployee, r.StartDate, r.PayCode, oCode?.description, r.Hours);
                oRow["nCodeType"] = 1;
                lRows.Add(oRow);
            }
            return Wire.List(lRows, Interfaces.TIMESHEET_DETAIL);
        }

        private static JObject TimesheetRow(TimesheetRecord pSheet, SeedEmployee pEmployee, DateTime pWorkDate, int pPayCode, string pExpCode, decimal pHours)
        {
            return new JObject
            {
                ["iTimesheetSeq"] = pSheet.Seq,
                ["dPayPeriodStart"] = pSheet.PeriodStart,
                ["dPayPeriodEnd"] = pSheet.PeriodEnd,
                ["iTimeSeq"] = 0,
                ["iEmployeeSeq"] = pSheet.EmployeeSeq,
                ["cEmployeeID"] = pEmployee?.id,
                ["cEmployeeFirstName"] = pEmployee?.firstName,
                ["cEmployeeLastName"] = pEmployee?.lastName,
                ["dPunchDate"] = pWorkDate,
                ["dWorkDate"] = pWorkDate,
                ["nPayCode"] = pPayCode,
                ["nCodeType"] = 0,
                ["cExpCode"] = pExpCode,
                ["nWorkHours"] = pHours,
                ["nApprovalStatus"] = pSheet.Approved ? (int)TimesheetStatus.APPROVED : 0,
                ["lApprovalStatus"] = pSheet.Approved
            };
        }

        private IEnumerable<TimeOffRecord> ApprovedTimeOff(SeedCompany pCompany, int pEmployeeSeq, DateTime pFrom, DateTime pTo)
        {
            return _state.TimeOffRequests.Where(r => r.ClientID == pCompany.clientId && r.EmployeeSeq == pEmployeeSeq
                                                  && r.Status == (int)ScheduleRequestStatus.APPROVED
                                                  && r.StartDate >= pFrom.Date && r.StartDate <= pTo.Date);
        }

        /// <summary>The employee submits a timesheet of its own (INVALID_ACCESS for another's); an approved one can't be submitted again.</summary>
        private object SubmitTimesheet(Call pCall, Session pSession)
        {
            int nSeq = pCall.GetInt(0, "TimesheetSeq", "pTimesheetSeq");
            TimesheetRecord oSheet = _state.Timesheets.FirstOrDefault(t => t.Seq == nSeq && t.ClientID == pSession.Company.clientId);
            if (oSheet == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.MISSING_TIMESHEET, "Timesheet " + nSeq + " is not known."), Interfaces.TIMESHEET_SAVE);
            if (oSheet.EmployeeSeq != pSession.User.employeeSeq)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_ACCESS, "A timesheet is submitted by its own employee."), Interfaces.TIMESHEET_SAVE);
            if (oSheet.Approved)
                return Wire.Fail(Outcome.Fail(ErrorCodes.APPROVE_TIMESHEET, "The timesheet is already approved."), Interfaces.TIMESHEET_SAVE);
            oSheet.Submitted = true;
            oSheet.SubmitComment = pCall.Get("SubmitComment") ?? "";
            // The answer is how many timesheets were submitted (the app takes 1 as done).
            return Wire.Data(1, Interfaces.TIMESHEET_SAVE);
        }

        /// <summary>
        /// The supervisor's summary for the pay period: per employee of the team (or the one asked),
        /// regular and overtime hours from the punches, scheduled hours from the schedule, and the
        /// approval and missing-punch state.
        /// </summary>
        private object TimesheetSummary(Call pCall, Session pSession)
        {
            int nOnly = pCall.GetInt(0, "EmployeeSeq");
            return Wire.List(TimesheetSummaryRows(pCall, pSession.Company, TeamOf(pSession).Where(e => nOnly <= 0 || e.employeeSeq == nOnly)), Interfaces.TIMESHEET_SUMMARY);
        }

        /// <summary>The REST form (no session is sent): the summary of the employee in EmployeeSeq, paged.</summary>
        private object TimesheetSummaryRest(Call pCall)
        {
            int nEmployee = pCall.GetInt(0, "EmployeeSeq");
            SeedCompany oCompany = _state.Seed.companies.FirstOrDefault(co => co.FindEmployee(nEmployee) != null);
            if (oCompany == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "Employee " + nEmployee + " is not known."), Interfaces.TIMESHEET_SUMMARY);
            var lRows = TimesheetSummaryRows(pCall, oCompany, new[] { oCompany.FindEmployee(nEmployee) });
            return Wire.Data(Paged(lRows.Cast<JToken>().ToList(), pCall), Interfaces.TIMESHEET_SUMMARY);
        }

        private List<JObject> TimesheetSummaryRows(Call pCall, SeedCompany oCompany, IEnumerable<SeedEmployee> pEmployees)
        {
            var (dStart, dEnd) = PeriodOfCall(pCall, oCompany);
            var lRows = new List<JObject>();
            foreach (SeedEmployee e in pEmployees)
            {
                TimesheetRecord oSheet = _state.Timesheet(oCompany, e.employeeSeq, dStart);
                var (nRegular, nOvertime) = _state.WorkedHours(oCompany, e.employeeSeq, dStart, dEnd);
                decimal nTimeOff = ApprovedTimeOff(oCompany, e.employeeSeq, dStart, dEnd).Sum(r => r.Hours);
                double nSchedule = _state.ShiftsOf(oCompany, e.employeeSeq, dStart, dEnd).Sum(s => (s.end - s.start).TotalHours);
                bool lMissing = _state.WorkSpans(oCompany, e.employeeSeq, dStart, dEnd).Any(s => s.end == null && s.start.PunchTime.Date < _state.Now().Date);
                lRows.Add(new JObject
                {
                    ["iTimesheetSeq"] = oSheet.Seq,
                    ["iEmployeeSeq"] = e.employeeSeq,
                    ["cEmployeeID"] = e.id,
                    ["cEmployeeFirstName"] = e.firstName,
                    ["cEmployeeLastName"] = e.lastName,
                    ["nWorkHours"] = (double)(nRegular + nTimeOff),
                    ["nOTHours"] = (double)nOvertime,
                    ["nOT1Hours"] = (double)nOvertime,
                    ["nScheduleHours"] = Math.Round(nSchedule, 2),
                    ["nApprovalStatus"] = oSheet.Approved ? (int)TimesheetStatus.APPROVED : (lMissing ? (int)TimesheetStatus.MISSING_PUNCH : (int)TimesheetStatus.CLEAN_PUNCH),
                    ["lApprovalStatus"] = oSheet.Approved,
                    ["cApprovalStatus"] = oSheet.Approved ? "Approved" : (oSheet.Submitted ? "Submitted" : "Open"),
                    ["nMissPunchException"] = lMissing ? 1 : 0,
                    ["lMissPunchException"] = lMissing,
                    ["nUnConfirmPunchException"] = _state.Punches.Count(p => p.ClientID == oCompany.clientId && p.EmployeeSeq == e.employeeSeq && p.Unconfirmed
                                                                           && p.PunchTime.Date >= dStart && p.PunchTime.Date <= dEnd),
                    ["PayPeriodEnum"] = PayPeriodOf(pCall)
                });
                lRows.Last()["lUnConfirmPunchException"] = (int)lRows.Last()["nUnConfirmPunchException"] > 0;
            }
            return lRows;
        }

        /// <summary>
        /// Approves (or, pApprove false, takes back the approval of) the timesheets listed in
        /// TimesheetSeqs / TimesheetSeq: only a supervisor, only for employees of the team, not
        /// their own (INVALID_ACCESS). One PostResponseObject per timesheet.
        /// </summary>
        private object ApproveTimesheets(Call pCall, Session pSession, bool pApprove)
        {
            var lResults = new List<JObject>();
            foreach (int nSeq in SeqList(pCall.Get("TimesheetSeqs", "TimesheetSeq", "MultiTimesheetSeqs")))
            {
                TimesheetRecord oSheet = _state.Timesheets.FirstOrDefault(t => t.Seq == nSeq && t.ClientID == pSession.Company.clientId);
                SeedEmployee oEmployee = oSheet == null ? null : pSession.Company.FindEmployee(oSheet.EmployeeSeq);
                Outcome oOutcome;
                if (oSheet == null)
                    oOutcome = Outcome.Fail(ErrorCodes.MISSING_TIMESHEET, "Timesheet " + nSeq + " is not known.");
                else if (!pSession.User.isUser || oEmployee == null || oEmployee.supervisorSeq != pSession.User.employeeSeq)
                    oOutcome = Outcome.Fail(ErrorCodes.INVALID_ACCESS, "Only the employee's supervisor approves this timesheet.");
                else
                {
                    oOutcome = Outcome.Success();
                    oSheet.Approved = pApprove;
                    oSheet.ApprovedBy = pApprove ? pSession.User.userSeq : 0;
                    oSheet.ApproveComment = pCall.Get("ApproveComment", "Comment") ?? "";
                    if (!pApprove)
                        oSheet.Submitted = false;
                    if (!pApprove)
                        foreach (PunchRecord p in _state.Punches.Where(p => p.ClientID == oSheet.ClientID && p.EmployeeSeq == oSheet.EmployeeSeq
                                                                         && p.PunchTime.Date >= oSheet.PeriodStart && p.PunchTime.Date <= oSheet.PeriodEnd))
                            p.DayApproved = false;
                    // The approval confirms the missed punches the timesheet holds.
                    foreach (PunchRecord p in _state.Punches.Where(p => p.ClientID == oSheet.ClientID && p.EmployeeSeq == oSheet.EmployeeSeq
                                                                     && p.PunchTime.Date >= oSheet.PeriodStart && p.PunchTime.Date <= oSheet.PeriodEnd))
                        p.Unconfirmed = p.Unconfirmed && !pApprove;
                }
                lResults.Add(PostResult(nSeq, oOutcome, oOutcome.Ok ? (pApprove ? "Approved" : "Approval taken back") : oOutcome.Description));
            }
            return ListOfResults(lResults, Interfaces.TIMESHEET_APPROVAL);
        }

        /// <summary>
        /// Daily approval: the rows (TimeSeqs, the punch in of each row) of the timesheets in
        /// TimesheetSeq / MultiTimesheetSeqs. With IsUser the employee's supervisor approves them
        /// (INVALID_ACCESS for anyone else); without, the employee submits its own rows. A row of an
        /// approved timesheet is refused (APPROVE_TIMESHEET). One PostResponseObject per row.
        /// </summary>
        private object DailyApprove(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            bool lAsUser = pCall.GetBool("IsUser") == true;
            var lSheets = SeqList((pCall.Get("TimesheetSeq") ?? "") + "," + (pCall.Get("MultiTimesheetSeqs") ?? ""))
                .Select(n => _state.Timesheets.FirstOrDefault(t => t.Seq == n && t.ClientID == oCompany.clientId)).Where(t => t != null).ToList();
            var lResults = new List<JObject>();
            foreach (int nSeq in SeqList(pCall.Get("TimeSeqs")))
            {
                PunchRecord oIn = _state.Punches.FirstOrDefault(p => p.ClientID == oCompany.clientId && p.Seq == nSeq && p.FunctionKeyCode == (int)FunctionKeyCode.PUNCH_IN);
                TimesheetRecord oSheet = oIn == null ? null : lSheets.FirstOrDefault(t => t.EmployeeSeq == oIn.EmployeeSeq && oIn.PunchTime.Date >= t.PeriodStart && oIn.PunchTime.Date <= t.PeriodEnd);
                SeedEmployee oEmployee = oIn == null ? null : oCompany.FindEmployee(oIn.EmployeeSeq);
                Outcome oOutcome = Outcome.Success();
                if (oIn == null || oSheet == null)
                    oOutcome = Outcome.Fail(ErrorCodes.MISSING_TIMESHEET, "Row " + nSeq + " is not in the timesheets named.");
                else if (lAsUser ? !(pSession.User.isUser && oEmployee?.supervisorSeq == pSession.User.employeeSeq) : oIn.EmployeeSeq != pSession.User.employeeSeq)
                    oOutcome = Outcome.Fail(ErrorCodes.INVALID_ACCESS, lAsUser ? "Only the employee's supervisor approves the day." : "A day is submitted by its own employee.");
                else if (oSheet.Approved)
                    oOutcome = Outcome.Fail(ErrorCodes.APPROVE_TIMESHEET, "The timesheet is approved.");
                if (oOutcome.Ok)
                {
                    if (lAsUser)
                        oIn.DayApproved = true;
                    else
                        oIn.DaySubmitted = true;
                }
                lResults.Add(PostResult(nSeq, oOutcome, oOutcome.Ok ? (lAsUser ? "Day approved" : "Day submitted") : oOutcome.Description));
            }
            return ListOfResults(lResults, Interfaces.TIMESHEET_APPROVAL);
        }

        #endregion

        #region Time off

        /// <summary>
        /// Stores a time-off request (the TimeOffRequest object posted as JSON) of the session's
        /// employee: the pay code must be a time-off code (INCORRECT_DATA) and the date given
        /// (INCORRECT_DATE). It starts PENDING at approval level 0.
        /// </summary>
        private object AddTimeOff(Call pCall, Session pSession)
        {
            DateTime? dStart = pCall.GetDate("dWorkDate", "dStartDate", "StartDate", "dRequestedDate", "tStartTime");
            DateTime? dEnd = pCall.GetDate("dEndDate", "EndDate") ?? dStart;
            int nPayCode = pCall.GetInt(0, "nPayCode", "PayCode", "nPayCodeID");
            if (dStart == null || dEnd < dStart)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INCORRECT_DATE, "The request needs a date (and an end on or after it)."), Interfaces.TIMEOFF_REQUEST);
            if (!pSession.Company.payCodes.Any(p => p.code == nPayCode && p.isTimeOff))
                return Wire.Fail(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "Pay code " + nPayCode + " is not a time-off code."), Interfaces.TIMEOFF_REQUEST);
            decimal nHours = decimal.TryParse(pCall.Get("nHoursRequested", "nHours", "Hours"), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal n) && n > 0 ? n : 8;
            TimeOffRecord oRequest = _state.AddTimeOff(new TimeOffRecord
            {
                ClientID = pSession.Company.clientId,
                EmployeeSeq = EmployeeSeqOf(pCall, pSession),
                StartDate = dStart.Value.Date,
                EndDate = dEnd.Value.Date,
                PayCode = nPayCode,
                Hours = nHours,
                Comment = pCall.Get("cEmployeeComment", "cComment", "Comment") ?? "",
                Status = (int)ScheduleRequestStatus.PENDING,
                Requested = _state.Now(),
                Raw = pCall.RawBody
            });
            return Wire.Data(oRequest.Seq, Interfaces.TIMEOFF_REQUEST);
        }

        /// <summary>
        /// Time-off requests with their status and approval level: the employee's own
        /// (iEmployeeSeq), or for a supervisor (iUserSeq) those of the team, between the dates
        /// asked.
        /// </summary>
        private object TimeOffList(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nAsked = pCall.GetInt(0, "iEmployeeSeq", "EmployeeSeq");
            bool lTeam = pSession.User.isUser && pCall.GetInt(0, "iUserSeq") > 0 && nAsked <= 0;
            // A supervisor's list holds the requests of everyone below in the supervisor chain (the later approval levels decide them too).
            var lSeqs = lTeam ? oCompany.employees.Where(e => e.employeeSeq == pSession.User.employeeSeq || IsAbove(oCompany, pSession.User, e.employeeSeq)).Select(e => e.employeeSeq).ToList()
                              : new List<int> { EmployeeSeqOf(pCall, pSession) };
            DateTime? dFrom = pCall.GetDate("dStartDate");
            DateTime? dTo = pCall.GetDate("dEndDate");
            int nOnly = pCall.GetInt(0, "iScheduleSeq", "ScheduleSeq", "RequestSeq");
            var lRequests = _state.TimeOffRequests
                .Where(r => r.ClientID == oCompany.clientId && lSeqs.Contains(r.EmployeeSeq) && (nOnly == 0 || r.Seq == nOnly)
                         && (dFrom == null || r.EndDate >= dFrom.Value.Date) && (dTo == null || r.StartDate <= dTo.Value.Date))
                .OrderBy(r => r.StartDate)
                .Select(r => TimeOffJson(oCompany, r)).ToList();
            return Wire.List(lRequests, Interfaces.TIMEOFF_REQUEST);
        }

        private JObject TimeOffJson(SeedCompany pCompany, TimeOffRecord r)
        {
            SeedEmployee oEmployee = pCompany.FindEmployee(r.EmployeeSeq);
            SeedPayCode oCode = pCompany.payCodes.FirstOrDefault(p => p.code == r.PayCode);
            SeedAccrual oAccrual = pCompany.accruals.FirstOrDefault(a => a.payCode == r.PayCode);
            return new JObject
            {
                ["iScheduleSeq"] = r.Seq,
                ["iSeq"] = r.Seq,
                ["iEmployeeSeq"] = r.EmployeeSeq,
                ["iEmpSeq"] = r.EmployeeSeq,
                ["cEmployeeID"] = oEmployee?.id,
                ["cEmployeeFirstName"] = oEmployee?.firstName,
                ["cEmployeeLastName"] = oEmployee?.lastName,
                ["cEmployeeFullName"] = oEmployee?.FullName,
                ["dWorkDate"] = r.StartDate,
                ["tStartTime"] = r.StartDate,
                ["tEndTime"] = r.EndDate,
                ["dRequestedDate"] = r.Requested,
                ["nPayCode"] = r.PayCode,
                ["nPayCodeID"] = r.PayCode,
                ["cExpCode"] = oCode?.description,
                ["cPaycode"] = oCode?.description,
                ["nHoursRequested"] = (double)r.Hours,
                ["nHoursAvailable"] = oAccrual == null ? 0 : (double)_state.AccrualBalance(pCompany, oAccrual, r.EmployeeSeq, _state.Now()).available,
                // No comment travels as "" (the app trims them).
                ["cEmployeeComment"] = r.Comment ?? "",
                ["cSupervisorComment"] = r.SupervisorComment ?? "",
                ["iStatus"] = r.Status,
                ["iApprovalLevel"] = r.ApprovalLevel,
                ["iEmpApprovalLevel"] = LevelsFor(pCompany, r.PayCode).LastOrDefault(),
                ["cLevelCaption"] = pCompany.approvalLevels.FirstOrDefault(l => l.value == r.ApprovalLevel)?.caption ?? "",
                ["iPreviousApprovedUserSeq"] = r.PreviousApprovedUserSeq
            };
        }

        /// <summary>The level values that approve a request of this pay code: the first approvalLevels of the company's levels.</summary>
        private static List<int> LevelsFor(SeedCompany pCompany, int pPayCode)
        {
            int nCount = Math.Max(1, pCompany.payCodes.FirstOrDefault(p => p.code == pPayCode)?.approvalLevels ?? 1);
            return pCompany.approvalLevels.Select(l => l.value).Take(nCount).ToList();
        }

        /// <summary>Whether pUser is a supervisor somewhere above the employee in the supervisor chain.</summary>
        private static bool IsAbove(SeedCompany pCompany, SeedUser pUser, int pEmployeeSeq)
        {
            SeedEmployee oCurrent = pCompany.FindEmployee(pEmployeeSeq);
            for (int i = 0; i < 10 && oCurrent != null && oCurrent.supervisorSeq > 0; i++)
            {
                if (oCurrent.supervisorSeq == pUser.employeeSeq)
                    return true;
                oCurrent = pCompany.FindEmployee(oCurrent.supervisorSeq);
            }
            return false;
        }

        /// <summary>
        /// A supervisor approves (Status APPROVED) or declines (Status DECLINED) the requests in
        /// ScheduleSeqs. Multi-level, as the app reads it: the company's approval levels are level
        /// values (100, 101 ...), each approving user has one, and a request of a pay code needs the
        /// pay code's number of levels in order. The approver must be above the employee in the
        /// supervisor chain and hold the next level (INVALID_ACCESS otherwise); iApprovalLevel then
        /// becomes that level, and iStatus APPROVED once the last level approved. A decline at any
        /// level is final until undone. isSaveCommentOnly, or the request's own status posted again
        /// (the dashboard's note), keeps only the comment: no decision, so no level needed.
        /// </summary>
        private object SaveTimeOffRequests(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nStatus = pCall.GetInt(int.MinValue, "Status", "pStatus");
            bool lCommentOnly = pCall.GetBool("isSaveCommentOnly") == true;
            var lResults = new List<JObject>();
            foreach (int nSeq in SeqList(pCall.Get("ScheduleSeqs", "ScheduleSeq", "Seqs")))
            {
                TimeOffRecord r = _state.TimeOffRequests.FirstOrDefault(x => x.Seq == nSeq && x.ClientID == oCompany.clientId);
                List<int> lLevels = r == null ? new List<int>() : LevelsFor(oCompany, r.PayCode);
                int nNext = lLevels.FirstOrDefault(l => l > (r?.ApprovalLevel ?? 0));
                bool lNote = lCommentOnly || r?.Status == nStatus;
                Outcome oOutcome = Outcome.Success();
                if (r == null)
                    oOutcome = Outcome.Fail(ErrorCodes.MISSING_TIMEOFF_REQUEST, "Request " + nSeq + " is not known.");
                else if (!lNote && (r.Status != (int)ScheduleRequestStatus.PENDING || nNext == 0))
                    oOutcome = Outcome.Fail(ErrorCodes.APPROVE_TIMEOFF, "The request is no longer pending.");
                else if (!pSession.User.isUser || !IsAbove(oCompany, pSession.User, r.EmployeeSeq) || !lNote && pSession.User.approvalLevel != nNext)
                    oOutcome = Outcome.Fail(ErrorCodes.INVALID_ACCESS, lNote ? "The employee is not in your team." : "The request waits for approval level " + nNext + ".");
                else if (!lNote && nStatus != (int)ScheduleRequestStatus.APPROVED && nStatus != (int)ScheduleRequestStatus.DECLINED
                         && nStatus != (int)ScheduleRequestStatus.Verified)
                    oOutcome = Outcome.Fail(ErrorCodes.INCORRECT_DATA, "Status must be approved (1), verified (2: approved at a level below the company's last) or declined (-1).");
                if (oOutcome.Ok)
                {
                    r.SupervisorComment = pCall.Get("Comment") ?? r.SupervisorComment;
                    if (!lNote && nStatus == (int)ScheduleRequestStatus.DECLINED)
                    {
                        r.Status = (int)ScheduleRequestStatus.DECLINED;
                        r.DeclinedLevel = nNext;
                    }
                    else if (!lNote)
                    {
                        r.ApprovalLevel = nNext;
                        r.PreviousApprovedUserSeq = pSession.User.userSeq;
                        if (nNext == lLevels.Last())
                            r.Status = (int)ScheduleRequestStatus.APPROVED;
                    }
                }
                lResults.Add(PostResult(nSeq, oOutcome, oOutcome.Ok ? ((ScheduleRequestStatus)r.Status).ToString() : oOutcome.Description));
            }
            return ListOfResults(lResults, Interfaces.TIMEOFF_SAVE);
        }

        /// <summary>
        /// Takes back the last decision on the requests in ScheduleSeqs: only a user of the level
        /// that made it (and above the employee); the request is PENDING again, at the level
        /// before that one.
        /// </summary>
        private object UndoTimeOffRequests(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            var lResults = new List<JObject>();
            foreach (int nSeq in SeqList(pCall.Get("ScheduleSeqs", "ScheduleSeq", "Seqs")))
            {
                TimeOffRecord r = _state.TimeOffRequests.FirstOrDefault(x => x.Seq == nSeq && x.ClientID == oCompany.clientId);
                Outcome oOutcome = Outcome.Success();
                bool lDeclined = r != null && r.Status == (int)ScheduleRequestStatus.DECLINED;
                int nLevel = r == null ? 0 : (lDeclined ? r.DeclinedLevel : r.ApprovalLevel);
                if (r == null)
                    oOutcome = Outcome.Fail(ErrorCodes.MISSING_TIMEOFF_REQUEST, "Request " + nSeq + " is not known.");
                else if (nLevel == 0)
                    oOutcome = Outcome.Fail(ErrorCodes.APPROVE_TIMEOFF, "Nothing to undo: no level has decided yet.");
                else if (!pSession.User.isUser || pSession.User.approvalLevel != nLevel || !IsAbove(oCompany, pSession.User, r.EmployeeSeq))
                    oOutcome = Outcome.Fail(ErrorCodes.INVALID_ACCESS, "Only approval level " + nLevel + " can undo it.");
                if (oOutcome.Ok)
                {
                    if (lDeclined)
                        r.DeclinedLevel = 0;
                    else
                        r.ApprovalLevel = LevelsFor(oCompany, r.PayCode).LastOrDefault(l => l < nLevel);
                    r.Status = (int)ScheduleRequestStatus.PENDING;
                }
                lResults.Add(PostResult(nSeq, oOutcome, oOutcome.Ok ? "Pending" : oOutcome.Description));
            }
            return ListOfResults(lResults, Interfaces.TIMEOFF_SAVE);
        }

        #endregion

        #region Accruals, points, paychecks

        /// <summary>Each accrual's balance today: carried over plus earned this year, minus approved time off.</summary>
        private object AccrualSummary(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nEmployee = EmployeeSeqOf(pCall, pSession);
            var lRows = oCompany.accruals.Select((a, i) =>
            {
                var b = _state.AccrualBalance(oCompany, a, nEmployee, _state.Now());
                return new JObject
                {
                    ["iAccrualSeq"] = i + 1,
                    ["cAccrualCode"] = a.code,
                    ["nPayCode"] = a.payCode,
                    ["cExpCode"] = oCompany.payCodes.FirstOrDefault(p => p.code == a.payCode)?.description,
                    ["dPostDate"] = _state.Now().Date,
                    ["nCarryHours"] = b.carry,
                    ["nEarnedHours"] = b.earned,
                    ["nAccHours"] = b.carry + b.earned,
                    ["nUsedHours"] = b.used,
                    ["nAvailableHours"] = b.available,
                    ["isForecast"] = false
                };
            }).ToList();
            return Wire.List(lRows, Interfaces.ACCRUALS_REVIEW);
        }

        private IEnumerable<SeedPoint> PointsOf(SeedCompany pCompany, int pEmployeeSeq)
        {
            return pCompany.points.Where(p => p.employeeSeq == pEmployeeSeq).OrderBy(p => p.date);
        }

        /// <summary>Points per rule: the balance counts the points of the last pointExpiryDays days only.</summary>
        private object PointSummary(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            DateTime dCutoff = _state.Now().Date.AddDays(-oCompany.pointExpiryDays);
            var lRows = PointsOf(oCompany, EmployeeSeqOf(pCall, pSession)).GroupBy(p => p.rule).Select((g, i) => new JObject
            {
                ["iPointSeq"] = i + 1,
                ["cPointRule"] = g.Key,
                ["cPointCode"] = g.Key,
                ["cDescription"] = g.First().description,
                ["dLastPostDate"] = g.Max(p => p.date),
                ["nBalance"] = g.Where(p => p.date > dCutoff).Sum(p => p.points)
            }).ToList();
            return Wire.List(lRows, Interfaces.POINTS_REVIEW);
        }

        private object PointDetails(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            string cRule = pCall.Get("cPointRule");
            var lRows = PointsOf(oCompany, EmployeeSeqOf(pCall, pSession)).Where(p => cRule == null || p.rule == cRule).Select((p, i) => new JObject
            {
                ["iPointSeq"] = i + 1,
                ["cPointRule"] = p.rule,
                ["cDescription"] = p.description,
                ["cPostType"] = "POINT",
                ["dPostDate"] = p.date,
                ["nPoints"] = p.points,
                ["dExpireDate"] = p.date.AddDays(oCompany.pointExpiryDays)
            }).ToList();
            return Wire.List(lRows, Interfaces.POINTS_REVIEW);
        }

        /// <summary>A paycheck of the session's employee (or a supervisor's team), else null.</summary>
        private SeedPaycheck PaycheckOf(Call pCall, Session pSession)
        {
            int nSeq = pCall.GetInt(0, "PaycheckSeq", "pPaycheckSeq");
            SeedPaycheck oCheck = pSession.Company.pay.paychecks.FirstOrDefault(p => p.seq == nSeq);
            if (oCheck == null || !TeamOf(pSession).Any(e => e.employeeSeq == oCheck.employeeSeq))
                return null;
            return oCheck;
        }

        /// <summary>Gross pay: hours times the rate, overtime hours times rate and overtime factor.</summary>
        private static (decimal regular, decimal overtime) Gross(SeedCompany pCompany, SeedPaycheck pCheck)
        {
            decimal nRate = pCompany.pay.rates.FirstOrDefault(r => r.employeeSeq == pCheck.employeeSeq)?.hourlyRate ?? 0;
            return (Math.Round(pCheck.hours * nRate, 2), Math.Round(pCheck.overtimeHours * nRate * pCompany.pay.overtimeFactor, 2));
        }

        private static decimal DeductionAmount(SeedDeduction pDeduction, decimal pGross)
        {
            return pDeduction.percent != 0 ? Math.Round(pGross * pDeduction.percent / 100m, 2) : pDeduction.amount;
        }

        /// <summary>The checks of the same employee and year up to and including this one (for YTD).</summary>
        private static IEnumerable<SeedPaycheck> YearToDate(SeedCompany pCompany, SeedPaycheck pCheck)
        {
            return pCompany.pay.paychecks.Where(p => p.employeeSeq == pCheck.employeeSeq && p.checkDate.Year == pCheck.checkDate.Year && p.checkDate <= pCheck.checkDate);
        }

        /// <summary>A paycheck: gross from the hours and rate, taxes and deductions from the seed's rules, net = gross - all deductions.</summary>
        private object PaycheckDetails(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            SeedPaycheck oCheck = PaycheckOf(pCall, pSession);
            if (oCheck == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "No such paycheck for this employee."), Interfaces.EMPLOYEE);
            var (nRegular, nOvertime) = Gross(oCompany, oCheck);
            decimal nGross = nRegular + nOvertime;
            decimal nTaxes = oCompany.pay.deductions.Where(d => d.isTax).Sum(d => DeductionAmount(d, nGross));
            decimal nOther = oCompany.pay.deductions.Where(d => !d.isTax).Sum(d => DeductionAmount(d, nGross));
            var (dStart, dEnd) = oCompany.payPeriod.PeriodOf(oCheck.periodStart);
            return Wire.Data(new JObject
            {
                ["iPaycheckSeq"] = oCheck.seq,
                ["iEmployeeSeq"] = oCheck.employeeSeq,
                ["cPaycheckNumber"] = oCheck.seq.ToString(),
                ["dPaycheckDate"] = oCheck.checkDate,
                ["dPayPeriodStart"] = dStart,
                ["dPayPeriodEnd"] = dEnd,
                ["nGrossPay"] = nGross,
                ["nEarningsPay"] = nGross,
                ["nTaxes"] = nTaxes,
                ["nTaxesWithholding"] = nTaxes,
                ["nDeductions"] = nOther,
                ["nTotalDeductions"] = nTaxes + nOther,
                ["nAmount"] = nGross - nTaxes - nOther
            }, Interfaces.EMPLOYEE);
        }

        private object PaycheckEarnings(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            SeedPaycheck oCheck = PaycheckOf(pCall, pSession);
            if (oCheck == null)
                return Wire.FailList(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "No such paycheck for this employee."), Interfaces.EMPLOYEE);
            decimal nRate = oCompany.pay.rates.FirstOrDefault(r => r.employeeSeq == oCheck.employeeSeq)?.hourlyRate ?? 0;
            var (nRegular, nOvertime) = Gross(oCompany, oCheck);
            var lYtd = YearToDate(oCompany, oCheck).Select(p => Gross(oCompany, p)).ToList();
            var lRows = new List<JObject>
            {
                new JObject { ["cDescription"] = "Regular", ["nHours"] = oCheck.hours, ["nRate"] = nRate, ["nAmount"] = nRegular, ["nYTDAmount"] = lYtd.Sum(g => g.regular) },
                new JObject { ["cDescription"] = "Overtime", ["nHours"] = oCheck.overtimeHours, ["nRate"] = nRate * oCompany.pay.overtimeFactor, ["nAmount"] = nOvertime, ["nYTDAmount"] = lYtd.Sum(g => g.overtime) }
            };
            return Wire.List(lRows, Interfaces.EMPLOYEE);
        }

        private object PaycheckDeductions(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            SeedPaycheck oCheck = PaycheckOf(pCall, pSession);
            if (oCheck == null)
                return Wire.FailList(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "No such paycheck for this employee."), Interfaces.EMPLOYEE);
            var (nRegular, nOvertime) = Gross(oCompany, oCheck);
            var lYtdGross = YearToDate(oCompany, oCheck).Select(p => { var g = Gross(oCompany, p); return g.regular + g.overtime; }).ToList();
            var lRows = oCompany.pay.deductions.Select(d => new JObject
            {
                ["cDescription"] = d.description,
                ["nAmount"] = DeductionAmount(d, nRegular + nOvertime),
                ["nYTDAmount"] = lYtdGross.Sum(g => DeductionAmount(d, g))
            }).ToList();
            return Wire.List(lRows, Interfaces.EMPLOYEE);
        }

        #endregion

        #region Helpers

        private static List<int> SeqList(string pList)
        {
            return (pList ?? "").Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => int.TryParse(x.Trim(), out int n) ? n : 0).Where(n => n > 0).Distinct().ToList();
        }

        private static JObject PostResult(int pSeq, Outcome pOutcome, string pDescription)
        {
            return new JObject
            {
                ["Seq"] = pSeq,
                ["Description"] = pDescription,
                ["ErrorCode"] = (int)pOutcome.Code,
                ["Success"] = pOutcome.Ok,
                ["bSuccess"] = pOutcome.Ok,
                ["ErrorNo"] = pOutcome.Ok ? "" : ((int)pOutcome.Code).ToString(),
                ["ErrorMessage"] = pOutcome.Ok ? "" : pOutcome.Description
            };
        }

        /// <summary>A list of PostResponseObject; the call fails as a whole only when nothing succeeded.</summary>
        private static JObject ListOfResults(List<JObject> pResults, Interfaces pInterface)
        {
            JObject oFirstFailure = pResults.FirstOrDefault(r => !(bool)r["Success"]);
            Outcome oAll = pResults.Count == 0
                ? Outcome.Fail(ErrorCodes.INCORRECT_DATA, "No sequence numbers were sent.")
                : (pResults.Any(r => (bool)r["Success"]) ? Outcome.Success() : Outcome.Fail((ErrorCodes)(int)oFirstFailure["ErrorCode"], (string)oFirstFailure["ErrorMessage"]));
            JObject oAnswer = Wire.List(pResults, pInterface);
            oAnswer["_errorCode"] = (int)oAll.Code;
            oAnswer["_errorDescription"] = oAll.Description;
            oAnswer["success"] = oAll.Ok;
            return oAnswer;
        }

        #endregion
    }
}
