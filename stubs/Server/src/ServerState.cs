// Part of the stand-in for the vendor's web services: what the server holds in memory (device
// registrations, security codes, sessions, punches, requests, read marks) and the rules it applies
// to the seed data (credentials, codes, tokens, pay periods, schedules, lockout, geofences).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json;

namespace FenteRio.Server
{
    public class DeviceRecord
    {
        public string DeviceID { get; set; }
        public string ClientID { get; set; }
        public string LoginID { get; set; }
        public string ValidationKey { get; set; }
        public string SecurityCode { get; set; }
        public DateTime CodeExpires { get; set; }
        public string CodeSentTo { get; set; }
        public bool Registered { get; set; }
        public int DeviceSetupSeq { get; set; }
        public int DeviceOSType { get; set; }
        public string NotificationToken { get; set; }
        public DateTime? RegisteredAt { get; set; }
        public int SecurityQuestionId { get; set; }
        public string SecurityAnswer { get; set; }
    }

    public class Session
    {
        public Guid AuthToken { get; set; }
        public string Jwt { get; set; }
        public SeedCompany Company { get; set; }
        public SeedUser User { get; set; }
        public string DeviceID { get; set; }
        public DateTime Created { get; set; }
    }

    public class PunchRecord
    {
        public int Seq { get; set; }
        public string ClientID { get; set; }
        public int EmployeeSeq { get; set; }
        public DateTime PunchTime { get; set; }
        public int FunctionKeyCode { get; set; }
        public string GroupValueSeqs { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public string DeviceID { get; set; }
        /// <summary>A missed punch added afterwards, not yet confirmed by the supervisor.</summary>
        public bool Unconfirmed { get; set; }
        /// <summary>For the punch in of a timesheet row: the employee submitted the day / the supervisor approved it.</summary>
        public bool DaySubmitted { get; set; }
        public bool DayApproved { get; set; }
        /// <summary>For a punch a supervisor took for a badge the company doesn't know yet.</summary>
        public string UnknownBadge { get; set; }
        public string Raw { get; set; }
    }

    public class TimeOffRecord
    {
        public int Seq { get; set; }
        public string ClientID { get; set; }
        public int EmployeeSeq { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int PayCode { get; set; }
        public decimal Hours { get; set; }
        public string Comment { get; set; }
        /// <summary>A ScheduleRequestStatus value (PENDING 0, APPROVED 1, DECLINED -1).</summary>
        public int Status { get; set; }
        /// <summary>The value of the last approval level that approved it (0 = none yet).</summary>
        public int ApprovalLevel { get; set; }
        /// <summary>The level value that declined it.</summary>
        public int DeclinedLevel { get; set; }
        public int PreviousApprovedUserSeq { get; set; }
        public string SupervisorComment { get; set; }
        public DateTime Requested { get; set; }
        public string Raw { get; set; }
    }

    /// <summary>An employee's timesheet for one pay period: submitted by the employee, approved by a supervisor.</summary>
    public class TimesheetRecord
    {
        public int Seq { get; set; }
        public string ClientID { get; set; }
        public int EmployeeSeq { get; set; }
        public DateTime PeriodStart { get; set; }
        public DateTime PeriodEnd { get; set; }
        public bool Submitted { get; set; }
        public string SubmitComment { get; set; }
        public bool Approved { get; set; }
        public int ApprovedBy { get; set; }
        public string ApproveComment { get; set; }
    }

    /// <summary>A rule's outcome: SUCCESS, or the error code and text the app reads.</summary>
    public class Outcome
    {
        public ErrorCodes Code { get; set; } = ErrorCodes.SUCCESS;
        public string Description { get; set; } = "";
        public bool Ok => Code == ErrorCodes.SUCCESS;

        public static Outcome Success() => new Outcome();
        public static Outcome Fail(ErrorCodes pCode, string pDescription) => new Outcome { Code = pCode, Description = pDescription };
    }

    public class ServerState
    {
        public Seed Seed { get; }
        public Func<DateTime> Now { get; set; } = () => DateTime.Now;
        /// <summary>Where a sent security code goes (the server has no mail or SMS gateway).</summary>
        public Action<string> Log { get; set; } = Console.WriteLine;

        public Dictionary<string, DeviceRecord> Devices { get; } = new Dictionary<string, DeviceRecord>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<Guid, Session> Sessions { get; } = new Dictionary<Guid, Session>();
        public List<PunchRecord> Punches { get; } = new List<PunchRecord>();
        public List<TimeOffRecord> TimeOffRequests { get; } = new List<TimeOffRecord>();
        public HashSet<string> ReadMessages { get; } = new HashSet<string>();
        public List<TimesheetRecord> Timesheets { get; } = new List<TimesheetRecord>();
        /// <summary>Open schedule seq -> the employee who picked it up.</summary>
        public Dictionary<int, int> OpenPickups { get; } = new Dictionary<int, int>();
        /// <summary>SSO verification tokens (Routes.Sso): a user's password until they expire.</summary>
        public Dictionary<string, (SeedUser User, DateTime Expires)> VerifyTokens { get; } = new Dictionary<string, (SeedUser, DateTime)>();
        public object Lock { get; } = new object();

        private readonly byte[] _jwtKey = RandomNumberGenerator.GetBytes(32);
        private int _punchSeq = 0;
        private int _requestSeq = 0;
        private int _timesheetSeq = 0;

        public ServerState(Seed pSeed)
        {
            Seed = pSeed;
        }

        #region Registration

        public DeviceRecord Device(string pDeviceID, bool pCreate)
        {
            if (string.IsNullOrWhiteSpace(pDeviceID))
                return null;
            if (!Devices.TryGetValue(pDeviceID, out DeviceRecord oDevice) && pCreate)
            {
                oDevice = new DeviceRecord { DeviceID = pDeviceID };
                Devices[pDeviceID] = oDevice;
            }
            return oDevice;
        }

        public Outcome CheckCompany(string pClientID, out SeedCompany pCompany)
        {
            pCompany = Seed.FindCompany(pClientID);
            if (string.IsNullOrWhiteSpace(pClientID))
                return Outcome.Fail(ErrorCodes.INVALID_CLIENTID, "The company ID is missing.");
            if (pCompany == null)
                return Outcome.Fail(ErrorCodes.INVALID_CLIENTID, "The company ID " + pClientID.Trim() + " is not known.");
            return Outcome.Success();
        }

        /// <summary>An unknown login is INVALID_USER; a known login with another password is INVALID_PASSWORD.</summary>
        public Outcome CheckCredentials(SeedCompany pCompany, string pLoginID, string pPassword, out SeedUser pUser)
        {
            pUser = pCompany?.FindUser(pLoginID);
            if (pUser == null)
                return Outcome.Fail(ErrorCodes.INVALID_USER, "The login ID is not known.");
            if (pPassword == null || pPassword != pUser.password && !IsVerifyToken(pUser, pPassword))
            {
                pUser = null;
                return Outcome.Fail(ErrorCodes.INVALID_PASSWORD, "The password is not correct.");
            }
            return Outcome.Success();
        }

        /// <summary>An unexpired SSO verification token given to this user.</summary>
        private bool IsVerifyToken(SeedUser pUser, string pToken)
        {
            return VerifyTokens.TryGetValue(pToken, out var oToken) && oToken.User == pUser && oToken.Expires > Now();
        }

        /// <summary>
        /// Starts a device's registration and returns its validation key. A device keeps its key
        /// (and its company) until a lookup names another company; pCompany may be null.
        /// </summary>
        public string LookupDevice(DeviceRecord pDevice, SeedCompany pCompany)
        {
            bool lOtherCompany = pCompany != null && !string.Equals(pDevice.ClientID, pCompany.clientId, StringComparison.OrdinalIgnoreCase);
            if (lOtherCompany || string.IsNullOrEmpty(pDevice.ValidationKey))
            {
                if (pCompany != null)
                    pDevice.ClientID = pCompany.clientId;
                pDevice.ValidationKey = Guid.NewGuid().ToString("N");
            }
            return pDevice.ValidationKey;
        }

        /// <summary>
        /// The user whose password this is, in pCompany or (when null) in any company: none is
        /// INVALID_PASSWORD, more than one INVALID_USER (the password does not say who it is).
        /// </summary>
        public Outcome FindUserByPassword(SeedCompany pCompany, string pPassword, out SeedCompany pFound, out SeedUser pUser)
        {
            pFound = null;
            pUser = null;
            var lMatches = (pCompany != null ? new[] { pCompany } : Seed.companies.ToArray())
                .SelectMany(c => c.users.Select(u => (c, u)))
                .Where(m => !string.IsNullOrEmpty(pPassword) && (m.u.password == pPassword || IsVerifyToken(m.u, pPassword)))
                .ToList();
            if (lMatches.Count == 0)
                return Outcome.Fail(ErrorCodes.INVALID_PASSWORD, "The password is not correct.");
            if (lMatches.Count > 1)
                return Outcome.Fail(ErrorCodes.INVALID_USER, "The password does not name one user; give the login ID.");
            pFound = lMatches[0].c;
            pUser = lMatches[0].u;
            return Outcome.Success();
        }

        /// <summary>Makes a six-digit code for the device, valid for ten minutes, and "sends" it to the log.</summary>
        public string IssueSecurityCode(DeviceRecord pDevice, SeedUser pUser, string pSendTo)
        {
            string cCode = RandomNumberGenerator.GetInt32(0, 1000000).ToString("000000");
            pDevice.SecurityCode = cCode;
            pDevice.CodeExpires = Now().AddMinutes(10);
            pDevice.LoginID = pUser.loginId;
            pDevice.CodeSentTo = pSendTo;
            Log($"[server] security code for {pUser.loginId} on device {pDevice.DeviceID} sent to {pSendTo}: {cCode}");
            return cCode;
        }

        public Outcome CheckSecurityCode(DeviceRecord pDevice, string pCode)
        {
            if (pDevice == null || string.IsNullOrEmpty(pDevice.SecurityCode))
                return Outcome.Fail(ErrorCodes.MISSING_REGISTRATION, "No security code was requested for this device.");
            if (Now() > pDevice.CodeExpires)
                return Outcome.Fail(ErrorCodes.EXPIRED_REGTOKEN, "The security code has expired.");
            if ((pCode ?? "").Trim() != pDevice.SecurityCode)
                return Outcome.Fail(ErrorCodes.INVALID_SECURITY_TOKEN, "The security code is not correct.");
            return Outcome.Success();
        }

        public void CompleteRegistration(DeviceRecord pDevice, int pDeviceOSType)
        {
            pDevice.Registered = true;
            pDevice.RegisteredAt = Now();
            pDevice.DeviceOSType = pDeviceOSType;
            pDevice.SecurityCode = null;
        }

        #endregion

        #region Sessions and tokens

        public Session OpenSession(SeedCompany pCompany, SeedUser pUser, string pDeviceID)
        {
            Session oSession = new Session
            {
                AuthToken = Guid.NewGuid(),
                Company = pCompany,
                User = pUser,
                DeviceID = pDeviceID,
                Created = Now()
            };
            oSession.Jwt = MakeJwt(pCompany, pUser);
            Sessions[oSession.AuthToken] = oSession;
            return oSession;
        }

        public bool IsExpired(Session pSession)
        {
            return Seed.sessionMinutes > 0 && Now() > pSession.Created.AddMinutes(Seed.sessionMinutes);
        }

        public Session FindSession(Guid? pAuthToken)
        {
            if (pAuthToken == null)
                return null;
            Sessions.TryGetValue(pAuthToken.Value, out Session oSession);
            return oSession;
        }

        public Session FindSessionByJwt(string pJwt)
        {
            if (string.IsNullOrEmpty(pJwt) || !CheckJwt(pJwt))
                return null;
            return Sessions.Values.FirstOrDefault(s => s.Jwt == pJwt) ?? SessionFromJwt(pJwt);
        }

        /// <summary>A JWT (HS256 with the server's own key) whose payload the app reads as JWTToken.</summary>
        public string MakeJwt(SeedCompany pCompany, SeedUser pUser)
        {
            SeedEmployee oEmployee = pCompany.FindEmployee(pUser.employeeSeq);
            long nNow = new DateTimeOffset(Now()).ToUnixTimeSeconds();
            var oPayload = new
            {
                iss = "fenterio-server",
                iat = nNow,
                exp = nNow + 8 * 3600,
                aud = pCompany.hrClientName,
                sub = pUser.loginId,
                tid = pCompany.clientId,
                cid = int.TryParse(pCompany.cid, out int nCid) ? nCid : 0,
                enb = oEmployee?.id ?? "",
                pid = pCompany.cid
            };
            string cHeader = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
            string cBody = Base64Url(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(oPayload)));
            string cSignature = Base64Url(HMACSHA256.HashData(_jwtKey, Encoding.ASCII.GetBytes(cHeader + "." + cBody)));
            return cHeader + "." + cBody + "." + cSignature;
        }

        public bool CheckJwt(string pJwt)
        {
            string[] aParts = (pJwt ?? "").Split('.');
            if (aParts.Length != 3)
                return false;
            string cSignature = Base64Url(HMACSHA256.HashData(_jwtKey, Encoding.ASCII.GetBytes(aParts[0] + "." + aParts[1])));
            if (cSignature != aParts[2])
                return false;
            var oPayload = Newtonsoft.Json.Linq.JObject.Parse(Encoding.UTF8.GetString(FromBase64Url(aParts[1])));
            return (long)oPayload["exp"] > new DateTimeOffset(Now()).ToUnixTimeSeconds();
        }

        private Session SessionFromJwt(string pJwt)
        {
            var oPayload = Newtonsoft.Json.Linq.JObject.Parse(Encoding.UTF8.GetString(FromBase64Url(pJwt.Split('.')[1])));
            SeedCompany oCompany = Seed.FindCompany((string)oPayload["tid"]);
            SeedUser oUser = oCompany?.FindUser((string)oPayload["sub"]);
            if (oUser == null)
                return null;
            return new Session { AuthToken = Guid.Empty, Jwt = pJwt, Company = oCompany, User = oUser, Created = Now() };
        }

        private static string Base64Url(byte[] pBytes)
        {
            return Convert.ToBase64String(pBytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static byte[] FromBase64Url(string pText)
        {
            string cText = pText.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(cText.PadRight(cText.Length + (4 - cText.Length % 4) % 4, '='));
        }

        #endregion

        #region Time and attendance

        /// <summary>The scheduled shifts of an employee between two dates (inclusive), from the weekly pattern.</summary>
        public List<(DateTime start, DateTime end, int groupValueSeq)> ShiftsOf(SeedCompany pCompany, int pEmployeeSeq, DateTime pFrom, DateTime pTo)
        {
            var lShifts = new List<(DateTime, DateTime, int)>();
            // Open shifts the employee picked up are part of the schedule.
            foreach (SeedOpenSchedule o in pCompany.openSchedules.Where(o => OpenPickups.TryGetValue(o.seq, out int e) && e == pEmployeeSeq
                                                                          && o.date.Date >= pFrom.Date && o.date.Date <= pTo.Date))
            {
                var (dStart, dEnd) = OpenShiftTimes(o);
                lShifts.Add((dStart, dEnd, o.groupValueSeq));
            }
            foreach (SeedSchedule oSchedule in pCompany.schedules.Where(s => s.employeeSeq == pEmployeeSeq))
            {
                TimeSpan tStart = TimeSpan.Parse(oSchedule.start);
                TimeSpan tEnd = TimeSpan.Parse(oSchedule.end);
                for (DateTime d = pFrom.Date; d <= pTo.Date; d = d.AddDays(1))
                {
                    if (!oSchedule.weekDays.Contains((int)d.DayOfWeek))
                        continue;
                    DateTime dEnd = tEnd > tStart ? d + tEnd : d.AddDays(1) + tEnd;
                    lShifts.Add((d + tStart, dEnd, oSchedule.groupValueSeq));
                }
            }
            return lShifts.OrderBy(s => s.Item1).ToList();
        }

        public static (DateTime start, DateTime end) OpenShiftTimes(SeedOpenSchedule pOpen)
        {
            TimeSpan tStart = TimeSpan.Parse(pOpen.start);
            TimeSpan tEnd = TimeSpan.Parse(pOpen.end);
            return (pOpen.date.Date + tStart, tEnd > tStart ? pOpen.date.Date + tEnd : pOpen.date.Date.AddDays(1) + tEnd);
        }

        /// <summary>Great-circle distance in metres.</summary>
        public static double DistanceMetres(double pLat1, double pLon1, double pLat2, double pLon2)
        {
            double R = 6371000.0;
            double dLat = (pLat2 - pLat1) * Math.PI / 180.0;
            double dLon = (pLon2 - pLon1) * Math.PI / 180.0;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                     + Math.Cos(pLat1 * Math.PI / 180.0) * Math.Cos(pLat2 * Math.PI / 180.0) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * R * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        /// <summary>The geofence radius of a group value in metres (unit 1 = feet, otherwise metres).</summary>
        public static double RadiusMetres(SeedCompany pCompany, SeedGroupValue pValue)
        {
            double nRadius = (double)pValue.radius;
            return pCompany.gpsRadiusUnitType == 1 ? nRadius * 0.3048 : nRadius;
        }

        /// <summary>
        /// The lockout rules for a punch: a punch too soon after the last one, a punch in too early
        /// for the scheduled shift, or a punch outside the geofence of its location.
        /// </summary>
        public Outcome CheckPunch(SeedCompany pCompany, int pEmployeeSeq, DateTime pTime, int pCode, int pLocationSeq, decimal? pLat, decimal? pLon)
        {
            SeedEmployee oEmployee = pCompany.FindEmployee(pEmployeeSeq);
            if (oEmployee == null)
                return Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "The employee is not known.");

            PunchRecord oLast = Punches.Where(p => p.ClientID == pCompany.clientId && p.EmployeeSeq == pEmployeeSeq)
                                       .OrderByDescending(p => p.PunchTime).FirstOrDefault();
            if (oLast != null && pCompany.lockout.minMinutesBetweenPunches > 0
                && Math.Abs((pTime - oLast.PunchTime).TotalMinutes) < pCompany.lockout.minMinutesBetweenPunches)
                return Outcome.Fail(ErrorCodes.PUNCH_NOT_ALLOWED, "A punch was already recorded " + oLast.PunchTime.ToString("HH:mm") + ".");

            if (pCode == (int)FunctionKeyCode.PUNCH_IN && pCompany.lockout.scheduleEarlyMinutes > 0)
            {
                var oShift = ShiftsOf(pCompany, pEmployeeSeq, pTime.Date, pTime.Date).FirstOrDefault();
                if (oShift.start != default(DateTime) && pTime < oShift.start.AddMinutes(-pCompany.lockout.scheduleEarlyMinutes))
                    return Outcome.Fail(ErrorCodes.EMPLOYEE_LOCKOUT, "Too early: the shift starts at " + oShift.start.ToString("HH:mm") + ".");
            }

            SeedGroupValue oLocation = pLocationSeq > 0 ? pCompany.FindGroupValue(pLocationSeq) : null;
            if (oLocation != null && oLocation.latitude.HasValue && oLocation.longitude.HasValue && oLocation.radius > 0
                && pLat.HasValue && pLon.HasValue)
            {
                double nDistance = DistanceMetres((double)pLat.Value, (double)pLon.Value, (double)oLocation.latitude.Value, (double)oLocation.longitude.Value);
                if (nDistance > RadiusMetres(pCompany, oLocation))
                    return Outcome.Fail(ErrorCodes.PUNCH_NOT_ALLOWED, $"Outside the {oLocation.description} geofence ({nDistance:0} m away).");
            }
            return Outcome.Success();
        }

        /// <summary>The meal rule: a punch in sooner than the meal minutes after the same day's last punch out is MEAL_LOCKOUT.</summary>
        public Outcome CheckMeal(SeedCompany pCompany, int pEmployeeSeq, DateTime pTime)
        {
            PunchRecord oOut = Punches.Where(p => p.ClientID == pCompany.clientId && p.EmployeeSeq == pEmployeeSeq && p.PunchTime <= pTime
                                               && p.PunchTime.Date == pTime.Date && p.FunctionKeyCode == (int)FunctionKeyCode.PUNCH_OUT)
                                      .OrderByDescending(p => p.PunchTime).FirstOrDefault();
            if (oOut != null && pCompany.lockout.mealMinutes > 0 && (pTime - oOut.PunchTime).TotalMinutes < pCompany.lockout.mealMinutes)
                return Outcome.Fail(ErrorCodes.MEAL_LOCKOUT, "The meal break lasts " + pCompany.lockout.mealMinutes + " minutes: punch in from "
                                                             + oOut.PunchTime.AddMinutes(pCompany.lockout.mealMinutes).ToString("HH:mm") + ".");
            return Outcome.Success();
        }

        public PunchRecord AddPunch(SeedCompany pCompany, int pEmployeeSeq, DateTime pTime, int pCode, string pGroupValueSeqs, decimal? pLat, decimal? pLon, string pDeviceID, string pRaw)
        {
            PunchRecord oPunch = new PunchRecord
            {
                Seq = ++_punchSeq,
                ClientID = pCompany.clientId,
                EmployeeSeq = pEmployeeSeq,
                PunchTime = pTime,
                FunctionKeyCode = pCode,
                GroupValueSeqs = pGroupValueSeqs,
                Latitude = pLat,
                Longitude = pLon,
                DeviceID = pDeviceID,
                Raw = pRaw
            };
            Punches.Add(oPunch);
            return oPunch;
        }

        /// <summary>The employee's timesheet for the pay period holding pDate (made on first use).</summary>
        public TimesheetRecord Timesheet(SeedCompany pCompany, int pEmployeeSeq, DateTime pDate)
        {
            var (dStart, dEnd) = pCompany.payPeriod.PeriodOf(pDate);
            TimesheetRecord oSheet = Timesheets.FirstOrDefault(t => t.ClientID == pCompany.clientId && t.EmployeeSeq == pEmployeeSeq && t.PeriodStart == dStart);
            if (oSheet == null)
            {
                oSheet = new TimesheetRecord { Seq = ++_timesheetSeq, ClientID = pCompany.clientId, EmployeeSeq = pEmployeeSeq, PeriodStart = dStart, PeriodEnd = dEnd };
                Timesheets.Add(oSheet);
            }
            return oSheet;
        }

        /// <summary>
        /// The worked spans of an employee between two dates, from the stored punches: each punch in
        /// opens a span that the next punch out closes (a transfer neither opens nor closes one);
        /// a span still open has no end.
        /// </summary>
        public List<(PunchRecord start, PunchRecord end)> WorkSpans(SeedCompany pCompany, int pEmployeeSeq, DateTime pFrom, DateTime pTo)
        {
            var lSpans = new List<(PunchRecord, PunchRecord)>();
            PunchRecord oOpen = null;
            foreach (PunchRecord p in Punches.Where(p => p.ClientID == pCompany.clientId && p.EmployeeSeq == pEmployeeSeq
                                                      && p.PunchTime >= pFrom.Date && p.PunchTime < pTo.Date.AddDays(1))
                                             .OrderBy(p => p.PunchTime))
            {
                if (p.FunctionKeyCode == (int)FunctionKeyCode.PUNCH_IN)
                {
                    if (oOpen != null)
                        lSpans.Add((oOpen, null));
                    oOpen = p;
                }
                else if (p.FunctionKeyCode == (int)FunctionKeyCode.PUNCH_OUT && oOpen != null)
                {
                    lSpans.Add((oOpen, p));
                    oOpen = null;
                }
            }
            if (oOpen != null)
                lSpans.Add((oOpen, null));
            return lSpans;
        }

        /// <summary>Hours of a closed span, to two decimals.</summary>
        public static decimal Hours(PunchRecord pStart, PunchRecord pEnd)
        {
            if (pStart == null || pEnd == null)
                return 0;
            return Math.Round((decimal)(pEnd.PunchTime - pStart.PunchTime).TotalHours, 2);
        }

        /// <summary>
        /// Regular and overtime hours between two dates: the hours of each week (Sunday to Saturday)
        /// above the company's weekly overtime limit are overtime.
        /// </summary>
        public (decimal regular, decimal overtime) WorkedHours(SeedCompany pCompany, int pEmployeeSeq, DateTime pFrom, DateTime pTo)
        {
            decimal nRegular = 0, nOvertime = 0;
            foreach (var oWeek in WorkSpans(pCompany, pEmployeeSeq, pFrom, pTo).GroupBy(s => s.start.PunchTime.Date.AddDays(-(int)s.start.PunchTime.DayOfWeek)))
            {
                decimal nWeek = oWeek.Sum(s => Hours(s.start, s.end));
                decimal nOver = Math.Max(0, nWeek - pCompany.overtimeWeeklyHours);
                nRegular += nWeek - nOver;
                nOvertime += nOver;
            }
            return (nRegular, nOvertime);
        }

        /// <summary>
        /// An accrual's balance on a date: the carried-over hours plus the hours earned for each pay
        /// period of that year that has ended, minus the hours of approved time off of its pay code
        /// that year.
        /// </summary>
        public (decimal carry, decimal earned, decimal used, decimal available) AccrualBalance(SeedCompany pCompany, SeedAccrual pAccrual, int pEmployeeSeq, DateTime pDate)
        {
            DateTime dYear = new DateTime(pDate.Year, 1, 1);
            int nPeriods = 0;
            var (dStart, dEnd) = pCompany.payPeriod.PeriodOf(dYear);
            if (dStart < dYear)
                (dStart, dEnd) = pCompany.payPeriod.PeriodOf(dEnd.AddDays(1));
            for (; dEnd < pDate.Date; (dStart, dEnd) = pCompany.payPeriod.PeriodOf(dEnd.AddDays(1)))
                nPeriods++;
            decimal nEarned = Math.Round(nPeriods * pAccrual.hoursPerPeriod, 2);
            decimal nUsed = TimeOffRequests.Where(r => r.ClientID == pCompany.clientId && r.EmployeeSeq == pEmployeeSeq && r.PayCode == pAccrual.payCode
                                                    && r.Status == (int)ScheduleRequestStatus.APPROVED && r.StartDate.Year == pDate.Year)
                                           .Sum(r => r.Hours);
            return (pAccrual.carryHours, nEarned, nUsed, pAccrual.carryHours + nEarned - nUsed);
        }

        public TimeOffRecord AddTimeOff(TimeOffRecord pRequest)
        {
            pRequest.Seq = ++_requestSeq;
            TimeOffRequests.Add(pRequest);
            return pRequest;
        }

        #endregion
    }
}
