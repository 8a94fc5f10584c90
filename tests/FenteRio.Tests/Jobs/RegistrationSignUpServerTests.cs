/*
 * Drives the server through the sign-up endpoints the way the sign-up page calls them: the company
 * ID goes as the bare query string, and the answers and the password go as JSON bodies. Each test
 * starts its own ServerFixture and disposes it at the end, so seeded state does not carry from one
 * test to the next. Saving matched answers is the step that returns a session token in
 * Data.SessionToken. The password save succeeds only when that token comes back with it, so the
 * two calls must run in that order.
 */
using System.Threading.Tasks;
using FenteRio.Tests.Server;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The server's sign-up steps as the sign-up page sends them (company ID as the bare query,
    /// the answers and the password as JSON bodies).
    /// </summary>
    public class RegistrationSignUpServerTests
    {
        /// <summary>
        /// Builds the answers body: question IDs 1, 2 and 3 carry the first name, last name and
        /// employee ID, RequiredCount says all three are needed, and the result is serialized for
        /// PostAsync.
        /// </summary>
        private static string Answers(string pFirst, string pLast, string pID)
        {
            return new JObject
            {
                ["RequiredCount"] = 3,
                ["Questions"] = new JArray(
                    new JObject { ["ID"] = 1, ["Answer"] = pFirst },
                    new JObject { ["ID"] = 2, ["Answer"] = pLast },
                    new JObject { ["ID"] = 3, ["Answer"] = pID })
            }.ToString();
        }

        [Fact]
        public async Task AnUnknownCompanyGetsNoSignUpQuestions()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();

            JToken oInfo = await s.GetAsync("/SignUpInformation/GetSignUpInformation?NOSUCH");

            Assert.False((bool)oInfo["success"]);
            // The key must be present with a JSON null value; if the key were missing, the indexer
            // would return null and reading .Type would throw.
            Assert.Equal(JTokenType.Null, oInfo["LoginVerificationInfo"].Type);
        }

        [Fact]
        public async Task AnswersThatNameNoEmployeeOrAnEmployeeWithALoginAreRefused()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();

            // The first body names an employee ID with no match in the seed, and the second names
            // an employee who already has a login; both must come back with Success false.
            JToken oWrong = await s.PostAsync("/SignUpInformation/SaveSignUpInformation?DEMO01", Answers("Ana", "Lopez", "E999"));
            JToken oHasLogin = await s.PostAsync("/SignUpInformation/SaveSignUpInformation?DEMO01", Answers("John", "Doe", "E101"));

            Assert.False((bool)oWrong["Success"]);
            Assert.False((bool)oHasLogin["Success"]);
        }

        [Fact]
        public async Task ThePasswordNeedsTheSessionTokenOfTheMatchedAnswers()
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            JToken oMatched = await s.PostAsync("/SignUpInformation/SaveSignUpInformation?DEMO01", Answers("Ana", "Lopez", "E103"));

            // The same user and password with a made-up token must fail.
            JToken oForged = await s.PostAsync("/SignUpRegisterUser/SaveSignUpPassword?DEMO01", "{\"UserID\":\"E103\",\"Password\":\"Welcome2026!\",\"SessionToken\":\"forged\"}");
            JToken oSaved = await s.PostAsync("/SignUpRegisterUser/SaveSignUpPassword?DEMO01", "{\"UserID\":\"E103\",\"Password\":\"Welcome2026!\",\"SessionToken\":\"" + (string)oMatched["Data"]["SessionToken"] + "\"}");

            Assert.False((bool)oForged["Success"]);
            Assert.True((bool)oSaved["Success"]);
            // Reads the seeded user's stored password to show that the save reached the server
            // state.
            Assert.Equal("Welcome2026!", s.State.Seed.FindCompany("DEMO01").FindUser("E103").password);
        }
    }
}
