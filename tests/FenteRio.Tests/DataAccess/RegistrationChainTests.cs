/*
 * Runs the app's registration and sign-in chain through DataContext against the server fixture.
 * WithServerAsync starts the server and points the ServerUriSetting environment variable at it. It
 * then gives the test a DataContext on a temporary database, and restores the variable and removes
 * the file afterwards. RegisterAndSignInAsync calls lookup, validate, register and confirm in
 * order, taking the security code from the server's state, and then signs in. The facts check the
 * client URI and token this leaves behind, and that a punch is accepted within the employee's
 * shift.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using FenteRio.Tests.Server;
using Xunit;
using Registration = FenteRio.Data.Models.RegistrationModel.Registration;

namespace FenteRio.Tests.DataAccess
{
    /// <summary>
    /// The app's chains through the data access against the server stand-in, with
    /// FENTERIO_SERVER_URI pointing the central web API at it.
    /// </summary>
    [Collection("DataAccess")]
    public class RegistrationChainTests
    {
        /// <summary>
        /// Registers the device as the registration pages do (lookup, validate, register, confirm)
        /// and signs in with the pages' sign-in form; returns that sign-in's answer.
        /// </summary>
        private static async Task<DataResponse<MobileAuthentication>> RegisterAndSignInAsync(ServerFixture s, DataContext pContext, string pDeviceID)
        {
            // The registration page's record: app type 0.
            var oRegistration = new Registration { cDeviceID = pDeviceID, cClientID = "DEMO01", cRegisterUserID = "jdoe", isProduction = true, nAppType = 0 };
            // The context's Registration is set first, so the calls below work against this
            // record.
            pContext.Registration = oRegistration;

            Assert.Equal(ErrorCodes.Success, (await pContext.DeviceLookup(oRegistration))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await pContext.RegistrationValidate(oRegistration, "Punch2026!", "0"))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await pContext.RegisterDevice(oRegistration, SendTokenTo.EMAIL, "Punch2026!", "0"))._errorCode);
            // The code that would reach the user by e-mail is read straight from the server's
            // device state, keyed by device ID, so confirmation can go ahead.
            string cCode = s.State.Devices[pDeviceID].SecurityCode;
            Assert.Equal(ErrorCodes.Success, (await pContext.RegistrationConfirm(oRegistration, cCode, "Punch2026!", DeviceOSType.Android))._errorCode);

            // The sign-in uses the same user and password that were registered; its answer is
            // returned unchecked so each fact asserts on it.
            return await pContext.GetMobileAuthentication<MobileAuthentication>("jdoe", "Punch2026!", true, "", "", "23.08.428", "EN", AppType.EmployeeMobile, DeviceOSType.Android, true);
        }

        private static async Task WithServerAsync(Func<ServerFixture, DataContext, Task> pTest)
        {
            // await using disposes the server when the method ends, after the finally block below
            // has run.
            await using ServerFixture s = await ServerFixture.StartAsync();
            // The previous value is kept so it can be restored in finally, because the environment
            // variable is process-wide.
            string cBefore = System.Environment.GetEnvironmentVariable(DataContext.ServerUriSetting);
            System.Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, s.BaseUri + "/");
            var oTemp = new TempContext();
            try
            {
                await pTest(s, oTemp.Context);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, cBefore);
                // The connection is closed before Delete removes the file.
                oTemp.Dispose();
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public Task RegisteredDeviceSignsInOnTheClientFarmItLooksUpAfterConfirm()
        {
            return WithServerAsync(async (s, oContext) =>
            {
                var oLogin = await RegisterAndSignInAsync(s, oContext, "devChain");

                Assert.Equal(ErrorCodes.Success, oLogin._errorCode);
                // After confirmation, the registration carries a client web API URI on the
                // fixture's server, taken from the lookup.
                Assert.StartsWith(s.BaseUri + "/", oContext.Registration.cClientAppWebApiUri);
                Assert.NotNull(oContext.Auth.uAuthToken);
                // A token that is present but still Guid.Empty would pass NotNull, so emptiness is
                // checked separately.
                Assert.NotEqual(Guid.Empty, oContext.Auth.uAuthToken.Value);
            });
        }

        [Fact]
        public Task PunchOfTheSignedInEmployeeIsPostedAndAnsweredWithTheServersRow()
        {
            return WithServerAsync(async (s, oContext) =>
            {
                // Monday 14 December 2026 within jdoe's shift: the server's lockout refuses a punch
                // outside it, whatever hour the test runs at.
                s.State.Now = () => new DateTime(2026, 12, 14, 9, 0, 0);
                Assert.Equal(ErrorCodes.Success, (await RegisterAndSignInAsync(s, oContext, "devPunch"))._errorCode);
                // Loads the signed-in profile, which gives the employee sequence the punch is
                // posted for.
                await oContext.InitializeContext();
                int iEmployeeSeq = oContext.Profile.Employee.iSeq;

                var oPunch = await oContext.PostPunches(iEmployeeSeq.ToString(), "", false, "1", "", "", "", "", 0, null, "", "", "", "", false, 0, "", "");

                Assert.Equal(ErrorCodes.Success, oPunch._errorCode);
                // Assert.Single fails unless the server answers with exactly one row, and that row
                // is returned for the description check.
                var oRow = Assert.Single(oPunch.DataList);
                Assert.Contains("John Doe", oRow.Description);
            });
        }
    }
}
