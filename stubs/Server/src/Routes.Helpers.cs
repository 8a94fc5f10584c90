// Part of the stand-in for the vendor's web services: how a call names its company, login,
// password, device and session, under the names the data access's request objects use.
using System;
using System.Collections.Generic;
using System.Linq;
using FenteRio.Data.Enumerations;

namespace FenteRio.Server
{
    public partial class Routes
    {
        /// <summary>passKey of a lookup call -> company ID, so the farm call made with the same key finds its company.</summary>
        private readonly Dictionary<string, string> _passKeys = new Dictionary<string, string>();

        private static readonly string[] ClientNames = { "ClientID", "cClientID", "CompanyID", "clientId", "client", "regClient", "SID", "pClientID", "cHRClientName" };
        private static readonly string[] CidNames = { "CID", "cCID", "ClientCID" };
        private static readonly string[] LoginNames = { "UserID", "cRegisterUserID", "LoginID", "Login", "username", "regUser", "pUsername", "UserName", "cLoginId", "cLogin", "EmployeeID" };
        private static readonly string[] PasswordNames = { "Password", "pwd", "pPassword", "cPassword" };
        private static readonly string[] PassKeyNames = { "passKey", "pPassKey", "PasswordKey", "key" };
        private static readonly string[] CodeNames = { "RegToken", "regToken", "pRegToken", "Code", "SecurityCode", "ConfirmCode", "cConfirmCode", "Token" };

        private string PassKeyOf(Call pCall)
        {
            return pCall.Get(PassKeyNames);
        }

        /// <summary>
        /// The company a call is for: named in it, or known from the passKey of the lookup, the
        /// device, the session, or the CID in the client farm path (".../api/&lt;CID&gt;/...").
        /// </summary>
        private string ClientIdOf(Call pCall)
        {
            string cClient = pCall.Get(ClientNames) ?? pCall.Get(CidNames);
            if (!string.IsNullOrWhiteSpace(cClient))
                return cClient;
            string cKey = PassKeyOf(pCall);
            if (cKey != null && _passKeys.TryGetValue(cKey, out string cFromKey))
                return cFromKey;
            DeviceRecord oDevice = _state.Device(pCall.DeviceID, false);
            if (oDevice?.ClientID != null)
                return oDevice.ClientID;
            Session oSession = SessionOf(pCall);
            if (oSession != null)
                return oSession.Company.clientId;
            foreach (string cSegment in pCall.Prefix.Split('/', StringSplitOptions.RemoveEmptyEntries).Reverse())
            {
                if (_state.Seed.FindCompany(cSegment) != null)
                    return cSegment;
            }
            return null;
        }

        private Outcome CompanyOf(Call pCall, out SeedCompany pCompany)
        {
            return _state.CheckCompany(ClientIdOf(pCall), out pCompany);
        }

        private string LoginOf(Call pCall)
        {
            return pCall.Get(LoginNames);
        }

        private string PasswordOf(Call pCall)
        {
            return pCall.Get(PasswordNames);
        }

        /// <summary>
        /// The password of an AppStore registration call: named, or in the passKey header, the slot
        /// the data access's PostJsonData(uri, json, pPassKey, ...) sends the call's secret in.
        /// </summary>
        private string SecretOf(Call pCall)
        {
            return PasswordOf(pCall) ?? pCall.Header("passKey");
        }

        /// <summary>The session of the AuthToken header, or of a bearer JWT.</summary>
        private Session SessionOf(Call pCall)
        {
            return _state.FindSession(pCall.AuthToken) ?? _state.FindSessionByJwt(pCall.BearerToken);
        }

        private static readonly Outcome ExpiredSession = Outcome.Fail(ErrorCodes.EXPIRED_AUTHTOKEN, "The AuthToken has expired; refresh it.");
        private static readonly Outcome NoSession = Outcome.Fail(ErrorCodes.INVALID_AUTHTOKEN, "The AuthToken is missing, unknown or expired; sign in again.");

        private string FarmUri(Call pCall)
        {
            return pCall.Origin + "/" + (_state.Seed.farmPath ?? "/farm1").Trim('/');
        }

        private static string HrFarmUri(Call pCall)
        {
            return pCall.Origin + "/hr";
        }

        private static string GatewayUri(Call pCall)
        {
            return pCall.Origin + "/gateway";
        }

        private static int UserTypeOf(SeedUser pUser)
        {
            return (int)(pUser.isUser ? UserType.SUPERVISOR : UserType.EMPLOYEE);
        }
    }
}
