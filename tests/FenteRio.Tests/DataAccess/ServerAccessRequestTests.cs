/*
 * Checks the HTTP requests that ServerAccess and the data context send to a LocalWebApi listener
 * on this machine, and how the JSON replies are read into DataResponse, DataResponseList and other
 * results. Each test builds a temporary context with NewContext, pointed at the listener, and
 * makes one or more calls. It then checks the recorded Requests (method, path and query, headers,
 * body) and the parsed response. Every test deletes the context's database in finally. Tests that
 * change process-wide state (current culture, the static logger, an environment variable, static
 * lists) put it back there or read it straight away. The DataAccess collection runs these tests
 * one after another with the rest of that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using Newtonsoft.Json.Linq;
using Xunit;
using GroupValue = FenteRio.Data.Models.GroupModel.GroupValue;
using Profile = FenteRio.Data.Models.Base.ProfileModel.Profile;
using Employee = FenteRio.Data.Models.EmployeeModel.Employee;
using MobileProfile = FenteRio.Data.Models.Base.ProfileModel.MobileProfile;
using ShiftSettingV2 = FenteRio.Data.Models.ScheduleModel.ShiftSettingV2;
using TimesheetDetailV2 = FenteRio.Data.Models.TimesheetModel.TimesheetDetailV2;

namespace FenteRio.Tests.DataAccess
{
    /// <summary>
    /// The request ServerAccess builds for a controller/action call, and how it reads the
    /// response wrapper, against a listener on this machine.
    /// </summary>
    [Collection("DataAccess")]
    public class ServerAccessRequestTests
    {
        /// <summary>
        /// The trailing slash is trimmed so the base address joins '/Controller/Action' with a
        /// single slash. The app type is set to Mobile. A null token is kept as null, and the POST
        /// test shows the empty GUID then goes in the AuthToken header.
        /// </summary>
        private static TempContext NewContext(string pBaseUri, Guid? pAuthToken = null)
        {
            var oTemp = new TempContext();
            oTemp.Context.Registration.cClientAppWebApiUri = pBaseUri.TrimEnd('/');
            oTemp.Context.Registration.nAppType = (int)AppType.Mobile;
            oTemp.Context.Auth.uAuthToken = pAuthToken;
            return oTemp;
        }

        [Fact]
        public async Task GetDataSendsAGetToControllerSlashActionWithTheParametersAsQueryAndTheAuthToken()
        {
            Guid uToken = Guid.NewGuid();
            // Every request gets this same wrapper: error code 1 is read as ErrorCodes.Success,
            // and Data fills the string result.
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"Data\":\"Pacific Standard Time\"}");
            using var oTemp = NewContext(oApi.BaseUri, uToken);
            try
            {
                DataResponse<string> oResponse = await oTemp.Context.GetServerAccess()
                    .GetData<string>("Setting", "GetTimeZone", "pEmployeeSeq=7&pDate=2024-02-03");

                // Assert.Single also proves the call made exactly one request, with nothing sent
                // before or after it.
                ReceivedRequest oRequest = Assert.Single(oApi.Requests);
                Assert.Equal("GET", oRequest.Method);
                // The parameter string is appended after '?' exactly as given.
                Assert.Equal("/Setting/GetTimeZone?pEmployeeSeq=7&pDate=2024-02-03", oRequest.PathAndQuery);
                // The token goes in an AuthToken header in its default GUID text form, not in the
                // query.
                Assert.Equal(uToken.ToString(), oRequest.Headers["AuthToken"]);

                Assert.Equal(ErrorCodes.Success, oResponse._errorCode);
                Assert.Equal("Pacific Standard Time", oResponse.Data);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task GetDataWithPostDataSendsThatJsonAsPostBodyAndReadsTheErrorOfTheWrapper()
        {
            // Interface 205 and error 203 must be read as Interfaces.GROUP and
            // ErrorCodes.AuthorisationTokenExpired, and Data 0 fills the int.
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":205,\"_errorCode\":203,\"_errorDescription\":\"expired\",\"Data\":0}");
            using var oTemp = NewContext(oApi.BaseUri);
            try
            {
                string cBody = "{\"iEmployeeSeq\":7,\"cComment\":\"x\"}";
                // An empty parameter string together with a body makes the call a POST with no
                // query string at all.
                DataResponse<int> oResponse = await oTemp.Context.GetServerAccess()
                    .GetData<int>("TimeOff", "AddTimeOffRequest", "", cBody);

                // Only one request is made, so this expired-token code is handed back to the
                // caller as it is.
                ReceivedRequest oRequest = Assert.Single(oApi.Requests);
                Assert.Equal("POST", oRequest.Method);
                Assert.Equal("/TimeOff/AddTimeOffRequest", oRequest.PathAndQuery);
                Assert.StartsWith("application/json", oRequest.ContentType);
                Assert.Equal(cBody, oRequest.Body);
                // Without a token the empty GUID is sent.
                Assert.Equal(Guid.Empty.ToString(), oRequest.Headers["AuthToken"]);

                Assert.Equal(ErrorCodes.AuthorisationTokenExpired, oResponse._errorCode);
                Assert.Equal(Interfaces.GROUP, oResponse._interfaceID);
                Assert.Equal("expired", oResponse._errorDescription);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task GetDataListReadsTheRowsOfTheListWrapper()
        {
            // The list wrapper carries its rows in DataList rather than Data.
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[\"a\",\"b\",\"c\"]}");
            using var oTemp = NewContext(oApi.BaseUri);
            try
            {
                DataResponseList<string> oResponse = await oTemp.Context.GetServerAccess()
                    .GetDataListV2<string>("Message", "GetPublicMessages", "pCount=3");

                ReceivedRequest oRequest = Assert.Single(oApi.Requests);
                Assert.Equal("GET", oRequest.Method);
                Assert.Equal("/Message/GetPublicMessages?pCount=3", oRequest.PathAndQuery);
                Assert.Equal(ErrorCodes.Success, oResponse._errorCode);
                // Row order is kept: a, b, c.
                Assert.Equal(new[] { "a", "b", "c" }, oResponse.DataList.ToArray());
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task EmployeesForSequencesSendsControllerActionAndTheJoinedSequences()
        {
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[{\"iEmployeeSeq\":4},{\"iEmployeeSeq\":9}]}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                var oResponse = await oTemp.Context.GetServerAccess()
                    .GetEmployeesForEmployeeSeqs<object>(new List<int> { 4, 9 });

                ReceivedRequest oRequest = Assert.Single(oApi.Requests);
                // The comma between the sequences may be percent-encoded on the wire, so the path
                // and query are unescaped before they are compared.
                Assert.Equal("/ClockIn/GetEmployeesForEmployeeSeqs?EmployeeSeqs=4,9", Uri.UnescapeDataString(oRequest.PathAndQuery));
                Assert.Equal(ErrorCodes.Success, oResponse._errorCode);
                // The rows are read as object, so only their count, 2, is checked.
                Assert.Equal(2, oResponse.DataList.Count);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        /// <summary>
        /// Each row names one call, a culture whose own date format differs, and a fragment that
        /// must appear in the unescaped path and query. The fragments show the fixed formats:
        /// MM/dd/yyyy, MM/dd/yyyy HH:mm:ss, an ISO date or date-time, and MM-dd-yyyy path segments.
        /// For example, under nl-NL GetPaychecksHCM must still send FromDate=03/05/2024 14:30:00.
        /// </summary>
        [Theory]
        [InlineData("SyncLockoutSchedules", "nl-NL", "?pStartDate=03/05/2024&pEndDate=03/07/2024&")]
        [InlineData("GetPaychecksHCM", "nl-NL", "&FromDate=03/05/2024 14:30:00&ToDate=03/07/2024 00:00:00&")]
        [InlineData("GetTimesheetsByTagId", "nl-NL", "&StartDate=03/05/2024 14:30:00&EndDate=03/07/2024 00:00:00")]
        [InlineData("GetTimesheetDetail", "nl-NL", "&LastPunchDate=03/05/2024 14:30:00")]
        [InlineData("GetReasonCode", "da-DK", "&BirthDate=1980-03-05T00:00:00")]
        [InlineData("GetHCMPagedPaychecks", "th-TH", "?fromDate=2024-03-05&toDate=2024-03-07&")]
        [InlineData("GetTimeOffFromAPI", "th-TH", "?asOfDate=03/05/2024")]
        [InlineData("GetPaycheckList", "th-TH", "/03-05-2024/03-07-2024")]
        public async Task TheDatesOfARequestAreWrittenAlikeWhateverTheDeviceCulture(string pCall, string pCulture, string pExpected)
        {
            using var oApi = new LocalWebApi(r => "{}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            // Both cultures are saved before they are changed and restored in finally, so later
            // tests do not run under the test culture.
            System.Globalization.CultureInfo oCultureBefore = System.Globalization.CultureInfo.CurrentCulture, oUICultureBefore = System.Globalization.CultureInfo.CurrentUICulture;
            try
            {
                // A device in the Netherlands writes 03-05-2024, in Denmark 00.00.00, in Thailand the year 2567.
                System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo(pCulture);
                // dStart has a time of day, so the rows that send times show 14:30:00. dEnd is
                // midnight and shows 00:00:00.
                DateTime dStart = new DateTime(2024, 3, 5, 14, 30, 0), dEnd = new DateTime(2024, 3, 7);
                ServerAccess oAccess = oTemp.Context.GetServerAccess();
                oTemp.Context.Access = new FenteRio.Data.Models.Base.AccessModel.MobileAccess();
                // The HCM address also points at the listener, so calls sent to either web API are
                // recorded.
                oTemp.Context.Registration.cHCMAppWebApiUri = oApi.BaseUri.TrimEnd('/');
                switch (pCall)
                {
                    case "SyncLockoutSchedules": await oTemp.Context.SyncLockoutSchedules(dStart, dEnd, 5); break;
                    case "GetPaychecksHCM": await oAccess.GetPaychecksHCM(new FenteRio.Data.Models.PaycheckModel.PaycheckFilter { FromDate = dStart, ToDate = dEnd }, 1, 25); break;
                    case "GetTimesheetsByTagId": await oAccess.GetTimesheetsByTagId(12, 7, dStart, dEnd); break;
                    case "GetTimesheetDetail": await oAccess.GetTimesheetDetail<TimesheetDetailV2>(7, PayPeriod.Current, dStart); break;
                    case "GetReasonCode":
                        // Only the birth date is given; the row checks that its text 1980-03-05
                        // goes out as 1980-03-05T00:00:00 even under da-DK.
                        await oTemp.Context.GetReasonCode<object>(new FenteRio.Data.Models.FMLAModel.FMLARequestFields { fmlaRequest = new FenteRio.Data.Models.Base.FMLAModel.FMLARequestDetails { sStartDate = "", sReturnDate = "", sBirthDate = "1980-03-05" } });
                        break;
                    case "GetHCMPagedPaychecks": await oAccess.GetHCMPagedPaychecks(new FenteRio.Data.Models.PaycheckModel.PaycheckFilter { dCheckFromDate = dStart, dCheckToDate = dEnd }); break;
                    case "GetTimeOffFromAPI": await oAccess.GetTimeOffFromAPI(dStart); break;
                    case "GetPaycheckList": await oAccess.GetPaycheckList(1, 25, new FenteRio.Data.Models.PaycheckModel.PaycheckFilter { SortColumn = "date", SortDirection = "desc", PaycheckDateFrom = dStart, PaycheckDateTo = dEnd }); break;
                }

                // Only the first recorded request is checked. The '{}' reply has none of the
                // wrapper fields.
                Assert.Contains(pExpected, Uri.UnescapeDataString(oApi.Requests.First().PathAndQuery));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = oCultureBefore;
                System.Globalization.CultureInfo.CurrentUICulture = oUICultureBefore;
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task LeaveCasesOfAUserWithoutAnEmployeeRecordAreAskedForWithEmpSeqZero()
        {
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[]}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                // A user-only login: the clock profile the context always holds lets it past the check.
                oTemp.Context.Profile.User = new Profile { iSeq = 12 };
                var oResponse = await oTemp.Context.GetServerAccess().GetFMLACases();

                // With no employee profile set on the context, the employee sequence sent is 0.
                Assert.Equal("/TimeOff/GetFMLACases?EmpSeq=0", Assert.Single(oApi.Requests).PathAndQuery);
                Assert.Equal(ErrorCodes.Success, oResponse._errorCode);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task TheLeaveCaseSummaryOfAnEmployeeWithoutAUserRecordIsAskedForWithUserSeqZero()
        {
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[]}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                // An employee-only login, as jdoe's.
                oTemp.Context.Profile.Employee = new Profile { iSeq = 101 };
                var oResponse = await oTemp.Context.GetServerAccess().GetFMLACasesSummary();

                // The user sequence sent is 0 because only the employee profile is set.
                Assert.Equal("/TimeOff/GetFMLACasesSummary?UserSeq=0", Assert.Single(oApi.Requests).PathAndQuery);
                Assert.Equal(ErrorCodes.Success, oResponse._errorCode);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task LeaveScheduleTemplatesOfAUserWithoutAnEmployeeRecordAreAskedForWithZeroSequences()
        {
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[]}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                // The user profile has access sequence 101, yet the request below still sends
                // AccessSeq=0 and EmployeeSeq=0.
                oTemp.Context.Profile.User = new Profile { iSeq = 12, iAccessSeq = 101 };
                var oResponse = await oTemp.Context.GetServerAccess().GetFMLAScheduleTemplates();

                // EndsWith lets any prefix stand before the controller path.
                Assert.EndsWith("/ScheduleTemplate/GetFMLAScheduleTemplates?AccessSeq=0&EmployeeSeq=0", Assert.Single(oApi.Requests).PathAndQuery);
                Assert.Equal(ErrorCodes.Success, oResponse._errorCode);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task TheDebugLogOfACallShowsItsValuesInTheirPlaces()
        {
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[]}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            // A new folder name for each run, so the test can expect exactly one log file below
            // it.
            string cLogs = Path.Combine(Path.GetTempPath(), "data-access-log-" + Guid.NewGuid().ToString("N"));
            // DataContext.Logger is static, so the previous logger is saved here and restored in
            // finally.
            INLog oLoggerBefore = DataContext.Logger;
            try
            {
                // The head's logger, as FenteRio's InitializeNLog makes it, with logging on.
                oTemp.Context.Settings.lEnableLogging = true;
                DataContext.Logger = new NTLog { Context = oTemp.Context };
                // Initialize gets the Android head's assembly, its name and the temporary folder
                // for the log files.
                DataContext.Logger.Initialize(typeof(FenteRio.Droid.MainActivity).Assembly, "FenteRio.Droid", cLogs);

                await oTemp.Context.GetGroupValues<GroupValue>(1, 0, 0);

                string cLog = File.ReadAllText(Directory.GetFiles(cLogs, "*", SearchOption.AllDirectories).Single());
                // The START line lists each argument by parameter name with the value passed, here
                // 1, 0 and 0, each followed by a semicolon.
                Assert.Contains("[+++START of GetGroupValues] -> pGroupNumber: 1; pPrimaryGroupNumber: 0; pPrimaryGroupValueSeq: 0;", cLog);
            }
            finally
            {
                DataContext.Logger = oLoggerBefore;
                TempContext.Delete(oTemp.DbPath);
                // Errors while cleaning up are swallowed, so they cannot replace the test's own
                // result.
                try { Directory.Delete(cLogs, true); } catch { }
            }
        }

        [Fact]
        public void ServerUriSettingReplacesSchemeHostAndPortAndKeepsThePath()
        {
            // The environment variable is process-wide, so its value is saved here and restored in
            // finally.
            string cBefore = System.Environment.GetEnvironmentVariable(DataContext.ServerUriSetting);
            try
            {
                System.Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, "http://127.0.0.1:5080/");
                Assert.Equal("http://127.0.0.1:5080/DorneniaServices/api/abc",
                    DataContext.ApplyServerUriSetting("https://services.hcm.example/DorneniaServices/api/abc"));
                // An address with no path comes back as the setting's origin, without a trailing
                // slash.
                Assert.Equal("http://127.0.0.1:5080",
                    DataContext.ApplyServerUriSetting("https://selfservice.hcm.example"));

                // With the setting unset, the address comes back unchanged.
                System.Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, null);
                Assert.Equal("https://selfservice.hcm.example",
                    DataContext.ApplyServerUriSetting("https://selfservice.hcm.example"));
            }
            finally
            {
                System.Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, cBefore);
            }
        }

        [Fact]
        public async Task TheHRFieldConfigurationsKeepTheEnabledFlagTheServerSends()
        {
            // The reply has no wrapper fields, yet the result must be Success, and Enabled true
            // must survive being read.
            using var oApi = new LocalWebApi(r => "{\"FieldConfigurations\":[{\"Name\":\"HomePhone\",\"AltName\":\"\",\"Enabled\":true}]}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            // The HCM address points at the listener too, because the configuration reply has to
            // come from it.
            oTemp.Context.Registration.cHCMAppWebApiUri = oApi.BaseUri.TrimEnd('/');
            try
            {
                var oResponse = await oTemp.Context.GetServerAccess().GetConfigurationFromAPI("Profile");

                Assert.Equal(ErrorCodes.Success, oResponse._errorCode);
                Assert.True(Assert.Single(oResponse.Data.FieldConfigurations).Enabled);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        /// <summary>
        /// The four ways a client farm lookup can end: a refused token, an unreadable reply, a
        /// lookup service that cannot be reached, or a token followed by a lookup that finds no
        /// SID.
        /// </summary>
        [Theory]
        [InlineData("token refused")]
        [InlineData("token unreadable")]
        [InlineData("lookup down")]
        [InlineData("SID not found")]
        public async Task AClientFarmLookupThatFailsLeavesTheContextOnItsEnvironment(string pFailure)
        {
            Guid uToken = Guid.NewGuid();
            // Paths outside /AuthenticationUser/ get '{}'. Token refused gets Status 0 with a
            // message, and unreadable gets an HTML page. The other two cases get Status 1 with the
            // token in parentheses in ErrorMessage.
            using var oApi = new LocalWebApi(r => !r.PathAndQuery.StartsWith("/AuthenticationUser/") ? "{}"
                : pFailure == "token refused" ? "{\"WebApiReturnData\":\"{\\\"Status\\\":0,\\\"DisplayMessage\\\":\\\"Invalid user\\\"}\"}"
                : pFailure == "token unreadable" ? "<html>Service Unavailable</html>"
                : "{\"WebApiReturnData\":\"{\\\"Status\\\":1,\\\"ErrorMessage\\\":\\\"(" + uToken + ")\\\"}\"}");
            string cDown;
            // The listener is opened only to get an address and closed at once, so cDown names a
            // port with nothing behind it.
            using (var oDown = new LocalWebApi(r => ""))
                cDown = oDown.BaseUri;
            using var oTemp = NewContext(oApi.BaseUri);
            try
            {
                oTemp.Context.Environment = FenteRio.Data.Enumerations.Environment.CentralStaging;
                // The lookup of a test registration goes to the central staging web API: here a port nobody
                // listens on, or a host name the listener has no site for, which it answers with 404 Not Found.
                oTemp.Context.CentralStagingWebApiUri = (pFailure == "lookup down" ? cDown : oApi.BaseUri.Replace("127.0.0.1", "localhost")).TrimEnd('/');

                Exception oError = await Record.ExceptionAsync(() =>
                    oTemp.Context.GetProvisionClientFarm(new FenteRio.Data.Models.Base.RegistrationModel.Registration { cCID = "DEMO01" }));

                // Only the SID-not-found case finishes without an exception; the other three must
                // throw.
                Assert.Equal(pFailure == "SID not found", oError == null);
                // Whatever the failure, the context is still on CentralStaging afterwards.
                Assert.Equal(FenteRio.Data.Enumerations.Environment.CentralStaging, oTemp.Context.Environment);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task ARefreshedAuthTokenGoesWithTheNextRequest()
        {
            Guid uOld = Guid.NewGuid(), uNew = Guid.NewGuid();
            // Every request gets uNew as Data, including the refresh call itself.
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"Data\":\"" + uNew + "\"}");
            using var oTemp = NewContext(oApi.BaseUri, uOld);
            try
            {
                ServerAccess oAccess = oTemp.Context.GetServerAccess();
                await oAccess.RefreshAuthToken();
                await oAccess.GetData<string>("Setting", "GetTimeZone", "");

                // The refresh request still carries the old token, and the next request carries
                // the token from the refresh reply.
                Assert.Equal(uOld.ToString(), oApi.Requests[0].Headers["AuthToken"]);
                Assert.Equal(uNew.ToString(), oApi.Requests[1].Headers["AuthToken"]);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task TheEmployeeDownloadFailsOnceWhenAPageAnswersAnError()
        {
            // Each GetPagedEmployees page answers error 103 with ItemTotal 2 and an empty page,
            // while every other call succeeds.
            using var oApi = new LocalWebApi(r => r.PathAndQuery.Contains("GetPagedEmployees")
                ? "{\"_interfaceID\":0,\"_errorCode\":103,\"_errorDescription\":\"down\",\"Data\":{\"ItemTotal\":2,\"PagedList\":[]}}"
                : "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"Data\":\"\"}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                // A profile with only a user, sequence 11.
                oTemp.Context.Profile = new MobileProfile { User = new Profile { iSeq = 11 } };
                // Run on the thread pool and raced against a 10 second delay, so a download that
                // keeps asking fails the test instead of hanging it.
                Task<DataResponseList<Employee>> oSync = Task.Run(() => oTemp.Context.GetEmployeesSync());

                Assert.Same(oSync, await Task.WhenAny(oSync, Task.Delay(10000)));
                Assert.NotEqual(ErrorCodes.Success, (await oSync)._errorCode);
                // Requests is locked because listener threads may still be adding to it. Exactly
                // one page request must have been made.
                lock (oApi.Requests)
                    Assert.Single(oApi.Requests, r => r.PathAndQuery.Contains("GetPagedEmployees"));
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task TheGroupValueDownloadReturnsThePageErrorWhenAPageAnswersAnError()
        {
            // Here every request, not just the page requests, answers error 103 with an empty
            // page.
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":103,\"_errorDescription\":\"down\",\"Data\":{\"ItemTotal\":2,\"PagedList\":[]}}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                Task<DataResponseList<GroupValue>> oSync = oTemp.Context.GetGroupValuesSync(5);

                Assert.Same(oSync, await Task.WhenAny(oSync, Task.Delay(10000)));
                // The page error comes back as ErrorCodes.SERVER_ERROR, and the single request
                // shows no further page was asked for.
                Assert.Equal(ErrorCodes.SERVER_ERROR, (await oSync)._errorCode);
                lock (oApi.Requests)
                    Assert.Single(oApi.Requests);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task ATimesheetOfAnotherEmployeeIsAskedForWithTheGivenAccessAndEmployee()
        {
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[]}");
            using var oTemp = NewContext(oApi.BaseUri);
            try
            {
                // Access 12 and employee 7 are passed explicitly; the dates span two weeks.
                await oTemp.Context.GetTimesheetDetailList<TimesheetDetailV2>(12, 7, new DateTime(2026, 12, 7), new DateTime(2026, 12, 20));

                ReceivedRequest oRequest = Assert.Single(oApi.Requests);
                // They must appear as iAccessSeq=12 and EmpSeq=7, next to each other in the query.
                Assert.Contains("&iAccessSeq=12&EmpSeq=7&", oRequest.PathAndQuery);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task ATimesheetRequestLeavesTheSessionsAccessAsItWas()
        {
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[]}");
            using var oTemp = NewContext(oApi.BaseUri);
            try
            {
                // Session values that differ from the 12 and 7 passed below, so any change to them
                // would show.
                oTemp.Context.Session.UserAccessSeq = 3;
                oTemp.Context.Session.EmployeeAccessSeq = 4;

                await oTemp.Context.GetTimesheetDetailList<TimesheetDetailV2>(12, 7, new DateTime(2026, 12, 7), new DateTime(2026, 12, 20));

                Assert.Equal(3, oTemp.Context.Session.UserAccessSeq);
                Assert.Equal(4, oTemp.Context.Session.EmployeeAccessSeq);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task AListRequestWithAnExpiredTokenIsSentAgainAfterTheRefreshAndItsRowsReturned()
        {
            int nShiftCalls = 0;
            Guid uNewToken = Guid.NewGuid();
            // The first shift call, and any shift call whose query lacks Token= with the new
            // token, gets an expired-token status. The authentication call returns uNewToken.
            // Success therefore needs a refresh and then a resend that carries the new token.
            using var oApi = new LocalWebApi(r =>
            {
                if (r.PathAndQuery.StartsWith("/ESSMobile/GetShiftByShiftNum"))
                    return ++nShiftCalls == 1 || !r.PathAndQuery.Contains("Token=" + uNewToken)
                        ? "{\"Status\":0,\"DisplayMessage\":\"The token has expired\"}"
                        : "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[{\"NSHIFTNUM\":5}]}";
                if (r.PathAndQuery.StartsWith("/AuthenticationUser/"))
                    return "{\"WebApiReturnData\":\"{\\\"Status\\\":1,\\\"ErrorMessage\\\":\\\"(" + uNewToken + ")\\\"}\"}";
                return "{}";
            });
            using var oTemp = NewContext(oApi.BaseUri);
            try
            {
                var oResponse = await oTemp.Context.GetShiftByShiftNum<ShiftSettingV2>(5);

                // Two shift calls: the refused one and the resend.
                Assert.Equal(2, nShiftCalls);
                Assert.Equal(ErrorCodes.Success, oResponse._errorCode);
                Assert.Equal(5, Assert.Single(oResponse.DataList).NSHIFTNUM);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task AnEmployeeListReplyWithoutItsListReturnsAnEmptyListAndKeepsTheLastOne()
        {
            // The handler reads cReply on each request, so changing it later changes the next
            // reply.
            string cReply = "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[{},{}]}";
            using var oApi = new LocalWebApi(r => cReply);
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                // The app store calls go to the central web API (staging for a test registration).
                oTemp.Context.CentralStagingWebApiUri = oApi.BaseUri.TrimEnd('/');
                ServerAccess oAccess = oTemp.Context.GetServerAccess();
                await oAccess.GetEmployeeListWithMonkeys<object>();
                // Error 108 with no DataList at all.
                cReply = "{\"_interfaceID\":0,\"_errorCode\":108,\"_errorDescription\":\"\"}";
                var oList = await oAccess.GetEmployeeListWithMonkeys<object>();

                // Requests[1] is the second list call. A trailing '?' from an empty query is
                // ignored.
                Assert.Equal("/AppStore/GetEmployeeList", oApi.Requests[1].PathAndQuery.TrimEnd('?'));
                Assert.Empty(oList);
                // employeeList and employeeCount are static, and they still hold the two rows of
                // the first reply.
                Assert.Equal(2, ServerAccess.employeeList.Count);
                Assert.Equal(2, ServerAccess.employeeCount);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task ExpenseDetailsAskedAgainAfterARefreshedSessionAreTheDetailsOfTheSameDates()
        {
            int nDetailCalls = 0;
            // Calls other than GetExpenseDetail succeed with a new GUID as Data. The first detail
            // call answers 108 with a null list, and later ones return the row taxi.
            using var oApi = new LocalWebApi(r => !r.PathAndQuery.Contains("GetExpenseDetail")
                ? "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"Data\":\"" + Guid.NewGuid() + "\"}"
                : ++nDetailCalls == 1
                    ? "{\"_interfaceID\":0,\"_errorCode\":108,\"_errorDescription\":\"\",\"DataList\":null}"
                    : "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[\"taxi\"]}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                // UploadAddExpenseDetail is a non-public instance method, so it is found by
                // reflection and made generic over string.
                var oUpload = typeof(ServerAccess).GetMethod("UploadAddExpenseDetail", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .MakeGenericMethod(typeof(string));
                var oResponse = await (Task<DataResponseList<string>>)oUpload.Invoke(oTemp.Context.GetServerAccess(), new object[] { "2026-11-01", "2026-11-30" });

                // The last request is the resend, and it must carry the same two dates as the
                // first.
                Assert.Equal("/Expense/GetExpenseDetail?FromDate=2026-11-01&ToDate=2026-11-30", oApi.Requests.Last().PathAndQuery);
                Assert.Equal(ErrorCodes.Success, oResponse._errorCode);
                Assert.Equal(new[] { "taxi" }, oResponse.DataList.ToArray());
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task APagedTimesheetSummaryWithoutAPayCycleAsksForTheChosenPayPeriod()
        {
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"Data\":{\"PagedList\":[]}}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                // Arguments 1, 50 and 0 are followed by PayPeriod.PREVIOUS. The query must begin
                // with PayPeriod=0 and then PageNumber=1.
                await oTemp.Context.GetServerAccess().GetPagedTimesheetSummary<object>(1, 50, 0, PayPeriod.PREVIOUS);

                Assert.StartsWith("/api/Timesheet/GetTimesheetSummary?PayPeriod=0&PageNumber=1&", Assert.Single(oApi.Requests).PathAndQuery);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task APagedTimesheetSummaryOfOnePayTypeFiltersOnThatPayType()
        {
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"Data\":{\"PagedList\":[]}}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                // A filter list holding only 2 must show up as payTypeFilter=2 between other
                // parameters.
                await oTemp.Context.GetServerAccess().GetPagedTimesheetSummary<object>(1, 50, 0, PayPeriod.CURRENT, null, pPayTypeFilter: new List<int> { 2 });

                Assert.Contains("&payTypeFilter=2&", Assert.Single(oApi.Requests).PathAndQuery);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }

        [Fact]
        public async Task AllEmployeesTimesheetDetailWithoutAPayCycleAsksForTheChosenPayPeriod()
        {
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"DataList\":[]}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
            try
            {
                await oTemp.Context.GetServerAccess().GetAllEmpTimesheetDetail<object>(7, 1, null, PayPeriod.PREVIOUS);

                // The whole path and query is compared, so no other parameter may be added to it.
                Assert.Equal("/api/Timesheet/GetAllEmpTimesheetDetail1?PayPeriod=0", Assert.Single(oApi.Requests).PathAndQuery);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }
    }
}
