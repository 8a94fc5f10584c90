using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenteRio.Tests.Server
{
    public class DashboardRulesTests
    {
        private const string Api = "/farm1/api/7001/";

        [Fact]
        public async Task TheDashboardGetsTodaysScheduledHoursOfItsTeamTheShiftByNumberAndTheWeeklyOvertimeLimitOfKnownPolicies()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            s.State.Now = () => new DateTime(2026, 12, 14, 10, 0, 0); // a Monday
            Guid uJdoe = await s.SessionAsync("devD1");
            Guid uSmith = await s.SessionAsync("devD2", "msmith", "Super2026!");
            const string Week = "&StartDate=12%2F13%2F2026%2000%3A00%3A00&EndDate=12%2F19%2F2026%2000%3A00%3A00";

            // jdoe works 08:00-16:30 on Mondays; a week without today gives none; E103 (off on
            // Mondays) is not jdoe's team, so jdoe gets his own; his supervisor gets E103's.
            JToken oOwn = await s.GetAsync(Api + "ESSMobile/GetESSSchedule?LocationSeq=125738&EmpSeq=101" + Week, uJdoe);
            JToken oOtherWeek = await s.GetAsync(Api + "ESSMobile/GetESSSchedule?EmpSeq=101&StartDate=12%2F20%2F2026&EndDate=12%2F26%2F2026", uJdoe);
            JToken oNotTeam = await s.GetAsync(Api + "ESSMobile/GetESSSchedule?EmpSeq=103" + Week, uJdoe);
            JToken oTeam = await s.GetAsync(Api + "ESSMobile/GetESSSchedule?EmpSeq=103" + Week, uSmith);
            Assert.Equal(8.5m, (decimal)oOwn["Data"]["nScheduleHours"]);
            Assert.Equal(0m, (decimal)oOtherWeek["Data"]["nScheduleHours"]);
            Assert.Equal(101, (int)oNotTeam["Data"]["iEmployeeSeq"]);
            Assert.Equal(0m, (decimal)oTeam["Data"]["nScheduleHours"]);

            // A seed shift by its number (meal limits), none for an unknown number.
            JToken oShift = await s.GetAsync(Api + "ESSMobile/GetShiftByShiftNum?Token=x&shiftNum=1", uJdoe);
            JToken oNoShift = await s.GetAsync(Api + "ESSMobile/GetShiftByShiftNum?Token=x&shiftNum=0", uJdoe);
            Assert.Equal(5m, (decimal)oShift["DataList"].Single()["NLUCH1HR"]);
            Assert.Empty(oNoShift["DataList"]);

            // A policy the employees carry: weekly overtime above the company's 40 hours; an unknown one, no rows.
            JToken oPolicy = await s.GetAsync(Api + "api/PayPolicy/GetPolicyOvertimeList/1", uJdoe);
            JToken oUnknown = await s.GetAsync(Api + "api/PayPolicy/GetPolicyOvertimeList/9", uJdoe);
            Assert.Equal(1, (int)oPolicy["data"].Single()["nAppWkOt"]);
            Assert.Equal(40m, (decimal)oPolicy["data"].Single()["nMaxWkReg"]);
            Assert.Empty(oUnknown["data"]);
        }
    }
}
