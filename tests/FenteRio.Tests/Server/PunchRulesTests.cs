/*
 * Checks the server's rules for punching in and out, group transfers, unknown badges, the
 * punch-out questionnaire and missed punches against an in-process server. Punch builds
 * PostPunches calls with the settings in the query string and the per-call values as a JSON array
 * body. Tests set up earlier punches with it and then compare the _errorCode of later ones, or
 * read the server's State directly for stored punches and timesheets. The clock is pinned at Today
 * so date-based rules give the same answer on every run.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenteRio.Tests.Server
{
    /// <summary>The rules the punch, transfer and punch-out questionnaire pages rest on.</summary>
    public class PunchRulesTests
    {
        private const string Api = "/farm1/api/7001/";
        /// <summary>
        /// Fixed server time for all tests here, set by StartAsync before any call.
        /// </summary>
        private static readonly DateTime Today = new DateTime(2026, 12, 16, 10, 0, 0);

        /// <summary>
        /// Reads the server's error code from an answer; the cast needs the _errorCode field to be
        /// present.
        /// </summary>
        private static int Code(JToken pAnswer) => (int)pAnswer["_errorCode"];

        private static async Task<ServerFixture> StartAsync()
        {
            ServerFixture s = await ServerFixture.StartAsync();
            // Replaces the server clock before any session is opened.
            s.State.Now = () => Today;
            return s;
        }

        /// <summary>A punch as ServerAccess.PostPunches sends it: settings in the query, the per-call values as a JSON array of name=value.</summary>
        private static Task<JToken> Punch(ServerFixture s, Guid pToken, string pType, string pDate, string pGroups, string pBody = "", string pGps = "40.7128,-74.0060")
        {
            // Concatenating the bool gives True or False, so only GT punches are sent as
            // transfers; the given groups are followed by 18 empty comma-separated entries.
            string cQuery = "?EmployeeSeqs=&AdditionalIdNumbers=&IsTransfer=" + (pType == "GT") + "&PunchType=" + pType + "&Groups=" + pGroups + new string(',', 18)
                            + "&PunchDate=" + Uri.EscapeDataString(pDate + " -5") + "&GPS=" + pGps + "&MealLockoutEnabled=&EmployeeKeyType=0";
            // pBody defaults to empty, so punches that need no per-call values send no array at
            // all.
            return s.PostAsync(Api + "Punch/PostPunches" + cQuery, pBody, pToken);
        }

        [Fact]
        public async Task WithMealLockoutAPunchInBeforeTheMealMinutesArePastIsRefused()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devM1");
            // The per-call values that switch meal lockout on for a punch-in.
            string cMeal = "[\"EmployeeSeqs=\",\"AdditionalIdNumbers=\",\"MealLockoutEnabled=True\",\"TransferNotes=\"]";
            await Punch(s, uToken, "I", "12/15/2026 08:00:00", "HQ,PROD");
            // The punch-out at 12:00 starts the meal that the lockout is measured from.
            await Punch(s, uToken, "O", "12/15/2026 12:00:00", "HQ,PROD");

            // 20 minutes after the punch-out is refused and 30 minutes is accepted, so the lockout
            // lies above 20 and at most 30 minutes.
            JToken oSoon = await Punch(s, uToken, "I", "12/15/2026 12:20:00", "HQ,PROD", cMeal);
            JToken oLater = await Punch(s, uToken, "I", "12/15/2026 12:30:00", "HQ,PROD", cMeal);
            Assert.Equal((int)ErrorCodes.MEAL_LOCKOUT, Code(oSoon));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oLater));
        }

        [Fact]
        public async Task ATransferToADepartmentTheLocationIsNotLinkedWithIsRefused()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devG1");
            await Punch(s, uToken, "I", "12/15/2026 08:00:00", "HQ,PROD");

            // The warehouse (punched from there) is linked with production only.
            JToken oUnlinked = await Punch(s, uToken, "GT", "12/15/2026 10:00:00", "WH,SUP", "", "40.7306,-73.9352");
            // With the default GPS and HQ as location, the same SUP department is accepted.
            JToken oLinked = await Punch(s, uToken, "GT", "12/15/2026 10:05:00", "HQ,SUP");
            Assert.Equal((int)ErrorCodes.INVALID_GROUPNUMBER, Code(oUnlinked));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oLinked));
        }

        [Fact]
        public async Task OnlyASupervisorMayPunchABadgeTheCompanyDoesNotKnow()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devB1");
            Guid uSupervisor = await s.SessionAsync("devB1S", "msmith", "Super2026!");
            // Badge 7777 is sent as an additional ID number, which the company does not know.
            string cBadge = "[\"EmployeeSeqs=\",\"AdditionalIdNumbers=7777\",\"MealLockoutEnabled=\",\"TransferNotes=\"]";

            JToken oByEmployee = await Punch(s, uEmployee, "I", "12/16/2026 07:50:00", "HQ,PROD", cBadge);
            JToken oBySupervisor = await Punch(s, uSupervisor, "I", "12/16/2026 07:50:00", "HQ,PROD", cBadge);
            // The employee's punch with the unknown badge is refused as an invalid employee.
            Assert.Equal((int)ErrorCodes.INVALID_EMPLOYEE, Code(oByEmployee));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oBySupervisor));
            // Exactly one punch is stored, the supervisor's, and it keeps the unknown badge
            // number.
            Assert.Equal("7777", s.State.Punches.Single().UnknownBadge);
        }

        [Fact]
        public async Task QuestionnaireAnswersMustFollowTheTreeAndANoToAnEmailQuestionTellsTheSupervisor()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devQ1");
            JToken oQuestions = await s.GetAsync(Api + "Punch/GetSubmitRuleQuestions", uToken);
            // The first question's seq is read from the server instead of being fixed in the test.
            int nFirst = (int)oQuestions["DataList"][0]["iSeq"];

            // No to the first question leads to question 2; question 3 can't follow it directly.
            JToken oSkipped = await s.PostAsync(Api + "Answer/PostAnswers", "[{\"iSeq\":" + nFirst + ",\"iAnswer\":1},{\"iSeq\":2,\"iAnswer\":2}]", uToken);
            // Answer 2 to the first question leads on to question 2, so this chain follows the
            // tree.
            JToken oFollowed = await s.PostAsync(Api + "Answer/PostAnswers", "[{\"iSeq\":" + nFirst + ",\"iAnswer\":2},{\"iSeq\":2,\"iAnswer\":2}]", uToken);
            Guid uSupervisor = await s.SessionAsync("devQ1S", "msmith", "Super2026!");
            JToken oInbox = await s.GetAsync(Api + "MobileMessage/GetPrivateMessages", uSupervisor);

            Assert.Equal((int)ErrorCodes.INCORRECT_DATA, Code(oSkipped));
            // The accepted post answers with Data 1.
            Assert.Equal(1, (int)oFollowed["Data"]);
            // A message naming the employee reaches the supervisor's private messages.
            Assert.Contains(oInbox["DataList"], m => ((string)m["cMessage"]).Contains("John Doe"));
        }

        [Fact]
        public async Task AMissedPunchCountsInTheTimesheetButNotOnceTheTimesheetIsApproved()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devU1");
            await Punch(s, uEmployee, "I", "12/14/2026 08:00:00", "HQ,PROD");
            // Builds one missed punch for employee 101 at the given time with pay code 1.
            string Missed(string pTime) => "[{\"EmpSeq\":101,\"UnconfirmedPunchDate\":\"" + pTime + "\",\"PayCode\":1}]";

            // Completes the 08:00 punch-in with a missed punch-out at 16:00.
            JToken oAdded = await s.PostAsync(Api + "TimesheetDetail/InsertUnconfirmedPunch?siteCode=NMD0", Missed("2026-12-14T16:00:00"), uEmployee);
            JToken oDetail = await s.GetAsync(Api + "TimesheetDetail/GetTimesheetDetail?AccessSeq=1&EmployeeSeq=101&PayPeriod=1", uEmployee);
            Guid uSupervisor = await s.SessionAsync("devU1S", "msmith", "Super2026!");
            // The timesheet's seq is read from the server state, since the earlier calls created
            // it.
            int nSheet = s.State.Timesheets.Single(t => t.EmployeeSeq == 101).Seq;
            await s.GetAsync(Api + "Timesheet/ApproveTimesheets?TimesheetSeqs=" + nSheet + "&AccessSeq=2&UserSeq=11&Username=msmith&ApproveComment=", uSupervisor);
            JToken oAfterApproval = await s.PostAsync(Api + "TimesheetDetail/InsertUnconfirmedPunch?siteCode=NMD0", Missed("2026-12-15T16:00:00"), uEmployee);

            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oAdded));
            // 08:00 to the missed 16:00 counts as 8.0 work hours in the timesheet.
            Assert.Equal(8.0m, (decimal)oDetail["DataList"].Single()["nWorkHours"]);
            // After approval a new missed punch is refused.
            Assert.Equal((int)ErrorCodes.APPROVE_TIMESHEET, Code(oAfterApproval));
            // No punch in the state is left marked unconfirmed, so the refused insert stored
            // nothing.
            Assert.DoesNotContain(s.State.Punches, p => p.Unconfirmed);
        }
    }
}
