// Part of the stand-in for the vendor's web services: what the home page and its pages read once
// signed in (profile, access, function keys, messages, groups, pay codes, pay periods, schedules).
// Every call needs the session's AuthToken (or bearer JWT); without one the answer is
// INVALID_AUTHTOKEN.
using System;
using System.Collections.Generic;
using System.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public partial class Routes
    {
        private void AddHomeRoutes()
        {
            AddTeamRoutes();
            AddDashboardRoutes();
            Add(new[] { "AppStore/GetMobileProfile", "MobileProfile/GetMobileProfile" },
                c => WithSession(c, Interfaces.MOBILE_PROFILE, false, s => Wire.Data(MobileProfileOf(s.Company, s.User), Interfaces.MOBILE_PROFILE)));
            Add("MobileProfile/GetProfile",
                c => WithSession(c, Interfaces.MOBILE_PROFILE, true, s => Wire.List(new[] { MobileProfileOf(s.Company, s.User) }, Interfaces.MOBILE_PROFILE)));
            Add(new[] { "AppStore/GetMobileAccess", "MobileAccess/GetMobileAccess" },
                c => WithSession(c, Interfaces.MOBILE_ACCESS, false, s => Wire.Data(MobileAccessOf(s.Company, s.User), Interfaces.MOBILE_ACCESS)));
            Add(new[] { "AppStore/GetClockFunctionKeyList", "ClockFunctionKey/GetClockFunctionKey" },
                c => WithSession(c, Interfaces.MOBILE_FUNCTIONKEY, true, s => Wire.List(FunctionKeysOf(s.Company, s.User.isUser && c.GetBool("IsUser", "pIsUser") == true), Interfaces.MOBILE_FUNCTIONKEY)));

            Add("MobileMessage/GetPublicMessages", c => WithSession(c, Interfaces.MESSAGES, true, s => PublicMessages(c, s)));
            Add("MobileMessage/GetPrivateMessages", c => WithSession(c, Interfaces.MESSAGES, true, s => PrivateMessages(c, s)));
            Add("MobileMessage/GetMessages", c => WithSession(c, Interfaces.MESSAGES, true, s => Messages(c, s)));
            Add(new[] { "MobileMessage/MarkAsRead", "api/MessageCenter/MarkAsRead" }, c => WithSession(c, Interfaces.MESSAGES, false, s => MarkAsRead(c, s)));

            Add("Group/GetGroups", c => WithSession(c, Interfaces.GROUP, true, s => Wire.List(GroupsOf(s.Company), Interfaces.GROUP)));
            Add(new[] { "Group/GetGroupValues", "GroupValue/GetGroupValue", "Group/GetAllGrpStr", "Group/GetSecondaryGroupValues",
                        "ESSMobile/GetSecondaryGroupValues", "Group/GetAbcGroupValues" },
                c => WithSession(c, Interfaces.GROUP, true, s => GroupValues(c, s)));
            Add(new[] { "EmployeeGroups/GetEmployeeGroups", "Group/GetEmployeeGroups" },
                c => WithSession(c, Interfaces.GROUP, true, s => Wire.List(EmployeeGroupsOf(s.Company, EmployeeSeqOf(c, s)), Interfaces.GROUP)));

            Add(new[] { "PayCode/GetScheduleRequestPayCodes", "PayCode/GetPayCodes", "Miscellaneous/GetScheduleRequestPayCodes", "Miscellaneous/GetPayCodes" },
                c => WithSession(c, Interfaces.PAYCODE, true, s => PayCodes(c, s)));
            Add(new[] { "PayCode/GetSinglePayCode", "Miscellaneous/GetSinglePayCode" },
                c => WithSession(c, Interfaces.PAYCODE, false, s => SinglePayCode(c, s)));
            Add(new[] { "TimesheetDetail/GetPayPeriods", "Timesheet/GetPayPeriods" },
                c => WithSession(c, Interfaces.PAYPERIOD, true, s => PayPeriods(c, s)));
            Add(new[] { "TimesheetDetail/GetPayPeriodDateRange", "Miscellaneous/GetPayPeriodDateRange" },
                c => WithSession(c, Interfaces.PAYPERIOD, false, s => PayPeriodOf(s.Company, c.GetDate("Date", "pDate", "dDate") ?? _state.Now(), 1)));

            Add(new[] { "Schedule/GetSchedulesByEmployee", "Schedule/GetSchedulesByDate", "Schedule/GetSchedulesById" },
                c => WithSession(c, Interfaces.SCHEDULE, true, s => Schedules(c, s, false)));
            Add(new[] { "Schedule/GetSchedulesForOffline", "Schedule/GetSchedulesByClock", "Schedule/GetLockoutSchedules", "Schedule/GetSchedulesForLockout" },
                c => WithSession(c, Interfaces.SCHEDULE, true, s => Schedules(c, s, true)));
        }

        private void AddTeamRoutes()
        {
            Add(new[] { "AppStore/GetEmployeeList", "EmployeeList/GetEmployees", "ClockIn/GetEmployeesForEmployeeSeqs" },
                c => WithSession(c, Interfaces.EMPLOYEE_LIST, true, s => Wire.List(TeamOf(s).Select(e => EmployeeJson(s.Company, e)).ToList(), Interfaces.EMPLOYEE_LIST)));
            Add(new[] { "AppStore/GetSingleEmployeeImage", "EmployeeList/GetSingleEmployeeImage", "EmployeeList/GetEmployeeImages" },
                c => WithSession(c, Interfaces.EMPLOYEE_LIST, true, s => EmployeeImages(c, s)));
            Add(new[] { "AppStore/GetEmployeeHRProfileByID", "AppStore/GetEmployeeHRProfileBySeq", "EmployeeList/GetEmployeeHRProfileBySeq",
                        "CompanyDirectoryEmpInfo/GetCompanyDirectoryEmployeeById" },
                c => WithSession(c, Interfaces.EMPLOYEE_LIST, false, s => HRProfile(c, s)));
            Add(new[] { "AppStore/UpdateNotificationToken", "Notification/PostNotificationToken", "DeviceRegistration/UpdateNotificationToken" },
                c => WithSession(c, Interfaces.PUSHNOTIFICATION, false, s => UpdateNotificationToken(c, s)));
        }

        /// <summary>The employees a session sees: its own, and a supervisor's team.</summary>
        private static System.Collections.Generic.List<SeedEmployee> TeamOf(Session pSession)
        {
            return pSession.Company.employees
                .Where(e => e.employeeSeq == pSession.User.employeeSeq || (pSession.User.isUser && e.supervisorSeq == pSession.User.employeeSeq))
                .ToList();
        }

        /// <summary>The seed's photos of the employees the session sees (only that employee's when one is named).</summary>
        private static object EmployeeImages(Call pCall, Session pSession)
        {
            int nOnly = pCall.GetInt(0, "EmpSeq", "EmployeeSeq", "pEmployeeSeq");
            List<SeedEmployee> lTeam = TeamOf(pSession);
            return Wire.List(pSession.Company.employeeImages
                .Where(i => lTeam.Any(e => e.employeeSeq == i.employeeSeq) && (nOnly == 0 || i.employeeSeq == nOnly))
                .Select(i => new JObject { ["iEmployeeSeq"] = i.employeeSeq, ["ImageData"] = i.image }).ToList(), Interfaces.EMPLOYEE_LIST);
        }

        private static JObject EmployeeJson(SeedCompany pCompany, SeedEmployee pEmployee)
        {
            JObject oEmployee = new JObject
            {
                ["iSeq"] = pEmployee.employeeSeq,
                ["cID"] = pEmployee.id,
                ["nCardNumber"] = (int)pEmployee.badge,
                ["cFirstName"] = pEmployee.firstName,
                ["cLastName"] = pEmployee.lastName,
                ["dHireDate"] = pEmployee.hireDate,
                ["iAccessSeq"] = pEmployee.accessSeq,
                ["nPayPolicy"] = pEmployee.payPolicy
            };
            foreach (int nSeq in pEmployee.groupValueSeqs)
            {
                SeedGroupValue oValue = pCompany.FindGroupValue(nSeq);
                if (oValue != null)
                    oEmployee["cGroup" + pCompany.GroupOf(oValue).groupNumber] = oValue.value;
            }
            return oEmployee;
        }

        /// <summary>The HR profile of an employee of the session's team (by ID or seq; default its own).</summary>
        private object HRProfile(Call pCall, Session pSession)
        {
            string cId = pCall.Get("EmployeeID", "pEmployeeID", "cID", "Id", "enb") ?? pCall.Args.FirstOrDefault(a => pSession.Company.employees.Any(e => e.id == a));
            int nSeq = pCall.GetInt(0, "EmployeeSeq", "pEmployeeSeq", "iSeq");
            var lTeam = TeamOf(pSession);
            SeedEmployee oEmployee = cId != null || nSeq > 0
                ? lTeam.FirstOrDefault(e => string.Equals(e.id, cId, StringComparison.OrdinalIgnoreCase) || e.employeeSeq == nSeq)
                : pSession.Company.FindEmployee(pSession.User.employeeSeq);
            if (oEmployee == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "The employee is not known or not in the team."), Interfaces.EMPLOYEE_LIST);
            SeedGroupValue oLocation = oEmployee.groupValueSeqs.Select(pSession.Company.FindGroupValue).FirstOrDefault(v => v != null && v.latitude.HasValue);
            SeedGroupValue oDepartment = oEmployee.groupValueSeqs.Select(pSession.Company.FindGroupValue).FirstOrDefault(v => v != null && !v.latitude.HasValue);
            SeedUser oLogin = pSession.Company.users.FirstOrDefault(u => u.employeeSeq == oEmployee.employeeSeq);
            return Wire.Data(new JObject
            {
                ["iSeq"] = oEmployee.employeeSeq,
                ["cID"] = oEmployee.id,
                ["nCardNumber"] = (int)oEmployee.badge,
                ["cFirstName"] = oEmployee.firstName,
                ["cLastName"] = oEmployee.lastName,
                ["cFullName"] = oEmployee.FullName,
                ["ImageData"] = null,
                ["cJobTitle"] = oEmployee.jobTitle,
                ["cLocation"] = oLocation?.description,
                ["cDepartment"] = oDepartment?.description,
                ["cWorkEmail"] = oLogin?.email,
                ["cCellPhone"] = oLogin?.phone1
            }, Interfaces.EMPLOYEE_LIST);
        }

        /// <summary>Keeps the push notification token of the session's device (cleared with ClearToken).</summary>
        private object UpdateNotificationToken(Call pCall, Session pSession)
        {
            DeviceRecord oDevice = _state.Device(pCall.DeviceID ?? pSession.DeviceID, false);
            if (oDevice == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.MISSING_REGISTRATION, "The device is not registered."), Interfaces.PUSHNOTIFICATION);
            oDevice.NotificationToken = pCall.GetBool("ClearToken") == true ? null : pCall.Get("GCMToken", "NotificationToken", "pNotificationToken");
            return Wire.Data(1, Interfaces.PUSHNOTIFICATION);
        }

        /// <summary>Runs pAction for the call's session, or answers INVALID_AUTHTOKEN.</summary>
        private object WithSession(Call pCall, Interfaces pInterface, bool pList, Func<Session, object> pAction)
        {
            Session oSession = SessionOf(pCall);
            if (oSession == null)
                return pList ? Wire.FailList(NoSession, pInterface) : Wire.Fail(NoSession, pInterface);
            if (_state.IsExpired(oSession))
                return pList ? Wire.FailList(ExpiredSession, pInterface) : Wire.Fail(ExpiredSession, pInterface);
            return pAction(oSession);
        }

        /// <summary>
        /// The employee a call is about: the one named in it when the session may see it (itself,
        /// or a supervisor's team), otherwise the session's own employee.
        /// </summary>
        private int EmployeeSeqOf(Call pCall, Session pSession)
        {
            int nAsked = pCall.GetInt(0, "EmployeeSeq", "pEmployeeSeq", "iEmployeeSeq", "RecipientSeq");
            if (nAsked > 0 && nAsked != pSession.User.employeeSeq && pSession.User.isUser
                && pSession.Company.employees.Any(e => e.employeeSeq == nAsked && e.supervisorSeq == pSession.User.employeeSeq))
                return nAsked;
            return pSession.User.employeeSeq;
        }

        private IEnumerable<SeedMessage> MessagesFor(SeedCompany pCompany, int pEmployeeSeq, bool? pPublic)
        {
            return pCompany.messages
                .Where(m => (m.isPublic || m.toEmployeeSeq == pEmployeeSeq) && (pPublic == null || m.isPublic == pPublic))
                .OrderByDescending(m => m.date);
        }

        private bool IsRead(SeedCompany pCompany, int pEmployeeSeq, int pMessageSeq)
        {
            return _state.ReadMessages.Contains(pCompany.clientId + ":" + pEmployeeSeq + ":" + pMessageSeq);
        }

        private object PublicMessages(Call pCall, Session pSession)
        {
            int nEmployee = pSession.User.employeeSeq;
            return Wire.List(MessagesFor(pSession.Company, nEmployee, true).Select(m => new JObject
            {
                ["iSeq"] = m.seq,
                ["cTitle"] = m.subject,
                ["tCreated"] = m.date,
                ["cMessage"] = m.body,
                ["lRead"] = IsRead(pSession.Company, nEmployee, m.seq)
            }), Interfaces.MESSAGES);
        }

        private object PrivateMessages(Call pCall, Session pSession)
        {
            int nEmployee = pSession.User.employeeSeq;
            SeedEmployee oEmployee = pSession.Company.FindEmployee(nEmployee);
            return Wire.List(MessagesFor(pSession.Company, nEmployee, false).Select(m => new JObject
            {
                ["iMessageID"] = m.seq,
                ["cEmployeeID"] = oEmployee?.id,
                ["tCreated"] = m.date,
                ["cMessage"] = m.body,
                ["cTitle"] = m.subject,
                ["lRead"] = IsRead(pSession.Company, nEmployee, m.seq)
            }), Interfaces.MESSAGES);
        }

        private object Messages(Call pCall, Session pSession)
        {
            int nEmployee = EmployeeSeqOf(pCall, pSession);
            return Wire.List(MessagesFor(pSession.Company, nEmployee, null).Select(m => new JObject
            {
                ["iSeq"] = m.seq,
                ["cTitle"] = m.subject,
                ["cMessage"] = m.body,
                ["nMessageType"] = m.isPublic ? 0 : 1,
                ["iRecipientSeq"] = m.toEmployeeSeq ?? 0,
                ["nRecipientType"] = (int)UserType.EMPLOYEE,
                ["cSenderName"] = m.fromName ?? pSession.Company.name,
                ["lRead"] = IsRead(pSession.Company, nEmployee, m.seq),
                ["lPublic"] = m.isPublic,
                ["lActive"] = true,
                ["dCreatedDate"] = m.date
            }), Interfaces.MESSAGES);
        }

        /// <summary>Marks a message the session can see as read; the answer is the number of messages marked (1 or 0).</summary>
        private object MarkAsRead(Call pCall, Session pSession)
        {
            int nSeq = pCall.GetInt(0, "MessageSeq", "pMessageSeq", "iMessageID", "iSeq");
            int nEmployee = pSession.User.employeeSeq;
            if (!MessagesFor(pSession.Company, nEmployee, null).Any(m => m.seq == nSeq))
                return Wire.Data(0, Interfaces.MESSAGES);
            bool lAdded = _state.ReadMessages.Add(pSession.Company.clientId + ":" + nEmployee + ":" + nSeq);
            return Wire.Data(lAdded ? 1 : 0, Interfaces.MESSAGES);
        }

        /// <summary>Group values (of one group when GroupNumber is sent), with GPS position and geofence radius.</summary>
        private object GroupValues(Call pCall, Session pSession)
        {
            int nGroup = pCall.GetInt(0, "GroupNumber", "pGroupNumber", "iGroupNumber", "nGroupNumber");
            var lValues = pSession.Company.groups.Where(g => nGroup == 0 || g.groupNumber == nGroup)
                .SelectMany(g => g.values.Select((v, i) => new JObject
                {
                    ["iGroupValueSeq"] = v.seq,
                    ["iGroupNumber"] = g.groupNumber,
                    ["cGroupValue"] = v.value,
                    ["cGroupValueDescription"] = v.description,
                    ["cGroupDisplayText"] = v.value + " - " + v.description,
                    ["cGroupNumberDescription"] = g.caption,
                    ["iSequence"] = i + 1,
                    ["lState"] = 1,
                    ["nGPSLatitude"] = v.latitude,
                    ["nGPSLongitude"] = v.longitude,
                    ["nGPSRadius"] = v.radius,
                    ["nGpsRadiusUnitType"] = pSession.Company.gpsRadiusUnitType
                }));
            return Wire.List(lValues.ToList(), Interfaces.GROUP);
        }

        private object PayCodes(Call pCall, Session pSession)
        {
            bool lTimeOffOnly = pCall.Route.IndexOf("ScheduleRequest", StringComparison.OrdinalIgnoreCase) >= 0;
            return Wire.List(pSession.Company.payCodes.Where(p => !lTimeOffOnly || p.isTimeOff).Select(PayCodeJson).ToList(), Interfaces.PAYCODE);
        }

        private object SinglePayCode(Call pCall, Session pSession)
        {
            int nCode = pCall.GetInt(-1, "PayCode", "pPayCode", "nPayCode");
            SeedPayCode oCode = pSession.Company.payCodes.FirstOrDefault(p => p.code == nCode);
            if (oCode == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INCORRECT_DATA, "No pay code " + nCode + "."), Interfaces.PAYCODE);
            return Wire.Data(PayCodeJson(oCode), Interfaces.PAYCODE);
        }

        private static JObject PayCodeJson(SeedPayCode pCode)
        {
            return new JObject
            {
                ["iPayCodeSeq"] = pCode.code,
                ["nPayCode"] = pCode.code,
                ["cExpCode"] = pCode.code.ToString(),
                ["cDescription"] = pCode.description,
                ["nCodeType"] = pCode.isTimeOff ? 1 : 0
            };
        }

        /// <summary>The previous, current and next pay periods around today (or the date asked).</summary>
        private object PayPeriods(Call pCall, Session pSession)
        {
            DateTime dDate = pCall.GetDate("Date", "pDate") ?? _state.Now();
            var (dStart, dEnd) = pSession.Company.payPeriod.PeriodOf(dDate);
            var lPeriods = new List<JObject>
            {
                PayPeriodJson(dStart.AddDays(-pSession.Company.payPeriod.lengthDays), dStart.AddDays(-1), 0),
                PayPeriodJson(dStart, dEnd, 1),
                PayPeriodJson(dEnd.AddDays(1), dEnd.AddDays(pSession.Company.payPeriod.lengthDays), 2),
                // The dashboard's week (PayPeriod.WeeklyCurrent): the Sunday-Saturday week of the date.
                PayPeriodJson(dDate.Date.AddDays(-(int)dDate.DayOfWeek), dDate.Date.AddDays(6 - (int)dDate.DayOfWeek), (int)FenteRio.Data.Enumerations.PayPeriod.WeeklyCurrent)
            };
            return Wire.List(lPeriods, Interfaces.PAYPERIOD);
        }

        private JObject PayPeriodOf(SeedCompany pCompany, DateTime pDate, int pEnum)
        {
            var (dStart, dEnd) = pCompany.payPeriod.PeriodOf(pDate);
            return Wire.Data(PayPeriodJson(dStart, dEnd, pEnum), Interfaces.PAYPERIOD);
        }

        private static JObject PayPeriodJson(DateTime pStart, DateTime pEnd, int pEnum)
        {
            return new JObject { ["dStartDate"] = pStart, ["dEndDate"] = pEnd, ["PayPeriodEnum"] = pEnum };
        }

        /// <summary>
        /// Scheduled shifts from the weekly pattern, for the employee (or the listed ones) between
        /// the dates asked (default: the current pay period).
        /// </summary>
        private object Schedules(Call pCall, Session pSession, bool pLockout)
        {
            SeedCompany oCompany = pSession.Company;
            var (dPeriodStart, dPeriodEnd) = oCompany.payPeriod.PeriodOf(_state.Now());
            DateTime dFrom = pCall.GetDate("StartDate", "pStartDate", "dStartDate", "FromDate") ?? dPeriodStart;
            DateTime dTo = pCall.GetDate("EndDate", "pEndDate", "dEndDate", "ToDate") ?? dPeriodEnd;
            // ScheduleListType OPEN_SCHEDULE lists the open shifts nobody has picked up yet.
            if (pCall.GetInt(-1, "ScheduleListType") == (int)ScheduleListType.OPEN_SCHEDULE)
                return OpenScheduleList(pCall, pSession, dFrom, dTo);
            List<int> lEmployees = (pCall.Get("EmployeeSeqs", "pEmployeeSeqs") ?? "")
                .Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => int.TryParse(x, out int n) ? n : 0)
                .Where(n => n > 0 && (n == pSession.User.employeeSeq || pSession.User.isUser)).ToList();
            if (lEmployees.Count == 0)
                lEmployees.Add(EmployeeSeqOf(pCall, pSession));
            // GetSchedulesByDate: the shifts of the user's team (UserSeq) on the WorkDate.
            DateTime? dWork = pCall.GetDate("WorkDate");
            if (dWork != null)
            {
                dFrom = dTo = dWork.Value.Date;
                if (pSession.User.isUser && pCall.GetInt(0, "UserSeq") > 0)
                    lEmployees = TeamOf(pSession).Select(e => e.employeeSeq).ToList();
            }
            // GetSchedulesById: the one shift the ScheduleSeq names (employee * 100000 + days since 2026-01-01, as below).
            int nOnly = pCall.GetInt(0, "ScheduleSeq");
            if (nOnly > 0)
            {
                dFrom = dTo = new DateTime(2026, 1, 1).AddDays(nOnly % 100000);
                lEmployees = TeamOf(pSession).Any(e => e.employeeSeq == nOnly / 100000) ? new List<int> { nOnly / 100000 } : new List<int>();
            }

            var lResult = new List<JObject>();
            foreach (int nEmployee in lEmployees)
            {
                SeedEmployee oEmployee = oCompany.FindEmployee(nEmployee);
                if (oEmployee == null)
                    continue;
                foreach (var oShift in _state.ShiftsOf(oCompany, nEmployee, dFrom, dTo))
                {
                    SeedGroupValue oLocation = oCompany.FindGroupValue(oShift.groupValueSeq);
                    lResult.Add(new JObject
                    {
                        ["iScheduleSeq"] = nEmployee * 100000 + (int)(oShift.start.Date - new DateTime(2026, 1, 1)).TotalDays,
                        ["iEmployeeSeq"] = nEmployee,
                        ["cEmployeeID"] = oEmployee.id,
                        ["cEmployeeFirstName"] = oEmployee.firstName,
                        ["cEmployeeLastName"] = oEmployee.lastName,
                        ["dWorkDate"] = oShift.start.Date,
                        ["tStartTime"] = oShift.start,
                        ["tEndTime"] = oShift.end,
                        // The day's first punch in (none: the supervisor's daily schedule shows him absent).
                        ["tInPunchTime"] = _state.WorkSpans(oCompany, nEmployee, oShift.start, oShift.start).Select(w => (DateTime?)w.start.PunchTime).FirstOrDefault(),
                        ["nPayCode"] = 1,
                        ["cExpCode"] = oCompany.payCodes.FirstOrDefault(p => p.code == 1)?.description,
                        ["cGroupValues"] = oLocation?.value,
                        ["iGroupValueSeq"] = oShift.groupValueSeq,
                        // The shift's group values (its location), as the supervisor's daily schedule reads them.
                        ["GroupValueList"] = new JArray(new JObject
                        {
                            ["iGroupNumber"] = oCompany.GroupOf(oLocation)?.groupNumber ?? 0,
                            ["iGroupValueSeq"] = oShift.groupValueSeq,
                            ["cGroupValue"] = oLocation?.value,
                            ["cGroupValueDescription"] = oLocation?.description
                        }),
                        ["lLockIn"] = pLockout && oCompany.lockout.scheduleEarlyMinutes > 0,
                        ["nGraceIn"] = oCompany.lockout.scheduleEarlyMinutes
                    });
                }
            }
            return Wire.List(lResult, Interfaces.SCHEDULE);
        }
    }
}
