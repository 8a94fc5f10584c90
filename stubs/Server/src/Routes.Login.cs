// Part of the stand-in for the vendor's web services: sign-in (GetMobileAuthentication and its
// older names), the login/JWT token calls, the auth token refresh, the HR session handshake and
// the provisioning answers.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;
using BaseAccess = FenteRio.Data.Models.Base.AccessModel;
using BaseAuth = FenteRio.Data.Models.Base.AuthenticationModel;
using BaseFunctionKey = FenteRio.Data.Models.Base.FunctionKeyModel;
using BaseGroup = FenteRio.Data.Models.Base.GroupModel;
using BaseProfile = FenteRio.Data.Models.Base.ProfileModel;
using BaseRegistration = FenteRio.Data.Models.Base.RegistrationModel;
using BaseSystemSetting = FenteRio.Data.Models.Base.SystemSettingModel;

namespace FenteRio.Server
{
    public partial class Routes
    {
        private void AddLoginRoutes()
        {
            Add(new[] { "AppStore/GetMobileAuthentication", "MobileAuthentication/GetMobileAuthentication",
                        "AuthenticationUser/GetMobileAuthenticationWithToken4" }, MobileAuthentication);
            Add("ClockAuthentication/GetClockAuthentication", MobileAuthentication);

            Add("AppServices/GetTimeClockLoginToken", c => LoginToken(c, 1));
            Add("STS/DeviceRegistration/GetLoginToken", c => LoginToken(c, 0));
            Add(new[] { "Authorization/GetJwtToken", "SignInMobile/GetMobileSigninToken5" }, c => LoginToken(c, 2));
            Add("AppServices/RefreshAuthToken", RefreshAuthToken);

            Add("Webclock/api/Timecard/version", HRSession);
            Add(new[] { "AppServices/GetAppInfo", "provisioning-service/api/v1/ProductSettings" }, Provisioning);
            Add(new[] { "ClockTime/GetServerBasedClockTime", "MobileAccess/GetServerBasedAccessTime" },
                c => Wire.Data(_state.Now(), Interfaces.AUTHENTICATION));
            Add(new[] { "ESSMobile/PingWebAPI", "ESSMobile/ResetPingWebAPI" }, c => Wire.Data("OK", Interfaces.NOT_SPECIFIED));
            Add("ping.html", c => new Reply { Text = "OK" });
        }

        /// <summary>
        /// Sign-in: the device must be registered (MISSING_REGISTRATION otherwise) to a company
        /// whose login and password match (INVALID_USER / INVALID_PASSWORD). Success opens a
        /// session whose AuthToken the app sends with every later call.
        /// </summary>
        private object MobileAuthentication(Call pCall)
        {
            string cDeviceID = pCall.DeviceID;
            DeviceRecord oDevice = _state.Device(cDeviceID, false);
            // A registration confirmed by security code without a device id (Provision/GetRegToken,
            // ValidateJwtToken) is kept under the login; the first sign-in moves it to the device.
            DeviceRecord oByLogin = _state.Device("login:" + LoginOf(pCall), false);
            if ((oDevice == null || !oDevice.Registered) && oByLogin != null && oByLogin.Registered && !string.IsNullOrEmpty(cDeviceID))
            {
                oDevice = _state.Device(cDeviceID, true);
                oDevice.ClientID = oByLogin.ClientID;
                oDevice.LoginID = oByLogin.LoginID;
                oDevice.Registered = true;
                oDevice.RegisteredAt = oByLogin.RegisteredAt;
                _state.Devices.Remove(oByLogin.DeviceID);
            }
            if (oDevice == null || !oDevice.Registered)
                return Wire.Fail(Outcome.Fail(ErrorCodes.MISSING_REGISTRATION, "The device is not registered; register it first."), Interfaces.AUTHENTICATION);
            Outcome oOutcome = _state.CheckCompany(oDevice.ClientID, out SeedCompany oCompany);
            SeedUser oUser = null;
            if (oOutcome.Ok)
            {
                string cLogin = LoginOf(pCall);
                string cPassword = PasswordOf(pCall);
                // After an HR sign-in the app sends the HR employee number and the JWT instead.
                Session oJwtSession = _state.FindSessionByJwt(cPassword);
                if (oJwtSession != null && oJwtSession.Company == oCompany)
                    oUser = oJwtSession.User;
                else
                    oOutcome = _state.CheckCredentials(oCompany, cLogin, cPassword, out oUser);
            }
            if (!oOutcome.Ok)
                return Wire.Fail(oOutcome, Interfaces.AUTHENTICATION);

            Session oSession = _state.OpenSession(oCompany, oUser, oDevice.DeviceID);
            oDevice.LoginID = oUser.loginId;
            string cToken = pCall.Get("NotificationToken", "pNotificationToken");
            if (!string.IsNullOrEmpty(cToken))
                oDevice.NotificationToken = cToken;

            if (pCall.Route.StartsWith("ClockAuthentication", StringComparison.OrdinalIgnoreCase))
            {
                return Wire.Data(new BaseAuth.ClockAuthentication
                {
                    uAuthToken = oSession.AuthToken,
                    ClockRegistration = RegistrationOf(oDevice, oCompany, oUser),
                    ClockFunctionKeyList = new ObservableCollection<BaseFunctionKey.FunctionKey>(FunctionKeysOf(oCompany, false)),
                    Groups = new ObservableCollection<BaseGroup.Group>(GroupsOf(oCompany)),
                    SystemSettings = SystemSettingOf(oCompany)
                }, Interfaces.AUTHENTICATION);
            }

            BaseAuth.MobileAuthentication oAuth = new BaseAuth.MobileAuthentication
            {
                uAuthToken = oSession.AuthToken,
                MobileRegistration = RegistrationOf(oDevice, oCompany, oUser),
                MobileProfile = MobileProfileOf(oCompany, oUser),
                MobileAccess = MobileAccessOf(oCompany, oUser),
                MobileFunctionKey = new BaseFunctionKey.MobileFunctionKey
                {
                    User = new ObservableCollection<BaseFunctionKey.FunctionKey>(oUser.isUser ? FunctionKeysOf(oCompany, true) : new BaseFunctionKey.FunctionKey[0]),
                    Employee = new ObservableCollection<BaseFunctionKey.FunctionKey>(FunctionKeysOf(oCompany, false)),
                    Sub = new ObservableCollection<BaseFunctionKey.SubFunctionKey>()
                },
                EmployeeGroupList = new ObservableCollection<BaseGroup.EmployeeGroup>(EmployeeGroupsOf(oCompany, oUser.employeeSeq)),
                SystemSettings = SystemSettingOf(oCompany),
                Groups = new ObservableCollection<BaseGroup.Group>(GroupsOf(oCompany)),
                ControlledMobileVersion = (_state.Seed.mobileVersion ?? "").Split(':')[0],
                JwtToken = oSession.Jwt,
                JWTToken = new BaseAuth.AccessTokenInfo { access_token = oSession.Jwt },
                Employee = oUser.employeeSeq > 0 ? new BaseAuth.SignInEmployee { nEmployeeSeq = oUser.employeeSeq } : null
            };
            return Wire.Data(oAuth, Interfaces.AUTHENTICATION);
        }

        private BaseRegistration.Registration RegistrationOf(DeviceRecord pDevice, SeedCompany pCompany, SeedUser pUser)
        {
            return new BaseRegistration.Registration
            {
                cDeviceID = pDevice.DeviceID,
                cClientID = pCompany.clientId,
                cCID = pCompany.cid,
                cRegisterUserID = pUser.loginId,
                cHRClientName = pCompany.hrClientName,
                lIsUser = pUser.isUser,
                nDeviceOSType = pDevice.DeviceOSType,
                cNotificationToken = pDevice.NotificationToken,
                iDeviceSetupSeq = pDevice.DeviceSetupSeq,
                cNEWSValidationKey = pDevice.ValidationKey
            };
        }

        private static BaseProfile.Profile ProfileOf(SeedCompany pCompany, SeedUser pUser, bool pAsUser)
        {
            SeedEmployee oEmployee = pCompany.FindEmployee(pUser.employeeSeq);
            SeedEmployee oSupervisor = oEmployee != null ? pCompany.FindEmployee(oEmployee.supervisorSeq) : null;
            return new BaseProfile.Profile
            {
                iSeq = pAsUser ? pUser.userSeq : pUser.employeeSeq,
                cLogin = pUser.loginId,
                // The sign-in keeps the passcode on the user profile whose cUserName is the login.
                cUserName = pUser.loginId,
                cName = oEmployee?.FullName ?? pUser.loginId,
                iAccessSeq = oEmployee?.accessSeq ?? 0,
                // ProfileType: USER 0, EMPLOYEE 1 (the app finds its stored profiles by them).
                nProfileTypeEnum = pAsUser ? 0 : 1,
                nPayPolicy = oEmployee?.payPolicy,
                EmpFullName = oEmployee?.FullName,
                EmpID = oEmployee?.id,
                EmpCardNum = oEmployee?.badge ?? 0,
                EmpJobTitle = oEmployee?.jobTitle,
                SupName = oSupervisor?.FullName,
                // The profile page (function key 78, "My Profile") opens when the company grants the key.
                lAccessProfile = pCompany.functionKeys.Any(k => k.code == (int)FunctionKeyCode.VIEW_PROFILE && k.forUser == pAsUser),
                cFirstName = oEmployee?.firstName,
                cLastName = oEmployee?.lastName,
                cEmail = pUser.email,
                cPhone1 = pUser.phone1,
                cPhone2 = pUser.phone2,
                nMinimumElapsedTime = pCompany.lockout.minMinutesBetweenPunches,
                // Group linkages in the seed: the flat linkage type (1), which the transfer pages follow.
                nEnabledGroupLinkageType = pCompany.groupLinkages.Count > 0 ? 1 : (int?)null,
                cPTOApprovalDeclineLevelValue = pAsUser ? string.Join(",", pCompany.approvalLevels.Select(l => l.value)) : null,
                cPTOApproveLevelCaption = pAsUser ? string.Join(",", pCompany.approvalLevels.Select(l => l.caption)) : null,
                cPTODeclineLevelCaption = pAsUser ? string.Join(",", pCompany.approvalLevels.Select(l => l.declineCaption)) : null
            };
        }

        private static BaseProfile.MobileProfile MobileProfileOf(SeedCompany pCompany, SeedUser pUser)
        {
            return new BaseProfile.MobileProfile
            {
                User = pUser.isUser ? ProfileOf(pCompany, pUser, true) : null,
                Employee = pUser.employeeSeq > 0 ? ProfileOf(pCompany, pUser, false) : null
            };
        }

        private static readonly string[] GroupFieldNames = { "PayGroup", "Department", "Skill", "WorkGroup" };

        private static BaseAccess.MobileAccess MobileAccessOf(SeedCompany pCompany, SeedUser pUser)
        {
            SeedEmployee oEmployee = pCompany.FindEmployee(pUser.employeeSeq);
            BaseAccess.Access oAccess = new BaseAccess.Access
            {
                iAccessSeq = oEmployee?.accessSeq ?? 0,
                lMobileAccess = true,
                lUserEmployeeSwitch = pUser.isUser && pUser.employeeSeq > 0,
                // The company requires a passcode of this login: the app asks to set one after sign-in.
                lEnablePasscode = pUser.requirePasscode,
                // The employee is shown the punches missing their in or out punch (the dashboard's check).
                lAllowAddEmpMissingPunch = true,
                cPayPolicies = oEmployee != null ? oEmployee.payPolicy.ToString() : "",
                // No exception colours set for the company: the dashboard shows its own grey.
                cMissingPunchExceptionColor = "", cAbsentExceptionColor = "", cTardyExceptionColor = "",
                cEarlyOutExceptionColor = "", cOvertimeExceptionColor = "",
                // The timesheet columns (TimesheetField names, as DataContext.GetTimesheetFields
                // splits them): the time columns, then each company group under the name the app
                // reads for its number (Tool.GetTimesheetGroupValues: 1 PayGroup, 2 Department ...).
                cTimesheetFields = string.Join(",", new[] { "DWORKDATE", "NPAYCODE", "TIN", "TOUT", "NREGHR", "NOVERT1", "MNOTE" }
                    .Concat(pCompany.groups.Where(g => g.groupNumber >= 1 && g.groupNumber <= GroupFieldNames.Length).Select(g => GroupFieldNames[g.groupNumber - 1])))
            };
            // Time-off approval: multi-level single approver, the user's level value, and undo
            // allowed.
            BaseAccess.Access oUserAccess = null;
            if (pUser.isUser)
            {
                oUserAccess = Newtonsoft.Json.JsonConvert.DeserializeObject<BaseAccess.Access>(Newtonsoft.Json.JsonConvert.SerializeObject(oAccess));
                oUserAccess.nPayCodeRequestApprovalType = (int)FenteRio.Data.Models.Helpers.ApprovalType.ApprovalMultiLevelSingleApprover;
                oUserAccess.nPayCodeRequestApprovalLevel = pUser.approvalLevel;
                oUserAccess.lEnablePayCodeReqStatusChangeBack = true;
            }
            // The geofence of the GPS locations: lockout on, with the widest location radius.
            SeedGroupValue[] aGps = pCompany.groups.SelectMany(g => g.values).Where(v => v.latitude.HasValue && v.longitude.HasValue).ToArray();
            if (aGps.Length > 0)
            {
                oAccess.lEnableGPSLockout = true;
                oAccess.lEnableGPSTransfer = true;
                oAccess.lEnablePunchLocation = true;
                oAccess.nGPSGroupRadius = aGps.Max(v => v.radius);
                oAccess.nGPSGroupDistanceType = pCompany.gpsRadiusUnitType;
            }
            BeaconAccessOf(pCompany, oEmployee, oAccess);
            return new BaseAccess.MobileAccess
            {
                User = oUserAccess,
                Employee = pUser.employeeSeq > 0 ? oAccess : null
            };
        }

        private static BaseFunctionKey.FunctionKey[] FunctionKeysOf(SeedCompany pCompany, bool pForUser)
        {
            return pCompany.functionKeys.Where(k => k.forUser == pForUser).Select((k, i) => WithTransferPrompts(pCompany, k, new BaseFunctionKey.FunctionKey
            {
                iFunctionKeySeq = (pForUser ? 1000 : 0) + i + 1,
                nCode = k.code,
                cDescription = k.description,
                cOrder = k.order,
                cGroupNumbers = k.groupNumbers ?? "",
                nPayCode = k.payCode,
                IsSubmitRule = k.submitRule,
                nTemplateType = (int)FunctionKeyTemplateType.ONLINE,
                nEmployeeKeyType = k.employeeKeyType ?? (pForUser ? 1 : 0)
            })).ToArray();
        }

        private static BaseGroup.Group[] GroupsOf(SeedCompany pCompany)
        {
            return pCompany.groups.Select(g => new BaseGroup.Group { iGroupNumber = g.groupNumber, cGroupCaption = g.caption }).ToArray();
        }

        private static BaseGroup.EmployeeGroup[] EmployeeGroupsOf(SeedCompany pCompany, int pEmployeeSeq)
        {
            SeedEmployee oEmployee = pCompany.FindEmployee(pEmployeeSeq);
            if (oEmployee == null)
                return new BaseGroup.EmployeeGroup[0];
            return oEmployee.groupValueSeqs.Select(s => pCompany.FindGroupValue(s)).Where(v => v != null).Select(v => new BaseGroup.EmployeeGroup
            {
                iEmployeeSeq = pEmployeeSeq,
                iGroupNumber = pCompany.GroupOf(v).groupNumber,
                iGroupValueSeq = v.seq,
                cGroupValue = v.value,
                cGroupValueDescription = v.description
            }).ToArray();
        }

        private static BaseSystemSetting.SystemSetting SystemSettingOf(SeedCompany pCompany)
        {
            SeedGroup oGps = pCompany.groups.FirstOrDefault(g => g.values.Any(v => v.latitude.HasValue));
            return new BaseSystemSetting.SystemSetting
            {
                nMaxGroupNumber = pCompany.groups.Count == 0 ? 0 : pCompany.groups.Max(g => g.groupNumber),
                nGPSGroupNumber = oGps?.groupNumber ?? 0
            };
        }

        /// <summary>
        /// A JWT for a company, login and password (the app's login token request). pShape: 0 a
        /// bare JWTTokenResponse, 1 a DataResponse of it, 2 a DataResponse of the JWT string.
        /// </summary>
        private object LoginToken(Call pCall, int pShape)
        {
            Outcome oOutcome = CompanyOf(pCall, out SeedCompany oCompany);
            SeedUser oUser = null;
            if (oOutcome.Ok)
                oOutcome = _state.CheckCredentials(oCompany, LoginOf(pCall), PasswordOf(pCall), out oUser);
            string cJwt = oOutcome.Ok ? _state.OpenSession(oCompany, oUser, pCall.DeviceID).Jwt : null;
            JObject oToken = new JObject { ["success"] = oOutcome.Ok, ["jwtToken"] = cJwt, ["message"] = oOutcome.Description, ["errorMessage"] = oOutcome.Description };
            if (pShape == 0)
                return oToken;
            if (pShape == 1)
                return Wire.DataAlways(oToken, oOutcome, Interfaces.AUTHENTICATION);
            return Wire.Data(cJwt, oOutcome, Interfaces.AUTHENTICATION);
        }

        /// <summary>
        /// A new AuthToken for a known session, expired or not, while its device is still
        /// registered (the old token stops working).
        /// </summary>
        private object RefreshAuthToken(Call pCall)
        {
            Session oSession = _state.FindSession(pCall.AuthToken);
            if (oSession == null)
                return Wire.Fail(NoSession, Interfaces.AUTHENTICATION);
            DeviceRecord oDevice = _state.Device(oSession.DeviceID, false);
            if (oSession.DeviceID != null && (oDevice == null || !oDevice.Registered))
                return Wire.Fail(Outcome.Fail(ErrorCodes.MISSING_REGISTRATION, "The device is no longer registered."), Interfaces.AUTHENTICATION);
            _state.Sessions.Remove(oSession.AuthToken);
            oSession.AuthToken = Guid.NewGuid();
            oSession.Created = _state.Now();
            _state.Sessions[oSession.AuthToken] = oSession;
            return Wire.Data(oSession.AuthToken, Interfaces.AUTHENTICATION);
        }

        /// <summary>The HR session handshake: a valid bearer JWT gets an XSRF token and the JWT back in headers; otherwise 401.</summary>
        private object HRSession(Call pCall)
        {
            string cJwt = pCall.BearerToken;
            if (cJwt == null || !_state.CheckJwt(cJwt))
                return new Reply { StatusCode = 401 };
            Reply oReply = new Reply { Text = "{\"version\":\"1.0\"}", ContentType = "application/json" };
            oReply.Headers["x-xsrf-token"] = Guid.NewGuid().ToString("N");
            oReply.Headers["Authorization"] = "Bearer " + cJwt;
            return oReply;
        }

        /// <summary>The company's product settings (Provisioning) for a signed-in session.</summary>
        private object Provisioning(Call pCall)
        {
            Session oSession = SessionOf(pCall);
            if (oSession == null)
                return new Reply { StatusCode = 401 };
            return new JObject
            {
                ["clientName"] = oSession.Company.hrClientName,
                ["tmsMobileClientName"] = oSession.Company.clientId,
                ["hrEnabled"] = oSession.Company.hrEnabled,
                ["talentEnabled"] = false,
                ["trainingEnabled"] = false,
                ["payrollEnabled"] = oSession.Company.payrollEnabled,
                ["dorneniaEnabled"] = true,
                ["farm"] = FarmUri(pCall),
                ["apiGatewayFarm"] = GatewayUri(pCall)
            };
        }
    }
}
