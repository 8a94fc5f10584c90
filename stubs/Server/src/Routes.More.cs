// Part of the stand-in for the vendor's web services: open shifts (list, details, pick up),
// expenses (types, sheets, details, approval), leave (FMLA) cases, the employee's own profile
// (contact, address, emergency contact), HR emergency contacts, the company directory and the
// company's app settings. The client web API calls need the session's AuthToken; the HR calls
// (EmergencyContact/*, CompanyDirectoryEmpInfo/*) the bearer JWT of the session and answer bare
// JSON, or 401 without it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public class ExpenseSheetRecord
    {
        public int Seq { get; set; }
        public string ClientID { get; set; }
        public int EmployeeSeq { get; set; }
        public DateTime PeriodStart { get; set; }
        public DateTime PeriodEnd { get; set; }
        public string Description { get; set; }
        /// <summary>0 open, 1 approved, -1 rejected.</summary>
        public int Status { get; set; }
        public List<JObject> Details { get; } = new List<JObject>();
    }

    public partial class Routes
    {
        private readonly List<ExpenseSheetRecord> _expenseSheets = new List<ExpenseSheetRecord>();
        private int _expenseSheetSeq = 0;
        private int _expenseSeq = 0;
        /// <summary>Profiles saved by the employees (EmployeeProfile JSON), by company and employee.</summary>
        private readonly Dictionary<string, JObject> _profiles = new Dictionary<string, JObject>();
        /// <summary>Emergency contacts per company and employee, made from the seed on first use.</summary>
        private readonly Dictionary<string, List<JObject>> _contacts = new Dictionary<string, List<JObject>>();

        private void AddMoreRoutes()
        {
            Add("Schedule/GetOpenSchedulesById", c => WithSession(c, Interfaces.SCHEDULE, false, s => OpenScheduleById(c, s)));
            Add("Schedule/SubmitOpenSchedulePickupRequest", c => WithSession(c, Interfaces.SCHEDULE, false, s => PickUpOpenSchedule(c, s)));

            Add(new[] { "Expense/GetExpenseTypes", "Expense/GetExpenseCategories" }, c => WithSession(c, Interfaces.EXPENSE, true, s => ExpenseTypes(s)));
            Add(new[] { "Expense/GetExpPeriod", "Expense/GetExpSummaryDateRange" }, c => WithSession(c, Interfaces.EXPENSE, false, s => ExpensePeriod(c, s)));
            Add("Expense/SaveExpenseDetail", c => WithSession(c, Interfaces.EXPENSE, false, s => SaveExpenseDetail(c, s)));
            Add("Expense/GetExpenseSheet", c => WithSession(c, Interfaces.EXPENSE, true, s => ExpenseSheets(c, s)));
            Add("Expense/GetExpenseDetail", c => WithSession(c, Interfaces.EXPENSE, true, s => ExpenseDetails(c, s)));
            Add("Expense/DeleteExpenseDetail", c => WithSession(c, Interfaces.EXPENSE, false, s => DeleteExpenseDetail(c, s)));
            Add("Expense/ApproveExpenseSheet", c => WithSession(c, Interfaces.EXPENSE, false, s => DecideExpenseSheet(c, s, 1)));
            Add("Expense/RejectExpenseSheet", c => WithSession(c, Interfaces.EXPENSE, false, s => DecideExpenseSheet(c, s, -1)));
            AddSeedExpenseSheets();

            Add("TimeOff/GetFMLACases", c => WithSession(c, Interfaces.TIMEOFF_REQUEST, true, s => FmlaCases(c, s)));
            Add("TimeOff/GetFMLACasesSummary", c => WithSession(c, Interfaces.TIMEOFF_REQUEST, true, s => FmlaSummary(c, s)));
            Add("TimeOff/GetFMLACasesDetail", c => WithSession(c, Interfaces.TIMEOFF_REQUEST, true, s => FmlaDetail(c, s)));

            Add(new[] { "EmployeeList/GetEmployeeProfileBySeq", "AppStore/GetEmployeeProfileBySeq" },
                c => WithSession(c, Interfaces.EMPLOYEE, false, s => EmployeeProfile(c, s)));
            Add(new[] { "EmployeeList/SaveEmployeeProfile", "Employees/SaveEmployeeProfile" },
                c => WithSession(c, Interfaces.EMPLOYEE, false, s => SaveEmployeeProfile(c, s)));

            Add("EmergencyContact/GetMyEmergencyContacts", c => WithJwt(c, s => Wire.ToJson(EmergencyContactList(s))));
            Add("EmergencyContact/SaveMyEmergencyContact", c => WithJwt(c, s => SaveEmergencyContact(c, s)));
            Add("EmergencyContact/DeleteMyEmergencyContact", c => WithJwt(c, s => DeleteEmergencyContact(c, s)));
            Add(new[] { "CompanyDirectoryEmpInfo/get", "CompanyDirectoryEmpInfo/DirectReports" }, c => WithJwt(c, s => Directory(c, s)));

            Add("MyCompanySettings/GetMyCompanySettings", c => WithSession(c, Interfaces.EMPLOYEE, false, s => Wire.Data(new JObject
            {
                ["CompanyDirectory"] = new JObject { ["ShowPicture"] = false, ["ShowJobTitle"] = true, ["ShowLocation"] = true },
                ["EmployeeHRProfile"] = new JObject { ["ShowPicture"] = false, ["ShowEmployeeID"] = true }
            }, Interfaces.EMPLOYEE)));
        }

        /// <summary>Runs pAction for the session of the bearer JWT (the HR calls), or answers 401.</summary>
        private object WithJwt(Call pCall, Func<Session, object> pAction)
        {
            Session oSession = _state.FindSessionByJwt(pCall.BearerToken) ?? _state.FindSession(pCall.AuthToken);
            if (oSession == null)
                return new Reply { StatusCode = 401 };
            return pAction(oSession);
        }

        #region Open schedules

        private JObject OpenScheduleJson(SeedCompany pCompany, SeedOpenSchedule pOpen, int pEmployeeSeq)
        {
            var (dStart, dEnd) = ServerState.OpenShiftTimes(pOpen);
            bool lTaken = _state.OpenPickups.TryGetValue(pOpen.seq, out int nTakenBy);
            SeedGroupValue oLocation = pCompany.FindGroupValue(pOpen.groupValueSeq);
            return new JObject
            {
                ["iScheduleSeq"] = pOpen.seq,
                ["iEmployeeSeq"] = lTaken ? nTakenBy : 0,
                ["dWorkDate"] = pOpen.date.Date,
                ["dSchedDate"] = pOpen.date.Date,
                ["tStartTime"] = dStart,
                ["tEndTime"] = dEnd,
                ["nPayCode"] = 1,
                ["cGroupValues"] = oLocation?.value,
                ["iGroupValueSeq"] = pOpen.groupValueSeq,
                ["iOpenScheduleType"] = 1,
                ["iOpenScheduleStatus"] = lTaken ? (int)OpenScheduleStatus.COMPLETED : (int)OpenScheduleStatus.PUBLISHED,
                ["iOpenScheduleRequestStatus"] = lTaken && nTakenBy == pEmployeeSeq ? (int)ScheduleRequestStatus.APPROVED : (int)ScheduleRequestStatus.PENDING
            };
        }

        /// <summary>The open shifts nobody has picked up, between the dates asked.</summary>
        private object OpenScheduleList(Call pCall, Session pSession, DateTime pFrom, DateTime pTo)
        {
            var lOpen = pSession.Company.openSchedules
                .Where(o => !_state.OpenPickups.ContainsKey(o.seq) && o.date.Date >= pFrom.Date && o.date.Date <= pTo.Date)
                .Select(o => OpenScheduleJson(pSession.Company, o, pSession.User.employeeSeq)).ToList();
            return Wire.List(lOpen, Interfaces.SCHEDULE);
        }

        private object OpenScheduleById(Call pCall, Session pSession)
        {
            SeedOpenSchedule oOpen = pSession.Company.openSchedules.FirstOrDefault(o => o.seq == pCall.GetInt(0, "OpenScheduleSeq"));
            if (oOpen == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_SCHEDULE, "No such open shift."), Interfaces.SCHEDULE);
            return Wire.Data(OpenScheduleJson(pSession.Company, oOpen, pSession.User.employeeSeq), Interfaces.SCHEDULE);
        }

        /// <summary>
        /// The session's employee picks up an open shift: it must exist (INVALID_SCHEDULE), not be
        /// taken (DUPLICATE_SCHEDULE) and not overlap a shift the employee already has
        /// (OVERLAP_SCHEDULE); then it is part of the employee's schedule.
        /// </summary>
        private object PickUpOpenSchedule(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nEmployee = EmployeeSeqOf(pCall, pSession);
            SeedOpenSchedule oOpen = oCompany.openSchedules.FirstOrDefault(o => o.seq == pCall.GetInt(0, "OpenScheduleSeq"));
            if (oOpen == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_SCHEDULE, "No such open shift."), Interfaces.SCHEDULE);
            if (_state.OpenPickups.ContainsKey(oOpen.seq))
                return Wire.Fail(Outcome.Fail(ErrorCodes.DUPLICATE_SCHEDULE, "The shift is already taken."), Interfaces.SCHEDULE);
            var (dStart, dEnd) = ServerState.OpenShiftTimes(oOpen);
            if (_state.ShiftsOf(oCompany, nEmployee, dStart.AddDays(-1), dEnd).Any(s => s.start < dEnd && dStart < s.end))
                return Wire.Fail(Outcome.Fail(ErrorCodes.OVERLAP_SCHEDULE, "The shift overlaps one you already work."), Interfaces.SCHEDULE);
            _state.OpenPickups[oOpen.seq] = nEmployee;
            return Wire.Data(oOpen.seq, Interfaces.SCHEDULE);
        }

        #endregion

        #region Expenses

        private object ExpenseTypes(Session pSession)
        {
            return Wire.List(pSession.Company.expenseTypes.Select(t => new JObject
            {
                ["iSeq"] = t.seq,
                ["cCode"] = t.code,
                ["cDescription"] = t.description,
                ["nFactor"] = t.factor
            }).ToList(), Interfaces.EXPENSE);
        }

        /// <summary>Expense periods are calendar months.</summary>
        private static (DateTime start, DateTime end) ExpenseMonth(DateTime pDate)
        {
            DateTime dStart = new DateTime(pDate.Year, pDate.Month, 1);
            return (dStart, dStart.AddMonths(1).AddDays(-1));
        }

        private object ExpensePeriod(Call pCall, Session pSession)
        {
            var (dStart, dEnd) = ExpenseMonth(pCall.GetDate("Date", "FromDate", "StartDate") ?? _state.Now());
            return Wire.Data(new JObject { ["dStartDate"] = dStart, ["dEndDate"] = dEnd }, Interfaces.EXPENSE);
        }

        private JObject SheetJson(SeedCompany pCompany, ExpenseSheetRecord pSheet)
        {
            SeedEmployee oEmployee = pCompany.FindEmployee(pSheet.EmployeeSeq);
            return new JObject
            {
                ["iExpenseSheetSeq"] = pSheet.Seq,
                ["cExpenseSheetDescription"] = pSheet.Description,
                ["dExpensePeriodStart"] = pSheet.PeriodStart,
                ["dExpensePeriodEnd"] = pSheet.PeriodEnd,
                ["iEmployeeSeq"] = pSheet.EmployeeSeq,
                ["cEmployeeID"] = oEmployee?.id,
                ["cEmployeeFirstName"] = oEmployee?.firstName,
                ["cEmployeeLastName"] = oEmployee?.lastName,
                ["nExpenseSheetAmount"] = pSheet.Details.Sum(d => (decimal)d["nExpenseAmount"]),
                ["nApprovalStatus"] = pSheet.Status,
                ["cApprovalStatus"] = pSheet.Status == 1 ? "Approved" : (pSheet.Status == -1 ? "Rejected" : "Open")
            };
        }

        /// <summary>
        /// Adds an expense (ExpensePostObject: ExpenseSheet, ExpenseDetail) to the employee's sheet
        /// of the expense's month (made on first use): the type must exist (INCORRECT_DATA), the
        /// sheet not be approved (APPROVE_PAYROLL_SCHEDULE); the amount is value times the type's
        /// factor. The answer is the sheet with its new total.
        /// </summary>
        private object SaveExpenseDetail(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            JObject oDetail = pCall.Body?["ExpenseDetail"] as JObject;
            if (oDetail == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "The expense is missing."), Interfaces.EXPENSE);
            SeedExpenseType oType = oCompany.expenseTypes.FirstOrDefault(t => t.seq == ((int?)oDetail["iExpenseTypeSeq"] ?? 0));
            DateTime dDate = oDetail["dExpenseDate"]?.Type == JTokenType.Date ? (DateTime)oDetail["dExpenseDate"] : _state.Now().Date;
            if (oType == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "The expense type is not known."), Interfaces.EXPENSE);
            int nEmployee = pSession.User.employeeSeq;
            var (dStart, dEnd) = ExpenseMonth(dDate);
            ExpenseSheetRecord oSheet = _expenseSheets.FirstOrDefault(x => x.ClientID == oCompany.clientId && x.EmployeeSeq == nEmployee && x.PeriodStart == dStart);
            if (oSheet == null)
            {
                oSheet = new ExpenseSheetRecord
                {
                    Seq = ++_expenseSheetSeq, ClientID = oCompany.clientId, EmployeeSeq = nEmployee, PeriodStart = dStart, PeriodEnd = dEnd,
                    Description = (string)pCall.Body["ExpenseSheet"]?["cExpenseSheetDescription"] ?? dStart.ToString("MMMM yyyy", CultureInfo.InvariantCulture)
                };
                _expenseSheets.Add(oSheet);
            }
            if (oSheet.Status == 1)
                return Wire.Fail(Outcome.Fail(ErrorCodes.APPROVE_PAYROLL_SCHEDULE, "The expense sheet of that month is approved."), Interfaces.EXPENSE);
            decimal nValue = (decimal?)oDetail["nExpenseValue"] ?? 0;
            oSheet.Details.Add(ExpenseJson(oSheet, oType, dDate, nValue, (string)oDetail["cExpenseDescription"]));
            return Wire.Data(SheetJson(oCompany, oSheet), Interfaces.EXPENSE);
        }

        /// <summary>An expense of the sheet: its amount is the value times the type's factor.</summary>
        private JObject ExpenseJson(ExpenseSheetRecord pSheet, SeedExpenseType pType, DateTime pDate, decimal pValue, string pDescription)
        {
            return new JObject
            {
                ["iExpenseSeq"] = ++_expenseSeq,
                ["iExpenseSheetSeq"] = pSheet.Seq,
                ["cExpenseDescription"] = pDescription ?? pType.description,
                ["dExpenseDate"] = pDate,
                ["nExpenseValue"] = pValue,
                ["nExpenseAmount"] = Math.Round(pValue * pType.factor, 2),
                ["cExpenseType"] = pType.code,
                ["iExpenseTypeSeq"] = pType.seq
            };
        }

        /// <summary>Keeps the seed's expense sheets (sheets of the month of their start) with their expenses.</summary>
        private void AddSeedExpenseSheets()
        {
            foreach (SeedCompany oCompany in _state.Seed.companies)
                foreach (SeedExpenseSheet oSeed in oCompany.expenseSheets)
                {
                    var (dStart, dEnd) = ExpenseMonth(oSeed.start);
                    ExpenseSheetRecord oSheet = new ExpenseSheetRecord
                    {
                        Seq = ++_expenseSheetSeq, ClientID = oCompany.clientId, EmployeeSeq = oSeed.employeeSeq, PeriodStart = dStart, PeriodEnd = dEnd,
                        Description = oSeed.description, Status = oSeed.status
                    };
                    foreach (SeedExpense oExpense in oSeed.expenses)
                        oSheet.Details.Add(ExpenseJson(oSheet, oCompany.expenseTypes.First(t => t.seq == oExpense.typeSeq), oExpense.date, oExpense.value, oExpense.description));
                    _expenseSheets.Add(oSheet);
                }
        }

        /// <summary>The employee's sheets between FromDate and ToDate, or a supervisor's team sheets (UserSeq).</summary>
        private object ExpenseSheets(Call pCall, Session pSession)
        {
            DateTime dFrom = pCall.GetDate("FromDate") ?? DateTime.MinValue;
            DateTime dTo = pCall.GetDate("ToDate") ?? DateTime.MaxValue;
            bool lTeam = pSession.User.isUser && pCall.GetInt(0, "UserSeq") > 0;
            var lSeqs = lTeam ? TeamOf(pSession).Select(e => e.employeeSeq).ToList() : new List<int> { pSession.User.employeeSeq };
            var lSheets = _expenseSheets.Where(x => x.ClientID == pSession.Company.clientId && lSeqs.Contains(x.EmployeeSeq) && x.PeriodEnd >= dFrom && x.PeriodStart <= dTo)
                .Select(x => SheetJson(pSession.Company, x)).ToList();
            return Wire.List(lSheets, Interfaces.EXPENSE);
        }

        private object ExpenseDetails(Call pCall, Session pSession)
        {
            DateTime dFrom = pCall.GetDate("FromDate") ?? DateTime.MinValue;
            DateTime dTo = pCall.GetDate("ToDate") ?? DateTime.MaxValue;
            var lDetails = _expenseSheets.Where(x => x.ClientID == pSession.Company.clientId && x.EmployeeSeq == pSession.User.employeeSeq)
                .SelectMany(x => x.Details).Where(d => (DateTime)d["dExpenseDate"] >= dFrom.Date && (DateTime)d["dExpenseDate"] <= dTo.Date).ToList();
            return Wire.List(lDetails, Interfaces.EXPENSE);
        }

        /// <summary>Deletes the employee's own expenses (ExpenseSeqs) from sheets that are not approved; the answer is how many went.</summary>
        private object DeleteExpenseDetail(Call pCall, Session pSession)
        {
            int nDeleted = 0;
            foreach (int nSeq in SeqList(pCall.Get("ExpenseSeqs")))
            {
                ExpenseSheetRecord oSheet = _expenseSheets.FirstOrDefault(x => x.ClientID == pSession.Company.clientId && x.EmployeeSeq == pSession.User.employeeSeq
                                                                             && x.Details.Any(d => (int)d["iExpenseSeq"] == nSeq));
                if (oSheet == null)
                    continue;
                if (oSheet.Status == 1)
                    return Wire.Fail(Outcome.Fail(ErrorCodes.APPROVE_PAYROLL_SCHEDULE, "The expense sheet is approved."), Interfaces.EXPENSE);
                oSheet.Details.RemoveAll(d => (int)d["iExpenseSeq"] == nSeq);
                nDeleted++;
            }
            return Wire.Data(nDeleted, Interfaces.EXPENSE);
        }

        /// <summary>The employee's supervisor approves (1) or rejects (-1) an expense sheet (INVALID_ACCESS for anyone else).</summary>
        private object DecideExpenseSheet(Call pCall, Session pSession, int pStatus)
        {
            ExpenseSheetRecord oSheet = _expenseSheets.FirstOrDefault(x => x.ClientID == pSession.Company.clientId && x.Seq == pCall.GetInt(0, "ExpenseSheetSeq"));
            if (oSheet == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "No such expense sheet."), Interfaces.EXPENSE);
            SeedEmployee oEmployee = pSession.Company.FindEmployee(oSheet.EmployeeSeq);
            if (!pSession.User.isUser || oEmployee == null || oEmployee.supervisorSeq != pSession.User.employeeSeq)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_ACCESS, "Only the employee's supervisor decides on the sheet."), Interfaces.EXPENSE);
            oSheet.Status = pStatus;
            return Wire.Data(oSheet.Seq, Interfaces.EXPENSE);
        }

        #endregion

        #region Leave cases

        /// <summary>Approved time off of the case's pay code within its dates.</summary>
        private decimal FmlaUsed(SeedCompany pCompany, SeedFmlaCase pCase)
        {
            return _state.TimeOffRequests.Where(r => r.ClientID == pCompany.clientId && r.EmployeeSeq == pCase.employeeSeq && r.PayCode == pCase.payCode
                                                  && r.Status == (int)ScheduleRequestStatus.APPROVED && r.StartDate >= pCase.start && r.StartDate <= pCase.end)
                                         .Sum(r => r.Hours);
        }

        private object FmlaCases(Call pCall, Session pSession)
        {
            int nEmployee = pCall.GetInt(0, "EmpSeq") > 0 ? EmployeeSeqOf(pCall, pSession) : pSession.User.employeeSeq;
            nEmployee = TeamOf(pSession).Any(e => e.employeeSeq == pCall.GetInt(0, "EmpSeq")) ? pCall.GetInt(0, "EmpSeq") : nEmployee;
            var lCases = pSession.Company.fmlaCases.Where(c => c.employeeSeq == nEmployee).Select(c => new JObject
            {
                ["IID"] = c.id,
                ["cCaseID"] = c.caseId,
                ["cDescript"] = c.description,
                ["dStart"] = c.start
            }).ToList();
            return Wire.List(lCases, Interfaces.TIMEOFF_REQUEST);
        }

        /// <summary>A supervisor's team cases: hours used so far (approved time off of the case) and what is left of the entitlement.</summary>
        private object FmlaSummary(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            var lSeqs = TeamOf(pSession).Select(e => e.employeeSeq).ToList();
            var lRows = oCompany.fmlaCases.Where(c => lSeqs.Contains(c.employeeSeq)).Select(c =>
            {
                decimal nUsed = FmlaUsed(oCompany, c);
                return new JObject
                {
                    ["EmpIID"] = c.employeeSeq,
                    ["cFullName"] = oCompany.FindEmployee(c.employeeSeq)?.FullName,
                    ["cReason"] = c.description,
                    ["dStartDate"] = c.start,
                    ["dEndDate"] = c.end,
                    ["nReqTotalHours"] = nUsed,
                    ["TaskStatus"] = nUsed >= c.entitlementHours ? "Exhausted" : (c.entitlementHours - nUsed).ToString("0.##", CultureInfo.InvariantCulture) + " hours left",
                    ["TaskStatusState"] = nUsed >= c.entitlementHours ? 1 : 0,
                    ["iReqID"] = c.id,
                    ["iCaseID"] = c.id
                };
            }).ToList();
            return Wire.List(lRows, Interfaces.TIMEOFF_REQUEST);
        }

        private object FmlaDetail(Call pCall, Session pSession)
        {
            SeedFmlaCase oCase = pSession.Company.fmlaCases.FirstOrDefault(c => c.id == pCall.GetInt(0, "iCaseID", "iReqID")
                                                                            && TeamOf(pSession).Any(e => e.employeeSeq == c.employeeSeq));
            if (oCase == null)
                return Wire.FailList(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "No such case."), Interfaces.TIMEOFF_REQUEST);
            decimal nUsed = FmlaUsed(pSession.Company, oCase);
            var lTasks = new List<JObject>
            {
                new JObject { ["iTaskID"] = 1, ["cDescription"] = "Certification received", ["dDueDate"] = oCase.start.AddDays(15), ["lComplete"] = true },
                new JObject { ["iTaskID"] = 2, ["cDescription"] = "Entitlement used: " + nUsed.ToString("0.##", CultureInfo.InvariantCulture) + " of " + oCase.entitlementHours.ToString("0.##", CultureInfo.InvariantCulture) + " hours", ["dDueDate"] = oCase.end, ["lComplete"] = nUsed >= oCase.entitlementHours }
            };
            return Wire.List(lTasks, Interfaces.TIMEOFF_REQUEST);
        }

        #endregion

        #region Profile, contacts, directory

        private string ProfileKey(SeedCompany pCompany, int pEmployeeSeq) => pCompany.clientId + ":" + pEmployeeSeq;

        /// <summary>The employee's profile: what it saved last, else made from the seed; only its own or its team's.</summary>
        private JObject ProfileOf(SeedCompany pCompany, SeedEmployee pEmployee)
        {
            if (_profiles.TryGetValue(ProfileKey(pCompany, pEmployee.employeeSeq), out JObject oSaved))
                return (JObject)oSaved.DeepClone();
            SeedUser oLogin = pCompany.users.FirstOrDefault(u => u.employeeSeq == pEmployee.employeeSeq);
            SeedEmergencyContact oContact = pCompany.emergencyContacts.FirstOrDefault(c => c.employeeSeq == pEmployee.employeeSeq);
            return new JObject
            {
                ["iSeq"] = pEmployee.employeeSeq,
                ["cID"] = pEmployee.id,
                ["nCardNumber"] = pEmployee.badge,
                ["cFirstName"] = pEmployee.firstName,
                ["cLastName"] = pEmployee.lastName,
                ["cUsername"] = oLogin?.loginId,
                ["cEmail"] = oLogin?.email,
                ["cPhone1"] = oLogin?.phone1,
                ["cPhone2"] = oLogin?.phone2,
                // No emergency contact on file: the fields are empty, as the address fields are.
                ["cEmergencyContact"] = oContact?.name ?? "",
                ["cEmergencyPhone"] = oContact?.homePhone ?? "",
                ["cRelation"] = oContact?.relationship ?? "",
                ["cAddress1"] = "",
                ["cAddress2"] = "",
                ["cCity"] = "",
                ["cState"] = "",
                ["cZipCode"] = "",
                ["cCountry"] = "",
                ["lAccessProfile"] = true,
                ["lEditProfile"] = true,
                ["lEditPassword"] = false,
                ["cJobTitle"] = pEmployee.jobTitle
            };
        }

        private object EmployeeProfile(Call pCall, Session pSession)
        {
            int nAsked = pCall.GetInt(0, "EmpSeq", "EmployeeSeq", "iSeq");
            SeedEmployee oEmployee = TeamOf(pSession).FirstOrDefault(e => e.employeeSeq == nAsked) ?? pSession.Company.FindEmployee(pSession.User.employeeSeq);
            if (oEmployee == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "No employee profile."), Interfaces.EMPLOYEE);
            return Wire.Data(ProfileOf(pSession.Company, oEmployee), Interfaces.EMPLOYEE);
        }

        /// <summary>
        /// Saves the contact, address and emergency contact of the employee's own profile (the
        /// EmployeeProfile posted as JSON): another employee's is INVALID_ACCESS. Name, ID and badge
        /// stay as the company has them. The answer is the saved profile.
        /// </summary>
        private object SaveEmployeeProfile(Call pCall, Session pSession)
        {
            JObject oPosted = pCall.Body as JObject;
            SeedEmployee oEmployee = pSession.Company.FindEmployee(pSession.User.employeeSeq);
            if (oPosted == null || oEmployee == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "The profile is missing."), Interfaces.EMPLOYEE);
            int nSeq = (int?)oPosted["iSeq"] ?? oEmployee.employeeSeq;
            if (nSeq != oEmployee.employeeSeq)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_ACCESS, "Only your own profile can be changed."), Interfaces.EMPLOYEE);
            JObject oProfile = ProfileOf(pSession.Company, oEmployee);
            foreach (string cField in new[] { "cEmail", "cPhone1", "cPhone2", "cEmergencyPhone", "cEmergencyContact", "cRelation",
                                              "cAddress1", "cAddress2", "cCity", "cState", "cZipCode", "cCountry" })
            {
                if (oPosted[cField] != null && oPosted[cField].Type != JTokenType.Null)
                    oProfile[cField] = oPosted[cField];
            }
            _profiles[ProfileKey(pSession.Company, oEmployee.employeeSeq)] = oProfile;
            return Wire.Data(oProfile, Interfaces.EMPLOYEE);
        }

        private List<JObject> ContactsOf(Session pSession)
        {
            string cKey = ProfileKey(pSession.Company, pSession.User.employeeSeq);
            if (!_contacts.TryGetValue(cKey, out List<JObject> lContacts))
            {
                lContacts = pSession.Company.emergencyContacts.Where(c => c.employeeSeq == pSession.User.employeeSeq).Select(c => new JObject
                {
                    ["EmployeeUid"] = c.employeeSeq,
                    ["Id"] = c.id,
                    ["Name"] = c.name,
                    ["Relationship"] = c.relationship,
                    ["HomePhone"] = c.homePhone,
                    ["WorkPhone"] = c.workPhone,
                    ["LockSequenceNumber"] = 1
                }).ToList();
                _contacts[cKey] = lContacts;
            }
            return lContacts;
        }

        private JObject EmergencyContactList(Session pSession)
        {
            return new JObject
            {
                ["Config"] = new JObject
                {
                    ["AllowEdit"] = true,
                    ["FieldList"] = new JArray(new[] { ("Name", "Name"), ("Relationship", "Relationship"), ("HomePhone", "Home phone"), ("WorkPhone", "Work phone") }
                        .Select(f => new JObject { ["Name"] = f.Item1, ["Text"] = f.Item2 }))
                },
                ["Data"] = new JArray(ContactsOf(pSession).Select(c => c.DeepClone()))
            };
        }

        /// <summary>
        /// Adds (Id 0) or changes an emergency contact of the signed-in employee. A name is needed
        /// (400), and a change must carry the LockSequenceNumber it was read with (409 when someone
        /// changed it since). The answer is the new list.
        /// </summary>
        private object SaveEmergencyContact(Call pCall, Session pSession)
        {
            JObject oPosted = pCall.Body as JObject;
            if (oPosted == null || string.IsNullOrWhiteSpace((string)oPosted["Name"]))
                return new Reply { StatusCode = 400, Text = "A contact needs a name." };
            List<JObject> lContacts = ContactsOf(pSession);
            int nId = (int?)oPosted["Id"] ?? 0;
            JObject oContact = lContacts.FirstOrDefault(c => (int)c["Id"] == nId);
            if (nId != 0 && oContact == null)
                return new Reply { StatusCode = 404 };
            if (oContact != null && (int?)oPosted["LockSequenceNumber"] != (int)oContact["LockSequenceNumber"])
                return new Reply { StatusCode = 409, Text = "The contact was changed meanwhile; read it again." };
            if (oContact == null)
            {
                oContact = new JObject { ["EmployeeUid"] = pSession.User.employeeSeq, ["Id"] = lContacts.Count == 0 ? 1 : lContacts.Max(c => (int)c["Id"]) + 1, ["LockSequenceNumber"] = 0 };
                lContacts.Add(oContact);
            }
            foreach (string cField in new[] { "Name", "Relationship", "HomePhone", "WorkPhone", "OtherPhone" })
                oContact[cField] = oPosted[cField];
            oContact["LockSequenceNumber"] = (int)oContact["LockSequenceNumber"] + 1;
            oContact["LastModifiedBy"] = pSession.User.loginId;
            oContact["LastModifiedDate"] = _state.Now();
            return EmergencyContactList(pSession);
        }

        private object DeleteEmergencyContact(Call pCall, Session pSession)
        {
            int nId = (int?)pCall.Body?["Id"] ?? pCall.GetInt(0, "Id");
            if (ContactsOf(pSession).RemoveAll(c => (int)c["Id"] == nId) == 0)
                return new Reply { StatusCode = 404 };
            return EmergencyContactList(pSession);
        }

        /// <summary>
        /// The company directory (get), or a manager's direct reports (DirectReports), paged
        /// (currentPage from 1, pageSize) and searched by full name.
        /// </summary>
        private object Directory(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            bool lReports = pCall.Route.EndsWith("DirectReports", StringComparison.OrdinalIgnoreCase);
            string cSearch = pCall.Get("searchValue") ?? "";
            int nPage = Math.Max(1, pCall.GetInt(1, "currentPage"));
            int nSize = Math.Max(1, pCall.GetInt(20, "pageSize"));
            var lAll = oCompany.employees
                .Where(e => !lReports || e.supervisorSeq == pSession.User.employeeSeq)
                .Where(e => e.FullName.IndexOf(cSearch, StringComparison.OrdinalIgnoreCase) >= 0)
                .OrderBy(e => e.lastName).ThenBy(e => e.firstName).ToList();
            var lPage = lAll.Skip((nPage - 1) * nSize).Take(nSize).Select(e =>
            {
                SeedUser oLogin = oCompany.users.FirstOrDefault(u => u.employeeSeq == e.employeeSeq);
                SeedEmployee oSupervisor = oCompany.FindEmployee(e.supervisorSeq);
                SeedGroupValue oLocation = e.groupValueSeqs.Select(oCompany.FindGroupValue).FirstOrDefault(v => v != null && v.latitude.HasValue);
                SeedGroupValue oDepartment = e.groupValueSeqs.Select(oCompany.FindGroupValue).FirstOrDefault(v => v != null && !v.latitude.HasValue);
                return new JObject
                {
                    ["EmpUID"] = e.employeeSeq,
                    ["EmployeeId"] = e.id,
                    ["FirstName"] = e.firstName,
                    ["LastName"] = e.lastName,
                    ["Name"] = e.FullName,
                    ["JobTitle"] = e.jobTitle,
                    ["Department"] = oDepartment?.description,
                    ["Location"] = oLocation?.description,
                    ["EmailAddress"] = oLogin?.email,
                    ["Cell"] = oLogin?.phone1,
                    ["Supervisor"] = oSupervisor == null ? null : new JObject { ["EmployeeId"] = oSupervisor.id, ["Name"] = oSupervisor.FullName }
                };
            }).ToList();
            return new JObject
            {
                ["ItemTotal"] = lAll.Count,
                ["CurrentPage"] = nPage,
                ["PageNumber"] = nPage,
                ["PageSize"] = nSize,
                ["TotalPages"] = (lAll.Count + nSize - 1) / nSize,
                ["TotalRecords"] = lAll.Count,
                ["SearchText"] = cSearch,
                ["PagedList"] = new JArray(lPage)
            };
        }

        #endregion
    }
}
