/*
 * Walks the device registration and sign-in flow against an in-process server: device lookup,
 * validation by password, sending and confirming the security code, mobile authentication, the
 * time-clock login token and the encrypted client farm answer. The steps depend on order, since
 * validation needs a looked-up device and sign-in needs a registered one. Where a test needs only
 * a registered device, the fixture's RegisterAsync runs the whole chain. Answers are checked
 * through _errorCode and named JSON fields.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenteRio.Tests.Server
{
    public class RegistrationAndLoginTests
    {
        private static int Code(JToken pAnswer) => (int)pAnswer["_errorCode"];

        [Fact]
        public async Task DeviceLookupByDeviceIDAloneAnswersWhetherItIsRegisteredAndToWhichCompany()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            // As ServerAccess.DeviceLookup sends it: the device ID as the query, an empty body.
            JToken oNone = await s.PostAsync("/AppStore/Registration/DeviceLookup?");
            JToken oNew = await s.PostAsync("/AppStore/Registration/DeviceLookup?devA");
            await s.RegisterAsync("devA");
            JToken oKnown = await s.PostAsync("/AppStore/Registration/DeviceLookup?devA");

            Assert.Equal((int)ErrorCodes.MISSING_REGISTRATION, Code(oNone));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oNew));
            Assert.False((bool)oNew["Registered"]);
            // An unregistered device's lookup still answers with a non-empty Data value.
            Assert.False(string.IsNullOrEmpty((string)oNew["Data"]));
            Assert.True((bool)oKnown["Registered"]);
            Assert.Equal("DEMO01", (string)oKnown["ClientID"]);
        }

        [Fact]
        public async Task RegistrationValidateFindsTheUserByThePasswordOfALookedUpDevice()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            // Validation before any lookup of this device is refused as a missing registration.
            JToken oNotLookedUp = await s.PostAsync("/AppStore/RegistrationValidate?devB", "", null, ("passKey", "Punch2026!"));
            await s.PostAsync("/AppStore/Registration/DeviceLookup?devB");
            JToken oWrong = await s.PostAsync("/AppStore/RegistrationValidate?devB", "", null, ("passKey", "guess"), ("ServiceType", "0"));
            JToken oRight = await s.PostAsync("/AppStore/RegistrationValidate?devB", "", null, ("passKey", "Punch2026!"), ("ServiceType", "0"));

            Assert.Equal((int)ErrorCodes.MISSING_REGISTRATION, Code(oNotLookedUp));
            Assert.Equal((int)ErrorCodes.INVALID_PASSWORD, Code(oWrong));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oRight));
            // The user is found by the password alone, with no login name sent.
            Assert.Equal("jdoe", (string)oRight["UserInfo"]["UserID"]);
            Assert.Equal("jdoe@mail.example", (string)oRight["UserInfo"]["EmailID"]);
            // jdoe's registration is not finished: the user whose password comes next stands.
            JToken oNext = await s.PostAsync("/AppStore/RegistrationValidate?devB", "", null, ("passKey", "Super2026!"), ("ServiceType", "0"));
            Assert.Equal("msmith", (string)oNext["UserInfo"]["UserID"]);
        }

        [Fact]
        public async Task RegistrationConfirmNeedsTheSecurityCodeThatWasSent()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            await s.PostAsync("/AppStore/Registration/DeviceLookup?devC");
            await s.PostAsync("/AppStore/RegistrationValidate?devC", "", null, ("passKey", "Punch2026!"));
            await s.PostAsync("/AppStore/RegisterDevice?devC", "", null, ("passKey", "Punch2026!"), ("ModelType", "PHONE1"));
            // The code sent by email is read from the server state, since the test has no mailbox.
            string cCode = s.State.Devices["devC"].SecurityCode;
            // Chooses a six-digit value that surely differs from the real code.
            string cOther = cCode == "000000" ? "111111" : "000000";

            JToken oWrong = await s.PostAsync("/AppStore/RegistrationConfirm?devC", "", null, ("passKey", cOther));
            JToken oRight = await s.PostAsync("/AppStore/RegistrationConfirm?devC", "", null, ("passKey", cCode));
            Assert.Equal((int)ErrorCodes.INVALID_SECURITY_TOKEN, Code(oWrong));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oRight));
            // The company code answered matches the 7001 segment of the farm API paths.
            Assert.Equal("7001", (string)oRight["ClientCID"]);
        }

        [Fact]
        public async Task SignInNeedsARegisteredDeviceAndTheRightPassword()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            string cBody = "{\"Login\":\"jdoe\",\"Password\":\"Punch2026!\"}";
            // Signing in from a device that was never registered is refused as a missing
            // registration.
            JToken oUnregistered = await s.PostAsync("/farm1/api/7001/AppStore/GetMobileAuthentication?devD", cBody);
            await s.RegisterAsync("devD");
            // The right login with a different password is refused.
            JToken oWrong = await s.PostAsync("/farm1/api/7001/AppStore/GetMobileAuthentication?devD", "{\"Login\":\"jdoe\",\"Password\":\"Punch2025!\"}");
            JToken oRight = await s.PostAsync("/farm1/api/7001/AppStore/GetMobileAuthentication?devD", cBody);

            Assert.Equal((int)ErrorCodes.MISSING_REGISTRATION, Code(oUnregistered));
            Assert.Equal((int)ErrorCodes.INVALID_PASSWORD, Code(oWrong));
            Assert.Equal((int)ErrorCodes.SUCCESS, Code(oRight));
            // A successful sign-in hands out a non-empty GUID as the AuthToken for later calls.
            Assert.True(Guid.TryParse((string)oRight["Data"]["uAuthToken"], out Guid uToken) && uToken != Guid.Empty);
            Assert.Equal("E101", (string)oRight["Data"]["MobileProfile"]["Employee"]["EmpID"]);
        }

        [Fact]
        public async Task LoginTokenCallWithItsRequestAsQueryChecksCompanyLoginAndPassword()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            // ServerAccess.GetLoginToken passes the serialised LoginTokenRequest as the parameter list.
            string Query(string pClient, string pPwd) => "/NOVACentralServices/api/AppServices/GetTimeClockLoginToken?"
                + Uri.EscapeDataString("{\"username\":\"jdoe\",\"pwd\":\"" + pPwd + "\",\"client\":\"" + pClient + "\"}");
            JToken oWrongCompany = await s.GetAsync(Query("OTHER", "Punch2026!"));
            // The password differs only in the case of its first letter and is refused, so the
            // check is case-sensitive.
            JToken oWrongPassword = await s.GetAsync(Query("DEMO01", "punch2026!"));
            JToken oRight = await s.GetAsync(Query("DEMO01", "Punch2026!"));

            Assert.Equal((int)ErrorCodes.INVALID_CLIENTID, Code(oWrongCompany));
            Assert.Equal((int)ErrorCodes.INVALID_PASSWORD, Code(oWrongPassword));
            Assert.False((bool)oWrongPassword["Data"]["success"]);
            Assert.True((bool)oRight["Data"]["success"]);
            // A JWT is header, payload and signature joined by dots, so it splits into 3 parts.
            Assert.Equal(3, ((string)oRight["Data"]["jwtToken"]).Split('.').Length);
        }

        [Fact]
        public async Task ClientFarmAnswerIsEncryptedWithThePassKeyTheAppSent()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            // A fresh random pass key each run, so the answer can only be decrypted with the key
            // this test sent.
            string cKey = Guid.NewGuid().ToString();
            // DataContext asks for the farm after the confirmation: the device ID names the company.
            await s.RegisterAsync("devE");
            JToken oFarm = await s.PostAsync("/AppStore/GetClientFarm?devE", "", null, ("passKey", cKey), ("ServiceType", "3"));

            // AesGcmEncryption's form: key = SHA-256 of the key text; Base64(nonce 12 | cipher | tag 16).
            byte[] aData = Convert.FromBase64String((string)oFarm["Data"]);
            // 28 = 12 bytes of nonce + 16 bytes of tag; the rest is the plaintext length.
            byte[] aPlain = new byte[aData.Length - 28];
            // SHA-256 yields a 32-byte key; tag size 16 matches the tag at the end of the data.
            using (AesGcm oAes = new AesGcm(SHA256.HashData(Encoding.UTF8.GetBytes(cKey)), 16))
            {
                // Decrypt throws if the tag does not verify, so a wrong key or altered data fails
                // the test.
                oAes.Decrypt(aData.AsSpan(0, 12), aData.AsSpan(12, aPlain.Length), aData.AsSpan(12 + aPlain.Length), aPlain);
            }
            // The plaintext is the server's base URI plus /farm1, the prefix the farm API paths
            // use.
            Assert.Equal(s.BaseUri + "/farm1", Encoding.UTF8.GetString(aPlain));
        }
    }
}
