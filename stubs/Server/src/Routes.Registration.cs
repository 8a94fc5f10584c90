// Part of the stand-in for the vendor's web services: the central registration service and the
// client farm lookup (controller AppStore and its older names): device lookup, client farm,
// HR tenant, validation, security code, confirmation, unregistration, SSO check, security
// questions and the mobile version.
using System;
using System.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public partial class Routes
    {
        private void AddRegistrationRoutes()
        {
            Add(new[] { "Registration/DeviceLookup", "DeviceRegistration/DeviceLookup", "AppStore/DeviceLookup" }, DeviceLookup);
            Add("DeviceRegistration/DeviceLookupEncrypt", DeviceLookup);

            Add(new[] { "AppStore/GetClientFarm", "AppStore/GetProvisionClientFarm", "ClientFarm/GetClientFarmEncrypt",
                        "ClientFarm/GetClientFarmForASCEncrypt", "AppStore/UpdateClientFarm", "ClientFarm/UpdateClientFarmEncrypt",
                        "Client/GetClientProxyDomain" }, c => ClientFarm(c, FarmUri(c)));
            Add("AppStore/GetHRClientFarm", c => ClientFarm(c, HrFarmUri(c)));
            // ClientFarm/GetClientFarm/{regApp}/{deviceType} is the HR tenant lookup; without ids it is the farm lookup.
            Add("ClientFarm/GetClientFarm", c => c.Tail.Count > 0 ? HrTenant(c) : ClientFarm(c, FarmUri(c)), true);
            Add("provisioning-service/api/v1/HrTenant", HrTenant, true);
            Add("Provision/GetTenantBySystemCode", HrTenant);

            Add(new[] { "AppStore/GetDeviceSetupList", "DeviceRegistration/GetDeviceSetupList" }, DeviceSetupList);
            Add(new[] { "AppStore/RegistrationValidate", "DeviceRegistration/RegistrationValidate" }, c => RegistrationValidate(c, false));
            Add("Authorization/EmployeeContactInfo", c => RegistrationValidate(c, true));

            Add(new[] { "AppStore/RegisterDevice", "DeviceRegistration/RegisterDevice", "DeviceRegistration/SendWebRegToken" }, c => RegisterDevice(c, false));
            Add("Provision/GetRegToken", c => RegisterDevice(c, true));
            Add("STS/DeviceRegistration/RequestSecurityCode", c => RegisterDevice(c, true));

            Add(new[] { "AppStore/RegistrationConfirm", "DeviceRegistration/RegistrationConfirm" }, c => RegistrationConfirm(c, false));
            Add(new[] { "Provision/ValidateJwtToken", "STS/DeviceRegistration/ValidateSecurityCode" }, c => RegistrationConfirm(c, true));
            Add(new[] { "AppStore/RegistrationConfirmForASC", "DeviceRegistration/RegistrationConfirmForASC" }, RegistrationConfirmForASC);

            Add(new[] { "AppStore/UnRegisterDevice", "AppStore/UnRegisterDeviceLogin", "DeviceRegistration/UnRegisterDevice",
                        "DeviceRegistration/UnRegisterDeviceLogin", "STS/DeviceRegistration/Unregister",
                        "STS/DeviceRegistration/DeleteDeviceRegistration" }, UnRegisterDevice);
            Add("STS/DeviceRegistration/AddDeviceRegistration", AddHCMDeviceRegistration);

            Add("Provision/IsSSOClient", c => IsSSOClient(c, true));
            Add("STS/DeviceRegistration/IsSSOClient", c => IsSSOClient(c, false));
            Add(new[] { "DeviceRegistration/GetSecurityQuestionList", "AppStore/GetSecurityQuestionList" }, SecurityQuestionList);
            Add(new[] { "DeviceRegistration/GetMobileVersion", "MobileAuthentication/GetMobileVersion", "AppStore/GetMobileVersion",
                        "GetMobileVersionReg", "GetAppVersionReg", "MobileVersion/GetMobileVersion" },
                c => Wire.Data(_state.Seed.mobileVersion ?? "", Interfaces.DEVICEREGISTRATION));

            Add("SignUpInformation/GetSignUpInformation", SignUpInformation);
            Add("SignUpInformation/SaveSignUpInformation", SaveSignUpInformation);
            Add("SignUpRegisterUser/SaveSignUpPassword", SaveSignUpPassword);
        }

        /// <summary>Sign-ups whose answers matched an employee: session token -> (company, employee, login).</summary>
        private readonly System.Collections.Generic.Dictionary<string, (SeedCompany Company, SeedEmployee Employee, string Login)> _signUps =
            new System.Collections.Generic.Dictionary<string, (SeedCompany, SeedEmployee, string)>();

        /// <summary>
        /// The questions a new user answers to sign up for the company of the query (the app sends
        /// the company ID as the bare query): first and last name and the employee ID, all three
        /// required. An unknown company gets no questions (success false).
        /// </summary>
        private object SignUpInformation(Call pCall)
        {
            if (!_state.CheckCompany(pCall.Args.FirstOrDefault(), out SeedCompany oCompany).Ok)
                return new JObject { ["success"] = false, ["LoginVerificationInfo"] = null, ["Data"] = new JObject() };
            JArray aQuestions = new JArray(
                new JObject { ["ID"] = 1, ["Type"] = 0, ["Text"] = "First Name" },
                new JObject { ["ID"] = 2, ["Type"] = 0, ["Text"] = "Last Name" },
                new JObject { ["ID"] = 3, ["Type"] = 0, ["Text"] = "Employee ID" });
            return new JObject
            {
                ["success"] = true,
                ["LoginVerificationInfo"] = new JObject { ["RequiredCount"] = 3, ["Questions"] = aQuestions },
                ["Data"] = new JObject()
            };
        }

        private static JObject SignUpAnswer(bool pSuccess, string pMessage, JObject pData = null)
        {
            return new JObject { ["Success"] = pSuccess, ["Message"] = pMessage, ["Data"] = pData };
        }

        /// <summary>
        /// The answers (LoginVerificationInfo with Questions[].Answer) must name one employee of the
        /// company by first name, last name and employee ID, who has no login yet. The answer is
        /// the login the user gets (the employee ID) and a session token for the password step.
        /// </summary>
        private object SaveSignUpInformation(Call pCall)
        {
            if (!_state.CheckCompany(pCall.Args.FirstOrDefault(), out SeedCompany oCompany).Ok)
                return SignUpAnswer(false, "The company ID is not known.");
            JArray aQuestions = pCall.Body?["Questions"] as JArray ?? new JArray();
            string Answer(int pID) => ((string)aQuestions.FirstOrDefault(q => (int?)q["ID"] == pID)?["Answer"] ?? "").Trim();
            SeedEmployee oEmployee = oCompany.employees.FirstOrDefault(e =>
                string.Equals(e.firstName, Answer(1), StringComparison.OrdinalIgnoreCase)
                && string.Equals(e.lastName, Answer(2), StringComparison.OrdinalIgnoreCase)
                && string.Equals(e.id, Answer(3), StringComparison.OrdinalIgnoreCase));
            if (oEmployee == null)
                return SignUpAnswer(false, "No employee matches these answers.");
            if (oCompany.users.Any(u => u.employeeSeq == oEmployee.employeeSeq))
                return SignUpAnswer(false, "This employee already has a login.");
            string cToken = Guid.NewGuid().ToString("N");
            _signUps[cToken] = (oCompany, oEmployee, oEmployee.id);
            return SignUpAnswer(true, "", new JObject
            {
                ["UserID"] = oEmployee.id,
                ["SessionToken"] = cToken,
                ["PasswordComplexityMessage"] = "The password needs at least 8 characters."
            });
        }

        /// <summary>
        /// Sets the password of a matched sign-up (SignUpRegisterUserPost: UserID, Password,
        /// SessionToken): the employee gets a login with it, and the session token is used up.
        /// </summary>
        private object SaveSignUpPassword(Call pCall)
        {
            string cToken = pCall.Get("SessionToken");
            if (cToken == null || !_signUps.TryGetValue(cToken, out var oSignUp) || !string.Equals(oSignUp.Login, pCall.Get("UserID"), StringComparison.OrdinalIgnoreCase))
                return SignUpAnswer(false, "The sign-up session is not known.");
            string cPassword = pCall.Get("Password") ?? "";
            if (cPassword.Length < 8)
                return SignUpAnswer(false, "The password needs at least 8 characters.");
            _signUps.Remove(cToken);
            oSignUp.Company.users.Add(new SeedUser { loginId = oSignUp.Login, password = cPassword, employeeSeq = oSignUp.Employee.employeeSeq });
            return SignUpAnswer(true, "");
        }

        /// <summary>
        /// Device lookup. The app sends only the device ID (the query of
        /// AppStore/Registration/DeviceLookup, from _context.Registration.cDeviceID) with an empty
        /// body: no company, no login. The device is remembered and gets a validation key (the app
        /// keeps it as cNEWSValidationKey); a device registered before keeps its company and key,
        /// and the answer names that company (ClientID) and Registered. A company named in the
        /// call is taken when it exists (INVALID_CLIENTID for an unknown one). With a passKey the
        /// key comes back encrypted, and the passKey is remembered for the farm call that follows.
        /// </summary>
        private object DeviceLookup(Call pCall)
        {
            string cKey = PassKeyOf(pCall);
            string cDeviceID = pCall.DeviceID;
            if (string.IsNullOrWhiteSpace(cDeviceID))
                return Wire.Fail(Outcome.Fail(ErrorCodes.MISSING_REGISTRATION, "The device ID is missing."), Interfaces.DEVICEREGISTRATION);
            string cNamed = pCall.Get(ClientNames) ?? pCall.Get(CidNames);
            SeedCompany oCompany = null;
            if (cNamed != null)
            {
                Outcome oOutcome = _state.CheckCompany(cNamed, out oCompany);
                if (!oOutcome.Ok)
                    return Wire.Fail(oOutcome, Interfaces.DEVICEREGISTRATION);
            }

            DeviceRecord oDevice = _state.Device(cDeviceID, true);
            string cValidationKey = _state.LookupDevice(oDevice, oCompany);
            string cLogin = LoginOf(pCall);
            if (!string.IsNullOrEmpty(cLogin))
                oDevice.LoginID = cLogin;
            if (cKey != null && oDevice.ClientID != null)
                _passKeys[cKey] = oDevice.ClientID;
            JObject oAnswer = Wire.Data(cKey != null ? Wire.Encrypt(cKey, cValidationKey) : cValidationKey, Interfaces.DEVICEREGISTRATION);
            oAnswer["Registered"] = oDevice.Registered;
            oAnswer["ClientID"] = oDevice.ClientID;
            return oAnswer;
        }

        /// <summary>The client farm base URI of the call's company, AES-GCM encrypted with the passKey when one is sent.</summary>
        private object ClientFarm(Call pCall, string pFarm)
        {
            Outcome oOutcome = CompanyOf(pCall, out SeedCompany oCompany);
            if (!oOutcome.Ok)
                return Wire.Fail(oOutcome, Interfaces.CLIENTFARM);
            DeviceRecord oDevice = _state.Device(pCall.DeviceID, false);
            if (oDevice != null && oDevice.ClientID == null)
                oDevice.ClientID = oCompany.clientId;
            string cKey = PassKeyOf(pCall);
            return Wire.Data(cKey != null ? Wire.Encrypt(cKey, pFarm) : pFarm, Interfaces.CLIENTFARM);
        }

        /// <summary>The HR tenant ({farm, apiGatewayFarm}) of the company named in the path or call; 404 for an unknown one.</summary>
        private object HrTenant(Call pCall)
        {
            string cClient = pCall.Route.StartsWith("provisioning-service", StringComparison.OrdinalIgnoreCase) && pCall.Tail.Count > 0
                ? pCall.Tail[0] : ClientIdOf(pCall);
            if (_state.Seed.FindCompany(cClient) == null)
                return new Reply { StatusCode = 404 };
            return new JObject { ["farm"] = HrFarmUri(pCall), ["apiGatewayFarm"] = GatewayUri(pCall) };
        }

        private object DeviceSetupList(Call pCall)
        {
            Outcome oOutcome = CompanyOf(pCall, out SeedCompany oCompany);
            if (!oOutcome.Ok)
                return Wire.FailList(oOutcome, Interfaces.DEVICEREGISTRATION);
            var lSetups = new[] { new JObject { ["DeviceSetupSeq"] = 1, ["DeviceSetupDescription"] = oCompany.name + " mobile" } };
            return Wire.List(lSetups, Interfaces.DEVICEREGISTRATION);
        }

        private JObject UserInfoOf(SeedCompany pCompany, SeedUser pUser)
        {
            SeedEmployee oEmployee = pCompany.FindEmployee(pUser.employeeSeq);
            return new JObject
            {
                ["UserID"] = pUser.loginId,
                ["UserName"] = oEmployee?.FullName ?? pUser.loginId,
                ["UserType"] = UserTypeOf(pUser),
                ["EmailID"] = pUser.email ?? "",
                ["Phone1"] = pUser.phone1 ?? "",
                ["Phone2"] = pUser.phone2 ?? ""
            };
        }

        /// <summary>
        /// Registration validation. The app sends the device ID (query) and the password (the
        /// passKey slot of PostJsonData) with the device setup sequence; the device must have been
        /// looked up (MISSING_REGISTRATION otherwise). The company is the one named, else the
        /// device's; the login is the one named, else the one user whose password it is (of the
        /// device's company, or of any company when the device has none): the user of an earlier
        /// validation does not stand.
        /// An unknown company is INVALID_CLIENTID, an unknown login INVALID_USER, a wrong password
        /// INVALID_PASSWORD. The answer carries the user's contacts for the code.
        /// </summary>
        private object RegistrationValidate(Call pCall, bool pWrapped)
        {
            DeviceRecord oDevice = _state.Device(pCall.DeviceID, false);
            SeedCompany oCompany = null;
            SeedUser oUser = null;
            Outcome oOutcome = Outcome.Success();
            if (!pWrapped && (oDevice == null || string.IsNullOrEmpty(oDevice.ValidationKey)))
                oOutcome = Outcome.Fail(ErrorCodes.MISSING_REGISTRATION, "The device has not been looked up; start the registration again.");
            string cClient = pCall.Get(ClientNames) ?? pCall.Get(CidNames) ?? oDevice?.ClientID;
            if (oOutcome.Ok && cClient != null)
                oOutcome = _state.CheckCompany(cClient, out oCompany);
            if (oOutcome.Ok)
            {
                string cLogin = LoginOf(pCall);
                if (cLogin == null)
                    oOutcome = _state.FindUserByPassword(oCompany, SecretOf(pCall), out oCompany, out oUser);
                else if (oCompany == null)
                    oOutcome = Outcome.Fail(ErrorCodes.INVALID_CLIENTID, "The company ID is missing.");
                else
                    oOutcome = _state.CheckCredentials(oCompany, cLogin, SecretOf(pCall), out oUser);
            }

            JObject oResponse = new JObject();
            if (oOutcome.Ok)
            {
                if (oDevice != null)
                {
                    if (oDevice.Registered && oDevice.LoginID != null && !string.Equals(oDevice.LoginID, oUser.loginId, StringComparison.OrdinalIgnoreCase))
                    {
                        SeedUser oPrevious = oCompany.FindUser(oDevice.LoginID);
                        if (oPrevious != null)
                            oResponse["PrevUserInfo"] = UserInfoOf(oCompany, oPrevious);
                    }
                    oDevice.ClientID = oCompany.clientId;
                    oDevice.LoginID = oUser.loginId;
                    oDevice.DeviceSetupSeq = pCall.GetInt(oDevice.DeviceSetupSeq, "DeviceSetupSeq", "pDeviceSetupSeq", "ServiceType");
                }
                oResponse["UserInfo"] = UserInfoOf(oCompany, oUser);
                oResponse["ClientID"] = oCompany.clientId;
                oResponse["hasTimeCard"] = true;
            }
            oResponse["validationStatus"] = oOutcome.Ok ? 1 : 0;
            oResponse["errorMessage"] = oOutcome.Description;
            if (pWrapped)
                return Wire.DataAlways(Wire.Bare(oResponse, oOutcome, Interfaces.DEVICEREGISTRATION), oOutcome, Interfaces.DEVICEREGISTRATION);
            return Wire.Bare(oResponse, oOutcome, Interfaces.DEVICEREGISTRATION);
        }

        /// <summary>
        /// Sends a security code to the chosen contact (EMAIL, PHONE1, PHONE2, or their numbers) of
        /// the validated user, after checking the password again.
        /// </summary>
        private object RegisterDevice(Call pCall, bool pByContact)
        {
            Outcome oOutcome = CompanyOf(pCall, out SeedCompany oCompany);
            DeviceRecord oDevice = null;
            SeedUser oUser = null;
            if (oOutcome.Ok)
            {
                oDevice = _state.Device(pCall.DeviceID ?? "login:" + LoginOf(pCall), true);
                oOutcome = _state.CheckCredentials(oCompany, LoginOf(pCall) ?? oDevice.LoginID, SecretOf(pCall), out oUser);
            }
            if (!oOutcome.Ok)
                return Wire.Fail(oOutcome, Interfaces.DEVICEREGISTRATION);

            // SendTokenTo by name or number; or, from the security code request, email "EMAIL" or the
            // mobile number, with "NA" in the field not used.
            string cTo = pCall.Get("SendTokenTo", "pSendTokenTo", "pSendTokenToEnum", "Destination", "ModelType");
            if (cTo == null)
            {
                string cEmail = pCall.Get("email");
                string cPhone = pCall.Get("mobilePhone");
                cTo = cEmail != null && cEmail != "NA" ? "EMAIL" : (cPhone != null && cPhone != "NA" ? cPhone : "EMAIL");
            }
            string cDestination;
            if (string.Equals(cTo, "EMAIL", StringComparison.OrdinalIgnoreCase) || cTo == ((int)SendTokenTo.EMAIL).ToString() || cTo.Contains("@"))
                cDestination = oUser.email;
            else if (string.Equals(cTo, "PHONE2", StringComparison.OrdinalIgnoreCase) || cTo == ((int)SendTokenTo.PHONE2).ToString() || cTo == oUser.phone2)
                cDestination = oUser.phone2;
            else
                cDestination = oUser.phone1;
            if (string.IsNullOrWhiteSpace(cDestination))
                return Wire.Fail(Outcome.Fail(ErrorCodes.MISSING_CONTACT_INFO, "The user has no such contact."), Interfaces.DEVICEREGISTRATION);

            oDevice.ClientID = oCompany.clientId;
            oDevice.DeviceSetupSeq = pCall.GetInt(oDevice.DeviceSetupSeq, "DeviceSetupSeq", "pDeviceSetupSeq", "iDeviceSetupSeq", "ServiceType");
            _state.IssueSecurityCode(oDevice, oUser, cDestination);
            // The answer names where the code went; the code itself only reaches that contact.
            return Wire.Data(pByContact ? oDevice.DeviceID : cDestination, Interfaces.DEVICEREGISTRATION);
        }

        /// <summary>
        /// Confirms the registration with the security code (INVALID_SECURITY_TOKEN for a wrong one,
        /// EXPIRED_REGTOKEN after ten minutes); a security question answer sent with it is kept.
        /// </summary>
        private object RegistrationConfirm(Call pCall, bool pWrapped)
        {
            Outcome oOutcome = CompanyOf(pCall, out SeedCompany oCompany);
            DeviceRecord oDevice = _state.Device(pCall.DeviceID ?? "login:" + LoginOf(pCall), false);
            if (oOutcome.Ok)
                oOutcome = _state.CheckSecurityCode(oDevice, pCall.Get(CodeNames) ?? SecretOf(pCall));

            JObject oResponse = new JObject();
            if (oOutcome.Ok)
            {
                _state.CompleteRegistration(oDevice, pCall.GetInt(0, "DeviceOSType", "pDeviceOSType", "deviceOSType", "nDeviceOSType"));
                oDevice.NotificationToken = pCall.Get("deviceToken", "NotificationToken", "pNotificationToken") ?? oDevice.NotificationToken;
                oDevice.SecurityQuestionId = pCall.GetInt(0, "SecurityQuestionId", "pSecurityQuestionId");
                oDevice.SecurityAnswer = pCall.Get("SecurityAnswer", "pSecurityAnswer");
                oResponse["DeviceID"] = oDevice.DeviceID;
                oResponse["ClientCID"] = oCompany.cid;
                oResponse["AppType"] = 0;
            }
            oResponse["confirmationStatus"] = oOutcome.Ok ? 1 : 0;
            oResponse["errorMessage"] = oOutcome.Description;
            if (pWrapped)
                return Wire.DataAlways(Wire.Bare(oResponse, oOutcome, Interfaces.DEVICEREGISTRATION), oOutcome, Interfaces.DEVICEREGISTRATION);
            return Wire.Bare(oResponse, oOutcome, Interfaces.DEVICEREGISTRATION);
        }

        /// <summary>ASC registration after an HR sign-in: the employee must belong to the company; the answer is the CID.</summary>
        private object RegistrationConfirmForASC(Call pCall)
        {
            // PostJsonData(uri, "", EmployeeID, ClientID, hashed password): passKey, ServiceType and ModelType headers.
            Outcome oOutcome = _state.CheckCompany(ClientIdOf(pCall) ?? pCall.Header("ServiceType"), out SeedCompany oCompany);
            if (!oOutcome.Ok)
                return Wire.Fail(oOutcome, Interfaces.DEVICEREGISTRATION);
            string cEmployee = pCall.Get("EmployeeID", "pEmployeeID", "enb") ?? pCall.Header("passKey")
                               ?? SessionOf(pCall)?.Company.FindEmployee(SessionOf(pCall).User.employeeSeq)?.id;
            if (!oCompany.employees.Any(e => string.Equals(e.id, cEmployee, StringComparison.OrdinalIgnoreCase)))
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "The employee is not known."), Interfaces.DEVICEREGISTRATION);
            DeviceRecord oDevice = _state.Device(pCall.DeviceID, true);
            if (oDevice != null)
            {
                oDevice.ClientID = oCompany.clientId;
                _state.CompleteRegistration(oDevice, pCall.GetInt(0, "DeviceOSType", "pDeviceOSType"));
            }
            return Wire.Data(oCompany.cid, Interfaces.DEVICEREGISTRATION);
        }

        /// <summary>Unregisters the device after checking the password of its registered login.</summary>
        private object UnRegisterDevice(Call pCall)
        {
            DeviceRecord oDevice = _state.Device(pCall.DeviceID, false);
            Session oSession = SessionOf(pCall);
            if (oDevice == null && oSession != null)
                oDevice = _state.Device(oSession.DeviceID, false);
            if (oDevice == null || !oDevice.Registered)
                return Wire.Fail(Outcome.Fail(ErrorCodes.MISSING_REGISTRATION, "The device is not registered."), Interfaces.DEVICEUNREGISTRATION);
            Outcome oOutcome = _state.CheckCompany(oDevice.ClientID, out SeedCompany oCompany);
            if (oOutcome.Ok && oSession == null)
                oOutcome = _state.CheckCredentials(oCompany, oDevice.LoginID, SecretOf(pCall), out SeedUser oUser);
            if (!oOutcome.Ok)
                return Wire.Fail(oOutcome, Interfaces.DEVICEUNREGISTRATION);
            _state.Devices.Remove(oDevice.DeviceID);
            foreach (Guid uToken in _state.Sessions.Where(s => s.Value.DeviceID == oDevice.DeviceID).Select(s => s.Key).ToList())
                _state.Sessions.Remove(uToken);
            return Wire.Data(oDevice.DeviceID, Interfaces.DEVICEUNREGISTRATION);
        }

        /// <summary>The HR device registration (a bearer JWT is needed); answers a bare true or false.</summary>
        private object AddHCMDeviceRegistration(Call pCall)
        {
            Session oSession = SessionOf(pCall);
            if (oSession == null)
                return new JValue(false);
            DeviceRecord oDevice = _state.Device(pCall.DeviceID, true);
            if (oDevice == null)
                return new JValue(false);
            oDevice.ClientID = oSession.Company.clientId;
            oDevice.LoginID = oSession.User.loginId;
            oDevice.NotificationToken = pCall.Get("NotificationToken");
            return new JValue(true);
        }

        /// <summary>Whether the company uses single sign-on (unknown company: not SSO, with INVALID_CLIENTID).</summary>
        private object IsSSOClient(Call pCall, bool pWrapped)
        {
            Outcome oOutcome = CompanyOf(pCall, out SeedCompany oCompany);
            JObject oResponse = new JObject
            {
                ["success"] = oOutcome.Ok,
                ["isSsoClient"] = oOutcome.Ok && oCompany.ssoEnabled,
                ["message"] = oOutcome.Description,
                ["isSSOClientStatus"] = oOutcome.Ok ? 1 : 0,
                ["errorMessage"] = oOutcome.Description
            };
            if (pWrapped)
                return Wire.DataAlways(oResponse, oOutcome, Interfaces.DEVICEREGISTRATION);
            return oResponse;
        }

        /// <summary>
        /// The company's security questions as a list of {Key, Value}, for a login and password of
        /// the device's company (RegistrationPostObject); an empty list otherwise.
        /// </summary>
        private object SecurityQuestionList(Call pCall)
        {
            Outcome oOutcome = CompanyOf(pCall, out SeedCompany oCompany);
            if (oOutcome.Ok)
                oOutcome = _state.CheckCredentials(oCompany, LoginOf(pCall) ?? _state.Device(pCall.DeviceID, false)?.LoginID, PasswordOf(pCall), out SeedUser oUser);
            if (!oOutcome.Ok)
                return new JArray();
            return new JArray(oCompany.securityQuestions.Select(q => new JObject { ["Key"] = q.id, ["Value"] = q.question }));
        }
    }
}
