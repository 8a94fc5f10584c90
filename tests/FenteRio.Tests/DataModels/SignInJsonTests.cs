/*
 * Checks that a sign-in answer keeps its profile configuration, provisioning database, token and
 * employee through JSON.
 */
using FenteRio.Data.Models.AuthenticationModel;
using Newtonsoft.Json;
using Xunit;

namespace FenteRio.Tests.DataModels
{
    public class SignInJsonTests
    {
        [Fact]
        public void SignInFromJsonKeepsTheProfileSettingsAndTokenTheLoginReads()
        {
            string json = "{\"MobileProfile\":{\"Configuration\":[{\"cType\":\"ADDON\",\"nAttribute\":2,\"cValue\":\"1\"}],\"Provisioning\":{\"cDatabase\":\"DB1\"}},"
                + "\"JWTToken\":{\"access_token\":\"abc\"},\"Employee\":{\"nEmployeeSeq\":101}}";

            // Deserializing, serializing and deserializing again means each checked property has
            // to survive being both read and written.
            var auth = JsonConvert.DeserializeObject<MobileAuthentication>(JsonConvert.SerializeObject(JsonConvert.DeserializeObject<MobileAuthentication>(json)));

            Assert.Single(auth.MobileProfile.Configuration);
            Assert.Equal("1", auth.MobileProfile.Configuration[0].cValue);
            Assert.Equal("DB1", auth.MobileProfile.Provisioning.cDatabase);
            Assert.Equal("abc", auth.JWTToken.access_token);
            Assert.Equal(101, auth.Employee.nEmployeeSeq);
        }
    }
}
