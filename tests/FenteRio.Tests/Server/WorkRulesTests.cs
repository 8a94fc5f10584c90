/*
 * Work rules behind timesheets, time off, accruals, points and paychecks are checked over HTTP
 * against a ServerFixture whose clock is pinned to the fixed Today value. Helpers build the punch,
 * time-off request and decision calls. Each test opens a session as the employee and, where a rule
 * needs it, as the supervisors msmith or pwhite. Tests compare error codes and JSON fields in the
 * answers. In places they also read the fixture's State lists (Punches, Timesheets,
 * TimeOffRequests) to confirm what the server stored or changed. Every request targets employee
 * 101.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenteRio.Tests.Server
{
    /// <summary>The rules the timesheet, time-off, accrual, point and paycheck pages rest on.</summary>
    public class WorkRulesTests
    {
        /// <summary>
        /// Route prefix shared by every call here; it uses the same tenant and number segments as
        /// the signed-in call tests.
        /// </summary>
        private const string Api = "/farm1/api/7001/";
        /// <summary>
        /// Fixed moment that tests counting ended pay periods or expired points depend on, so their
        /// results do not change with the day the tests run.
        /// </summary>
        private static readonly DateTime Today = new DateTime(2026, 12, 16, 10, 0, 0);

        private static int Code(JToken pAnswer) => (int)pAnswer["_errorCode"];

        /// <summary>
        /// Starts a fixture and replaces its clock before any session is opened, so every call in
        /// the test sees Today.
        /// </summary>
        private static async Task<ServerFixture> StartAsync()
        {
            ServerFixture s = await ServerFixture.StartAsync();
            s.State.Now = () => Today;
            return s;
        }

        /// <summary>
        /// Builds the same query as the signed-in call tests' punch builder, always with the HQ
        /// coordinates so no punch here is refused for location. The body is empty.
        /// </summary>
        private static Task<JToken> Punch(ServerFixture s, Guid pToken, string pType, string pDate)
        {
            string cQuery = "?EmployeeSeqs=&AdditionalIdNumbers=&IsTransfer=False&PunchType=" + pType + "&Groups=HQ,PROD" + new string(',', 18)
                            + "&PunchDate=" + Uri.EscapeDataString(pDate + " -5") + "&GPS=40.7128,-74.0060&EmployeeKeyType=0";
            return s.PostAsync(Api + "Punch/PostPunches" + cQuery, "", pToken);
        }

        /// <summary>A TimeOffRequest posted as ServerAccess.AddTimeOffRequest sends it (query AccessSeq, EmployeeSeq; the object as JSON).</summary>
        private static async Task<int> RequestTimeOff(ServerFixture s, Guid pToken, int pPayCode, string pDate, int pHours)
        {
            // The JSON carries only the work date at midnight, the pay code, the hours and a
            // comment; the hours are whole numbers here.
            string cBody = "{\"dWorkDate\":\"" + pDate + "T00:00:00\",\"nPayCode\":" + pPayCode + ",\"nHoursRequested\":" + pHours + ",\"cEmployeeComment\":\"family\"}";
            JToken oAnswer = await s.PostAsync(Api + "TimeOff/AddTimeOffRequest?AccessSeq=1&EmployeeSeq=101", cBody, pToken);
            // Data in the answer is the new request's sequence number, which Decide and the undo
            // call send as ScheduleSeqs.
            return (int)oAnswer["Data"];
        }

        /// <summary>
        /// Sends an approve or decline at a given approval level. AccessSeq=2 with UserSeq=11 is
        /// the pair these tests use for supervisor-side calls, while employee calls use
        /// AccessSeq=1.
        /// </summary>
        private static Task<JToken> Decide(ServerFixture s, Guid pToken, int pSeq, ScheduleRequestStatus pStatus, int pLevel)
        {
            return s.GetAsync(Api + "TimeOff/SaveTimeOffRequests?ScheduleSeqs=" + pSeq + "&AccessSeq=2&UserSeq=11&Status=" + (int)pStatus
                              + "&Comment=ok&ApprvLvl=" + pLevel + "&isSaveCommentOnly=False", pToken);
        }

        [Fact]
        public async Task TimesheetHoursAreTheTimeBetweenAStoredPunchInAndItsPunchOut()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devT1");
            await Punch(s, uToken, "I", "12/14/2026 08:00:00");
            await Punch(s, uToken, "O", "12/14/2026 16:30:00");

            // 08:00 to 16:30 gives 8.5 hours, and the single row is dated on the punch day with no
            // time part.
            JToken oDetail = await s.GetAsync(Api + "TimesheetDetail/GetTimesheetDetail?AccessSeq=1&EmployeeSeq=101&PayPeriod=CURRENT&LastPunchDate=", uToken);
            JToken oRow = oDetail["DataList"].Single();
            Assert.Equal(8.5m, (decimal)oRow["nWorkHours"]);
            Assert.Equal(new DateTime(2026, 12, 14), (DateTime)oRow["dWorkDate"]);
        }

        [Fact]
        public async Task WeeklyHoursAboveTheLimitAreOvertimeInTheManagersSummary()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devT2");
            // Monday to Thursday of the week before, 11 hours a day: 44 hours, 4 of them overtime.
            for (int nDay = 7; nDay <= 10; nDay++)
            {
                // 07:45 to 18:45 is 11 hours, so four such days give 44 hours.
                await Punch(s, uEmployee, "I", "12/" + nDay.ToString("00") + "/2026 07:45:00");
                await Punch(s, uEmployee, "O", "12/" + nDay.ToString("00") + "/2026 18:45:00");
            }
            Guid uManager = await s.SessionAsync("devT2M", "msmith", "Super2026!");

            // The manager's session reads the summary. The assertions expect 40 regular hours in
            // nWorkHours, with the 4 extra hours reported separately as overtime.
            JToken oSummary = await s.GetAsync(Api + "TimesheetSummary/GetTimesheetSummary?AccessSeq=2&UserSeq=11&PayPeriod=1&PayCycleDescription=&GroupFilter=&EmployeeSeq=0&GroupNumber=0", uManager);
            JToken oJohn = oSummary["DataList"].Single(r => (int)r["iEmployeeSeq"] == 101);
            Assert.Equal(40.0, (double)oJohn["nWorkHours"]);
            Assert.Equal(4.0, (double)oJohn["nOTHours"]);
        }

        [Fact]
        public async Task OnlyTheEmployeesSupervisorApprovesATimesheetAndCanTakeItBack()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devT3");
            JToken oDetail = await s.GetAsync(Api + "TimesheetDetail/GetTimesheetDetail?AccessSeq=1&EmployeeSeq=101&PayPeriod=1", uEmployee);
            // Exactly one timesheet for employee 101 must exist in the server state after the
            // detail request; its Seq names it in the approve and reject calls.
            int nSheet = s.State.Timesheets.Single(t => t.EmployeeSeq == 101).Seq;
            Guid uManager = await s.SessionAsync("devT3M", "msmith", "Super2026!");

            // The employee's own token with AccessSeq=1 is expected to get INVALID_ACCESS, even on
            // his own timesheet.
            JToken oByEmployee = await s.GetAsync(Api + "Timesheet/ApproveTimesheets?TimesheetSeqs=" + nSheet + "&AccessSeq=1&UserSeq=0&Username=jdoe&ApproveComment=", uEmployee);
            JToken oBySupervisor = await s.GetAsync(Api + "Timesheet/ApproveTimesheets?TimesheetSeqs=" + nSheet + "&AccessSeq=2&UserSeq=11&Username=msmith&ApproveComment=ok", uManager);
            // Approval is read from state before the reject call, because that call is what clears
            // it afterwards.
            bool lApproved = s.State.Timesheets.Single(t => t.Seq == nSheet).Approved;
            // RejectTimesheets with only the timesheet seq is enough to take the approval back.
            JToken oUndo = await s.GetAsync(Api + "Timesheet/RejectTimesheets?TimesheetSeqs=" + nSheet, uManager);

            Assert.Equal((int)ErrorCodes.INVALID_ACCESS, Code(oByEmployee));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oBySupervisor));
            Assert.True(lApproved);
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oUndo));
            Assert.False(s.State.Timesheets.Single(t => t.Seq == nSheet).Approved);
        }

        [Fact]
        public async Task ATimeOffRequestWithAPayCodeThatIsNotTimeOffIsRefused()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devR1");
            // Pay code 0 is expected to be refused as not a time-off code.
            string cBody = "{\"dWorkDate\":\"2026-12-28T00:00:00\",\"nPayCode\":0,\"nHoursRequested\":8}";

            JToken oAnswer = await s.PostAsync(Api + "TimeOff/AddTimeOffRequest?AccessSeq=1&EmployeeSeq=101", cBody, uToken);
            Assert.Equal((int)ErrorCodes.INCORRECT_DATA, Code(oAnswer));
            // A refused request leaves no stored request behind.
            Assert.Empty(s.State.TimeOffRequests);
        }

        [Fact]
        public async Task AMultiLevelRequestIsApprovedByEachSupervisorUpTheChainInTurn()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devR2");
            int nSeq = await RequestTimeOff(s, uEmployee, 10, "2026-12-28", 8); // Vacation: two levels
            Guid uSupervisor = await s.SessionAsync("devR2S", "msmith", "Super2026!");
            Guid uManager = await s.SessionAsync("devR2M", "pwhite", "Manage2026!");

            // The level-2 manager deciding first is refused, because level 1 has not yet approved.
            JToken oTooEarly = await Decide(s, uManager, nSeq, ScheduleRequestStatus.APPROVED, 2);
            await Decide(s, uSupervisor, nSeq, ScheduleRequestStatus.APPROVED, 1);
            JToken oAfterFirst = await s.GetAsync(Api + "TimeOff/GetTimeOffRequests?iEmployeeSeq=101&WithFMLA=False", uEmployee);
            await Decide(s, uManager, nSeq, ScheduleRequestStatus.APPROVED, 2);
            JToken oAfterSecond = await s.GetAsync(Api + "TimeOff/GetTimeOffRequests?iEmployeeSeq=101&WithFMLA=False", uEmployee);

            Assert.Equal((int)ErrorCodes.INVALID_ACCESS, Code(oTooEarly));
            // After only the first level the request stays PENDING, while iApprovalLevel moves to
            // the value 100 that the test expects.
            Assert.Equal((int)ScheduleRequestStatus.PENDING, (int)oAfterFirst["DataList"].Single()["iStatus"]);
            Assert.Equal(100, (int)oAfterFirst["DataList"].Single()["iApprovalLevel"]);
            Assert.Equal((int)ScheduleRequestStatus.APPROVED, (int)oAfterSecond["DataList"].Single()["iStatus"]);
        }

        [Fact]
        public async Task UndoPutsADeclinedRequestBackToPending()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devR3");
            int nSeq = await RequestTimeOff(s, uEmployee, 11, "2026-12-29", 8);
            Guid uSupervisor = await s.SessionAsync("devR3S", "msmith", "Super2026!");

            await Decide(s, uSupervisor, nSeq, ScheduleRequestStatus.DECLINED, 1);
            // Status is read before the undo so the test can show both the DECLINED state and the
            // return to PENDING.
            int nDeclined = s.State.TimeOffRequests.Single().Status;
            // The undo call carries the supervisor's identity and level 1, along with the status
            // value the test sends.
            JToken oUndo = await s.GetAsync(Api + "TimeOff/UndoMultiLevelTimeOffRequests?ScheduleSeqs=" + nSeq + "&AccessSeq=2&UserSeq=11&Status=-1002&ApprvLvl=1", uSupervisor);

            Assert.Equal((int)ScheduleRequestStatus.DECLINED, nDeclined);
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oUndo));
            Assert.Equal((int)ScheduleRequestStatus.PENDING, s.State.TimeOffRequests.Single().Status);
        }

        [Fact]
        public async Task AnApprovedRequestLowersTheAccrualBalanceByItsHours()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devA1");
            string cSummary = Api + "Accrual/GetAccrualSummary?iEmployeeSeq=101&iAccessSeq=1&isNotIncludeForecast=True";
            // Local function that picks the available hours of the pay code 11 row; Single fails
            // the test if that row is missing or repeated.
            decimal Sick(JToken pAnswer) => (decimal)pAnswer["DataList"].Single(a => (int)a["nPayCode"] == 11)["nAvailableHours"];

            decimal nBefore = Sick(await s.GetAsync(cSummary, uEmployee));
            int nSeq = await RequestTimeOff(s, uEmployee, 11, "2026-12-17", 8); // Sick: one level
            decimal nPending = Sick(await s.GetAsync(cSummary, uEmployee));
            Guid uSupervisor = await s.SessionAsync("devA1S", "msmith", "Super2026!");
            await Decide(s, uSupervisor, nSeq, ScheduleRequestStatus.APPROVED, 1);
            decimal nAfter = Sick(await s.GetAsync(cSummary, uEmployee));

            // 24 pay periods of 2026 have ended by December 16: 24 x 1.54 hours earned.
            Assert.Equal(36.96m, nBefore);
            // A pending request does not reserve hours. The balance drops only on approval, to
            // 36.96 - 8 = 28.96.
            Assert.Equal(nBefore, nPending);
            Assert.Equal(nBefore - 8, nAfter);
        }

        [Fact]
        public async Task PointsOlderThanTheExpiryNoLongerCountInTheBalance()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devP1");

            JToken oSummary = await s.GetAsync(Api + "Point/GetPointSummary?iEmployeeSeq=101", uToken);
            // Of the seeded ABSENT points, only those not expired by Today count, which leaves a
            // balance of 1.0.
            Assert.Equal(1.0m, (decimal)oSummary["DataList"].Single(p => (string)p["cPointRule"] == "ABSENT")["nBalance"]);
        }

        [Fact]
        public async Task PaycheckNetPayIsGrossFromHoursAndRateLessTaxesAndDeductions()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devC1");

            JToken oCheck = await s.GetAsync(Api + "Paycheck/GetYTDPaycheckDetails?PaycheckSeq=5001", uToken);
            // A second paycheck seq is fetched with the same token.
            JToken oOther = await s.GetAsync(Api + "Paycheck/GetYTDPaycheckDetails?PaycheckSeq=5003", uToken);

            // 80 h x 21.50 + 2 h x 21.50 x 1.5 = 1784.50; taxes 12% + 6.2% + 1.45%, health plan 45.00.
            Assert.Equal(1784.50m, (decimal)oCheck["Data"]["nGrossPay"]);
            // Rounded to cents, the taxes are 214.14, 110.64 (from 110.639) and 25.88 (from
            // 25.87525), so net pay is 1784.50 - 350.66 - 45.00 = 1388.84.
            Assert.Equal(1784.50m - 214.14m - 110.64m - 25.88m - 45.00m, (decimal)oCheck["Data"]["nAmount"]);
            // Paycheck 5003 answers INCORRECT_DATA for this session, so not every paycheck seq can
            // be read here.
            Assert.Equal((int)ErrorCodes.INCORRECT_DATA, Code(oOther));
        }
    
        [Fact]
        public async Task OnlyTheSupervisorEditsATimesheetRowAndTheHoursFollowTheEdit()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devT4");
            await Punch(s, uEmployee, "I", "12/14/2026 08:00:00");
            await Punch(s, uEmployee, "O", "12/14/2026 16:30:00");
            // The first stored punch's Seq names the row to edit; the edit moves the in-time half
            // an hour earlier.
            int nRow = s.State.Punches.First().Seq;
            string cRow = "{\"iTimeSeq\":" + nRow + ",\"iEmployeeSeq\":101,\"dIn\":\"2026-12-14T07:30:00\",\"dOut\":\"2026-12-14T16:30:00\"}";
            Guid uSupervisor = await s.SessionAsync("devT4S", "msmith", "Super2026!");

            JToken oByEmployee = await s.PostAsync(Api + "Timesheet/SaveTimesheetDetail?AccessSeq=1&UserSeq=0&EmployeeSeq=101", cRow, uEmployee);
            JToken oBySupervisor = await s.PostAsync(Api + "Timesheet/SaveTimesheetDetail?AccessSeq=2&UserSeq=11&EmployeeSeq=101", cRow, uSupervisor);
            JToken oDetail = await s.GetAsync(Api + "TimesheetDetail/GetTimesheetDetail?AccessSeq=1&EmployeeSeq=101&PayPeriod=1", uEmployee);

            Assert.Equal((int)ErrorCodes.INVALID_ACCESS, Code(oByEmployee));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oBySupervisor));
            // 07:30 to 16:30 gives 9.0 hours, so the supervisor's edit replaced the 8.5 hours that
            // came from the punches.
            Assert.Equal(9.0m, (decimal)oDetail["DataList"].Single()["nWorkHours"]);
        }
    
        [Fact]
        public async Task TheSupervisorApprovesADayOfTheTimesheetAndTheUndoTakesItBack()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devT5");
            await Punch(s, uEmployee, "I", "12/14/2026 08:00:00");
            await Punch(s, uEmployee, "O", "12/14/2026 16:30:00");
            string cDetail = Api + "TimesheetDetail/GetTimesheetDetail?AccessSeq=1&EmployeeSeq=101&PayPeriod=CURRENT";
            JToken oRow = (await s.GetAsync(cDetail, uEmployee))["DataList"].Single();
            // The approve URL takes the timesheet and time row seqs from the employee's own detail
            // row.
            string cApprove = Api + "Timesheet/DailyApproveSubmitTimesheets?TimesheetSeq=" + oRow["iTimesheetSeq"] + "&TimeSeqs=" + oRow["iTimeSeq"]
                              + "&AccessSeq=2&Seq=11&Username=msmith&IsUser=True&ApproveComment=&MultiTimesheetSeqs=";
            Guid uSupervisor = await s.SessionAsync("devT5S", "msmith", "Super2026!");

            // Both calls send the identical URL, which names msmith; only the token differs. The
            // refusal therefore comes from the session, not from the identity fields in the query.
            JToken oByEmployee = await s.GetAsync(cApprove, uEmployee);
            JToken oBySupervisor = await s.GetAsync(cApprove, uSupervisor);
            // Approval is read back through the detail call, where it shows as lApprovalStatus on
            // the row.
            bool lApproved = (bool)(await s.GetAsync(cDetail, uEmployee))["DataList"].Single()["lApprovalStatus"];
            // RejectTimesheets on the whole timesheet is what clears the day's approval here.
            await s.GetAsync(Api + "Timesheet/RejectTimesheets?TimesheetSeqs=" + oRow["iTimesheetSeq"] + "&AccessSeq=2&UserSeq=11&Username=msmith&RejectComment=", uSupervisor);

            Assert.Equal((int)ErrorCodes.INVALID_ACCESS, Code(oByEmployee));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oBySupervisor));
            Assert.True(lApproved);
            Assert.False((bool)(await s.GetAsync(cDetail, uEmployee))["DataList"].Single()["lApprovalStatus"]);
        }
    }
}
