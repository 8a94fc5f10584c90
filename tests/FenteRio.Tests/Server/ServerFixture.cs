using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using FenteRio.Server;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace FenteRio.Tests.Server
{
    /// <summary>The server started in-process on a free port of 127.0.0.1, with the shipped seed.json.</summary>
    public sealed class ServerFixture : IAsyncDisposable
    {
        public WebApplication App { get; private set; }
        public ServerState State { get; private set; }
        public string BaseUri { get; private set; }
        public HttpClient Client { get; } = new HttpClient();

        public static async Task<ServerFixture> StartAsync()
        {
            ServerFixture oFixture = new ServerFixture();
            oFixture.State = new ServerState(Seed.Load(FindSeed())) { Log = s => { } };
            oFixture.App = Program.Build(new[] { "--urls", "http://127.0.0.1:0" }, oFixture.State);
            await oFixture.App.StartAsync();
            IServer oServer = oFixture.App.Services.GetRequiredService<IServer>();
            oFixture.BaseUri = oServer.Features.Get<IServerAddressesFeature>().Addresses.First().TrimEnd('/');
            return oFixture;
        }

        private static string FindSeed()
        {
            string cLocal = Path.Combine(AppContext.BaseDirectory, "seed.json");
            if (File.Exists(cLocal))
                return cLocal;
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                string cPath = Path.Combine(d.FullName, "stubs", "Server", "seed.json");
                if (File.Exists(cPath))
                    return cPath;
            }
            throw new FileNotFoundException("stubs/Server/seed.json");
        }

        /// <summary>
        /// A POST as ServerAccess.PostJsonData sends it: JSON content with the AuthToken content
        /// header, plus extra headers (the registration calls' passKey / ServiceType / ModelType).
        /// </summary>
        public async Task<JToken> PostAsync(string pPath, string pJson = "", Guid? pAuthToken = null, params (string name, string value)[] pHeaders)
        {
            StringContent oContent = new StringContent(pJson, Encoding.UTF8, "application/json");
            oContent.Headers.Add("AuthToken", (pAuthToken ?? Guid.Empty).ToString());
            HttpRequestMessage oRequest = new HttpRequestMessage(HttpMethod.Post, BaseUri + pPath) { Content = oContent };
            foreach (var h in pHeaders)
                oRequest.Headers.TryAddWithoutValidation(h.name, h.value);
            HttpResponseMessage oResponse = await Client.SendAsync(oRequest);
            string cText = await oResponse.Content.ReadAsStringAsync();
            return cText == "" ? null : JToken.Parse(cText);
        }

        /// <summary>A GET as ServerAccess.GetJsonData sends it, with the AuthToken request header.</summary>
        public async Task<JToken> GetAsync(string pPath, Guid? pAuthToken = null)
        {
            HttpRequestMessage oRequest = new HttpRequestMessage(HttpMethod.Get, BaseUri + pPath);
            oRequest.Headers.Add("AuthToken", (pAuthToken ?? Guid.Empty).ToString());
            HttpResponseMessage oResponse = await Client.SendAsync(oRequest);
            string cText = await oResponse.Content.ReadAsStringAsync();
            return cText == "" ? null : JToken.Parse(cText);
        }

        /// <summary>Registers device pDevice for jdoe of DEMO01 through lookup, validation, code and confirmation.</summary>
        public async Task RegisterAsync(string pDevice)
        {
            await PostAsync("/NOVACentralServices/api/AppStore/Registration/DeviceLookup?" + pDevice, "", null, ("ClientID", "DEMO01"));
            await PostAsync("/farm1/AppStore/RegistrationValidate?" + pDevice, "", null, ("UserID", "jdoe"), ("passKey", "Punch2026!"));
            await PostAsync("/farm1/AppStore/RegisterDevice?" + pDevice, "", null, ("passKey", "Punch2026!"), ("ModelType", "EMAIL"));
            await PostAsync("/farm1/AppStore/RegistrationConfirm?" + pDevice, "", null, ("passKey", State.Devices[pDevice].SecurityCode));
        }

        /// <summary>Signs jdoe in on a registered device and returns the AuthToken.</summary>
        public async Task<Guid> SignInAsync(string pDevice)
        {
            JToken oAuth = await PostAsync("/farm1/api/7001/AppStore/GetMobileAuthentication?" + pDevice, "{\"Login\":\"jdoe\",\"Password\":\"Punch2026!\"}");
            return Guid.Parse((string)oAuth["Data"]["uAuthToken"]);
        }

        public async ValueTask DisposeAsync()
        {
            Client.Dispose();
            await App.StopAsync();
            await App.DisposeAsync();
        }
    }
}
