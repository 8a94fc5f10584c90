/*
 * Signs a mobile user in for the ASC or HRC app type and returns the result as a DataResponse,
 * while rewriting shared DataContext state such as Password, Registration, Provisioning, Profile,
 * Auth, HRAuth, Groups, GroupList and GroupLinkage. A stored Registration is required. When
 * connected, ASC first trades the password for an HCM token, then either registers with a client
 * farm or, with dornenia off, builds a minimal employee profile and returns early. HRC, and ASC
 * with dornenia on, check the PIN and then authenticate against the server, after which HRC loads
 * tenant, provisioning and HR data, and the profile, groups and linkages are stored. When offline,
 * the local store answers. Most paths then start a provisioning refresh and GPS tracking, and ASC
 * fixes up its profile and the dornenia flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Threading.Tasks;

using Newtonsoft.Json;

using FenteRio.Data.Models;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.Base.ProfileModel;
using FenteRio.Data.Models.ProvisionModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.JWTModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;

using FunctionKey = FenteRio.Data.Models.Base.FunctionKeyModel.FunctionKey;

namespace FenteRio.DataAccess
{
    public partial class DataContext
    {
        //Override user default localization when login in
        public async Task<DataResponse<MobileAuthentication>> GetMobileAuthentication<T>(string pUsername, string pPassword, string pDefaultLanguage, bool pConnected, AppType pSource, string pPin, string pNotificationToken)
        {
            // mDefaults is the single result object; each branch either returns it at once or
            // fills it through Tools.SetDataResponse or by replacing it with the server response.
            var mDefaults = Tools.GetDefaultResponse<MobileAuthentication>();
            // bUseNetwork becomes true only after a successful HCM token, and bUseLocalPin only
            // when the server returns both a profile and function keys; together they steer the
            // ASC fixups at the end of the method.
            bool bUseLocalPin = false, bUseNetwork = false;
            // isUser stays null unless Registration carries a value, so a null value selects the
            // employee profile for the PIN check and skips both user/employee branches after
            // server login.
            bool? isUser = null;
            var mDeviceID = "";
            // mUsername keeps the caller's username because on the ASC path pUsername is
            // overwritten with the token's enb claim, and the locally built employee profile still
            // needs the original login.
            var mUsername = pUsername;
            EmployeeHRProfile hrProfile = null;

            // use locally stored username and password if network is unavailable
            Password = pPassword;
            // Password (set just above) keeps the caller's password even after pPassword is
            // swapped for the JWT, and it is what the fallback employee profile stores in
            // cPassword.
            AppVersion = UpdateVersionStr;
            AppType = pSource;

            // Without a Registration no login is attempted; the response carries
            // MOBILEAUTH_REGISTRATION_HASERROR, but the provisioning refresh, GPS setup and ASC
            // tail below still run.
            if (Registration != null)
            {
                if (Registration.lIsUser.HasValue)
                {
                    isUser = Registration.lIsUser;
                }

                // An empty or null device id leaves mDeviceID as "", which is what the server
                // login then receives.
                if (Registration.cDeviceID != null && Registration.cDeviceID != "")
                {
                    mDeviceID = Registration.cDeviceID;
                }

                // Connected logins take the network path below; otherwise the local store
                // validates the PIN and password against cached data.
                if (pConnected == true)
                {
                    try
                    {
                        if (pSource == AppType.ASC)
                        {
                            // ASC exchanges the registration, the raw password and the app version
                            // for an HCM token response.
                            var jwtTokenResponse = await GetHCMAuthentication(Registration, pPassword, UpdateVersionStr);

                            // A null token response only records GeneralException here; flow then
                            // continues, and if dornenia is enabled the server login below still
                            // runs with the original username and password.
                            if (jwtTokenResponse != null)
                            {
                                // An unsuccessful token response returns at once with the server's
                                // message, so the provisioning refresh and GPS setup at the end
                                // are skipped.
                                if (!jwtTokenResponse.success)
                                {
                                    mDefaults._errorDescription = jwtTokenResponse.message;
                                    return mDefaults;
                                }

                                var jwtToken = jwtTokenResponse.jwtToken;

                                // The username becomes the trimmed enb claim read from
                                // HRAuth.JWTTokenObj, with no null check here, and the password
                                // becomes the JWT, so any later server login on this path
                                // authenticates by token.
                                pUsername = HRAuth.JWTTokenObj.enb.Trim();
                                pPassword = jwtToken;
                                bUseNetwork = true;

                                // fetch HR profile
                                var hrProfileResponse = await GetEmployeeHRProfileByID(HRAuth.JWTTokenObj.enb);

                                // A failed HR profile fetch is tolerated: hrProfile stays null,
                                // and the profile fields copied from it later become null while
                                // the photo is left untouched.
                                if (hrProfileResponse._errorCode == ErrorCodes.Success)
                                {
                                    hrProfile = hrProfileResponse.Data;
                                }

                                // if dornenia_enabled, fetch clientFarm
                                if (Provisioning.dorneniaEnabled)
                                {
                                    // Only the error code of the client farm lookup matters here;
                                    // its data is never read, and a failure records
                                    // GeneralException without returning.
                                    var getClientFarmResponse = await GetClientFarmForASC(Registration);

                                    if (getClientFarmResponse._errorCode == ErrorCodes.Success)
                                    {
                                        var registerForClientFarmRes = new DataResponse<string>();

                                        // An empty cCID means the device has not yet been
                                        // confirmed for the client farm; on success the returned
                                        // id is stored and the registration is marked as an
                                        // employee, though the local isUser captured earlier keeps
                                        // its old value for the rest of this call.
                                        if (string.IsNullOrEmpty(Registration.cCID))
                                        {
                                            registerForClientFarmRes = await RegistrationConfirmForASC(Registration, jwtToken, Tools.GetDeviceOSType());

                                            if (registerForClientFarmRes._errorCode == ErrorCodes.Success)
                                            {
                                                Registration.cCID = registerForClientFarmRes.Data;
                                                Registration.lIsUser = false;
                                            }
                                            else
                                            {
                                                Tools.SetDataResponse(ref mDefaults, ErrorCodes.GeneralException, Interfaces.IMobileResult);
                                            }
                                        }

                                        if (!string.IsNullOrEmpty(Registration.cCID) && !Registration.cClientAppWebApiUri.Contains("api"))
                                        {
                                            bool useService = true;
                                            string[] arrDefaultUri = Registration.cClientAppWebApiUri.Split(new string[] {"//"}, StringSplitOptions.None);

                                            if (arrDefaultUri.Length == 2)
                                            {
                                                string[] arrDefaultUri2 = arrDefaultUri[1].Split('/');

                                                if (arrDefaultUri2.Length > 1 && arrDefaultUri2[1] != "")
                                                {
                                                    useService = false;
                                                }
                                            }
                                            
                                            if (useService)
                                            {
                                                Registration.cClientAppWebApiUri = Registration.cClientAppWebApiUri + "/DorneniaServices/api/" + Registration.cCID;
                                            }
                                            else
                                            {
                                                Registration.cClientAppWebApiUri = Registration.cClientAppWebApiUri + "/api/" + Registration.cCID;
                                            }
                                        }

                                        // The registration is persisted after a successful farm
                                        // lookup whether or not cCID or the URI changed.
                                        await RefreshLocalRegistration(Registration);
                                    }
                                    else
                                    {
                                        Tools.SetDataResponse(ref mDefaults, ErrorCodes.GeneralException, Interfaces.IMobileResult);
                                    }
                                }
                                else
                                {
                                    // ASC without dornenia never calls the server login; it builds
                                    // a minimal employee Auth from cached or HR data and reports
                                    // success.
                                    if (Auth == null)
                                    {
                                        Auth = new FenteRio.Data.Models.AuthenticationModel.MobileAuthentication();
                                    }

                                    // Clearing User means the employee profile is the only one
                                    // left for this session.
                                    Profile.User = null;

                                    // The profile is built only when no employee profile is
                                    // cached; an existing one keeps its stored fields, ignores
                                    // hrProfile and does not start ReLogin.
                                    if (Profile.Employee == null)
                                    {
                                        Profile.Employee = new Profile();
                                        Profile.Employee.cLogin = mUsername;
                                        Profile.Employee.cPassword = Password;
                                        Profile.Employee.nProfileTypeEnum = 1;

                                        if (hrProfile?.ImageData != null)
                                        {
                                            Profile.Employee.EmpImgBtye = hrProfile?.ImageData;
                                        }

                                        Profile.Employee.EmpJobTitle = hrProfile?.cJobTitle;
                                        Profile.Employee.EmpFullName = hrProfile?.cFullName;
                                        Profile.Employee.cFirstName = hrProfile?.cFirstName;
                                        Profile.Employee.cLastName = hrProfile?.cLastName;
                                        Profile.Employee.EmpID = hrProfile?.cID;

                                        Auth.MobileProfile = Profile;

                                        // ReLogin is started in the background and not awaited, so
                                        // its failures do not affect this result.
                                        _ = Task.Run(async () => await ReLogin());

                                    }

                                    // An empty employee key collection is installed so callers can
                                    // enumerate Auth.MobileFunctionKey.Employee without a null
                                    // check.
                                    if (Auth.MobileFunctionKey == null)
                                    {
                                        var mfuncKey = new MobileFunctionKey();
                                        var employee = new System.Collections.ObjectModel.ObservableCollection<FunctionKey>();
                                        mfuncKey.Employee = employee;
                                        Auth.MobileFunctionKey = mfuncKey;
                                    }

                                    // This early return skips the provisioning refresh, GPS
                                    // tracking and the ASC tail at the end of the method.
                                    Tools.SetDataResponse(ref mDefaults, ErrorCodes.Success, Interfaces.IMobileResult);
                                    return mDefaults;
                                }

                                jwtToken = null;
                            }
                            else
                            {
                                Tools.SetDataResponse(ref mDefaults, ErrorCodes.GeneralException, Interfaces.IMobileResult);
                            }
                        }
                        else if (pSource == AppType.HRC &&
                            Registration.cClientID != null && Registration.cClientID != "" &&
                            Registration.cCID != null && Registration.cCID != "")
                        {
                            // HRC with both client id and cCID refreshes group location info in
                            // the background before logging in.
                            _ = Task.Run(async () => await RefreshGroupLocationInfo());
                        }

                        // Only HRC, or any app type with dornenia enabled, reaches the server
                        // login; ASC with dornenia off has already returned or left a
                        // GeneralException in place.
                        if (pSource == AppType.HRC || Provisioning.dorneniaEnabled)
                        {
                            //According to login user type to choose the local pin.
                            var localPin = "";
                            // The PIN is checked against the profile of the login type: the user
                            // profile when isUser is true, the employee profile when it is false
                            // or null.
                            var tempProfile = isUser == true ? Profile.User : Profile.Employee;
                            localPin = tempProfile?.cLocalPassPin;

                            // An empty PIN skips verification, but a null PIN is not equal to ""
                            // and so is still checked.
                            if (pPin != "")
                            {
                                bool validPassed;

                                // When the profile holds a notification token, the stored PIN is
                                // compared as plain text; otherwise Tools.ValidatePassword checks
                                // the PIN against the stored value, and on success localPin takes
                                // the raw PIN.
                                if (!string.IsNullOrEmpty(tempProfile?.cNotificationToken))
                                {
                                    validPassed = pPin == localPin;
                                }
                                else
                                {
                                    validPassed = Tools.ValidatePassword(pPin, tempProfile?.cLocalPassPin);

                                    if (validPassed)
                                    {
                                        localPin = pPin;
                                    }
                                }

                                if (!validPassed)
                                {
                                    // A mismatched PIN returns immediately with Pin_is_not_match,
                                    // before any server call or state change.
                                    Tools.SetDataResponse(ref mDefaults, ErrorCodes.Pin_is_not_match, Interfaces.IMobileResult);
                                    return mDefaults;
                                }
                            }

                            // On ASC this sends the enb claim and the JWT, which replaced the
                            // username and password above; on HRC it sends the caller's
                            // credentials.
                            var mResponse = await _serverAccess.GetMobileAuthentication<T>(pUsername, pPassword, mDeviceID, isUser, pPin, UpdateVersionStr, pSource);

                            if ((mResponse != null) && (mResponse._errorCode == ErrorCodes.Success))
                            {
                                // HRC and ASC
                                mDefaults = mResponse;
                                // On success the whole server response replaces mDefaults, and its
                                // data becomes the shared Auth.
                                Auth = mDefaults.Data;

                                if (Auth != null)
                                {
                                    // get HR tenant
                                    if (pSource == AppType.HRC)
                                    {
                                        // The HR tenant is stored even when the lookup returns
                                        // null, which then sends the URI choice below to the
                                        // production or staging base.
                                        var getHrTenantResponse = await GetHRTenant(Registration.cClientID);

                                        HRTenant = getHrTenantResponse;

                                        Provisioning mProvision = new Provisioning();
                                        // The fetched provisioning replaces the shared one only
                                        // when it has a non-empty clientName; otherwise the
                                        // previous Provisioning stays in force.
                                        mProvision = await GetProvisioning(Auth.JwtToken);

                                        if (mProvision != null && !string.IsNullOrEmpty(mProvision.clientName))
                                        {
                                            Provisioning = mProvision;

                                            if (Provisioning.hrEnabled == true || Provisioning.payrollEnabled == true)
                                            {
                                                // save hrc appWebApiUri
                                                Registration.cHRClientName = mProvision.clientName;

                                                if (HRTenant != null && !string.IsNullOrEmpty(HRTenant.farm))
                                                {
                                                    Registration.cHCMAppWebApiUri = HRTenant.farm + "/" + Registration.cHRClientName;
                                                }
                                                else
                                                {
                                                    string strAppWebApiUri = ProductionHCMAppWebApiUri;

                                                    if (!Registration.isProduction)
                                                    {
                                                        strAppWebApiUri = StagingHCMAppWebApiUri;
                                                    }

                                                    Registration.cHCMAppWebApiUri = strAppWebApiUri + "/" + Registration.cHRClientName;
                                                }

                                                // The registration is saved before HR
                                                // authentication, so the new client name and HCM URI
                                                // persist even if the steps below fail.
                                                await _localAccess.RefreshRegistration(Registration);

                                                // save hrAuth to persist the API Gateway token to subsequently request for profile photos and other data
                                                if (!string.IsNullOrEmpty(Auth.JwtToken) && !string.IsNullOrEmpty(Registration.cHRClientName))
                                                {
                                                    // HR authentication needs both the server JWT and a
                                                    // client name; if either is missing,
                                                    // GeneralException is recorded but the config loads
                                                    // below still run.
                                                    HRAuth = await GetHRAuthentication(Auth.JwtToken);

                                                    if (HRAuth != null && HRAuth.apiGatewayToken != null)
                                                    {
                                                        // retrieve profile
                                                        string[] strSplitJwt = HRAuth.apiGatewayToken.Split('.');
                                                        // The JWT payload is the second dot-separated
                                                        // segment in base64url form, so '-' and '_' are
                                                        // mapped back to '+' and '/' and '=' padding brings
                                                        // the length up to a multiple of four. Example:
                                                        // length 10 gives (4 - 10 % 4) % 4 = 2 padding
                                                        // characters, and length 12 gives 0. A token with
                                                        // fewer than two segments throws and ends in the
                                                        // outer catch as GeneralException.
                                                        var base64EncodedBytes = System.Convert.FromBase64String(strSplitJwt[1].Replace('-', '+').Replace('_', '/').PadRight(strSplitJwt[1].Length + (4 - strSplitJwt[1].Length % 4) % 4, '='));
                                                        var jsonString = Encoding.UTF8.GetString(base64EncodedBytes);
                                                        // The decoded claims are kept on HRAuth so later
                                                        // requests, and the profile lookup below, can read
                                                        // the enb claim.
                                                        HRAuth.JWTTokenObj = JsonConvert.DeserializeObject<JWTToken>(jsonString);
                                                    }

                                                    // fetch HR profile
                                                    if (HRAuth?.JWTTokenObj != null)
                                                    {
                                                        // The HR profile is looked up by the enb claim of
                                                        // the API gateway token; a failed lookup leaves
                                                        // hrProfile unchanged.
                                                        var hrProfileResponse = await GetEmployeeHRProfileByID(HRAuth.JWTTokenObj.enb);

                                                        if (hrProfileResponse._errorCode == ErrorCodes.Success)
                                                        {
                                                            hrProfile = hrProfileResponse.Data;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    Tools.SetDataResponse(ref mDefaults, ErrorCodes.GeneralException, Interfaces.IMobileResult);
                                                }

                                                // The HR and payroll common configs are loaded
                                                // whenever HR or payroll is enabled, regardless of
                                                // how HR authentication went.
                                                await GetHrCommonConfig();
                                                await GetPayrollCommonConfig();
                                            }
                                        }
                                    }

                                    // set both the employee and user profile and functionkeys
                                    if (Auth.MobileProfile != null && Auth.MobileFunctionKey != null)
                                    {
                                        // bUseLocalPin being true makes the ASC tail skip its
                                        // fallback profile and leave the dornenia flag as it is.
                                        bUseLocalPin = true;
                                    }

                                    if (Auth.MobileProfile != null)
                                    {
                                        // if Provisioning is HRC and ASC, overwrite with HR photo
                                        if (Auth.MobileProfile.Employee != null && hrProfile != null)
                                        {
                                            if (hrProfile?.ImageData != null)
                                            {
                                                Auth.MobileProfile.Employee.EmpImgBtye = hrProfile?.ImageData;
                                            }
                                            Auth.MobileProfile.Employee.EmpJobTitle = hrProfile?.cJobTitle;
                                            Auth.MobileProfile.Employee.EmpFullName = hrProfile?.cFullName;
                                            Auth.MobileProfile.Employee.cFirstName = hrProfile?.cFirstName;
                                            Auth.MobileProfile.Employee.cLastName = hrProfile?.cLastName;
                                            Auth.MobileProfile.Employee.EmpID = hrProfile?.cID;
                                        }
                                    
                                        // The shared Profile now points at the server profile,
                                        // replacing any cached or fallback one.
                                        Profile = Auth.MobileProfile;

                                        if (Auth.ControlledMobileVersion != null && Auth.ControlledMobileVersion != "")
                                        {
                                            // An empty ControlledMobileVersion leaves
                                            // MobileVerionNumber unchanged.
                                            MobileVerionNumber = Auth.ControlledMobileVersion;
                                        }

                                        if (isUser == true)
                                        {
                                            _ = Task.Run(async () => await GetUserNotificationContacts());
                                        
                                            // A null linkage type becomes -1, the no-linkage value
                                            // tested below, and a minimum elapsed time that is
                                            // zero, negative or missing falls back to 5 minutes;
                                            // for example 0 gives 5 and 12 gives 12. When isUser
                                            // is null, neither branch runs and both values keep
                                            // their previous settings.
                                            nGroupLinkageType = Auth.MobileProfile.User.nEnabledGroupLinkageType == null ? -1 : Convert.ToInt32(Auth.MobileProfile.User.nEnabledGroupLinkageType);
                                            nMininumElapsedTimeInMinutes = Auth.MobileProfile.User.nMinimumElapsedTime > 0 ? Convert.ToDouble(Auth.MobileProfile.User.nMinimumElapsedTime) : 5;
                                        }
                                        else if (isUser == false)
                                        {
                                            _ = Task.Run(async () => await GetEmployeeNotificationContacts());

                                            nGroupLinkageType = Auth.MobileProfile.Employee.nEnabledGroupLinkageType == null ? -1 : Convert.ToInt32(Auth.MobileProfile.Employee.nEnabledGroupLinkageType);
                                            nMininumElapsedTimeInMinutes = Auth.MobileProfile.Employee.nMinimumElapsedTime > 0 ? Convert.ToDouble(Auth.MobileProfile.Employee.nMinimumElapsedTime) : 5;
                                        }
                                    }
                                    else
                                    {
                                        // A missing profile records an error but does not return,
                                        // so groups and linkages are still processed.
                                        Tools.SetDataResponse(ref mDefaults, ErrorCodes.MOBILEAUTH_PROFILE_HASERROR, Interfaces.IMobileResult);
                                    }

                                    if (Auth.MobileFunctionKey == null)
                                    {
                                        // A missing key set records GeneralException after the
                                        // profile check, so when both are missing the later
                                        // SetDataResponse call is the last one made on the
                                        // response.
                                        Tools.SetDataResponse(ref mDefaults, ErrorCodes.GeneralException, Interfaces.IMobileResult);
                                    }

                                    if (Auth.Groups != null && Auth.Groups.Count > 0)
                                    {
                                        // keep a copy of the current groups returned to be used in the background thread
                                        ObservableCollection<Group> oGroupList = new ObservableCollection<Group>();

                                        // Each base group is converted into a new Group, so the
                                        // shared Groups list is a separate copy from Auth.Groups;
                                        // one item is added per source group, so the list is never
                                        // empty at the check below.
                                        for (var i = 0; i < Auth.Groups.Count; i++)
                                        {
                                            Group group = new Group();
                                            group.ConvertedFromBase(Auth.Groups[i]);
                                            oGroupList.Add(group);
                                        }

                                        if (oGroupList != null && oGroupList.Count > 0)
                                        {
                                            Groups = oGroupList;
                                        }

                                        // The local group store is refreshed in the background
                                        // while GroupList is rebuilt in the foreground.
                                        _ = Task.Run(async () => await RefreshLocalGroups());

                                        // generate the GroupList (Integers) from the Groups List of Tuples (* calling the grouplist in the dataaccess will not work, hence the groups * )
                                        GroupList.Clear();

                                        // GroupList holds one iGroupNumber per group in Groups
                                        // order, keeping duplicates; it is cleared first so
                                        // numbers from an earlier login do not remain.
                                        for (var i = 0; i < Groups.Count; i++)
                                        {
                                            GroupList.Add(Groups[i].iGroupNumber);
                                        }

                                        // This flag is set only when the server returned at least
                                        // one group.
                                        DataSyncStatus.Group_FirstSyncAfterAuthentication = true;
                                    }

                                    try
                                    {
                                        // Errors while processing group location info are posted
                                        // and do not change the login result.
                                        ProcessGroupLocationInfo(pConnected);
                                    }
                                    catch (Exception ex)
                                    {
                                        Tools.PostError(ex);
                                    }

                                    // The linkage type picks the loader: 3 loads cascade linkages,
                                    // any other value except -1 loads plain linkages, and -1
                                    // installs an empty collection so GroupLinkage is not left
                                    // from a previous login.
                                    if (nGroupLinkageType == 3) // cascade group linkage
										                                                           // grab the group linkages and store in the UI layer
                                    {
                                        GetCascadeGroupLinkages<GroupLinkage>();
                                    }
                                    else if (nGroupLinkageType != -1)
                                    {
                                        GetGroupLinkages<GroupLinkage>();
                                    }
                                    else if (nGroupLinkageType == -1)
                                    {
                                        GroupLinkage = new System.Collections.ObjectModel.ObservableCollection<GroupLinkage>();
                                    }
                                }
                                else
                                {
                                    // A successful server response with no data is treated as a
                                    // general failure.
                                    Tools.SetDataResponse(ref mDefaults, ErrorCodes.GeneralException, Interfaces.IMobileResult);
                                }
                            }
                            else if (mResponse != null)
                            {
                                // A server failure passes its own error code through to the
                                // caller.
                                Tools.SetDataResponse(ref mDefaults, mResponse._errorCode, Interfaces.IMobileResult);
                            }
                            else
                            {
                                Tools.SetDataResponse(ref mDefaults, ErrorCodes.GeneralException, Interfaces.IMobileResult);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the online path becomes GeneralException and is posted,
                        // but shared state already changed before the throw is not rolled back.
                        Tools.SetDataResponse(ref mDefaults, ErrorCodes.GeneralException, Interfaces.IMobileResult);
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    // if not connected and use local pin
                    mDefaults = await _localAccess.GetMobileAuthentication(isUser, pPin, pPassword);
                }
            }
            else
            {
                // This error is still followed by the provisioning refresh, GPS setup and ASC tail
                // below.
                Tools.SetDataResponse(ref mDefaults, ErrorCodes.MOBILEAUTH_REGISTRATION_HASERROR, Interfaces.IMobileResult);
            }

            // The provisioning refresh is not awaited, so it runs alongside the rest of this
            // method and the caller's handling of the result.
            _ = Task.Run(async () => await RefreshProvisioning());

            SetGPSLocationTracking();

            if (pSource == AppType.ASC)
            {
                // A successful HCM token forces Success for ASC, replacing any error recorded
                // later such as a client farm or server login failure.
                if (bUseNetwork)
                {
                    Tools.SetDataResponse(ref mDefaults, ErrorCodes.Success, Interfaces.IMobileResult);
                }

                // check localPIN if external, unable to connect and 
                if (!bUseLocalPin)
                {
                    // If no network and Tenant is not valid for DorneNia (Username and Password cannot have been validated), SHOW 201 Error and enable Retry.
                    if (pConnected)
                    {
                        // A connected ASC login that did not return both a profile and keys gets
                        // the same fallback employee Auth as the non-dornenia path, built only if
                        // no employee profile is cached.
                        if (Auth == null)
                        {
                            Auth = new FenteRio.Data.Models.AuthenticationModel.MobileAuthentication();
                        }

                        Profile.User = null;

                        if (Profile.Employee == null)
                        {
                            Profile.Employee = new Profile();
                            Profile.Employee.cLogin = mUsername;
                            Profile.Employee.cPassword = Password;
                            Profile.Employee.nProfileTypeEnum = 1;

                            if (hrProfile?.ImageData != null)
                            {
                                Profile.Employee.EmpImgBtye = hrProfile?.ImageData;
                            }

                            Profile.Employee.EmpJobTitle = hrProfile?.cJobTitle;
                            Profile.Employee.EmpFullName = hrProfile?.cFullName;
                            Profile.Employee.cFirstName = hrProfile?.cFirstName;
                            Profile.Employee.cLastName = hrProfile?.cLastName;
                            Profile.Employee.EmpID = hrProfile?.cID;

                            Auth.MobileProfile = Profile;

                            _ = Task.Run(async () => await ReLogin());

                        }

                        if (Auth.MobileFunctionKey == null)
                        {
                            var mfuncKey = new MobileFunctionKey();
                            var employee = new System.Collections.ObjectModel.ObservableCollection<FunctionKey>();
                            mfuncKey.Employee = employee;
                            Auth.MobileFunctionKey = mfuncKey;
                        }
                    }

                    // Offline, client farm mode is switched on only when employee function keys
                    // are cached. This reads Auth.MobileFunctionKey; a missing Auth or key set
                    // counts as none cached.
                    if (!pConnected && Auth?.MobileFunctionKey?.Employee?.Count > 0)
                    {
                        // When connected, this else branch always runs and switches dornenia off
                        // for ASC logins that lacked a full server profile and keys.
                        Provisioning.dorneniaEnabled = true;
                    }
                    else
                    {
                        Provisioning.dorneniaEnabled = false;
                    }
                }
            }

            // Every path that reaches this point returns the shared mDefaults object, whichever
            // branch filled it.
            return mDefaults;
        }
    }
}
