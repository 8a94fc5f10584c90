/*
 * Moves a time clock's settings, group data and punches between a web service and a local SQLite
 * store. Most sync methods follow the same path: call the web API; on an OK status, record an
 * identity transaction, clear the matching local table, then insert the new rows and the
 * transaction; otherwise raise OnWebServiceError. Punches are first written locally under
 * Lock_SaveInDB. UploadPunches then sends them in batches ordered by Seq and deletes them locally
 * only after an OK reply. SyncAllData runs the sync steps in a fixed order under Lock_SyncAll,
 * starting with the clock profile, because later steps read its flags. The class state these
 * members share includes ClockProfile, GroupLinkage, GroupList and ClockFunctionKeyList.
 */
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.ExpenseModel;
using FenteRio.Data.Models.FMLAModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Models.Base.AuthenticationModel;
using FenteRio.Data.Models.Base.FunctionKeyModel;
using FenteRio.Data.Models.Base.SystemSettingModel;
using FenteRio.Data.Models.ProfileModel;
using GroupLinkage = FenteRio.Data.Models.GroupModel.GroupLinkage;
using System.Data;
using System.Data.Common;
using System.IO;
using FenteRio.Data.Models.PayPeriodModel;
using WebApiObject = FenteRio.Data.Models.Base.WebApiModel.WebApiObject;
using DependencyService = Xamarin.Forms.DependencyService;
using Status = FenteRio.Data.Enumerations.WebApiResponseStatus;
using PunchInstructions = FenteRio.Data.Models.Base.ProfileModel.PunchInstructions;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {

        /// <summary>
        /// Reads group linkages from the local store only, with no web call. The result is kept in
        /// the shared GroupLinkage collection and also returned wrapped in a DataResponseList.
        /// </summary>
        public async Task<DataResponseList<FenteRio.Data.Models.GroupModel.GroupLinkage>> GetGroupLinkages_Offline<T>()
        {
            DataResponseList<FenteRio.Data.Models.GroupModel.GroupLinkage> response = new DataResponseList<FenteRio.Data.Models.GroupModel.GroupLinkage>();

            try
            {
                // The three arrays are parallel column, operator and value lists, so this reads
                // the rows where GroupNumber > "0". The collection is replaced, not appended to,
                // so earlier contents of GroupLinkage are dropped.
                GroupLinkage = new ObservableCollection<FenteRio.Data.Models.GroupModel.GroupLinkage>(await _localAccess.GetData<FenteRio.Data.Models.GroupModel.GroupLinkage>(new string[] { "GroupNumber" }, new string[] { ">" }, new object[] { "0" })); // From SQlite
                // The wrapper is built by the DynamicData service resolved through Xamarin.Forms
                // DependencyService. If that resolve or the read throws, the catch below returns
                // the empty response created at the start.
                response = DependencyService.Resolve<DynamicData>().GetResponseWrapper<GroupLinkage, DataResponseList<GroupLinkage>>(GroupLinkage);
            }
            catch (Exception ex)
            {

            }

            return response;
        }

        /// <summary>
        /// Downloads group access rows and replaces the local GroupAccess table with them.
        /// SyncAllData calls it with 0 when the profile validates groups by access level or by
        /// employee.
        /// </summary>
        public async Task<DataResponseList<GroupAccess>> SyncGroupAccesses(int iGroupNumber = 0)
        {
            DataResponseList<GroupAccess> response = new DataResponseList<GroupAccess>();

            try
            {
                FenteRio.Data.Models.Base.ProfileModel.ClockProfile oClockProfile = new FenteRio.Data.Models.Base.ProfileModel.ClockProfile();
                oClockProfile = ClockProfile;
                // A clone-enabled profile with a nonzero iBadgeProfileSeq2 downloads every group
                // access and ignores iGroupNumber. Any other profile asks only for this device's
                // accesses, for example iGroupNumber 0 is sent as "0".
                if (oClockProfile.lCloneEnabled && oClockProfile.iBadgeProfileSeq2 != 0)
                {
                    response = await this.GetWebResponseList<GroupAccess>("GetGroupAccesses", new Dictionary<string, string>());
                }
                else
                {
                    response = await this.GetWebResponseList<GroupAccess>("GetDeviceGroupAccess", new Dictionary<string, string>() { { "iGroupNumber", iGroupNumber.ToString() } });
                }

                if (response.Status == Status.OK)
                {
                    // Identify when the last exchange between the device and the web service took place.
                    response.IdentityTransactionId = await IdentityTransaction("SyncGroupAccesses", "Start");

                    // The table is cleared only after an OK reply, so a failed call leaves the
                    // previous local rows in place. Clearing before inserting means rows the
                    // server no longer returns do not stay behind.
                    _localAccess.DeleteAllData<FenteRio.Data.Models.GroupModel.GroupAccess>();

                    _localAccess.InsertOrReplace(response.Results);
                    // The identity transaction is stored after the results, next to them, as the
                    // record of this exchange.
                    _localAccess.InsertOrReplace(response.IdentityTransaction);
                }
                else
                {
                    OnWebServiceError(response.Message);
                }
            }
            catch (Exception ex)
            {

            }

            return response;
        }

        /// <summary>
        /// Same flow as SyncGroupAccesses, but for group employees: clone-enabled profiles fetch
        /// all of them, and other profiles fetch this device's list for iGroupNumber. An OK reply
        /// replaces the local GroupEmployee table.
        /// </summary>
        public async Task<DataResponseList<GroupEmployee>> SyncGroupEmployee(int iGroupNumber = 0)
        {
            DataResponseList<GroupEmployee> response = new DataResponseList<GroupEmployee>();

            try
            {
                FenteRio.Data.Models.Base.ProfileModel.ClockProfile oClockProfile = new FenteRio.Data.Models.Base.ProfileModel.ClockProfile();
                oClockProfile = ClockProfile;
                if (oClockProfile.lCloneEnabled && oClockProfile.iBadgeProfileSeq2 != 0)
                {
                    response = await this.GetWebResponseList<GroupEmployee>("GetAllGroupEmployees", new Dictionary<string, string>());
                }
                else
                {
                    response = await this.GetWebResponseList<GroupEmployee>("GetDeviceGroupEmployees", new Dictionary<string, string>() { { "iGroupNumber", iGroupNumber.ToString() } });
                }
                if (response.Status == Status.OK)
                {
                    // Identify when the last exchange between the device and the web service took place.
                    response.IdentityTransactionId = await IdentityTransaction("SyncGroupEmployee", "Start");

                    _localAccess.DeleteAllData<FenteRio.Data.Models.GroupModel.GroupEmployee>();

                    _localAccess.InsertOrReplace(response.Results);
                    _localAccess.InsertOrReplace(response.IdentityTransaction);
                }
                else
                {
                    OnWebServiceError(response.Message);
                }
            }
            catch (Exception ex)
            {

            }

            return response;
        }

        /// <summary>
        /// Returns every Reason row held locally. If the read throws, the result is an empty
        /// collection, never null.
        /// </summary>
        public async Task<ObservableCollection<Reason>> GetReasonCodeList()
        {
            ObservableCollection<Reason> reasonList = new ObservableCollection<Reason>();

            try
            {
                reasonList = new ObservableCollection<Reason>(await _localAccess.GetData<Reason>());

            }
            catch (Exception ex)
            {

            }

            return reasonList;
        }

        /// <summary>
        /// Fetches the mobile access record from the web service. Unlike the sync methods it saves
        /// nothing locally, and it turns exceptions into a Failed response that carries the
        /// exception message.
        /// </summary>
        public async Task<DataResponse<MobileAccess>> GetMobileAccess<T>()
        {
            DataResponse<MobileAccess> response;

            try
            {
                FenteRio.Data.Models.Base.ProfileModel.ClockProfile oClockProfile = new FenteRio.Data.Models.Base.ProfileModel.ClockProfile();
                oClockProfile = ClockProfile;
                MobileAccess mobileAccess = new MobileAccess();
                MobileReg mobileReg = new MobileReg();

                // Employee-based device IDs need a registration lookup first. A registration whose
                // iDeviceSeq is 0 stops here with a Failed response, and GetMobileAccess is never
                // called.
                if (oClockProfile.lDeviceIDIsEmployeeBased)
                {
                    // We must first fetch mobileReg so we have access to the device info and deviceSeq
                    // The response for mobilereg should also be the data type <MobileReg>
                    DataResponse<MobileReg> regResponse = await this.GetWebResponse<MobileReg>("GetMobileReg", new Dictionary<string, string>());
                    mobileReg = regResponse.Results;
                    mobileAccess.pDeviceSeq = mobileReg.iDeviceSeq;

                    if (mobileAccess.pDeviceSeq == 0)
                    {
                        response = new DataResponse<MobileAccess> { Status = Status.Failed, Message = "Mobile Reg not available" };
                        return response;
                    }
                }

                // Get the access data from the Web Service
                response = await this.GetWebResponse<MobileAccess>("GetMobileAccess", new Dictionary<string, string>());
                mobileAccess = response.Results;
                // Stamps the badge number of the signed-in clock auth onto the access record that
                // was just downloaded.
                mobileAccess.iBadgeNumber = ClockAuth.iBadgeNumber;
            }
            catch (Exception ex)
            {
                response = new DataResponse<MobileAccess> { Status = Status.Failed, Message = ex.Message };
            }

            return response;
        }

        /// <summary>
        /// Sends the FMLA request fields to the rule search endpoint and returns the server's
        /// matching rule result. There is no try/catch here, so exceptions from building the
        /// dictionary or from the call reach the caller.
        /// </summary>
        public async Task<DataResponse<FMLARuleSearchResult>> GetReasonCode<T>(FMLARequestFields FMLARequestFields)
        {
            // All values are sent as strings. The two booleans become "1" or "0", and the birth
            // date goes through Tools.DateTimeToBirthDate and is then formatted with the invariant
            // culture as yyyy-MM-ddTHH:mm:ss, so the device locale cannot change it.
            Dictionary<string, string> myDictionary = new Dictionary<string, string>
            {
                { "sStartDate", FMLARequestFields.fmlaRequest.sStartDate.ToString() },
                { "sReturnDate", FMLARequestFields.fmlaRequest.sReturnDate.ToString() },
                { "IsReturnDateUlikley", FMLARequestFields.fmlaRequest.lReturnDateIsUnlikely == true ? "1" : "0" },
                { "iReasonID", FMLARequestFields.fmlaRequest.iReasonID.ToString() },
                { "lIllnessOrInjury", FMLARequestFields.fmlaRequest.lIllnessOrInjury == true ? "1" : "0" },
                { "iMaritalStatus", FMLARequestFields.fmlaRequest.iMaritalStatus.ToString() },
                { "iGender", FMLARequestFields.fmlaRequest.iGender.ToString() },
                { "BirthDate", Tools.DateTimeToBirthDate(FMLARequestFields.fmlaRequest.sBirthDate).ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) },
            };
            return await this.GetWebResponse<FMLARuleSearchResult>("FMLA_GetReasonCodeRuleSearchResult", myDictionary, false, true);
        }

        /// <summary>
        /// Loads the clock profile from SQLite into the shared ClockProfile property and returns
        /// it. No web call is made.
        /// </summary>
        public async Task<ClockProfile> GetClockProfile()
        {
            // The property is reset first, so an empty table leaves a new default profile in place
            // rather than the previous one. When the table holds several rows, only the first is
            // used.
            ClockProfile = new ClockProfile();

            // Try to load profile locally from SQlite database
            var tempClockProfile = await _localAccess.GetData<FenteRio.Data.Models.ProfileModel.ClockProfile>();
            if (tempClockProfile.Count > 0)
            {
                ClockProfile = tempClockProfile[0];
            }

            return ClockProfile;
        }

        public async Task<DataResponse<string>> GetMobileVersion()
        {
            // The web API's MobileAuthentication/GetMobileVersion, through ServerAccess.
            return await _serverAccess.GetMobileVersion();
        }

        /// <summary>
        /// Asks the web API for the registered app version through the GetAppVersionReg action,
        /// with no parameters.
        /// </summary>
        public async Task<DataResponse<string>> GetMobileVersionReg()
        {
            return await this.GetWebResponse<string>("GetAppVersionReg", new Dictionary<string, string>(), null, true);
        }

        /// <summary>
        /// Downloads the device profile and stores it as the only row in the local ClockProfile
        /// table. It does nothing unless T is the ProfileModel ClockProfile type; for any other T
        /// it returns the empty response.
        /// </summary>
        public async Task<DataResponse<ClockProfile>> SyncClockProfile<T>()
        {
            FenteRio.Data.Models.Base.ProfileModel.ClockProfile oClockProfile = new FenteRio.Data.Models.Base.ProfileModel.ClockProfile();

            DataResponse<ClockProfile> response = new DataResponse<ClockProfile>();

            try
            {
                // check the model type
                if (typeof(T) == typeof(FenteRio.Data.Models.ProfileModel.ClockProfile))
                {
                    response = await this.GetWebResponse<ClockProfile>("GetDeviceProfile", new Dictionary<string, string>());
                    if (response.Status == Status.OK)
                    {
                        oClockProfile = new FenteRio.Data.Models.Base.ProfileModel.ClockProfile();
                        oClockProfile = (FenteRio.Data.Models.Base.ProfileModel.ClockProfile)response.Results;

                        // Get Punch Instructions
                        if (oClockProfile.lPunchInstructionEnabled)
                        {
                            DataResponse<PunchInstructions> instructionResponse = await this.GetWebResponse<PunchInstructions>("GetPunchInstruction", new Dictionary<string, string>());
                            if (instructionResponse.Status == Status.OK)
                            {
                                PunchInstructions tempPunchInstructions = instructionResponse.Results;
                                oClockProfile.punchInstructions = tempPunchInstructions;
                            }
                        }

                        // save to SQlite, this will also replace the values already in the SQlite
                        // save to memory

                        // Identify when the last exchange between the device and the web service took place.
                        response.IdentityTransactionId = await IdentityTransaction("SyncClockProfile", "Start");

                        // Deleting all rows first keeps exactly one profile row locally, and
                        // GetClockProfile reads that row back.
                        _localAccess.DeleteAllData<FenteRio.Data.Models.ProfileModel.ClockProfile>();

                        List<ClockProfile> profiles = new List<ClockProfile>();
                       profiles.Add((FenteRio.Data.Models.ProfileModel.ClockProfile)oClockProfile);

                        _localAccess.InsertOrReplace(profiles);
                        _localAccess.InsertOrReplace(response.IdentityTransaction);

                        // Callers receive the profile with any punch instructions already
                        // attached, not the bare server reply.
                        response.Results = (FenteRio.Data.Models.ProfileModel.ClockProfile)oClockProfile;
                    }
                    else
                    {
                        OnWebServiceError(response.Message);
                    }
                }
            }
            catch (Exception ex)
            {

            }

            return response;
        }

        /// <summary>
        /// Downloads the device's function key list and replaces the local FunctionKey table with
        /// it. It then starts UpdateFunctionKeyWithGroupInfo.
        /// </summary>
        public async Task<DataResponseList<Data.Models.FunctionKeyModel.FunctionKey>> SyncClockFunctionKey()
        {
            DataResponseList<Data.Models.FunctionKeyModel.FunctionKey> response = new DataResponseList<Data.Models.FunctionKeyModel.FunctionKey>();

            try
            {
                Dictionary<string, string> strParams = new Dictionary<string, string>();
                // Sending "0" for bEmployeeOnly asks for the device's keys rather than an
                // employee-only list.
                strParams.Add("bEmployeeOnly", "0");

                response = await this.GetWebResponseList<Data.Models.FunctionKeyModel.FunctionKey>("GetDeviceFunctionKeyList", strParams);

                if (response.Status == Status.OK)
                {
                    // Identify when the last exchange between the device and the web service took place.
                    response.IdentityTransactionId = await IdentityTransaction("SyncFunctionKey", "Start");
                    _localAccess.DeleteAllData<Data.Models.FunctionKeyModel.FunctionKey>();

                    _localAccess.InsertOrReplace(response.Results);
                    _localAccess.InsertOrReplace(response.IdentityTransaction);
                    // UpdateFunctionKeyWithGroupInfo is async void, so it runs without being
                    // awaited and may still be working when this method returns.
                    UpdateFunctionKeyWithGroupInfo();
                }
                else
                {
                    OnWebServiceError(response.Message);
                }
            }
            catch (Exception ex)
            {

            }

            return response;
        }

        /// <summary>
        /// Reloads group values, then walks ClockFunctionKeyList looking for GROUP_TRANSFER keys
        /// that have a non-empty cGroupValues. Errors go to Tools.PostError because an async void
        /// method cannot pass them to a caller.
        /// </summary>
        public async void UpdateFunctionKeyWithGroupInfo()
        {
            try
            {
                await GetGroupValues();
                for (int i = 0; i < this.ClockFunctionKeyList.Count; i++)
                {
                    if (this.ClockFunctionKeyList[i].nCode == (int)FunctionKeyCode.GROUP_TRANSFER)
                    {
                        if (this.ClockFunctionKeyList[i].cGroupValues != "")
                        {
                            // Both strings are comma-separated, so for example "A,B" splits into
                            // two entries. An empty string would still give one entry, which is
                            // why the check above skips empty values.
                            var groupvalues = this.ClockFunctionKeyList[i].cGroupValues.Split(',').ToList();
                            var groupnumbers = this.ClockFunctionKeyList[i].cGroupNumbers.Split(',').ToList();
                            if (groupvalues.Count > 0)
                            {
                                int gvcount = groupvalues.Count;
                                int gncount = groupnumbers.Count;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// Saves one punch locally while holding Lock_SaveInDB and returns the punch count reported
        /// by the local store, or 0 if the insert threw.
        /// </summary>
        public async Task<int> AddPunch(MobilePunch oPunch)
        {
            // WaitOne blocks the calling thread until the lock is available. The release below
            // runs on every path, because the catch handles all exceptions before it.
            Lock_SaveInDB.WaitOne();

            int punchCount = 0;

            try
            {
                punchCount = await _localAccess.AddPunch(oPunch);

               
                // A count above zero means at least one punch is stored, so listeners are told the
                // new count. When lPushType is false, an upload is also started without being
                // awaited.
                if (punchCount > 0)
                {
                    OnPunchCountChange(punchCount);

                        // iChef does not need to wait for the confirmation
                        // We need to upload all punches in the order they are entered so we need to
                        // call UploadPunches
                        if (ClockProfile.lPushType == false)
                    {
                          UploadPunches();
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            ReleaseDBLock();

            return punchCount;
        }

        /// <summary>
        /// Posts one punch, or a transfer, to the web API through ServerAccess.PostPunches. It
        /// records an identity transaction on success and raises OnWebServiceError on failure. Any
        /// exception is caught, and the response built so far is returned.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> PostPunches(string pEmployeeSeqs, string pAdditionalIdNumbers, bool pIsTransfer, string pPunchType = "", string pGroups = "", string pPunchDate = "", string pGPS = "", string pMealLockoutEnabled = "", int pEmployeeKeyType = (int)EmployeeKeyType.EmployeeSeq, string[] CellTowerData = null, string PunchException = "", string QuantityGood = "", string QuantityScrap = "", string ReasonCode = "", bool isCheckPayCodeSchedule = false, short nPayCode = 0, string PunchFrom="", string pTransferNotes = "", int timeoutSeconds = 20)
        {
            DataResponseList<PostResponseObject> response = new DataResponseList<PostResponseObject>();

            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();

                if (pEmployeeSeqs != null && pEmployeeSeqs != "")
                {
                    parameters.Add("sEmployeeSeqs", pEmployeeSeqs);
                }

                if (pAdditionalIdNumbers != null && pAdditionalIdNumbers != "")
                {
                    parameters.Add("sAdditionalIdNumbers", pAdditionalIdNumbers);
                }

                parameters.Add("iEmployeeKeyType", pEmployeeKeyType.ToString());

                parameters.Add("lMealLockoutEnabled", pMealLockoutEnabled != "" ? pMealLockoutEnabled : false.ToString());

                if (pPunchType != "")
                {
                    parameters.Add("iPunchType", pPunchType);
                }

                parameters.Add("iClockFuncKeySeq", "0");
                if (pGroups != null && pGroups != "")
                {
                    parameters.Add("FKGroups", pGroups);
                    // For a pGroups value that contains "FK=3", the character right after "FK="
                    // ("3") becomes iClockFuncKeySeq. Without a marker the value stays at "0".
                    int fksPosition = pGroups.IndexOf("FK=");
                    if (fksPosition != -1)
                    {
                        parameters["iClockFuncKeySeq"] = pGroups.Substring(fksPosition + 3, 1).ToString();
                    }
                }

                parameters.Add("sNotes", "");

                if (pGPS != null && pGPS != "")
                {
                    parameters.Add("dGPS", pGPS);
                }

                if (pPunchDate != null && pPunchDate != "")
                {
                    parameters.Add("sPunchDate", pPunchDate);
                }

                if (PunchFrom != null && PunchFrom != "")
                {
                    parameters.Add("PunchFrom", PunchFrom);
                }
                if(pTransferNotes != null && pTransferNotes != "")
                {
                    parameters.Add("sTransferNotes", pTransferNotes);
                }

                if (CellTowerData != null && CellTowerData.Length > 0)
                {
                    List<string> celltowerdatalist = new List<string>();
                    foreach( var item in CellTowerData)
                    {
                        celltowerdatalist.Add(item);
                    }
                    parameters.Add("CellTowerData", string.Join(",", celltowerdatalist));
                }
                if (!string.IsNullOrEmpty(PunchException))
                {
                    parameters.Add("PunchException", PunchException);
                }
                if (QuantityGood != "" )
                {
                    parameters.Add("iQuantityGood", QuantityGood);
                }
                if (QuantityScrap != "")
                {
                    parameters.Add("iQuantityScrap", QuantityScrap);
                }
                if (ReasonCode != "")
                {
                    parameters.Add("iScrapAssignedTo", ReasonCode);
                }

                string url = "";
                if (pIsTransfer)
                {
                    // Transfer Punch
                    url = WebApiService.Configuration.TransferPunch;
                }
                else if (ClockProfile.lPunchRulesEnabled)
                {
                    url = WebApiService.Configuration.PostPunchProcess;

                    if(pEmployeeKeyType == 1)
                    {
                        parameters.Add("bUseAdditive", "true");
                    }
                    else if (EngineSettings.PlatformPre == 3)
                    {
                        parameters.Add("bTimesheet", "true");
                    }
                    else
                    {
                        parameters.Add("bTimesheet", "false");
                    }
                    if (!parameters.ContainsKey("pTransferNotes"))
                    {
                        parameters.Add("pTransferNotes", "");
                    }
                    if (isCheckPayCodeSchedule)
                    {
                        parameters.Add("CheckScheduleByCode", "true");
                    }
                    parameters.Add("nPayCode", nPayCode.ToString());
                }
                else if (ClockProfile.iTimeClockType == TimeClockType.iChef)
                {
                    url = WebApiService.Configuration.ProcessPunch;
                }
                else
                {
                    url = WebApiService.Configuration.PunchEmployee;
                }

                // The punch is posted to the client web API's Punch/PostPunches through
                // ServerAccess.PostPunches, which takes the same values in another order.
                response = await _serverAccess.PostPunches(PunchFrom, PunchException, CellTowerData, pGPS, pPunchDate, pEmployeeSeqs, pAdditionalIdNumbers,
                    pMealLockoutEnabled, pTransferNotes, pIsTransfer, pPunchType, pGroups, pEmployeeKeyType, QuantityGood, QuantityScrap, ReasonCode, isCheckPayCodeSchedule, nPayCode, timeoutSeconds);


                // On a non-OK status only the error event fires and no transaction is recorded.
                // UploadPunches relies on this status to decide whether local punches are deleted.
                if (response.Status != Status.OK)
                {
                    OnWebServiceError(response.Message);
                }
                else
                {
                    response.IdentityTransactionId = await IdentityTransaction("PunchEmployee", "Start");
                }
            }
            catch (Exception ex)
            {

            }

            return response;
        }

        /// <summary>
        /// Sends a list of unconfirmed punches through ServerAccess.InsertUnconfirmedPunch. The
        /// result and error handling match PostPunches.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> InsertUnconfirmedPunch(List<UnconfirmedPunchObj> pUnconfirmedPunchList)
        {
            DataResponseList<PostResponseObject> response = new DataResponseList<PostResponseObject>();

            try
            {
                // The missed punches go to the client web API's TimesheetDetail/InsertUnconfirmedPunch
                // through ServerAccess.InsertUnconfirmedPunch, which takes the same list.
                response = await _serverAccess.InsertUnconfirmedPunch(pUnconfirmedPunchList);

                if (response.Status != Status.OK)
                {
                    OnWebServiceError(response.Message);
                }
                else
                {
                    response.IdentityTransactionId = await IdentityTransaction("InsertUnconfirmedPunch", "Start");
                }
            }
            catch (Exception ex)
            {

            }

            return response;
        }

        /// <summary>
        /// Posts unconfirmed punches to the PostUnconfirmedPunchProcess endpoint, sending the list
        /// as the request body and the employee and lockout flag as parameters.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> PostUnconfirmedPunchProcess(List<UnconfirmedPunch> pUnconfirmedPunchList, int pEmployeeSeq)
        {
            DataResponseList<PostResponseObject> response = new DataResponseList<PostResponseObject>();

            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();

                // An employee sequence of 0 leaves iEmployeeSeq out of the request entirely,
                // rather than sending "0".
                if (pEmployeeSeq  != 0)
                {
                    parameters.Add("iEmployeeSeq", pEmployeeSeq.ToString());
                }

                // false.ToString() yields "False", so the lockout flag is always sent as that
                // capitalised text.
                parameters.Add("lMealLockoutEnabled", false.ToString());

                string url = WebApiService.Configuration.PostUnconfirmedPunchProcess;
                response = await this.GetWebResponseList<PostResponseObject>(url, parameters, false, false, pUnconfirmedPunchList);


                if (response.Status != Status.OK)
                {
                    OnWebServiceError(response.Message);
                }
                else
                {
                    response.IdentityTransactionId = await IdentityTransaction("PostUnconfirmedPunchProcess", "Start");
                }
            }
            catch (Exception ex)
            {

            }

            return response;
        }



        /// <summary>
        /// Counts the stored punches of the given kind, using the local store only.
        /// </summary>
        public async Task<int> GetPunchCount(PunchDataType PunchDataType)
        {
            return await _localAccess.GetPunchCount(PunchDataType);
        }

        /// <summary>
        /// Calls the PostOfflinePunches action with no parameters and returns its integer result.
        /// An exception leaves the default empty response.
        /// </summary>
        public async Task<DataResponse<int>> PostOfflinePunches()
        {
            DataResponse<int> response = new DataResponse<int>();


            try
            {
                response = await this.GetWebResponse<int>("PostOfflinePunches", new Dictionary<string, string>());
            }
            catch (Exception ex)
            {

            }

            return response;
        }

        /// <summary>
        /// Returns every MobilePunch row in the local store. After the read, any punch text cached
        /// on Tools.CachePunchString is handed to SaveCacheStringAsPunch.
        /// </summary>
        public async Task<List<MobilePunch>> GetPunches(PunchDataType punchDataType, int EmployeeSequence = 0)
        {
            List<MobilePunch> punchList = new List<MobilePunch>();

            try
            {
                punchList =  await _localAccess.GetData<MobilePunch>();

                if (Tools.CachePunchString != "")
                {
                    SaveCacheStringAsPunch();
                }

            }
            catch (Exception ex)
            {

            }

            return punchList;
        }

        /// <summary>
        /// Uploads a batch of locally stored punches, oldest first. After an OK reply it deletes
        /// them locally, keeps the first returned photo, and reports the punch type of the first
        /// result. The return value carries the result count and the error code and interface ID
        /// from the post.
        /// </summary>
        public async Task<DataResponse<int>> UploadPunches()
        {
            DataResponseList<PostResponseObject> response = new DataResponseList<PostResponseObject>();

            try
            {
                /// Get max punch upload count
                int iMaxCount = 1024;
                string strIGX = (System.IO.File.Exists(Tools.StoragePath + "iGX.xml")) ? System.IO.File.ReadAllText(Tools.StoragePath + "iGX.xml") : "";
                if (!string.IsNullOrEmpty(strIGX) && strIGX.Contains("bulk_upload_max_count"))
                {
                    // With <bulk_upload_max_count>200</bulk_upload_max_count>, skipping past the
                    // tag name and its ">" leaves "200</bulk_upload_max_count>...". The Remove
                    // call then cuts at the closing tag, which leaves "200".
                    string strbulk_upload_max_count = strIGX.Substring(strIGX.IndexOf("bulk_upload_max_count") + "bulk_upload_max_count>".Length);
                    strbulk_upload_max_count = strbulk_upload_max_count.Remove(strbulk_upload_max_count.IndexOf("</bulk_upload_max_count>"));
                    if (!string.IsNullOrEmpty(strbulk_upload_max_count))
                    {
                        iMaxCount = Convert.ToInt32(strbulk_upload_max_count);
                        // The value is clamped to 1..1024, so 0 becomes 1 and 5000 becomes 1024.
                        if (iMaxCount < 1)
                            iMaxCount = 1;
                        if (iMaxCount > 1024)
                            iMaxCount = 1024;
                    }
                }



                // The lock is taken after the file read, so the select, the post and the deletes
                // all run while it is held. ReleaseDBLock at the end frees it.
                Lock_SaveInDB.WaitOne();

                // Ordering by Seq ascending with a limit returns the oldest punches first, so
                // punches reach the server in the order they were entered.
                string sqlCmd = string.Format("select * from MobilePunch Order By Seq ASC Limit {0}", iMaxCount);
                var punchList = await this._localAccess.ExecuteQueryMobilePunch(sqlCmd);

                int count = punchList.Count;

                if (count > 0)
                {
                    // Submit Punches in the Order they were Entered
                    bool isCheckPayCodeSchedule = Tools.EngineSettings.UploadScheduleSwap;
                    response = await PostPunches('\u0001' + Tools.EmployeeSeq().ToString() + '\u0002', '\u0001' + Tools.AuthenticationSetting.SingleOrDefault().sBadgeNumber + '\u0002', false, PunchType.None.ToString(), Tools.PunchGroupInformation, Tools.CachedPunchDateTime.ToString("MM-dd-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), Tools.PunchGPSLatitudeLongitude, "false", (int)EmployeeKeyType.AdditiveNumber, Tools.CellTowerData, Tools.PunchException, Tools.QuantityGood, Tools.QuantityScrap, Tools.ReasonCode, isCheckPayCodeSchedule, Tools.PayCodeSeq, Tools.StrPunchFrom);

                    if (response.Status == Status.OK)
                    {
                        // delete punches now stored in the web, if the upload was successful
                        for (int i = 0; i < punchList.Count; i++)
                        {
                            // Rows are deleted only after an OK reply. After a failure they stay
                            // queued and are selected again on the next upload.
                            _localAccess.Delete(punchList[i]);
                        }

                        // save first punch image info to Images table
                        for (int i = 0; i < response.Results.Count; i++)
                        {
                            // Only the first result with lPhotoSuccess is considered. Its image is
                            // saved with nAcceptStatus 1 when binImage is present, and the loop
                            // stops at that result even if it carried no image.
                            if (response.Results[i].lPhotoSuccess == true)
                            {
                                if (response.Results[i].binImage != null)
                                {
                                    FenteRio.Data.Models.Other.Image objImage = new FenteRio.Data.Models.Other.Image();

                                    objImage.sFilename = response.Results[i].sPhotoName;
                                    objImage.iHeight = response.Results[i].iPhotoHeight;
                                    objImage.iWidth = response.Results[i].iPhotoWidth;
                                    objImage.nOrientation = response.Results[i].iPhotoOrientation;
                                    objImage.Image1 = response.Results[i].binImage;
                                    objImage.nAcceptStatus = 1;

                                    _localAccess.InsertOrReplace(objImage);
                                }

                                break;
                            }
                        }

                        try
                        {
                            // Only the first non-null result is examined. It updates the clock-in
                            // button type when it succeeded and has a punch type, and the loop
                            // then ends whatever the outcome.
                            foreach (PostResponseObject p in response.Results)
                            {
                                if (p != null)
                                {
                                    if (p.bSuccess && p.PunchType != null)
                                        ClocInButtonTypeSelected(p.PunchType.ToString());
                                    break;
                                }
                            }
                        }
                        catch
                        {
                        }

                        // Save last synch time
                        await IdentityTransaction("PostPunch", "Start");
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            ReleaseDBLock();

            return new DataResponse<int>(response.Count) { _errorCode = response._errorCode, _interfaceID = response._interfaceID };
        }

        /// <summary>
        /// Pings the web API and reports whether the reply had no error code. Listeners get a
        /// Pinging status first and then exactly one Connected or Disconnected status, which the
        /// finally block sends even when the ping throws.
        /// </summary>
        public async Task<bool> IsWebConnected()
        {
            bool webConnected = false;
            try
            {
                OnPingingWebService(NetworkConnectionStatus.Pinging);
                WebApiObject apiObject = await PingWebAPI();
                if (apiObject._errorCode == ErrorCodes.NoError)
                {
                    webConnected = true;
                };

            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
            finally
            {

                if (webConnected)
                {
                    OnPingingWebService(NetworkConnectionStatus.Connected);
                }
                else
                {
                    OnPingingWebService(NetworkConnectionStatus.Disconnected);
                }
            }

            return webConnected;
        }

        /// <summary>
        /// Same as IsWebConnected, but it uses the reset ping and does not raise the initial
        /// Pinging status.
        /// </summary>
        public async Task<bool> IsResetConnection()
        {
            bool webConnected = false;
            try
            {
                WebApiObject apiObject = await ResetPingWebAPI();
                if (apiObject._errorCode == ErrorCodes.NoError)
                {

                    webConnected = true;
                };


            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
            finally
            {

                if (webConnected)
                {
                    OnPingingWebService(NetworkConnectionStatus.Connected);
                }
                else
                {
                    OnPingingWebService(NetworkConnectionStatus.Disconnected);
                }

            }

            return webConnected;
        }

        /// <summary>
        /// Runs a full sync of profile, function keys, employees, groups, reason codes, lockouts,
        /// group access and pay policies, in that order, under Lock_SyncAll. Each step's errors
        /// stay inside that step, except those that escape to the outer catch. The lock is released
        /// in every case.
        /// </summary>
        public async Task SyncAllData()
        {
            try
            {
                Lock_SyncAll.WaitOne();

                // The shared ClockProfile is used as a fallback when the auth object has none. If
                // both are null, no sync step runs, and only the lock release follows.
                if (ClockAuth.ClockProfile == null && ClockProfile != null)
                    ClockAuth.ClockProfile = ClockProfile;
                if (ClockAuth.ClockProfile != null)
                {
                    // The clock ID is read from the profile before it is re-synced, and it is
                    // later passed to the lockout schedule sync.
                    int clockSeq = ClockAuth.ClockProfile.iClockID;

                    //sync clock profile first to make sure the clock profile is available for inital load
                    await this.SyncClockProfile<ClockProfile>();

                    // Each step is followed by a two-second pause before the next one starts.
                    await Task.Delay(2000);

                    // sync all the function key lists (FK0 - FK5)
                    await SyncClockFunctionKey();
                    await Task.Delay(2000);

                    await SyncEmployee();
                    await Task.Delay(2000);

                    // Get All Group Information for Punch 'Group' Validation
                    await SyncGroups();
                    await Task.Delay(2000);

                    // GroupList is rebuilt as 1..nMaxGroupNumber. For example, a maximum of 3
                    // gives [1, 2, 3], and a maximum of 0 gives an empty list.
                    GroupList.Clear();
                    for (int i = 0; i < SystemSettings.nMaxGroupNumber; i++)
                    {
                        GroupList.Add(i + 1);
                    }
                    await SyncGroupValues(GroupList);

                    await Task.Delay(2000);

                    await SyncReasonCode();
                    await Task.Delay(2000);

                    // Only do if Settings.ClockProfile.lLockout = true
                    if (ClockProfile.lLockout)
                    {
                        await SyncGlobalLockout();
                        await Task.Delay(2000);

                        if (GlobalLock.nLockoutType == (short)MealLockoutType.LockoutWithDevice)
                        {
                            // The schedule window runs from yesterday through two days after
                            // today, for this clock.
                            await SyncLockoutSchedules(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(2), clockSeq);
                            await Task.Delay(2000);

                            await SyncEmployeeLockout();
                            await Task.Delay(2000);
                        }
                    }

                    if (ClockProfile.lValidateGroupByAccessLevel)
                    {
                        await SyncGroupAccesses(0);
                    }
                    // Validating groups by employee needs both tables. When both validation flags
                    // are set, group accesses are downloaded once for each flag.
                    if (ClockProfile.lValidateGroupByEmployee)
                    {
                        await SyncGroupAccesses(0);
                        await SyncGroupEmployee(0);
                    }

                    // Pay policies are loaded only when one of the employee punch lockout options
                    // is enabled.
                    if(ClockProfile.lEmployeePunchLockout || ClockProfile.lEmployeeMultClockLockout)
                    {
                        await GetPayPolicies();
                        await Task.Delay(2000);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

            // This release sits after the try/catch, so it runs even when a step throws.
            ReleaseSyncAllLock();
        }

    }

}
