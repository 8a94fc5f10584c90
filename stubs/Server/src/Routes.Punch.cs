// Part of the stand-in for the vendor's web services: punches and transfers (Punch/PostPunches and
// its older names), the lockout settings, and time-off requests. Punches are checked against the
// lockout rules and the geofences and kept in memory.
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
        private void AddPunchRoutes()
        {
            Add(new[] { "Punch/PostPunches", "Punch/AutoPostPunch", "Employees/SendPunch", "Employees/SendPunchBulk", "Employees/SendTransfer",
                        "Employees/SendTransferNoClock", "Employees/SendTransferWithAdditionalId", "Employees/SendTransferNoClockWithAdditionalId" },
                c => WithSession(c, Interfaces.PUNCH, true, s => PostPunches(c, s)));
            Add(new[] { "Punch/UploadPunches", "Employees/UploadPunches" },
                c => WithSession(c, Interfaces.PUNCH, false, s => UploadPunches(c, s)));
            Add(new[] { "Punch/GetPunches", "TimesheetDetail/GetTimesheetDetailWithDateRange" },
                c => WithSession(c, Interfaces.TIMESHEET_DETAIL, true, s => PunchList(c, s)));
            Add("Lockout/GetEmployeeLockout", c => WithSession(c, Interfaces.LOCKOUT, true, s => EmployeeLockout(c, s)));
            Add("Lockout/GetGlobalLockout", c => WithSession(c, Interfaces.LOCKOUT, false, s => GlobalLockout(s)));
        }

        private static DateTime? ParsePunchDate(string pText)
        {
            if (string.IsNullOrWhiteSpace(pText))
                return null;
            // "MM/dd/yyyy HH:mm:ss -4": the time zone offset the app appends is dropped (local time).
            string[] aParts = pText.Trim().Split(' ');
            string cDate = aParts.Length >= 2 ? aParts[0] + " " + aParts[1] : aParts[0];
            string[] aFormats = { "MM/dd/yyyy HH:mm:ss", "M/d/yyyy H:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss" };
            if (DateTime.TryParseExact(cDate, aFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dDate))
                return dDate;
            if (DateTime.TryParse(pText, CultureInfo.InvariantCulture, DateTimeStyles.None, out dDate))
                return dDate;
            return null;
        }

        /// <summary>The employees a punch is for: EmployeeSeqs and AdditionalIdNumbers (badge or ID), else the session's own.</summary>
        private List<SeedEmployee> PunchEmployees(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            var lEmployees = new List<SeedEmployee>();
            foreach (string cSeq in (pCall.Get("EmployeeSeqs", "pEmployeeSeqs", "EmployeeSeq") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                SeedEmployee oEmployee = int.TryParse(cSeq.Trim(), out int nSeq) ? oCompany.FindEmployee(nSeq) : null;
                lEmployees.Add(oEmployee ?? new SeedEmployee { employeeSeq = -1, id = cSeq.Trim() });
            }
            foreach (string cId in (pCall.Get("AdditionalIdNumbers", "pAdditionalIdNumbers") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                string cTrim = cId.Trim();
                SeedEmployee oEmployee = oCompany.employees.FirstOrDefault(e => string.Equals(e.id, cTrim, StringComparison.OrdinalIgnoreCase)
                                                                            || e.badge.ToString(CultureInfo.InvariantCulture) == cTrim);
                lEmployees.Add(oEmployee ?? new SeedEmployee { employeeSeq = -1, id = cTrim });
            }
            if (lEmployees.Count == 0 && pSession.User.employeeSeq > 0)
                lEmployees.Add(oCompany.FindEmployee(pSession.User.employeeSeq));
            return lEmployees;
        }

        /// <summary>
        /// Records a punch or transfer per employee. Each one is checked: the employee must exist and
        /// be the signed-in one or in the supervisor's team (INVALID_ACCESS), and pass the lockout
        /// and geofence rules; each result is a PostResponseObject.
        /// </summary>
        private object PostPunches(Call pCall, Session pSession)
        {
            DateTime dTime = ParsePunchDate(pCall.Get("PunchDate", "pPunchDate")) ?? _state.Now();
            string cType = pCall.Get("PunchType", "pPunchType", "Type") ?? "SG";
            List<JObject> lResults = RecordPunches(pSession, PunchEmployees(pCall, pSession), dTime, cType,
                                                   BeaconGroups(pCall, pSession, pCall.Get("Groups", "pGroups")), pCall.Get("GPS", "pGPS"), pCall.DeviceID, pCall.RawQuery,
                                                   pCall.GetBool("MealLockoutEnabled") == true);
            // The call fails as a whole only when no punch was taken.
            JObject oFirstFailure = lResults.FirstOrDefault(r => !(bool)r["Success"]);
            Outcome oAll = lResults.Any(r => (bool)r["Success"]) || oFirstFailure == null
                ? Outcome.Success()
                : Outcome.Fail((ErrorCodes)(int)oFirstFailure["ErrorCode"], (string)oFirstFailure["ErrorMessage"]);
            JObject oAnswer = Wire.List(lResults, Interfaces.PUNCH);
            oAnswer["_errorCode"] = (int)oAll.Code;
            oAnswer["_errorDescription"] = oAll.Description;
            oAnswer["success"] = oAll.Ok;
            return oAnswer;
        }

        /// <summary>
        /// Checks and keeps one punch per employee: the employee must exist and be the signed-in one
        /// or in the supervisor's team (INVALID_ACCESS), and pass the lockout and geofence rules.
        /// pGroups holds 20 comma-separated slots (slot i = value text of group number i+1); pGps is
        /// "latitude,longitude".
        /// </summary>
        private List<JObject> RecordPunches(Session pSession, List<SeedEmployee> pEmployees, DateTime pTime, string pType,
                                            string pGroups, string pGps, string pDeviceID, string pRaw, bool pMealLockout = false)
        {
            SeedCompany oCompany = pSession.Company;
            string cType = (pType ?? "SG").Trim().ToUpperInvariant();

            var lGroupSeqs = new List<int>();
            string[] aSlots = (pGroups ?? "").Split(',');
            for (int i = 0; i < aSlots.Length; i++)
            {
                if (aSlots[i].Trim() == "")
                    continue;
                SeedGroup oGroup = oCompany.groups.FirstOrDefault(g => g.groupNumber == i + 1);
                SeedGroupValue oValue = oGroup?.values.FirstOrDefault(v => string.Equals(v.value, aSlots[i].Trim(), StringComparison.OrdinalIgnoreCase));
                if (oValue != null)
                    lGroupSeqs.Add(oValue.seq);
            }

            decimal? nLat = null, nLon = null;
            string[] aGps = (pGps ?? "").Split(',');
            if (aGps.Length >= 2 && decimal.TryParse(aGps[0], NumberStyles.Float, CultureInfo.InvariantCulture, out decimal nA)
                                 && decimal.TryParse(aGps[1], NumberStyles.Float, CultureInfo.InvariantCulture, out decimal nB))
            {
                nLat = nA;
                nLon = nB;
            }

            var lResults = new List<JObject>();
            foreach (SeedEmployee oEmployee in pEmployees)
            {
                Outcome oOutcome;
                int nCode = 0;
                // A supervisor may punch a badge number the company doesn't know yet (the app's
                // additional employee): the punch is kept under the badge until the employee is added.
                bool lUnknownBadge = oEmployee != null && oEmployee.employeeSeq == -1 && pSession.User.isUser
                                     && decimal.TryParse(oEmployee.id, NumberStyles.Integer, CultureInfo.InvariantCulture, out decimal nBadge) && nBadge > 0;
                if (lUnknownBadge)
                {
                    oOutcome = CheckLinkage(oCompany, lGroupSeqs);
                    nCode = cType == "O" ? (int)FunctionKeyCode.PUNCH_OUT : (cType == "GT" ? (int)FunctionKeyCode.GROUP_TRANSFER : (int)FunctionKeyCode.PUNCH_IN);
                }
                else if (oEmployee == null || oEmployee.employeeSeq <= 0)
                    oOutcome = Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "The employee " + oEmployee?.id + " is not known.");
                else if (oEmployee.employeeSeq != pSession.User.employeeSeq && !(pSession.User.isUser && oEmployee.supervisorSeq == pSession.User.employeeSeq))
                    oOutcome = Outcome.Fail(ErrorCodes.INVALID_ACCESS, "No access to employee " + oEmployee.id + ".");
                else
                {
                    nCode = PunchCode(oCompany, oEmployee.employeeSeq, cType);
                    // The location checked against its geofence: the GPS group value on the punch, or
                    // the employee's home location when none is sent.
                    SeedGroup oGpsGroup = oCompany.groups.FirstOrDefault(g => g.values.Any(v => v.latitude.HasValue));
                    int nLocation = lGroupSeqs.FirstOrDefault(s => oGpsGroup != null && oGpsGroup.values.Any(v => v.seq == s));
                    if (nLocation == 0 && oGpsGroup != null)
                        nLocation = oEmployee.groupValueSeqs.FirstOrDefault(s => oGpsGroup.values.Any(v => v.seq == s));
                    oOutcome = _state.CheckPunch(oCompany, oEmployee.employeeSeq, pTime, nCode, nLocation, nLat, nLon);
                    if (oOutcome.Ok && pMealLockout && nCode == (int)FunctionKeyCode.PUNCH_IN)
                        oOutcome = _state.CheckMeal(oCompany, oEmployee.employeeSeq, pTime);
                    if (oOutcome.Ok)
                        oOutcome = CheckLinkage(oCompany, lGroupSeqs);
                }

                // Seq: the punch kept; a refused one answers with its place among the employees
                // posted (1 on), as the app takes a row that failed with a Seq for not saved.
                JObject oResult = new JObject
                {
                    ["Seq"] = oOutcome.Ok ? 0 : lResults.Count + 1,
                    ["Description"] = oOutcome.Ok ? "" : oOutcome.Description,
                    ["ErrorCode"] = (int)oOutcome.Code,
                    ["Success"] = oOutcome.Ok,
                    ["ErrorNo"] = oOutcome.Ok ? "" : ((int)oOutcome.Code).ToString(),
                    ["ErrorMessage"] = oOutcome.Ok ? "" : oOutcome.Description
                };
                if (oOutcome.Ok && lUnknownBadge)
                {
                    PunchRecord oPunch = _state.AddPunch(oCompany, 0, pTime, nCode, string.Join(",", lGroupSeqs), nLat, nLon, pDeviceID, pRaw);
                    oPunch.UnknownBadge = oEmployee.id;
                    oResult["Seq"] = oPunch.Seq;
                    oResult["Description"] = $"Badge {oEmployee.id} {((FunctionKeyCode)nCode)} {pTime:HH:mm} (kept until the employee is added)";
                }
                else if (oOutcome.Ok)
                {
                    PunchRecord oPunch = _state.AddPunch(oCompany, oEmployee.employeeSeq, pTime, nCode, string.Join(",", lGroupSeqs), nLat, nLon, pDeviceID, pRaw);
                    oResult["Seq"] = oPunch.Seq;
                    oResult["Description"] = $"{oEmployee.FullName} {((FunctionKeyCode)nCode)} {pTime:HH:mm}";
                }
                lResults.Add(oResult);
            }
            return lResults;
        }

        /// <summary>
        /// Offline punches uploaded in a batch (a JSON list of MobilePunch): each is checked and kept
        /// as a live punch would be; its result carries the punch's ID as Seq, and UpdatedList lists
        /// the IDs taken.
        /// </summary>
        private object UploadPunches(Call pCall, Session pSession)
        {
            JArray aPunches = pCall.Body as JArray ?? (pCall.Body?["punches"] as JArray) ?? new JArray();
            var lResults = new List<JObject>();
            var lTaken = new List<string>();
            foreach (JObject oPunch in aPunches.OfType<JObject>())
            {
                var lEmployees = new List<SeedEmployee>();
                foreach (string cSeq in ((string)oPunch["cEmployeeSeqs"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
                    lEmployees.Add(int.TryParse(cSeq.Trim(), out int nSeq) ? pSession.Company.FindEmployee(nSeq) : null);
                string cId = (string)oPunch["cEmployeeID"];
                if (lEmployees.Count == 0 && !string.IsNullOrEmpty(cId))
                    lEmployees.Add(pSession.Company.employees.FirstOrDefault(e => string.Equals(e.id, cId, StringComparison.OrdinalIgnoreCase)
                                                                               || e.badge.ToString(CultureInfo.InvariantCulture) == cId));
                if (lEmployees.Count == 0)
                    lEmployees.Add(pSession.Company.FindEmployee(pSession.User.employeeSeq));
                DateTime dTime = oPunch["dPunchDate"]?.Type == JTokenType.Date ? (DateTime)oPunch["dPunchDate"] : ParsePunchDate((string)oPunch["dPunchDate"]) ?? _state.Now();
                string cType = (string)oPunch["cPunchType"] ?? ((bool?)oPunch["lIsTransfer"] == true ? "GT" : "SG");
                foreach (JObject oResult in RecordPunches(pSession, lEmployees, dTime, cType, (string)oPunch["cGroups"], (string)oPunch["cGPS"], pCall.DeviceID, oPunch.ToString()))
                {
                    oResult["Seq"] = (int?)oPunch["ID"] ?? (int)oResult["Seq"];
                    if ((bool)oResult["Success"])
                        lTaken.Add(oResult["Seq"].ToString());
                    lResults.Add(oResult);
                }
            }
            return Wire.Data(new JObject { ["UploadedPunchList"] = new JArray(lResults), ["UpdatedList"] = string.Join(",", lTaken) }, Interfaces.PUNCH);
        }

        /// <summary>I = in, O = out, GT = transfer; SG (swipe and go) is in after an out (or none), out after an in.</summary>
        private int PunchCode(SeedCompany pCompany, int pEmployeeSeq, string pType)
        {
            switch (pType)
            {
                case "I": return (int)FunctionKeyCode.PUNCH_IN;
                case "O": return (int)FunctionKeyCode.PUNCH_OUT;
                case "GT": return (int)FunctionKeyCode.GROUP_TRANSFER;
            }
            PunchRecord oLast = _state.Punches.Where(p => p.ClientID == pCompany.clientId && p.EmployeeSeq == pEmployeeSeq && p.FunctionKeyCode != (int)FunctionKeyCode.GROUP_TRANSFER)
                                             .OrderByDescending(p => p.PunchTime).FirstOrDefault();
            return oLast != null && oLast.FunctionKeyCode == (int)FunctionKeyCode.PUNCH_IN ? (int)FunctionKeyCode.PUNCH_OUT : (int)FunctionKeyCode.PUNCH_IN;
        }

        /// <summary>The punches the server holds for the employee between two dates (default: the current pay period).</summary>
        private object PunchList(Call pCall, Session pSession)
        {
            var (dStart, dEnd) = pSession.Company.payPeriod.PeriodOf(_state.Now());
            DateTime dFrom = pCall.GetDate("StartDate", "pStartDate", "FromDate") ?? dStart;
            DateTime dTo = (pCall.GetDate("EndDate", "pEndDate", "ToDate") ?? dEnd).Date.AddDays(1);
            int nEmployee = EmployeeSeqOf(pCall, pSession);
            var lPunches = _state.Punches.Where(p => p.ClientID == pSession.Company.clientId && p.EmployeeSeq == nEmployee && p.PunchTime >= dFrom && p.PunchTime < dTo)
                .OrderBy(p => p.PunchTime)
                .Select(p => new JObject
                {
                    ["iTimeSeq"] = p.Seq,
                    ["iEmployeeSeq"] = p.EmployeeSeq,
                    ["dWorkDate"] = p.PunchTime.Date,
                    ["tPunchTime"] = p.PunchTime,
                    ["nFunctionKey"] = p.FunctionKeyCode,
                    ["cGroupValueSeqs"] = p.GroupValueSeqs
                }).ToList();
            return Wire.List(lPunches, Interfaces.TIMESHEET_DETAIL);
        }

        private object EmployeeLockout(Call pCall, Session pSession)
        {
            SeedLockout oLockout = pSession.Company.lockout;
            var lLockouts = pSession.Company.employees
                .Where(e => e.employeeSeq == pSession.User.employeeSeq || (pSession.User.isUser && e.supervisorSeq == pSession.User.employeeSeq))
                .Select(e => new JObject
                {
                    ["iEmployeeSeq"] = e.employeeSeq,
                    ["nLockoutType"] = oLockout.scheduleEarlyMinutes > 0 ? 1 : 0,
                    ["lLockIn"] = oLockout.scheduleEarlyMinutes > 0,
                    ["lLockOut"] = false,
                    ["nGraceIn"] = oLockout.scheduleEarlyMinutes,
                    ["nGraceOut"] = 0
                }).ToList();
            return Wire.List(lLockouts, Interfaces.LOCKOUT);
        }

        private object GlobalLockout(Session pSession)
        {
            SeedLockout oLockout = pSession.Company.lockout;
            return Wire.Data(new JObject
            {
                ["nLockoutType"] = oLockout.scheduleEarlyMinutes > 0 ? 1 : 0,
                ["cLockMessage"] = "Punches more than " + oLockout.scheduleEarlyMinutes + " minutes before the shift are refused.",
                ["lLockIn"] = oLockout.scheduleEarlyMinutes > 0,
                ["lLockOut"] = false,
                ["nGraceIn"] = oLockout.scheduleEarlyMinutes,
                ["nGraceOut"] = 0
            }, Interfaces.LOCKOUT);
        }
    }
}
