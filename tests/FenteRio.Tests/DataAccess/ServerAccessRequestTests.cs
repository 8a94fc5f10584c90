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

namespace FenteRio.Tests.DataAccess
{
    /// <summary>
    /// The request ServerAccess builds for a controller/action call, and how it reads the
    /// response wrapper, against a listener on this machine.
    /// </summary>
    [Collection("DataAccess")]
    public class ServerAccessRequestTests
    {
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
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"Data\":\"Pacific Standard Time\"}");
            using var oTemp = NewContext(oApi.BaseUri, uToken);
            try
            {
                DataResponse<string> oResponse = await oTemp.Context.GetServerAccess()
                    .GetData<string>("Setting", "GetTimeZone", "pEmployeeSeq=7&pDate=2024-02-03");

                ReceivedRequest oRequest = Assert.Single(oApi.Requests);
                Assert.Equal("GET", oRequest.Method);
                Assert.Equal("/Setting/GetTimeZone?pEmployeeSeq=7&pDate=2024-02-03", oRequest.PathAndQuery);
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
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":205,\"_errorCode\":203,\"_errorDescription\":\"expired\",\"Data\":0}");
            using var oTemp = NewContext(oApi.BaseUri);
            try
            {
                string cBody = "{\"iEmployeeSeq\":7,\"cComment\":\"x\"}";
                DataResponse<int> oResponse = await oTemp.Context.GetServerAccess()
                    .GetData<int>("TimeOff", "AddTimeOffRequest", "", cBody);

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
                Assert.Equal("/ClockIn/GetEmployeesForEmployeeSeqs?EmployeeSeqs=4,9", Uri.UnescapeDataString(oRequest.PathAndQuery));
                Assert.Equal(ErrorCodes.Success, oResponse._errorCode);
                Assert.Equal(2, oResponse.DataList.Count);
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
            string cLogs = Path.Combine(Path.GetTempPath(), "data-access-log-" + Guid.NewGuid().ToString("N"));
            INLog oLoggerBefore = DataContext.Logger;
            try
            {
                // The head's logger, as FenteRio's InitializeNLog makes it, with logging on.
                oTemp.Context.Settings.lEnableLogging = true;
                DataContext.Logger = new NTLog { Context = oTemp.Context };
                DataContext.Logger.Initialize(typeof(FenteRio.Droid.MainActivity).Assembly, "FenteRio.Droid", cLogs);

                await oTemp.Context.GetGroupValues<GroupValue>(1, 0, 0);

                string cLog = File.ReadAllText(Directory.GetFiles(cLogs, "*", SearchOption.AllDirectories).Single());
                Assert.Contains("[+++START of GetGroupValues] -> pGroupNumber: 1; pPrimaryGroupNumber: 0; pPrimaryGroupValueSeq: 0;", cLog);
            }
            finally
            {
                DataContext.Logger = oLoggerBefore;
                TempContext.Delete(oTemp.DbPath);
                try { Directory.Delete(cLogs, true); } catch { }
            }
        }

        [Fact]
        public void ServerUriSettingReplacesSchemeHostAndPortAndKeepsThePath()
        {
            string cBefore = System.Environment.GetEnvironmentVariable(DataContext.ServerUriSetting);
            try
            {
                System.Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, "http://127.0.0.1:5080/");
                Assert.Equal("http://127.0.0.1:5080/DorneniaServices/api/abc",
                    DataContext.ApplyServerUriSetting("https://services.hcm.example/DorneniaServices/api/abc"));
                Assert.Equal("http://127.0.0.1:5080",
                    DataContext.ApplyServerUriSetting("https://selfservice.hcm.example"));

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
            using var oApi = new LocalWebApi(r => "{\"FieldConfigurations\":[{\"Name\":\"HomePhone\",\"AltName\":\"\",\"Enabled\":true}]}");
            using var oTemp = NewContext(oApi.BaseUri, Guid.NewGuid());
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

        [Fact]
        public async Task ARefreshedAuthTokenGoesWithTheNextRequest()
        {
            Guid uOld = Guid.NewGuid(), uNew = Guid.NewGuid();
            using var oApi = new LocalWebApi(r => "{\"_interfaceID\":0,\"_errorCode\":1,\"_errorDescription\":\"\",\"Data\":\"" + uNew + "\"}");
            using var oTemp = NewContext(oApi.BaseUri, uOld);
            try
            {
                ServerAccess oAccess = oTemp.Context.GetServerAccess();
                await oAccess.RefreshAuthToken();
                await oAccess.GetData<string>("Setting", "GetTimeZone", "");

                Assert.Equal(uOld.ToString(), oApi.Requests[0].Headers["AuthToken"]);
                Assert.Equal(uNew.ToString(), oApi.Requests[1].Headers["AuthToken"]);
            }
            finally
            {
                TempContext.Delete(oTemp.DbPath);
            }
        }
    }
}
