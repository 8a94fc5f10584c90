/*
 * Drives the in-process server over HTTP and checks the business rules behind open shift pickup,
 * expenses, leave cases, profiles, emergency contacts, the directory, the news feed, pay stubs,
 * benefits, W-2 options, notifications and time-off templates. Every test starts its own
 * ServerFixture through StartAsync, which fixes the server clock at Today (one test moves it
 * later), and opens sessions through the fixture's registration and sign-in. Farm API paths are
 * called with the AuthToken header, while HR and gateway paths go through Hr, which sends the
 * session's JWT as a bearer token. Results are judged by _errorCode, HTTP status or JSON fields.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenteRio.Tests.Server
{
    /// <summary>The rules the open shift, expense, leave case, profile, emergency contact and directory pages rest on.</summary>
    public class MoreRulesTests
    {
        private const string Api = "/farm1/api/7001/";
        /// <summary>
        /// Fixed server time, so schedule, feed and pay-period rules give the same answer on every
        /// run.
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
            // The clock is replaced before any session opens, so every later call sees Today as
            // the current time.
            s.State.Now = () => Today;
            return s;
        }

        /// <summary>An HR call as GetHCMJsonData / PostHCMJsonData send it: the session's JWT as bearer.</summary>
        private static async Task<(int status, JToken body)> Hr(ServerFixture s, Guid pToken, string pPath, string pJson = null)
        {
            // Looks the session up by its AuthToken in the server state; the HR paths authenticate
            // with this JWT, not the AuthToken.
            string cJwt = s.State.Sessions[pToken].Jwt;
            // A null pJson means GET; any other value, even an empty string, means POST, which is
            // how the like endpoint is called with no body.
            HttpRequestMessage oRequest = new HttpRequestMessage(pJson == null ? HttpMethod.Get : HttpMethod.Post, s.BaseUri + pPath);
            oRequest.Headers.Authorization = new AuthenticationHeaderValue("Bearer", cJwt);
            if (pJson != null)
                oRequest.Content = new StringContent(pJson, Encoding.UTF8, "application/json");
            HttpResponseMessage oResponse = await s.Client.SendAsync(oRequest);
            string cText = await oResponse.Content.ReadAsStringAsync();
            // Only JSON-looking text is parsed; other bodies, such as the empty ones of 404 or 409
            // answers, give a null body so tests can check the status alone.
            return ((int)oResponse.StatusCode, cText.StartsWith("{") || cText.StartsWith("[") ? JToken.Parse(cText) : null);
        }

        [Fact]
        public async Task AnOpenShiftIsPickedUpOnlyWhenFreeAndNotOverlappingAndThenJoinsTheSchedule()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devO1");

            // 9002 is Tuesday 12:00-20:00, while jdoe works Tuesdays 08:00-16:30; 9001 is a free Saturday.
            JToken oOverlap = await s.GetAsync(Api + "Schedule/SubmitOpenSchedulePickupRequest?OpenScheduleSeq=9002&EmployeeSeq=1", uToken);
            // The Saturday shift does not collide with the employee's schedule, so the pickup is
            // accepted.
            JToken oFree = await s.GetAsync(Api + "Schedule/SubmitOpenSchedulePickupRequest?OpenScheduleSeq=9001&EmployeeSeq=1", uToken);
            // Picking up the same open shift a second time is refused as a duplicate rather than
            // accepted again.
            JToken oAgain = await s.GetAsync(Api + "Schedule/SubmitOpenSchedulePickupRequest?OpenScheduleSeq=9001&EmployeeSeq=1", uToken);
            JToken oSchedule = await s.GetAsync(Api + "Schedule/GetSchedulesByEmployee?StartDate=12/19/2026&EndDate=12/19/2026&EmployeeSeq=101&ScheduleListType=1", uToken);

            Assert.Equal((int)ErrorCodes.OVERLAP_SCHEDULE, Code(oOverlap));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oFree));
            Assert.Equal((int)ErrorCodes.DUPLICATE_SCHEDULE, Code(oAgain));
            // The picked-up shift is the only entry on that day, so it has become part of the
            // employee's schedule.
            Assert.Equal(new DateTime(2026, 12, 19, 8, 0, 0), (DateTime)oSchedule["DataList"].Single()["tStartTime"]);
        }

        [Fact]
        public async Task AnExpenseAmountIsItsValueTimesTheTypeFactorAndAnApprovedSheetTakesNoMore()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devE1");
            // Builds one expense detail of type 1 with the given value and sheet seq 0; both saves
            // below use it and differ only in the value.
            string Expense(double pMiles) => "{\"ExpenseSheet\":{\"iExpenseSheetSeq\":0},\"ExpenseDetail\":{\"iExpenseTypeSeq\":1,\"nExpenseValue\":" + pMiles
                                             + ",\"dExpenseDate\":\"2026-12-15T00:00:00\",\"cExpenseDescription\":\"Site visit\"}}";

            JToken oSheet = await s.PostAsync(Api + "Expense/SaveExpenseDetail", Expense(120), uEmployee);
            int nSheet = (int)oSheet["Data"]["iExpenseSheetSeq"];
            Guid uSupervisor = await s.SessionAsync("devE1S", "msmith", "Super2026!");
            // The supervisor approves the sheet the first save returned, which closes it to
            // further details.
            await s.GetAsync(Api + "Expense/ApproveExpenseSheet?ExpenseSheetSeq=" + nSheet + "&UserSeq=11&EmployeeSeq=101&AccessSeq=2", uSupervisor);
            JToken oLate = await s.PostAsync(Api + "Expense/SaveExpenseDetail", Expense(10), uEmployee);

            // 120 × the type's factor = 80.40, a factor of 0.67 for expense type 1.
            Assert.Equal(80.40m, (decimal)oSheet["Data"]["nExpenseSheetAmount"]);
            // The second save, made after approval, is refused and does not add its 10 to the
            // approved sheet.
            Assert.Equal((int)ErrorCodes.APPROVE_PAYROLL_SCHEDULE, Code(oLate));
        }

        [Fact]
        public async Task ALeaveCaseCountsTheApprovedTimeOffOfItsPayCode()
        {
            await using ServerFixture s = await StartAsync();
            Guid uEmployee = await s.SessionAsync("devF1");
            // Requests 6 hours of pay code 11; the answer's Data holds the new request's seq,
            // passed to the approval below.
            JToken oRequest = await s.PostAsync(Api + "TimeOff/AddTimeOffRequest?AccessSeq=1&EmployeeSeq=101",
                                                "{\"dWorkDate\":\"2026-12-18T00:00:00\",\"nPayCode\":11,\"nHoursRequested\":6}", uEmployee);
            Guid uSupervisor = await s.SessionAsync("devF1S", "msmith", "Super2026!");
            // The supervisor's save with Status=1 turns the request into approved time off, which
            // is what the case summary counts.
            await s.GetAsync(Api + "TimeOff/SaveTimeOffRequests?ScheduleSeqs=" + (int)oRequest["Data"] + "&AccessSeq=2&UserSeq=11&Status=1&Comment=&ApprvLvl=1&isSaveCommentOnly=False", uSupervisor);

            JToken oSummary = await s.GetAsync(Api + "TimeOff/GetFMLACasesSummary?UserSeq=11", uSupervisor);
            // The single case counts exactly the 6 approved hours of its pay code.
            Assert.Equal(6m, (decimal)oSummary["DataList"].Single()["nReqTotalHours"]);
        }

        [Fact]
        public async Task AnEmployeeSavesOnlyItsOwnProfileAndReadsTheSavedAddressBack()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devY1");

            // Seq 103 is another employee, so the signed-in employee may not save it.
            JToken oOther = await s.PostAsync(Api + "EmployeeList/SaveEmployeeProfile", "{\"iSeq\":103,\"cCity\":\"Elsewhere\"}", uToken);
            JToken oOwn = await s.PostAsync(Api + "EmployeeList/SaveEmployeeProfile", "{\"iSeq\":101,\"cAddress1\":\"1 Main St\",\"cCity\":\"Springfield\",\"cFirstName\":\"Johnny\"}", uToken);
            JToken oRead = await s.GetAsync(Api + "EmployeeList/GetEmployeeProfileBySeq?EmpSeq=101&AccessSeq=1", uToken);

            Assert.Equal((int)ErrorCodes.INVALID_ACCESS, Code(oOther));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oOwn));
            Assert.Equal("Springfield", (string)oRead["Data"]["cCity"]);
            // The city sent with the profile is kept, while the first name stays John although
            // Johnny was sent.
            Assert.Equal("John", (string)oRead["Data"]["cFirstName"]);
        }

        [Fact]
        public async Task AnEmergencyContactChangedSinceItWasReadIsNotOverwritten()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devK1");
            // Reads the contacts first; the saves below send this read copy back with one field
            // changed.
            var (_, oList) = await Hr(s, uToken, "/hr/DEMO01/ProxyApi/EmergencyContact/GetMyEmergencyContacts");
            JObject oContact = (JObject)oList["Data"].Single();

            oContact["HomePhone"] = "2125550191";
            var (nFirst, oSaved) = await Hr(s, uToken, "/hr/DEMO01/ProxyApi/EmergencyContact/SaveMyEmergencyContact", oContact.ToString());
            // oContact still carries the data as first read, so this save is based on a copy older
            // than the first save.
            oContact["HomePhone"] = "2125550192";
            var (nStale, _) = await Hr(s, uToken, "/hr/DEMO01/ProxyApi/EmergencyContact/SaveMyEmergencyContact", oContact.ToString());

            Assert.Equal(200, nFirst);
            Assert.Equal("2125550191", (string)oSaved["Data"].Single()["HomePhone"]);
            // The stale save is answered with 409 Conflict instead of overwriting the first
            // change.
            Assert.Equal(409, nStale);
        }

        [Fact]
        public async Task DirectReportsListOnlyTheManagersOwnReports()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devD1", "msmith", "Super2026!");

            var (_, oAll) = await Hr(s, uToken, "/gateway/Services/CompanyDirectoryEmpInfo/get?currentPage=1&pageSize=20");
            var (_, oReports) = await Hr(s, uToken, "/gateway/Services/CompanyDirectoryEmpInfo/DirectReports?currentPage=1&pageSize=20");

            // The whole directory holds 4 employees for the supervisor's session.
            Assert.Equal(4, (int)oAll["ItemTotal"]);
            // Sorted before comparing, since the test checks only which reports are listed, not
            // their order.
            Assert.Equal(new[] { "E101", "E103" }, oReports["PagedList"].Select(e => (string)e["EmployeeId"]).OrderBy(x => x).ToArray());
        }
    
        [Fact]
        public async Task TheFeedHidesAPostPastItsEndDate()
        {
            await using ServerFixture s = await StartAsync();
            // The holiday party post ends on December 18.
            s.State.Now = () => new DateTime(2026, 12, 19, 9, 0, 0);
            Guid uToken = await s.SessionAsync("devN1");

            var (_, oPosts) = await Hr(s, uToken, "/gateway/feed/Posts?PageNumber=1&PageSize=20");
            // The ended post is gone, leaving only the safety post in the feed.
            Assert.Equal(new[] { "Safety first" }, oPosts.Select(p => (string)p["Title"]).ToArray());
        }

        [Fact]
        public async Task AnEmployeeLikesAPostOnce()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devN2");

            // An empty string body makes Hr send a POST, which records a like by the signed-in
            // employee.
            var (nFirst, oLike) = await Hr(s, uToken, "/gateway/feed/Posts/2/likes", "");
            var (nAgain, _) = await Hr(s, uToken, "/gateway/feed/Posts/2/likes", "");
            var (_, oPosts) = await Hr(s, uToken, "/gateway/feed/Posts?PageNumber=1&PageSize=20");

            Assert.Equal(200, nFirst);
            Assert.Equal("E101", (string)oLike["EmployeeId"]);
            // A second like of the same post by the same employee is refused with 409 Conflict.
            Assert.Equal(409, nAgain);
            // The feed shows one like for post 2, so the refused second like was not counted.
            Assert.Equal(1, (int)oPosts.Single(p => (int)p["Id"] == 2)["LikesCount"]);
        }
    
        [Fact]
        public async Task PayStubsAreTheSignedInEmployeesOwnNewestFirst()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devS1");

            var (_, oPage) = await Hr(s, uToken, "/hr/DEMO01/payroll_paystub/client/payroll/pagedpaystubs?fromDate=2026-01-01&toDate=2026-12-31&currentPage=1&pageSize=25");
            var (nOther, _) = await Hr(s, uToken, "/hr/DEMO01/payroll_paystub/client/payroll/paystubdetail/5003");
            var (_, oDetail) = await Hr(s, uToken, "/hr/DEMO01/payroll_paystub/client/payroll/paystubdetail/5002");

            // Only the signed-in employee's stubs are listed, the newer 5002 before 5001.
            Assert.Equal(new[] { 5002, 5001 }, oPage["PagedList"].Select(p => (int)p["id"]).ToArray());
            // Stub 5003 is not the employee's own, so its detail answers 404.
            Assert.Equal(404, nOther);
            // 76 h x 21.50 = 1634.00 this check; year to date with check 5001 (1784.50): 3418.50.
            Assert.Equal(3418.50m, (decimal)oDetail["earnings"].Sum(e => (decimal)e["ytd"]));
        }

        [Fact]
        public async Task BenefitCostsPerYearArePerPaycheckTimesThePayPeriodsOfAYear()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devS2");

            var (_, oSummary) = await Hr(s, uToken, "/gateway/benefits/api/v1/Employee/Enrollment/Summary");
            Assert.Equal(51.50m, (decimal)oSummary["TotalCostDetails"]["EmployeeTotalPerPaycheck"]);
            // 51.50 per paycheck × 26 pay periods a year = 1339.00 per year.
            Assert.Equal(51.50m * 26, (decimal)oSummary["TotalCostDetails"]["EmployeeTotalPerYear"]);
        }

        [Fact]
        public async Task TheW2DeliveryChoiceIsKeptOnTheServer()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devS3");

            // The POST stores the online-only W-2 choice; the GET below reads it back from the
            // server.
            await Hr(s, uToken, "/hr/DEMO01/payroll_paystub/client/payroll/accountOptions", "{\"onlineOnlyW2\":true}");
            var (_, oRead) = await Hr(s, uToken, "/hr/DEMO01/payroll_paystub/client/payroll/accountOptions");
            Assert.True((bool)oRead["onlineOnlyW2"]);
        }
    
        [Fact]
        public async Task AnEmployeeNotifiesItsSupervisorButNotAnotherEmployee()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devZ1");

            // Recipient 103 with RecipientType 2 is a fellow employee, so the notification is
            // refused.
            JToken oPeer = await s.GetAsync(Api + "Notification/SendNotification?NotificationToken=&Title=Hi&Message=Hello&SenderSeq=101&RecipientSeq=103&SenderType=2&RecipientType=2", uToken);
            // Recipient 11 with RecipientType 1 is the employee's supervisor, the same user seq
            // msmith's calls use elsewhere.
            JToken oBoss = await s.GetAsync(Api + "Notification/SendNotification?NotificationToken=&Title=Late&Message=Running%2010%20minutes%20late&SenderSeq=101&RecipientSeq=11&SenderType=2&RecipientType=1", uToken);
            Guid uSupervisor = await s.SessionAsync("devZ1S", "msmith", "Super2026!");
            JToken oInbox = await s.GetAsync(Api + "MobileMessage/GetPrivateMessages", uSupervisor);

            Assert.Equal((int)ErrorCodes.INVALID_ACCESS, Code(oPeer));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oBoss));
            // The supervisor's private messages include the text the employee sent.
            Assert.Contains(oInbox["DataList"], m => (string)m["cMessage"] == "Running 10 minutes late");
        }

        [Fact]
        public async Task AFullDayTimeOffTemplateIsTheEmployeesShiftLessTheMeal()
        {
            await using ServerFixture s = await StartAsync();
            Guid uToken = await s.SessionAsync("devZ2");

            JToken oTemplates = await s.GetAsync(Api + "ScheduleTemplate/GetScheduleTemplates?AccessSeq=1&EmployeeSeq=101", uToken);
            // Picks the template with pay code 10; the employee's 8.5-hour shift less a 0.5-hour
            // meal gives its 8.0 hours.
            JToken oVacation = oTemplates["DataList"].First(t => (int)t["nPayCode"] == 10);
            // jdoe works 08:00-16:30.
            Assert.Equal(8.0, (double)oVacation["nHours"]);
            // The template carries the approval levels of its pay code as a comma-separated list.
            Assert.Equal("100,101", (string)oVacation["cPayCodeApprovalLevel"]);
        }
    }
}
