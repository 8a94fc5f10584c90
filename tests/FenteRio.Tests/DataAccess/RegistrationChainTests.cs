using System;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.DataAccess;
using FenteRio.Tests.Server;
using Xunit;
using Registration = FenteRio.Data.Models.RegistrationModel.Registration;

namespace FenteRio.Tests.DataAccess
{
    /// <summary>
    /// The registration pages' chain through the data access against the server stand-in, with
    /// FENTERIO_SERVER_URI pointing the central web API at it.
    /// </summary>
    [Collection("DataAccess")]
    public class RegistrationChainTests
    {
        [Fact]
        public async Task RegisteredDeviceSignsInOnTheClientFarmItLooksUpAfterConfirm()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            string cBefore = System.Environment.GetEnvironmentVariable(DataContext.ServerUriSetting);
            System.Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, s.BaseUri + "/");
            var oTemp = new TempContext();
            try
            {
                DataContext oContext = oTemp.Context;
                var oRegistration = new Registration { cDeviceID = "devChain", cClientID = "DEMO01", cRegisterUserID = "jdoe", isProduction = true, nAppType = (int)AppType.EmployeeMobile };
                oContext.Registration = oRegistration;

                Assert.Equal(ErrorCodes.Success, (await oContext.DeviceLookup(oRegistration))._errorCode);
                Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationValidate(oRegistration, "Punch2026!", "0"))._errorCode);
                Assert.Equal(ErrorCodes.Success, (await oContext.RegisterDevice(oRegistration, SendTokenTo.EMAIL, "Punch2026!", "0"))._errorCode);
                string cCode = s.State.Devices["devChain"].SecurityCode;
                Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationConfirm(oRegistration, cCode, "Punch2026!", DeviceOSType.Android))._errorCode);

                // The registration page's sign-in form.
                var oLogin = await oContext.GetMobileAuthentication<MobileAuthentication>("jdoe", "Punch2026!", true, "", "", "23.08.428", "EN", AppType.EmployeeMobile, DeviceOSType.Android, true);

                Assert.Equal(ErrorCodes.Success, oLogin._errorCode);
                Assert.StartsWith(s.BaseUri + "/", oContext.Registration.cClientAppWebApiUri);
                Assert.NotNull(oContext.Auth.uAuthToken);
                Assert.NotEqual(Guid.Empty, oContext.Auth.uAuthToken.Value);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, cBefore);
                oTemp.Dispose();
                TempContext.Delete(oTemp.DbPath);
            }
        }
    }
}
