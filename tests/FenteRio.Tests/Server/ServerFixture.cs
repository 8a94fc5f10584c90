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

        /// <summary>
        /// Registers device pDevice as the app does: lookup by device ID only, validation with the
        /// password alone (in the passKey slot), security code to the email, confirmation with it.
        /// </summary>
        public async Task RegisterAsync(string pDevice, string pPassword = "Punch2026!")
        {
            await PostAsync("/AppStore/Registration/DeviceLookup?" + pDevice);
            await PostAsync("/AppStore/RegistrationValidate?" + pDevice, "", null, ("passKey", pPassword), ("ServiceType", "0"));
            await PostAsync("/AppStore/RegisterDevice?" + pDevice, "", null, ("passKey", pPassword), ("ServiceType", "0"), ("ModelType", "EMAIL"));
            await PostAsync("/AppStore/RegistrationConfirm?" + pDevice, "", null, ("passKey", State.Devices[pDevice].SecurityCode), ("ServiceType", "0"));
        }

        /// <summary>Signs a login in on a registered device and returns the AuthToken.</summary>
        public async Task<Guid> SignInAsync(string pDevice, string pLogin = "jdoe", string pPassword = "Punch2026!")
        {
            JToken oAuth = await PostAsync("/farm1/api/7001/AppStore/GetMobileAuthentication?" + pDevice, "{\"Login\":\"" + pLogin + "\",\"Password\":\"" + pPassword + "\"}");
            return Guid.Parse((string)oAuth["Data"]["uAuthToken"]);
        }

        /// <summary>Registers a device for the login and signs it in.</summary>
        public async Task<Guid> SessionAsync(string pDevice, string pLogin = "jdoe", string pPassword = "Punch2026!")
        {
            await RegisterAsync(pDevice, pPassword);
            return await SignInAsync(pDevice, pLogin, pPassword);
        }

        public async ValueTask DisposeAsync()
        {
            Client.Dispose();
            await App.StopAsync();
            await App.DisposeAsync();
        }
    }
}
