// Part of the stand-in for the vendor's web services: what the employee dashboard reads for its
// progress bars (today's scheduled hours, the shift's meal limits, the pay policy's weekly
// overtime limit), from the seed's weekly schedules, shifts and the company's overtime hours.
using System;
using System.Collections.Generic;
using System.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public partial class SeedCompany
    {
        /// <summary>Shift settings by shift number (meal limits: hours worked before the 1st..4th meal is due).</summary>
        public List<SeedShift> shifts { get; set; } = new List<SeedShift>();
    }

    public class SeedShift
    {
        public decimal shiftNumber { get; set; }
        public string description { get; set; }
        public List<decimal> mealAfterHours { get; set; } = new List<decimal>();
        public decimal dailyMaxHours { get; set; }
    }

    public partial class Routes
    {
        private void AddDashboardRoutes()
        {
            Add("ESSMobile/GetESSSchedule", c => WithSession(c, Interfaces.SCHEDULE, false, s => EssSchedule(c, s)));
            Add("ESSMobile/GetShiftByShiftNum", c => WithSession(c, Interfaces.SCHEDULE, true, s => ShiftByNumber(c, s)));
            Add("api/PayPolicy/GetPolicyOvertimeList", c => WithJwt(c, s => Envelope(PolicyOvertime(c, s))), true);
        }

        /// <summary>
        /// ESSMobile/GetESSSchedule (EmpSeq, StartDate, EndDate): today's scheduled hours of the
        /// employee (its own, or a supervisor's team member), 0 when no shift falls today within the dates.
        /// </summary>
        private object EssSchedule(Call pCall, Session pSession)
        {
            int nAsked = pCall.GetInt(0, "EmpSeq");
            int nEmployee = nAsked > 0 && TeamOf(pSession).Any(e => e.employeeSeq == nAsked) ? nAsked : pSession.User.employeeSeq;
            DateTime dToday = _state.Now().Date;
            DateTime dFrom = pCall.GetDate("StartDate") ?? dToday;
            DateTime dTo = pCall.GetDate("EndDate") ?? dToday;
            var lToday = dToday >= dFrom.Date && dToday <= dTo.Date
                ? _state.ShiftsOf(pSession.Company, nEmployee, dToday, dToday)
                : new List<(DateTime start, DateTime end, int groupValueSeq)>();
            SeedEmployee oEmployee = pSession.Company.FindEmployee(nEmployee);
            return Wire.Data(new JObject
            {
                ["iEmployeeSeq"] = nEmployee,
                ["cEmployeeID"] = oEmployee?.id,
                ["dWorkDate"] = dToday,
                ["nPayCode"] = 1,
                ["cExpCode"] = "1",
                ["nScheduleHours"] = Math.Round((decimal)lToday.Sum(x => (x.end - x.start).TotalHours), 2)
            }, Interfaces.SCHEDULE);
        }

        /// <summary>ESSMobile/GetShiftByShiftNum (shiftNum): the seed shift of that number; none, an empty list.</summary>
        private object ShiftByNumber(Call pCall, Session pSession)
        {
            decimal nShift = decimal.TryParse(pCall.Get("shiftNum"), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal n) ? n : -1;
            return Wire.List(pSession.Company.shifts.Where(x => x.shiftNumber == nShift).Select(x => new JObject
            {
                ["NSHIFTNUM"] = x.shiftNumber,
                ["MSHIFTINFO"] = x.description,
                ["NDAILYMAXHRS"] = x.dailyMaxHours,
                ["NLUCH1HR"] = x.mealAfterHours.Count > 0 ? x.mealAfterHours[0] : (decimal?)null,
                ["NLUCH2HR"] = x.mealAfterHours.Count > 1 ? x.mealAfterHours[1] : (decimal?)null,
                ["NLUCH3HR"] = x.mealAfterHours.Count > 2 ? x.mealAfterHours[2] : (decimal?)null,
                ["NLUCH4HR"] = x.mealAfterHours.Count > 3 ? x.mealAfterHours[3] : (decimal?)null
            }).ToList(), Interfaces.SCHEDULE);
        }

        /// <summary>
        /// api/PayPolicy/GetPolicyOvertimeList/{policy}: a pay policy the company's employees carry
        /// applies weekly overtime above the company's overtimeWeeklyHours; an unknown policy, no rows.
        /// </summary>
        private IEnumerable<JToken> PolicyOvertime(Call pCall, Session pSession)
        {
            int nPolicy = pCall.Tail.Count > 0 && int.TryParse(pCall.Tail[0], out int n) ? n : -1;
            if (!pSession.Company.employees.Any(e => e.payPolicy == nPolicy))
                return new JToken[0];
            decimal nWeekly = pSession.Company.overtimeWeeklyHours;
            return new[] { (JToken)new JObject { ["nPayPolicy"] = nPolicy, ["nAppWkOt"] = nWeekly > 0 ? 1 : 0, ["nMaxWkReg"] = nWeekly } };
        }
    }
}
