/*
 * Wraps the app's registration, client-farm lookup, sign-on, notification-token and employee calls
 * to a web API as async methods on the partial ServerAccess class. Each method builds an address
 * with _context.GetWebApiUri from a controller, an action, a parameter list and an API base. Most
 * use the HRAPPSTORE base, two use BASE and one uses HCM_API. Each then posts a JSON body, or an
 * empty one, through a PostJsonData variant and deserializes the reply with Newtonsoft.Json.
 * Device, user and setup values come from _context.Registration. GetEmployeeListWithMonkeys also
 * stores its list and count in the employeeList and employeeCount fields. Exceptions are passed to
 * Tools.PostError, and the method returns a default result instead of throwing.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.Base.RegistrationModel;
using Newtonsoft.Json;
using FenteRio.Data.Models.SSOModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.ProfileModel;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;
using RegistrationDeviceSetup = FenteRio.Data.Models.RegistrationModel.RegistrationDeviceSetup;
using AddHCMDeviceRegistrationPostObject = FenteRio.Data.Models.RegistrationModel.AddHCMDeviceRegistrationPostObject;

namespace FenteRio.DataAccess
{
    // This class is NOT PUBLIC and is used by the Repository to access data
    internal partial class ServerAccess
    {
        /// <summary>
        /// Registers this device with the HCM API. The request body combines values from
        /// _context.Registration with the OS type and notification token passed in. The result is
        /// the server's boolean reply, or false when the reply is empty or the call fails.
        /// </summary>
        public async Task<bool> AddHCMDeviceRegistration(string pDeviceOSType, string pNotificationToken)
        {
            try
            {
                // User ID, device ID, app version and device model are read from the current
                // registration. Each of them must be set before this call, or the server receives
                // whatever those properties hold at that moment.
                string jsonData = JsonConvert.SerializeObject(new AddHCMDeviceRegistrationPostObject 
                { 
                    UserID = _context.Registration.cRegisterUserID,
                    DeviceID = _context.Registration.cDeviceID,
                    AppVersionNumber = _context.Registration.cAppVersion,
                    DeviceModel = _context.Registration.cDeviceModel,
                    DeviceOSType = pDeviceOSType,
                    NotificationToken = pNotificationToken,
                });

                // Uses the HCM_API base with an empty parameter list, so the device identity
                // travels only in the JSON body.
                string address = _context.GetWebApiUri("STS/DeviceRegistration", "AddDeviceRegistration", "", WebApiUri.HCM_API);

                string reply = String.Empty;
                bool response = false;

                // Posts through PostRegHCMJsonData rather than PostJsonData, with an empty string
                // in its third argument.
                reply = await PostRegHCMJsonData(address, jsonData, "");

                // An empty reply leaves response at false. Any other reply is parsed as a JSON
                // boolean, so a body of true yields true. A reply that is not a boolean throws,
                // and the catch below handles it.
                if (reply != "")
                {
                    response = JsonConvert.DeserializeObject<bool>(reply);
                }

                return response;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");

                // Returning false here means a caller cannot tell a failed call apart from a
                // server that answered false.
                return false;
            }
        }

        /// <summary>
        /// Generic validation call against the BASE API. The caller supplies the controller,
        /// action, parameter list and JSON body, and the result is read as a
        /// RegistrationValidateResponse.
        /// </summary>
        public async Task<RegistrationValidateResponse>  GetRegistrationValidateData(string pController, string pAction, string pParameterList = "", string pPostJsonData = "" )
        {
            // Built before the try, so an empty reply or any exception returns this freshly
            // constructed object rather than null.
            RegistrationValidateResponse response = new RegistrationValidateResponse();

            try
            { 
                string reply = String.Empty;

                string address = _context.GetWebApiUri(pController, pAction, pParameterList, WebApiUri.BASE);

                reply = await PostJsonData(address, pPostJsonData);

                // Skips deserializing when the reply is empty, which keeps the default object from
                // above.
                if (reply != "")
                {
                     response = JsonConvert.DeserializeObject<RegistrationValidateResponse>(reply);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

		/// <summary>
		/// Gets employee contact details from the HRAPPSTORE API. It posts through
		/// PostJsonDataHttpClient and passes pJWT along with the body, which the other methods in
		/// this class do not do.
		/// </summary>
		public async Task<EmployeeContactInfoResponse> GetEmployeeContactInfoData(string pController, string pAction, string pParameterList = "", string pPostJsonData = "", string pJWT = "" )
		{
			EmployeeContactInfoResponse employeeContactInfoResponse = new EmployeeContactInfoResponse();

			try
			{ 
				string reply = String.Empty;

                string address = _context.GetWebApiUri(pController, pAction, pParameterList, WebApiUri.HRAPPSTORE);

				reply = await PostJsonDataHttpClient(address, pPostJsonData, pJWT);

				// An empty reply keeps the default EmployeeContactInfoResponse created at the top.
				if (reply != "")
				{
					employeeContactInfoResponse = JsonConvert.DeserializeObject<EmployeeContactInfoResponse>(reply);
				}
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}

			return employeeContactInfoResponse;
		}

		/// <summary>
		/// Same pattern as GetRegistrationValidateData, also against the BASE API, but the reply is
		/// read as a RegistrationConfirmResponse.
		/// </summary>
		public async Task<RegistrationConfirmResponse> GetRegistrationConfirmData(string pController, string pAction, string pParameterList = "", string pPostJsonData = "" )
        {
            RegistrationConfirmResponse response = new RegistrationConfirmResponse();

            try
            { 
                string reply = String.Empty;

                string address = _context.GetWebApiUri(pController, pAction, pParameterList, WebApiUri.BASE);

                reply = await PostJsonData(address, pPostJsonData);

                // Guards against an empty reply, so the default object survives when the server
                // sends nothing.
                if (reply != "")
                {
                    response = JsonConvert.DeserializeObject<RegistrationConfirmResponse>(reply);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Asks the AppStore/Registration controller about this device, passing
        /// _context.Registration.cDeviceID as the parameter list with an empty body. The
        /// pRegistration argument is not read.
        /// </summary>
        public async Task<DataResponse<string>> DeviceLookup(Registration pRegistration)
        {
            DataResponse<string> response = new DataResponse<string>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore/Registration", "DeviceLookup", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "");

                // Unlike the three methods above, there is no empty-reply check here. The reply
                // goes straight to the deserializer, and only an exception falls back to the
                // default response.
                response = JsonConvert.DeserializeObject<DataResponse<string>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Same shape as DeviceLookup, but calls the GetProvisionClientFarm action on the AppStore
        /// controller and reads the reply as a DataResponse of string.
        /// </summary>
        public async Task<DataResponse<string>> GetProvisionClientFarm(Registration pRegistration)
        {
            DataResponse<string> response = new DataResponse<string>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetProvisionClientFarm", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "");

                response = JsonConvert.DeserializeObject<DataResponse<string>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Requests the HR client farm for this device. It sends the shared-device object as the
        /// body when one exists.
        /// </summary>
        public async Task<DataResponse<string>> GetHRClientFarm(Registration pRegistration)
        {
            DataResponse<string> response = new DataResponse<string>();

            try
            {
                string address = _context.GetWebApiUri("AppStore", "GetHRClientFarm", _context.Registration.cDeviceID, WebApiUri.HRAPPSTORE);

                string postString = "";
                // A null result from GetSharedDevice leaves postString empty, so the request is
                // then posted with no body.
                var sharedDevice = GetSharedDevice();

                if (sharedDevice != null)
                {
                    postString = JsonConvert.SerializeObject(sharedDevice);
                }

                string reply = await PostJsonData(address, postString);

                response = JsonConvert.DeserializeObject<DataResponse<string>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Requests the client farm for this device with a pass key and a service type. The service
        /// type defaults to 3 when the caller omits it.
        /// </summary>
        public async Task<DataResponse<string>> GetClientFarm(Registration pRegistration, string passKey, int serviceType = 3)
        {
            DataResponse<string> response = new DataResponse<string>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetClientFarm", _context.Registration.cDeviceID, WebApiUri.HRAPPSTORE);
                string postString = "";
                var sharedDevice = GetSharedDevice();
                if (sharedDevice != null)
                {
                    postString = JsonConvert.SerializeObject(sharedDevice);
                }

                // Positional arguments to PostJsonData: the address, the shared-device body or an
                // empty string, passKey in the third slot and serviceType in the fourth.
                string reply = await PostJsonData(address, postString, passKey, serviceType);

                response = JsonConvert.DeserializeObject<DataResponse<string>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Calls the same GetClientFarm action with the same shared-device body as GetClientFarm.
        /// However, it passes only the pass key, so the fourth PostJsonData argument takes that
        /// method's own default instead of a service type.
        /// </summary>
        public async Task<DataResponse<string>> GetClientFarmForASC(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string passKey)
        {
            DataResponse<string> response = new DataResponse<string>();

            try
            {
                string address = _context.GetWebApiUri("AppStore", "GetClientFarm", _context.Registration.cDeviceID, WebApiUri.HRAPPSTORE);
                string postString = "";
                var sharedDevice = GetSharedDevice();
                if (sharedDevice != null)
                {
                    postString = JsonConvert.SerializeObject(sharedDevice);
                }

                // No serviceType is given, which is the only difference from the call in
                // GetClientFarm.
                string reply = await PostJsonData(address, postString, passKey);

                response = JsonConvert.DeserializeObject<DataResponse<string>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

		/// <summary>
		/// Posts an update for this device's client farm, with no body. The product code and pass
		/// key travel as the fifth and sixth PostJsonData arguments.
		/// </summary>
		public async Task<DataResponse<string>> UpdateClientFarm(Registration pRegistration, string pProductCode, string passKey)
		{
			DataResponse<string> response = new DataResponse<string>();

			try
			{ 
                string address = _context.GetWebApiUri("AppStore", "UpdateClientFarm", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

				// Positions three and four are filled with an empty string and -1 only so that
				// pProductCode and passKey land in the fifth and sixth slots.
				string reply = await PostJsonData(address, "", "", -1, pProductCode, passKey);

				response = JsonConvert.DeserializeObject<DataResponse<string>>(reply);
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}

			return response;
		}

        /// <summary>
        /// Fetches the single sign-on URL for this device. The device ID is the parameter list and
        /// the body is empty.
        /// </summary>
        public async Task<DataResponse<string>> GetSSOURL(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration)
        {
            DataResponse<string> response = new DataResponse<string>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetSSOURL", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "");

                response = JsonConvert.DeserializeObject<DataResponse<string>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Exchanges a SAML response for SSO information. The SAML response string is passed as the
        /// parameter list of the address in place of the device ID that most other calls use.
        /// </summary>
        public async Task<DataResponse<SSOInfo>> GetVerificationToken(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string pSAMLResponse)
        {
            DataResponse<SSOInfo> response = new DataResponse<SSOInfo>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetVerificationToken", pSAMLResponse, 
                                                    WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "");

                response = JsonConvert.DeserializeObject<DataResponse<SSOInfo>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Retrieves the device setup entries available to this device. The password, the stored
        /// setup sequence and the model type are passed to PostJsonData positionally.
        /// </summary>
        public async Task<DataResponseList<RegistrationDeviceSetup>> GetDeviceSetupList(Registration pRegistration, 
                                                                                        string pPassword, string pModelType)
        {
            DataResponseList<RegistrationDeviceSetup> response = new DataResponseList<RegistrationDeviceSetup>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetDeviceSetupList", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                // cDeviceSetupSeq goes through Convert.ToInt32. A value that cannot be converted
                // throws, and the catch returns the default list response.
                string reply = await PostJsonData(address, "", pPassword, Convert.ToInt32(_context.Registration.cDeviceSetupSeq), 
                                              pModelType);

                response = JsonConvert.DeserializeObject<DataResponseList<RegistrationDeviceSetup>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Validates a registration attempt with a password and a setup sequence. The sequence is
        /// passed in as a string that defaults to "0".
        /// </summary>
        public async Task<RegistrationValidateResponse> RegistrationValidate(Registration pRegistration, string pPassword, 
                                                                             string pDeviceSetupSeq = "0")
        {
            RegistrationValidateResponse response = new RegistrationValidateResponse();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "RegistrationValidate", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                // For example, the default "0" becomes 0 and "12" becomes 12. A non-numeric string
                // such as "abc" throws a FormatException, which the catch turns into the default
                // response.
                string reply = await PostJsonData(address, "", pPassword, Convert.ToInt32(pDeviceSetupSeq));

                response = JsonConvert.DeserializeObject<RegistrationValidateResponse>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Registers the device and tells the server where to send the registration token. The
        /// destination is sent as the name of the SendTokenTo value, produced by ToString.
        /// </summary>
        public async Task<DataResponse<string>> RegisterDevice(Registration pRegistration, SendTokenTo pSendTokenToEnum, 
                                                               string pPassword, string pDeviceSetupSeq = "0")
        {
            DataResponse<string> response = new DataResponse<string>();
            
            try
            {
                string address = _context.GetWebApiUri("AppStore", "RegisterDevice", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                // The enum is passed as its member name, not its number. Renaming a SendTokenTo
                // member therefore changes what the server receives.
                string reply = await PostJsonData(address, "", pPassword, Convert.ToInt32(pDeviceSetupSeq), 
                                              pSendTokenToEnum.ToString());

                response = JsonConvert.DeserializeObject<DataResponse<string>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Confirms a registration with the token the server sent earlier. The token, the stored
        /// setup sequence, the security question ID and the answer are passed positionally.
        /// </summary>
        public async Task<RegistrationConfirmResponse> RegistrationConfirm(Registration pRegistration, 
                                                                            string pRegToken, string pPassword, 
                                                                            DeviceOSType pDeviceOSType, 
                                                                            string pClockDescription, 
                                                                            int pSecurityQuestionId, string pSecurityAnswer)
        {
            RegistrationConfirmResponse response = new RegistrationConfirmResponse();

            try
            { 
                pPassword = Cryptography.HashPassword(pPassword);

                string address = _context.GetWebApiUri("AppStore", "RegistrationConfirm", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                // The fifth slot is filled with an empty string so that the security question ID
                // and the answer reach the sixth and seventh positions.
                string reply = await PostJsonData(address, "", pRegToken, Convert.ToInt32(_context.Registration.cDeviceSetupSeq), 
                                              "", pSecurityQuestionId, pSecurityAnswer);

                response = JsonConvert.DeserializeObject<RegistrationConfirmResponse>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Confirms a registration on the ASC path. The employee ID, the client ID and the hashed
        /// password come from the arguments, and the reply is read as a DataResponse of string.
        /// </summary>
        public async Task<DataResponse<string>> RegistrationConfirmForASC(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string pPassword, 
                                                                          DeviceOSType pDeviceOSType)
        {
            DataResponse<string> response = new DataResponse<string>();

            try
            { 
                // The password is replaced by its hash before it is sent, so the plain value is
                // never posted.
                pPassword = Cryptography.HashPassword(pPassword);

                string address = _context.GetWebApiUri("AppStore", "RegistrationConfirmForASC", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                // pRegistration.ClientID goes through Convert.ToInt32. A value that does not
                // convert throws, and the catch returns the default response.
                string reply = await PostJsonData(address, "", pRegistration.EmployeeID, Convert.ToInt32(pRegistration.ClientID), 
                                              pPassword);

                response = JsonConvert.DeserializeObject<DataResponse<string>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Sends a supervisor-approval notification about a punch to one recipient. The JSON body
        /// is built by GetPunchNotificationJson.
        /// </summary>
        public async Task<DataResponse<int>> SendPunchNotification(int pRecipientSeq, UserType pRecipientType, PunchType PunchType)
        {
            DataResponse<int> response = new DataResponse<int>();

            try
            {
                string address = _context.GetWebApiUri("AppStore", "SendNotification", _context.Registration.cDeviceID, WebApiUri.HRAPPSTORE);

                // The title and message text are fixed. The recipient type is sent as its integer
                // value, an empty string fills the next argument, and the punch type goes last.
                string postString = GetPunchNotificationJson(_context, "Supervisor Approval", "Request for punch supervisor approval", pRecipientSeq,
                                              (int)pRecipientType, "", PunchType);

                string reply = await PostJsonData(address, postString);

                response = JsonConvert.DeserializeObject<DataResponse<int>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// pClearToken is passed to the server as ClearToken alongside the token. Source is sent as
        /// the AppType integer, which defaults to FenteRio.
        /// </summary>
        public async Task<DataResponse<int>> UpdateNotificationToken(string pNotificationToken, bool pClearToken = false, AppType pSource = AppType.FenteRio)
        {
            DataResponse<int> response = new DataResponse<int>();

            try
            { 
                // Uses this device's ID as the parameter list. The same device ID is also sent
                // inside the body as GCMDeviceID.
                string address = _context.GetWebApiUri("AppStore", "UpdateNotificationToken", _context.Registration.cDeviceID, WebApiUri.HRAPPSTORE);

                // UserSeq goes through Convert.ToInt32. A cUserSeq that cannot be converted
                // throws, and the catch returns the default response without posting anything.
                string postString = JsonConvert.SerializeObject(new GCM_Token
                {
                    GCMDeviceID = _context.Registration.cDeviceID,
                    GCMToken = pNotificationToken,
                    UserSeq = Convert.ToInt32(_context.Registration.cUserSeq),
                    Nickname = _context.Registration.cNickname,
                    ClearToken = pClearToken,
                    Source = (int)pSource
                });

                string reply = await PostJsonData(address, postString);

                response = JsonConvert.DeserializeObject<DataResponse<int>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Authenticates a user or PIN through the AppStore controller. T selects the generic
        /// MobileAuthenticationPostObject type that is serialized as the request body.
        /// </summary>
        public async Task<DataResponse<MobileAuthentication>> GetMobileAuthentication<T>(string pUsername, string pPassword, 
                                                                                         string pDeviceID, bool? pIsUser, 
                                                                                         string pPin = "", 
                                                                                         string pUpdateVersionStr = "",
                                                                                         AppType pSource = AppType.FenteRio)
        {
            DataResponse<MobileAuthentication> response = new DataResponse<MobileAuthentication>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetMobileAuthentication", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                // The post object takes the username, password, the optional user flag, the PIN,
                // the update version string and the source app as an integer. pDeviceID is not
                // part of it.
                string jsonContent = JsonConvert.SerializeObject(new MobileAuthenticationPostObject<T>(pUsername, pPassword, 
                                                                 pIsUser, pPin, pUpdateVersionStr, (int)pSource));

                string reply = await PostJsonData(address, jsonContent);

                response = JsonConvert.DeserializeObject<DataResponse<MobileAuthentication>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Fetches the mobile access settings for this device, with an empty body.
        /// </summary>
        public async Task<DataResponse<MobileAccess>> GetMobileAccess<T>()
        {
            DataResponse<MobileAccess> response = new DataResponse<MobileAccess>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetMobileAccess", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "");

                response = JsonConvert.DeserializeObject<DataResponse<MobileAccess>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Fetches the mobile profile for this device, with an empty body. The reply is read as a
        /// DataResponse of MobileProfile.
        /// </summary>
        public async Task<DataResponse<MobileProfile>> GetMobileProfile<T>()
        {
            DataResponse<MobileProfile> response = new DataResponse<MobileProfile>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetMobileProfile", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "");

                response = JsonConvert.DeserializeObject<DataResponse<MobileProfile>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Fetches the clock profile with an empty parameter list, so the address does not carry
        /// the device ID.
        /// </summary>
        public async Task<DataResponse<ClockProfile>> GetClockProfile<T>()
        {
            DataResponse<ClockProfile> response = new DataResponse<ClockProfile>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetClockProfile", "", WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "");

                response = JsonConvert.DeserializeObject<DataResponse<ClockProfile>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Loads the clock's function keys, also with an empty parameter list and an empty body.
        /// </summary>
        public async Task<DataResponseList<FenteRio.Data.Models.FunctionKeyModel.FunctionKey>> GetClockFunctionKeyList()
        {
            DataResponseList<FenteRio.Data.Models.FunctionKeyModel.FunctionKey> response = new DataResponseList<FenteRio.Data.Models.FunctionKeyModel.FunctionKey>();

            try
            {
                string address = _context.GetWebApiUri("AppStore", "GetClockFunctionKeyList", "", WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "");

                response = JsonConvert.DeserializeObject<DataResponseList<FenteRio.Data.Models.FunctionKeyModel.FunctionKey>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Loads the employee list for this device. T decides which item type the reply's Data list
        /// is read into.
        /// </summary>
        public async Task<DataResponseList<T>> GetEmployeeList<T>()
        {
            DataResponseList<T> response = new DataResponseList<T>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetEmployeeList", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "");

                response = JsonConvert.DeserializeObject<DataResponseList<T>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

		/// <summary>
		/// Loads the employee list as Employee items, returns it directly rather than wrapped, and
		/// keeps a copy in shared fields.
		/// </summary>
		public async Task<ObservableCollection<Employee>> GetEmployeeListWithMonkeys<T>()
		{
			ObservableCollection<Employee> response = new ObservableCollection<Employee>();

			try
			{ 
                string address = _context.GetWebApiUri("AppStore", "GetEmployeeList", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

				string reply = await PostJsonData(address, "");

                // If the reply deserializes to null, reading .Data below throws. The catch then
                // logs the error and the method returns the empty collection.
                var dataResponseTask =  JsonConvert.DeserializeObject<DataResponseList<Employee>>(reply);

                // A reply without a Data list returns the empty list and leaves the static fields
                // unchanged.
                if (dataResponseTask.Data == null)
                    return response;
                response = dataResponseTask.Data;

				employeeList = response; // Static Values - Needed for Add/Remove/Search
				employeeCount = response.Count; // Static Values - Needed for Add/Remove/Search

				// This is the only path that returns the server's list. Every other path ends with
				// the empty collection created at the top.
				return response; 
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}

            return response;
		}

		/// <summary>
		/// Calls the same GetEmployeeList action as GetEmployeeList, but reads each item of the
		/// reply as an EmployeeImage.
		/// </summary>
		public async Task<DataResponseList<EmployeeImage>> GetEmployeeImages()
		{
			DataResponseList<EmployeeImage> response = new DataResponseList<EmployeeImage>();

			try
			{ 
                string address = _context.GetWebApiUri("AppStore", "GetEmployeeList", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

				string reply = await PostJsonData(address, "");

				response = JsonConvert.DeserializeObject<DataResponseList<EmployeeImage>>(reply);
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}

			return response;
		}

		/// <summary>
		/// Fetches one employee's image. The employee sequence is sent in the JSON body through
		/// EmployeeListPostObject, and the parameter list is empty.
		/// </summary>
		public async Task<DataResponseList<EmployeeImage>> GetSingleEmployeeImage(int EmpSeq)
		{
			DataResponseList<EmployeeImage> response = new DataResponseList<EmployeeImage>();

			try
			{ 
				string address = _context.GetWebApiUri("AppStore", "GetSingleEmployeeImage", "", WebApiUri.HRAPPSTORE);

				var jsonPost = JsonConvert.SerializeObject(new EmployeeListPostObject()
				{
					EmployeeSeq = EmpSeq
				});

				string reply = await PostJsonData(address, jsonPost);

				response = JsonConvert.DeserializeObject<DataResponseList<EmployeeImage>>(reply);
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}

			return response;
		}

        /// <summary>
        /// Fetches an employee profile for this device, with an empty body. The reply is read as a
        /// DataResponse of EmployeeProfile.
        /// </summary>
        public async Task<DataResponse<EmployeeProfile>> GetEmployeeProfileBySeq()
        {
            DataResponse<EmployeeProfile> response = new DataResponse<EmployeeProfile>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetEmployeeProfileBySeq", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "");

                response = JsonConvert.DeserializeObject<DataResponse<EmployeeProfile>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Fetches an HR profile by employee sequence. The sequence is passed in the fourth
        /// PostJsonData position, after an empty body and an empty third argument.
        /// </summary>
        public async Task<DataResponse<EmployeeHRProfile>> GetEmployeeHRProfileBySeq(int pEmployeeSeq)
        {
            DataResponse<EmployeeHRProfile> response = new DataResponse<EmployeeHRProfile>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetEmployeeHRProfileBySeq", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "", "", pEmployeeSeq);

                response = JsonConvert.DeserializeObject<DataResponse<EmployeeHRProfile>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        /// <summary>
        /// Fetches an HR profile by employee ID, which is passed as the third PostJsonData argument
        /// after an empty body.
        /// </summary>
        public async Task<DataResponse<EmployeeHRProfile>> GetEmployeeHRProfileByID(string pEmployeeID)
        {
            DataResponse<EmployeeHRProfile> response = new DataResponse<EmployeeHRProfile>();

            try
            { 
                string address = _context.GetWebApiUri("AppStore", "GetEmployeeHRProfileByID", _context.Registration.cDeviceID, 
                                                    WebApiUri.HRAPPSTORE);

                string reply = await PostJsonData(address, "", pEmployeeID);

                response = JsonConvert.DeserializeObject<DataResponse<EmployeeHRProfile>>(reply);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }
    }
}
