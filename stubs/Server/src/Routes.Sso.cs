// Part of the stand-in for the vendor's web services: single sign-on. The SSO address of a device's
// company (AppStore/GetSSOURL), the company's sign-in page (the identity provider: it checks the
// user's password and hands back a SAML response in a form posted to the vendor's SSOAuthSAML.aspx,
// where the app reads it, or the "jwt" cookie that page sets), and the exchange of that SAML
// response (or cookie) for a verification token, which then signs the user in as a password does:
// the reseller's SOAP device service
// (ClientResellerDeviceServices.asmx: DeviceRegistration, GetApplicationUri2/3, previewNow), its
// device software address (redirected to the farm's device service), SSOAccess/RequestVerifyToken
// and the confirmation the app posts back (b64pair).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public partial class Routes
    {
        /// <summary>SAML assertions the sign-in page gave out, by ID, until they are exchanged (five minutes).</summary>
        private readonly Dictionary<string, (SeedCompany Company, SeedUser User, DateTime Expires)> _assertions =
            new Dictionary<string, (SeedCompany, SeedUser, DateTime)>();
        /// <summary>Why the last exchange was refused (GetApplicationUri3 / previewNow answer it).</summary>
        private string _ssoError = "";

        private void AddSsoRoutes()
        {
            Add(new[] { "AppStore/GetSSOURL", "DeviceRegistration/GetSSOURL" }, SsoUrl);
            Add("sso/SignIn", SsoSignIn);
            Add("SSOAuthSAML.aspx", SsoAuthSaml);
            Add("ClientResellerDeviceServices.asmx", DeviceService);
            Add("DeviceSoftware/Setup", c => new Reply { StatusCode = 302, Headers = { ["Location"] = c.Origin + _state.Seed.farmPath + "/ClientResellerDeviceServices.asmx" } });
            Add("SSOAccess/RequestVerifyToken", RequestVerifyToken);
        }

        /// <summary>The sign-in page of the device's company (its company ID filled in when known).</summary>
        private object SsoUrl(Call pCall)
        {
            CompanyOf(pCall, out SeedCompany oCompany);
            if (oCompany != null && !oCompany.ssoEnabled)
                return Wire.Fail(Outcome.Fail(ErrorCodes.SSO_NOT_ENABLED, "The company " + oCompany.clientId + " does not sign in with SSO."), Interfaces.DEVICEREGISTRATION);
            string cUrl = pCall.Origin + "/sso/SignIn?RelayState=" + Uri.EscapeDataString(pCall.DeviceID ?? "")
                + (oCompany != null ? "&company=" + Uri.EscapeDataString(oCompany.clientId) : "");
            return Wire.Data(cUrl, Interfaces.DEVICEREGISTRATION);
        }

        /// <summary>
        /// GET: the form. POST: company, user name and password checked; a wrong one shows the form
        /// again with the reason, the right one the SAML response posted to SSOAuthSAML.aspx.
        /// </summary>
        private object SsoSignIn(Call pCall)
        {
            string cRelay = pCall.Get("RelayState") ?? "";
            string cCompany = pCall.Get("company") ?? "";
            if (pCall.Method != "POST")
                return SignInPage(pCall, cRelay, cCompany, "");

            Outcome oOutcome = _state.CheckCompany(cCompany, out SeedCompany oCompany);
            if (oOutcome.Ok && !oCompany.ssoEnabled)
                oOutcome = Outcome.Fail(ErrorCodes.SSO_NOT_ENABLED, "The company " + oCompany.clientId + " does not sign in with SSO.");
            SeedUser oUser = null;
            if (oOutcome.Ok)
                oOutcome = _state.CheckCredentials(oCompany, pCall.Get("username"), pCall.Get("password"), out oUser);
            if (!oOutcome.Ok)
            {
                _state.Log("[server] SSO sign-in refused: " + oOutcome.Description);
                return SignInPage(pCall, cRelay, cCompany, oOutcome.Description, pCall.Get("username") ?? "");
            }

            string cId = "_" + Guid.NewGuid().ToString("N");
            _assertions[cId] = (oCompany, oUser, _state.Now().AddMinutes(5));
            XNamespace p = "urn:oasis:names:tc:SAML:2.0:protocol", a = "urn:oasis:names:tc:SAML:2.0:assertion";
            XElement oResponse = new XElement(p + "Response", new XAttribute("ID", "_" + Guid.NewGuid().ToString("N")),
                new XElement(a + "Assertion", new XAttribute("ID", cId),
                    new XElement(a + "Issuer", pCall.Origin + "/sso/" + oCompany.clientId),
                    new XElement(a + "Subject", new XElement(a + "NameID", oUser.loginId)),
                    new XElement(a + "Conditions", new XAttribute("NotOnOrAfter", _state.Now().AddMinutes(5).ToUniversalTime().ToString("o")),
                        new XElement(a + "AudienceRestriction", new XElement(a + "Audience", oCompany.clientId)))));
            string cSaml = Convert.ToBase64String(Encoding.UTF8.GetBytes(oResponse.ToString(SaveOptions.DisableFormatting)));
            _state.Log("[server] SSO sign-in of " + oUser.loginId + " @ " + oCompany.clientId + ": SAML response " + cId);
            return Page("Signed in", "<p>Signed in as " + WebUtility.HtmlEncode(oUser.loginId) + ". Returning to the app...</p>"
                + "<form method=\"post\" action=\"" + pCall.Origin + _state.Seed.farmPath + "/SSOAuthSAML.aspx\">"
                + "<input type=\"hidden\" name=\"SAMLResponse\" value=\"" + cSaml + "\">"
                + "<input type=\"hidden\" name=\"RelayState\" value=\"" + WebUtility.HtmlEncode(cRelay) + "\">"
                + "<noscript><button type=\"submit\">Continue</button></noscript></form>", "document.forms[0].submit()");
        }

        private Reply SignInPage(Call pCall, string pRelay, string pCompany, string pError, string pUser = "")
        {
            SeedCompany oCompany = _state.Seed.FindCompany(pCompany);
            return Page("Sign in", "<h1>" + WebUtility.HtmlEncode(oCompany?.name ?? "Company") + " sign-in</h1>"
                + (pError != "" ? "<p class=\"error\">" + WebUtility.HtmlEncode(pError) + "</p>" : "")
                + "<form method=\"post\" action=\"" + pCall.Origin + "/sso/SignIn\">"
                + "<input type=\"hidden\" name=\"RelayState\" value=\"" + WebUtility.HtmlEncode(pRelay) + "\">"
                + "<input type=\"text\" name=\"company\" placeholder=\"Company ID\" value=\"" + WebUtility.HtmlEncode(pCompany) + "\">"
                + "<input type=\"text\" name=\"username\" placeholder=\"User name\" value=\"" + WebUtility.HtmlEncode(pUser) + "\">"
                + "<input type=\"password\" name=\"password\" placeholder=\"Password\">"
                + "<button type=\"submit\">Sign in</button></form>");
        }

        private static Reply Page(string pTitle, string pBody, string pOnLoad = null)
        {
            return new Reply
            {
                ContentType = "text/html; charset=utf-8",
                Text = "<!DOCTYPE html><html><head><title>" + pTitle + "</title></head><body"
                    + (pOnLoad != null ? " onload=\"" + pOnLoad + "\"" : "") + ">" + pBody + "</body></html>"
            };
        }

        /// <summary>
        /// The page the app waits on when the sign-in page's form is posted. A SAML response the
        /// sign-in page gave out (within its five minutes) sets the "jwt" cookie, a verification
        /// token of its user, which the NorbeRo head reads from the browser's cookies; the assertion
        /// stays for the exchange of the SAML response the FenteRio head reads from the form.
        /// </summary>
        private object SsoAuthSaml(Call pCall)
        {
            Reply oPage = Page("Signing in", "<p>Signing you in to the app...</p>");
            string cId = AssertionIdOf(pCall.Get("SAMLResponse"));
            if (cId != null && _assertions.TryGetValue(cId, out var oAssertion) && oAssertion.Expires >= _state.Now())
                oPage.Headers["Set-Cookie"] = "jwt=" + IssueVerifyToken(oAssertion.User).Token + "; path=/";
            return oPage;
        }

        /// <summary>The ID of the assertion in a SAML response (base64 of its XML); null when there is none.</summary>
        private static string AssertionIdOf(string pSamlResponse)
        {
            try
            {
                XElement oResponse = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(pSamlResponse ?? "")));
                return (string)oResponse.Descendants().FirstOrDefault(e => e.Name.LocalName == "Assertion")?.Attribute("ID");
            }
            catch (FormatException) { }
            catch (System.Xml.XmlException) { }
            return null;
        }

        /// <summary>A new verification token of the user, valid eight hours.</summary>
        private (string Token, DateTime Expires) IssueVerifyToken(SeedUser pUser)
        {
            string cToken = Convert.ToHexString(RandomNumberGenerator.GetBytes(20));
            DateTime dExpires = _state.Now().AddHours(8);
            _state.VerifyTokens[cToken] = (pUser, dExpires);
            return (cToken, dExpires);
        }

        /// <summary>
        /// The reseller's SOAP device service: the company's device software address, its app URI,
        /// the last refusal; a posted b64pair confirms a verification token the app received.
        /// </summary>
        private object DeviceService(Call pCall)
        {
            // {"b64pair":["bas3_64","<SSOInfo JSON>"]}, the JSON put in as it is (not as a string).
            if (pCall.RawBody.TrimStart().StartsWith("{\"b64pair\""))
            {
                var oToken = System.Text.RegularExpressions.Regex.Match(pCall.RawBody, "\"VerificationToken\"\\s*:\\s*\"([^\"]*)\"");
                bool lKnown = oToken.Success && _state.VerifyTokens.ContainsKey(oToken.Groups[1].Value);
                _state.Log("[server] SSO verification token " + (lKnown ? "confirmed" : "unknown"));
                return new Reply { StatusCode = lKnown ? 200 : 400, Text = lKnown ? "OK" : "unknown verification token" };
            }

            XElement oCall = XDocument.Parse(pCall.RawBody).Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
            Dictionary<string, string> oArgs = oCall.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            SeedCompany oCompany = _state.Seed.FindCompany(oArgs.TryGetValue("CompanyID", out string cCid) ? cCid : null);
            string cName, cValue;
            switch (oCall.Name.LocalName)
            {
                case "DeviceRegistration":
                    cName = "DeviceSoftwareURL";
                    cValue = Uri.EscapeDataString(pCall.Origin + "/DeviceSoftware/Setup?CompanyID=" + (oCompany?.cid ?? ""));
                    break;
                case "GetApplicationUri2":
                    cName = "URI";
                    cValue = pCall.Origin + _state.Seed.farmPath + (oCompany != null ? "/api/" + oCompany.cid : "");
                    break;
                default:
                    cName = "ErrorMessage";
                    cValue = _ssoError;
                    break;
            }
            XNamespace s = "http://schemas.xmlsoap.org/soap/envelope/", t = "http://tempuri.org/";
            XDocument oAnswer = new XDocument(new XElement(s + "Envelope", new XElement(s + "Body",
                new XElement(t + oCall.Name.LocalName + "Response", new XElement(t + cName, cValue)))));
            return new Reply { ContentType = "text/xml; charset=utf-8", Text = oAnswer.ToString() };
        }

        /// <summary>
        /// A SAML response the sign-in page gave out (once, within five minutes) for a verification
        /// token of its user, valid eight hours: base64 of {Login, VerificationToken,
        /// VerificationTokenExpiry, data}, data being the same signed (base64 JSON "." signature).
        /// A verification token still valid (the "jwt" cookie, which the NorbeRo head sends in
        /// place of the SAML response) answers the same of that token.
        /// </summary>
        private object RequestVerifyToken(Call pCall)
        {
            string cGiven = pCall.Get("token") ?? "";
            if (_state.VerifyTokens.TryGetValue(cGiven, out var oKnown) && oKnown.Expires > _state.Now())
                return SsoInfo(_state.Seed.companies.First(c => c.users.Contains(oKnown.User)), oKnown.User, cGiven, oKnown.Expires);
            string cId = AssertionIdOf(cGiven);
            if (string.IsNullOrEmpty(cId) || !_assertions.TryGetValue(cId, out var oAssertion) || oAssertion.Expires < _state.Now())
            {
                _ssoError = string.IsNullOrEmpty(cId) ? "The SAML response is empty." : "The SAML response is unknown or has expired.";
                _state.Log("[server] SSO exchange refused: " + _ssoError);
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(string.IsNullOrEmpty(cId) ? "empty" : "unknown assertion"));
            }
            _assertions.Remove(cId);
            var (cToken, dExpires) = IssueVerifyToken(oAssertion.User);
            return SsoInfo(oAssertion.Company, oAssertion.User, cToken, dExpires);
        }

        private object SsoInfo(SeedCompany pCompany, SeedUser pUser, string pToken, DateTime pExpires)
        {
            JObject oInfo = new JObject { ["Login"] = pUser.loginId, ["VerificationToken"] = pToken, ["VerificationTokenExpiry"] = pExpires };
            string cPayload = Convert.ToBase64String(Encoding.UTF8.GetBytes(oInfo.ToString(Formatting.None)));
            oInfo["data"] = cPayload + "." + Convert.ToBase64String(HMACSHA256.HashData(Encoding.UTF8.GetBytes(pCompany.cid ?? ""), Encoding.UTF8.GetBytes(cPayload)));
            _state.Log("[server] SSO verification token for " + pUser.loginId + " @ " + pCompany.clientId + ", valid until " + pExpires.ToString("HH:mm"));
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(oInfo.ToString(Formatting.None)));
        }
    }
}
