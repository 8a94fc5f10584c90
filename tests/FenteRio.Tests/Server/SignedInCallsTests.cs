/*
 * Signed-in API calls are checked end to end against a fresh ServerFixture in each test. Each test
 * registers a device and signs in to get a Guid auth token. It then sends GET or POST requests and
 * reads the error code and data from the JSON answer. Some tests also change the fixture's State
 * directly, moving its clock or reading stored punches, to check what the server kept rather than
 * only what it answered.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenteRio.Tests.Server
{
    public class SignedInCallsTests
    {
        /// <summary>
        /// Every answer carries its status in the _errorCode field, and the tests compare it
        /// against the ErrorCodes enum cast to int.
        /// </summary>
        private static int Code(JToken pAnswer) => (int)pAnswer["_errorCode"];

        /// <summary>
        /// Coordinates the punch tests send as the point inside the geofence; a punch from other
        /// coordinates can be refused.
        /// </summary>
        private const string HQ = "40.7128,-74.0060";

        private static string PunchQuery(string pType, string pDate, string pGps)
        {
            return "?EmployeeSeqs=&AdditionalIdNumbers=&IsTransfer=False&PunchType=" + pType + "&Groups=HQ,PROD" + new string(',', 18)
                   + "&PunchDate=" + Uri.EscapeDataString(pDate + " -5") + "&GPS=" + pGps + "&EmployeeKeyType=0";
        }

        [Fact]
        public async Task HomeCallsNeedTheAuthTokenOfASession()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            await s.RegisterAsync("devH");
            Guid uToken = await s.SignInAsync("devH");

            // The same call without a token is expected to fail with INVALID_AUTHTOKEN, so the
            // token grants access, not the route.
            JToken oWithout = await s.GetAsync("/farm1/api/7001/ClockFunctionKey/GetClockFunctionKey");
            JToken oWith = await s.GetAsync("/farm1/api/7001/ClockFunctionKey/GetClockFunctionKey", uToken);
            Assert.Equal((int)ErrorCodes.INVALID_AUTHTOKEN, Code(oWithout));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oWith));
            Assert.Contains(oWith["DataList"], k => (int)k["nCode"] == (int)FunctionKeyCode.PUNCH_IN);
        }

        [Fact]
        public async Task AnExpiredAuthTokenIsRefusedUntilRefreshed()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            await s.RegisterAsync("devX");
            Guid uToken = await s.SignInAsync("devX");
            // One minute past the seed's session length puts the token just beyond expiry.
            // Replacing the fixture's clock function makes the server read this later time.
            DateTime dLater = DateTime.Now.AddMinutes(s.State.Seed.sessionMinutes + 1);
            s.State.Now = () => dLater;

            JToken oExpired = await s.GetAsync("/farm1/api/7001/MobileMessage/GetPublicMessages", uToken);
            JToken oRefresh = await s.GetAsync("/farm1/api/7001/AppServices/RefreshAuthToken", uToken);
            Guid uNew = Guid.Parse((string)oRefresh["Data"]);
            // After the refresh the old token is no longer merely expired but unknown. The new
            // token works even though the clock stays moved forward.
            JToken oOld = await s.GetAsync("/farm1/api/7001/MobileMessage/GetPublicMessages", uToken);
            JToken oFresh = await s.GetAsync("/farm1/api/7001/MobileMessage/GetPublicMessages", uNew);

            Assert.Equal((int)ErrorCodes.EXPIRED_AUTHTOKEN, Code(oExpired));
            Assert.Equal((int)ErrorCodes.INVALID_AUTHTOKEN, Code(oOld));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oFresh));
        }

        [Fact]
        public async Task PunchOutsideTheLocationGeofenceIsRefusedAndInsideIsKept()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            await s.RegisterAsync("devP");
            Guid uToken = await s.SignInAsync("devP");
            string cBody = "[\"EmployeeSeqs=101\",\"AdditionalIdNumbers=\",\"MealLockoutEnabled=\",\"TransferNotes=\"]";

            // Both punches carry the same employee body; only the GPS and a time one minute later
            // differ.
            JToken oFar = await s.PostAsync("/farm1/api/7001/Punch/PostPunches" + PunchQuery("I", "12/14/2026 07:55:00", "40.7306,-73.9352"), cBody, uToken);
            JToken oNear = await s.PostAsync("/farm1/api/7001/Punch/PostPunches" + PunchQuery("I", "12/14/2026 07:56:00", HQ), cBody, uToken);

            Assert.Equal((int)ErrorCodes.PUNCH_NOT_ALLOWED, Code(oFar));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oNear));
            // Only the near punch is stored, and its PunchTime equals the date as sent, not
            // shifted by the " -5" suffix.
            Assert.Single(s.State.Punches);
            Assert.Equal(new DateTime(2026, 12, 14, 7, 56, 0), s.State.Punches[0].PunchTime);
        }

        [Fact]
        public async Task PunchInLongBeforeTheScheduledShiftIsLockedOut()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            await s.RegisterAsync("devL");
            Guid uToken = await s.SignInAsync("devL");

            // jdoe's shift starts at 08:00 on weekdays; 30 minutes early is the limit.
            JToken oEarly = await s.PostAsync("/farm1/api/7001/Punch/PostPunches" + PunchQuery("I", "12/14/2026 07:00:00", HQ), "", uToken);
            // 07:45 is 15 minutes before the 08:00 start and inside the 30-minute limit, while
            // 07:00 is 60 minutes early and refused.
            JToken oOnTime = await s.PostAsync("/farm1/api/7001/Punch/PostPunches" + PunchQuery("I", "12/14/2026 07:45:00", HQ), "", uToken);
            Assert.Equal((int)ErrorCodes.EMPLOYEE_LOCKOUT, Code(oEarly));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oOnTime));
        }

        [Fact]
        public async Task MarkAsReadMarksAVisibleMessageOnce()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            await s.RegisterAsync("devM");
            Guid uToken = await s.SignInAsync("devM");

            JToken oFirst = await s.GetAsync("/farm1/api/7001/MobileMessage/MarkAsRead?MessageSeq=3", uToken);
            JToken oAgain = await s.GetAsync("/farm1/api/7001/MobileMessage/MarkAsRead?MessageSeq=3", uToken);
            JToken oPrivate = await s.GetAsync("/farm1/api/7001/MobileMessage/GetPrivateMessages", uToken);
            // Data is 1 on the first mark and 0 on the repeat, so marking an already read message
            // changes nothing.
            Assert.Equal(1, (int)oFirst["Data"]);
            Assert.Equal(0, (int)oAgain["Data"]);
            Assert.True((bool)oPrivate["DataList"].Single(m => (int)m["iMessageID"] == 3)["lRead"]);
        }
    }
}
