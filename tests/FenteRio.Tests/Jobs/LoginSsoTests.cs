/*
 * Drives the single sign-on login end to end and then checks the server's SSO rules directly. The
 * first two tests build the login page, attach an Android web view renderer by hand (one for each
 * head), and script the simulated browser through the company's sign-in form until the posted SAML
 * response puts the app on the main page. ShowsAsync polls the rendered lines, and Fill types the
 * credentials and submits, so each form action waits for the page text that should precede it. The
 * last test skips the app and talks to the server fixture over HTTP: which company offers SSO, a
 * SAML response exchanged only once, and a token that expires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CommonUI.Controls;
using FenteRio.Droid.Renderers;
using FenteRio.Server;
using FenteRio.Tests.Server;
using FenteRio.Views;
using Xamarin.Forms;
using Xunit;
using NativeWebView = Android.Webkit.WebView;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The login with single sign-on, as the app joins it: the login page of a device registered
    /// for SSO loads the company's sign-in page in its web view (the FenteRio head's renderer on
    /// the Android stand-in's browser), and the SAML response that page posts signs the user in.
    /// </summary>
    [Collection("Android host")]
    public class LoginSsoTests
    {
        /// <summary>Waits until the web view shows a line with this text.</summary>
        static async Task ShowsAsync(LoginJobFixture f, NativeWebView pWeb, string pText)
        {
            // Polls up to 200 times at 100 ms, about 20 s; the lines are read through OnUi so the
            // native view is only touched on the UI thread.
            for (int i = 0; i < 200 && !f.OnUi(() => pWeb.Lines.Any(l => l.Contains(pText))); i++)
                await Task.Delay(100);
            // Runs after the wait so a page that never showed the text fails here with the lines
            // listed.
            Assert.Contains(pWeb.Lines, l => l.Contains(pText));
        }

        /// <summary>
        /// First throws if a field is missing, so call this only after ShowsAsync has seen the
        /// sign-in form.
        /// </summary>
        static void Fill(LoginJobFixture f, NativeWebView pWeb, string pUser, string pPassword)
        {
            f.OnUi(() =>
            {
                pWeb.SetField(pWeb.Fields.First(x => x.Name == "username"), pUser);
                pWeb.SetField(pWeb.Fields.First(x => x.Name == "password"), pPassword);
                pWeb.Submit(pWeb.Fields.First(x => x.Type == "submit"));
            });
        }

        [Fact]
        public async Task TheCompanysSignInPageRefusesAWrongPasswordAndItsSamlResponseSignsIn()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            // Only this head's test registers the IPath service; the NorbeRo test below does not.
            DependencyService.Register<FenteRio.DataAccess.IPath, FenteRio.Droid.Interface.FolderPath>();
            await f.RegisterAsync("phoneSso", "aking", "Retail2026!", false, "DEMO02");
            // Set after RegisterAsync and before the LoginView is built, so the page is created
            // for an SSO registration.
            FenteRio.App.Context.Registration.IsSSOEnable = true;

            // The login page appears: its web view gets the company's sign-in page.
            LoginView view = f.OnUi(() => new LoginView(f.Manager));
            NOVAWebView web = view.FindByName<NOVAWebView>("WebViewControl");
            // Created and attached as the host would; its Control is the native web view that
            // ShowsAsync and Fill work on.
            NOVAWebViewRenderer renderer = f.OnUi(() => new NOVAWebViewRenderer());
            f.OnUi(() => renderer.SetElement(web));
            f.Draw(view);
            await ShowsAsync(f, renderer.Control, "Demo Retail sign-in");

            Fill(f, renderer.Control, "aking", "Wrong2026!");
            await ShowsAsync(f, renderer.Control, "The password is not correct.");
            // A refused password stays inside the web view: no page reaches the manager within 200
            // ms.
            Assert.False(f.Manager.Pages.TryTake(out _, TimeSpan.FromMilliseconds(200)));

            Fill(f, renderer.Control, "aking", "Retail2026!");
            await ShowsAsync(f, renderer.Control, "Signed in as aking");
            // The signed-in page holds exactly one submit field, and Single fails otherwise;
            // pressing it posts the SAML response to the app.
            f.OnUi(() => renderer.Control.Submit(renderer.Control.Fields.Single(x => x.Type == "submit")));
            Assert.Equal("main", f.NextPage());
            Assert.Equal("aking", FenteRio.App.Context.Registration.cRegisterUserID);
            // The stored expiry must lie after now, so a token already expired fails here.
            Assert.True(FenteRio.App.Context.Registration.tVerifyTokenExpireDate > DateTime.Now);
            Assert.Contains(f.Server.State.VerifyTokens, t => t.Key == FenteRio.App.Context.Registration.cVerifyToken && t.Value.User.loginId == "aking");
        }

        [Fact]
        public async Task TheNorbeRoHeadSignsInWithTheJwtCookieThePageSets()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await f.RegisterAsync("phoneSsoNorbeRo", "aking", "Retail2026!", false, "DEMO02");
            FenteRio.App.Context.Registration.IsSSOEnable = true;

            LoginView view = f.OnUi(() => new LoginView(f.Manager));
            NOVAWebView web = view.FindByName<NOVAWebView>("WebViewControl");
            // Same steps as the test above, with the NorbeRo head's renderer in place of the
            // FenteRio one.
            var renderer = f.OnUi(() => new NorbeRo.Droid.Renderers.NOVAWebViewRenderer());
            f.OnUi(() => renderer.SetElement(web));
            f.Draw(view);
            await ShowsAsync(f, renderer.Control, "Demo Retail sign-in");
            Fill(f, renderer.Control, "aking", "Retail2026!");
            await ShowsAsync(f, renderer.Control, "Signed in as aking");
            f.OnUi(() => renderer.Control.Submit(renderer.Control.Fields.Single(x => x.Type == "submit")));
            Assert.Equal("main", f.NextPage());
            Assert.Contains(f.Server.State.VerifyTokens, t => t.Key == FenteRio.App.Context.Registration.cVerifyToken && t.Value.User.loginId == "aking");
        }

        static async Task<string> SignInAsync(ServerFixture pServer, string pCompany, string pUser, string pPassword)
        {
            // The same form fields the sign-in page posts: RelayState "dev", the company and the
            // credentials.
            var oForm = new FormUrlEncodedContent(new Dictionary<string, string> { ["RelayState"] = "dev", ["company"] = pCompany, ["username"] = pUser, ["password"] = pPassword });
            return await (await pServer.Client.PostAsync(pServer.BaseUri + "/sso/SignIn", oForm)).Content.ReadAsStringAsync();
        }

        static async Task<string> ExchangeAsync(ServerFixture pServer, string pSaml)
        {
            // The SAML text is placed unescaped inside the JSON body; the answer is a Base64
            // string, decoded next as UTF-8.
            string cAnswer = (string)await pServer.PostAsync("/NOVACentralServices/api/SSOAccess/RequestVerifyToken?CID=7002&SCAC=", "{\"token\": \"" + pSaml + "\"}");
            return Encoding.UTF8.GetString(Convert.FromBase64String(cAnswer));
        }

        [Fact]
        public async Task OnlyAnSsoCompanySignsInThereAndItsSamlResponseIsExchangedOnceForATokenThatExpires()
        {
            await using ServerFixture server = await ServerFixture.StartAsync();

            // A company without SSO has no sign-in page of its own.
            Assert.Contains("does not sign in with SSO", await SignInAsync(server, "DEMO01", "jdoe", "Punch2026!"));
            // DEMO01 also gets SSO_NOT_ENABLED when asking for its SSO address; _errorCode is read
            // as an int, then cast to the enum.
            Assert.Equal(FenteRio.Data.Enumerations.ErrorCodes.SSO_NOT_ENABLED, (FenteRio.Data.Enumerations.ErrorCodes)(int)(await server.PostAsync("/NOVACentralServices/api/AppStore/GetSSOURL?dev&ClientID=DEMO01"))["_errorCode"]);

            string cPage = await SignInAsync(server, "DEMO02", "aking", "Retail2026!");
            // Group 1 is the value between the quotes of the hidden SAMLResponse field; an empty
            // string comes back if the page lacks it.
            string cSaml = Regex.Match(cPage, "name=\"SAMLResponse\" value=\"([^\"]+)\"").Groups[1].Value;
            string cInfo = await ExchangeAsync(server, cSaml);
            string cToken = Regex.Match(cInfo, "\"VerificationToken\":\"([^\"]+)\"").Groups[1].Value;
            Assert.Contains("\"Login\":\"aking\"", cInfo);
            // Used once: the same response again is unknown, and none at all is empty.
            Assert.Equal("unknown assertion", await ExchangeAsync(server, cSaml));
            // An empty token gets its own answer, "empty", rather than "unknown assertion".
            Assert.Equal("empty", await ExchangeAsync(server, ""));

            // The token stands for aking's password until it expires, and for no one else's.
            SeedCompany oCompany = server.State.Seed.FindCompany("DEMO02");
            Assert.True(server.State.CheckCredentials(oCompany, "aking", cToken, out _).Ok);
            Assert.False(server.State.CheckCredentials(server.State.Seed.FindCompany("DEMO01"), "jdoe", cToken, out _).Ok);
            // Moving the server's clock 9 hours ahead makes the same token fail, so its lifetime
            // is shorter than that.
            server.State.Now = () => DateTime.Now.AddHours(9);
            Assert.False(server.State.CheckCredentials(oCompany, "aking", cToken, out _).Ok);
        }
    }
}
