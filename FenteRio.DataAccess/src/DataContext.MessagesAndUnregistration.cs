/*
 * Downloads private messages, public messages and reason codes from the server into local storage,
 * and unregisters the device. Each sync method starts from a default response, clears its
 * DataSyncStatus flag, calls _serverAccess, replaces the local copy through _localAccess on
 * success, and reports the outcome through OnDataSyncStatusChange. Exceptions are passed to
 * Tools.PostError and not rethrown, so callers always get a response object back. UnRegisterDevice
 * first looks up the server address through an encrypted GetClientFarm call, rebuilds the three
 * registration URIs and saves them. It then calls the unregister endpoint and drops the local
 * tables on success. UnRegisteredDevice does only that last step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;

using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.ReasonModel;

using System.Security.Cryptography;
using Plugin.Geolocator;
using Xamarin.Essentials;
using PCLCrypto;

using System.Collections.Generic;
using FenteRio.Data.Models.Base.EmployeeModel;

using Plugin.Geolocator.Abstractions;
using Org.BouncyCastle.Asn1;
using FenteRio.Data.Models.MessageModel;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;

using Org.BouncyCastle.X509;
using FenteRio.Data.Models.ShiftModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.AuthenticationModel;

using FenteRio.Data.Models.Base.EmployeeModel;


using System.Runtime.CompilerServices;
using FenteRio.Data.Models.Base.AuthenticationModel;
using Registration = FenteRio.Data.Models.RegistrationModel.Registration;

using Org.BouncyCastle.Pkcs;

using System.Runtime.InteropServices;
using BCrypt.Net;
using System.Web;
using Org.BouncyCastle.Utilities.Zlib;

using Org.BouncyCastle.Crypto.Digests;
using FenteRio.Data.Models.ExpenseModel;
using static System.Collections.Specialized.BitVector32;
using SQLite;


using System.Text.RegularExpressions; using System.Text.RegularExpressions;


namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        #region Manage Private Messages
        


        /// <summary>
        /// Sync messages from server.
        /// </summary>
        /// <returns>Function Return DataResponseList<PrivateMessage></returns>
        public async Task<DataResponseList<PrivateMessage>> SyncPrivateMessages()
        {
            // Starting value of the result; if neither auth token is set, nothing below replaces
            // it and it is returned unchanged.
            DataResponseList<PrivateMessage> oDataList = Tools.GetDefaultResponseList<PrivateMessage>();
            // The flag is cleared first so that a failed or throwing run ends with the
            // "unsuccessfully" message below; it turns true only after the local refresh has
            // finished.
            DataSyncStatus.PrivateMessage = false;
            this.OnDataSyncStatusChange("Private Messages Downloading....");
            try
            {
                // A token from either the user login or the clock login is enough to download.
                if ((Auth.uAuthToken != null) || (ClockAuth.uAuthToken != null))
                {
                    //Get all private messages from Server
                    DataResponseList<PrivateMessage> oDataResponseList = await _serverAccess.GetPrivateMessages();
                    if (oDataResponseList != null)
                    {
                        if (oDataResponseList._errorCode == ErrorCodes.Success)
                        {
                            // From here the server's response is the return value, so it reaches
                            // the caller even if the local refresh below throws.
                            oDataList = oDataResponseList;
                            if (oDataList.DataList != null)
                            {
                                // Replaces the stored private messages with the downloaded list
                                // before the sync is marked done.
                                await _localAccess.RefreshPrivateMessages(oDataList.DataList);

                                // The error code was already checked as Success above, so the flag
                                // is set whenever the refresh returns without throwing.
                                if (oDataResponseList._errorCode == ErrorCodes.Success)
                                {
                                    DataSyncStatus.PrivateMessage = true;
                                }

                            }
                            else
                            {
                                // A Success reply with a null list is reported as an Unknown
                                // error, and the flag stays false.
                                Tools.SetDataResponseList(ref oDataList, ErrorCodes.Unknown, Interfaces.MSG_N_SyncPrivateMessages);

                            }
                        }

                        else
                        {
                            // The server's own error code is passed on to the caller.
                            Tools.SetDataResponseList(ref oDataList, oDataResponseList._errorCode, Interfaces.MSG_N_SyncPrivateMessages);
                        }
                    }
                    else
                    {
                        // A null reply from the server is reported as Unknown.
                        Tools.SetDataResponseList(ref oDataList, ErrorCodes.Unknown, Interfaces.MSG_N_SyncPrivateMessages);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; the status message and return still
                // happen.
                Tools.PostError(ex);
            }
            // The final status message depends only on whether the flag reached true.
            if (DataSyncStatus.PrivateMessage)
            {
                this.OnDataSyncStatusChange("Private Messages Downloading Successfully.");
            }
            else
            {
                this.OnDataSyncStatusChange("Private Messages Downloading unsuccessfully.");
            }
            return oDataList;
        }

        /// <summary>
        /// Sync Public Messages
        /// </summary>
        /// <returns>Function Return DataResponseList<PublicMessage>PublicMessage></returns>
        public async Task<DataResponseList<PublicMessage>> SyncPublicMessages()
        {
            // Same flow as the private message sync, but against the public message calls and
            // flag.
            DataResponseList<PublicMessage> oDataList = Tools.GetDefaultResponseList<PublicMessage>();
            DataSyncStatus.PublicMessage = false;
            this.OnDataSyncStatusChange("Public Messages Downloading....");
            try
            {


                // Either auth token allows the download; with neither, the else branch below
                // records YouAreNotAuthenticated.
                if ((Auth.uAuthToken != null) || (ClockAuth.uAuthToken != null))
                {
                    //Get all public messages from Server
                    DataResponseList<PublicMessage> oDataResponseList = await _serverAccess.GetPublicMessages();
                    if (oDataResponseList != null)
                    {
                        if (oDataResponseList._errorCode == ErrorCodes.Success)
                        {
                            oDataList = oDataResponseList;
                            if (oDataList.DataList != null)
                            {
                                // Replaces the stored public messages with the downloaded list.
                                await _localAccess.RefreshPublicMessages(oDataList.DataList);

                                if (oDataResponseList._errorCode == ErrorCodes.Success)
                                {
                                    DataSyncStatus.PublicMessage = true;
                                }

                            }
                            else
                            {
                                // A Success reply without a list is reported as Unknown.
                                Tools.SetDataResponseList(ref oDataList, ErrorCodes.Unknown, Interfaces.MSG_N_SyncPrivateMessages);

                            }
                        }

                        else
                        {
                            // Passes the server's error code through.
                            Tools.SetDataResponseList(ref oDataList, oDataResponseList._errorCode, Interfaces.MSG_N_SyncPrivateMessages);
                        }
                    }
                    else
                    {
                        // A null reply from the server is reported as Unknown.
                        Tools.SetDataResponseList(ref oDataList, ErrorCodes.Unknown, Interfaces.MSG_N_SyncPrivateMessages);
                    }
                }
                else
                {
                    // Without either auth token, no server call is made.
                    Tools.SetDataResponseList(ref oDataList, ErrorCodes.YouAreNotAuthenticated, Interfaces.MSG_N_SyncPrivateMessages);
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so the status message and return below still run.
                Tools.PostError(ex);
            }
            if (DataSyncStatus.PublicMessage)
            {
                this.OnDataSyncStatusChange("Public Messages Downloading Successfully.");
            }
            else
            {
                this.OnDataSyncStatusChange("Public Messages Downloading unsuccessfully.");
            }
            return oDataList;
        }




        #endregion Manage Private Messages

        #region Manage ReasonCode List
        /// <summary>
        /// It will download and store the data from the API
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Reason>> SyncReasonCodeData()
        {
            // Waits on Lock_SyncOne before doing any work; the matching ReleaseSyncOneLock call
            // sits after the try/catch, so it runs whether the body succeeds or throws.
            Lock_SyncOne.WaitOne();
            DataResponseList<Reason> oDataList = Tools.GetDefaultResponseList<Reason>();

            DataSyncStatus.ReasonCode = false;
            try
            {
                // When offline, no download is attempted, but the "unsuccessfully" message below
                // is still raised.
                if (await IsWebConnected())
                {
                    this.OnDataSyncStatusChange("ReasonCode Downloading....");
                    //Get all reason codes from Server
                    DataResponseList<Reason> oDataResponseList = await GetReasonCodes();
                    // Any code other than Success leaves the default response in place, and both
                    // stored and in-memory reason codes stay as they were.
                    if (oDataResponseList._errorCode == ErrorCodes.Success)
                    {
                        oDataList = oDataResponseList;

                        //Update all reason codes in Sqlite Tables
                        await _localAccess.RefreshReasonCode(oDataList.DataList);
                        // The in-memory ReasonCodeList is set only after the local store has been
                        // refreshed, so the two hold the same list.
                        this.ReasonCodeList = oDataList.DataList;
                        DataSyncStatus.ReasonCode = true;

                    }


                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            if (DataSyncStatus.ReasonCode)
            {
                this.OnDataSyncStatusChange("Reasoncode Downloading successfully.");
            }
            else
            {
                this.OnDataSyncStatusChange("Reasoncode Downloading unsuccessfully.");
            }
            // Releases the lock taken at the start before returning.
            ReleaseSyncOneLock();
            return oDataList;
        }


        #endregion
        #region Server Access
        /// <summary>
        /// Unregister the device on the server and clear local data
        /// </summary>
        public async Task<DataResponse<string>> UnRegisteredDevice(string pPassword)
        {
            // When offline, no server call is made and the default response is returned.
            DataResponse<string> oDataResponse = Tools.GetDefaultResponse<string>();

            try
            {
                if (await this.IsWebConnected())
                {
                    // The password goes to the server's unregister call; local data is kept unless
                    // that call reports Success.
                    oDataResponse = await _serverAccess.UnRegisterDevice(pPassword);
                    if (oDataResponse._errorCode == ErrorCodes.Success)
                    {
                        // Local tables are dropped only after the server has confirmed the
                        // unregistration.
                        await _localAccess.DropTables();
                        // The connection status is raised as Connected after the drop.
                        OnPingingWebService(NetworkConnectionStatus.Connected);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return oDataResponse;
        }



        #endregion

        #region UnRegistered
        /// <summary>
        ///This function will unregister the device from the server and from local Sqlite
        /// </summary>
        /// <returns>Function Return DataResponse<string></returns>
        public async Task<DataResponse<string>> UnRegisterDevice(string pPassword)
        {
            // Unlike UnRegisteredDevice, this first refreshes the stored server address and then
            // unregisters through UnRegisterDeviceLogin.
            DataResponse<string> oDataResponse = Tools.GetDefaultResponse<string>();

            try
            {
                // The address refresh runs only when a registration exists with a non-empty client
                // ID and CID; otherwise the flow goes straight to the unregister call.
                if (Registration != null && Registration.cClientID != null && Registration.cClientID != "" &&
                    Registration.cCID != null && Registration.cCID != "")
                {
                    // Only the client ID and app type are sent for the address lookup.
                    Registration oRegistration = new Registration()
                    {
                        cClientID = Registration.cClientID,
                        nAppType = Registration.nAppType
                    };


                    // Initialize the key to defined encryption form to transfer data securely in this case we define the length in GUID to make it complex ..
                    Guid query = Guid.NewGuid();

                    //Deifne the AESCG Encryption key.
                    AesGcmEncryption aesGcmEncryption = new AesGcmEncryption(query.ToString());

                    // The same GUID string is sent with the request and used as the AES-GCM key to
                    // decrypt the reply, and a new GUID is made on each call.
                    DataResponse<string> oDataResponseLocation = await _serverAccess.GetClientFarm(oRegistration, query.ToString(), 3);

                    //algorithm decryption
                    if (oDataResponseLocation != null && oDataResponseLocation.Data != null && oDataResponseLocation.Data != "")
                    {
                        // The encrypted address is replaced in place by its decrypted text; a null
                        // or empty reply is left untouched.
                        oDataResponseLocation.Data = aesGcmEncryption.Decrypt(oDataResponseLocation.Data);
                    }
                    // Checked again after decryption so that an empty result leaves the stored
                    // URIs as they were.
                    if (oDataResponseLocation != null && oDataResponseLocation.Data != null && oDataResponseLocation.Data != "")
                    {


                        bool IsOldServerPath = true;
                        string[] oPath = oDataResponseLocation.Data.ToString().Split(new string[] { "//" }, StringSplitOptions.None);
                        if (oPath.Length == 2)
                        {
                            string[] oDir = oPath[1].Split('/');
                            if (oDir.Length > 1 && oDir[1] != "")
                            {
                                IsOldServerPath = false;
                            }
                        }
                        if (IsOldServerPath)
                        {
                            // On the old layout the service sits under "/DorneniaServices". All
                            // three URIs carry that prefix, and the ping URI points at the service
                            // root rather than the server root.
                            Registration.cClientRegWebApiUri = oDataResponseLocation.Data.ToString() + "/DorneniaServices/api/" + Registration.cClientID;
                            Registration.cClientAppWebApiUri = oDataResponseLocation.Data.ToString() + "/DorneniaServices/api/" + Registration.cCID;
                            Registration.cPingUri = oDataResponseLocation.Data.ToString() + "/DorneniaServices";
                        }
                        else
                        {
                            // On the new layout, "api" sits directly under the returned address,
                            // and the ping URI is the address itself.
                            Registration.cClientRegWebApiUri = oDataResponseLocation.Data.ToString() + "/api/" + Registration.cClientID;
                            Registration.cClientAppWebApiUri = oDataResponseLocation.Data.ToString() + "/api/" + Registration.cCID;
                            Registration.cPingUri = oDataResponseLocation.Data.ToString();
                        }
                        // The save ends before the unregister call and the table drop start: still
                        // running, it wrote the registration back after the drop.
                        await Task.Run(async () =>
                        {
                            await _localAccess.RefreshRegistration(Registration);
                        });

                    }
                }
                // The unregister call runs whether or not the address refresh above happened, and
                // it uses the URIs as they now stand.
                if (await this.IsWebConnected())
                {
                    oDataResponse = await _serverAccess.UnRegisterDeviceLogin(pPassword);
                    if (oDataResponse._errorCode == ErrorCodes.Success)
                    {
                        // Local tables are dropped only after the server reports Success; on any
                        // other code the local data stays.
                        await _localAccess.DropTables();
                        OnPingingWebService(NetworkConnectionStatus.Connected);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the caller gets whatever response had been set before the
                // exception.
                Tools.PostError(ex);
            }

            // The result is the default response when offline, otherwise the server's reply.
            return oDataResponse;
        }



        #endregion




    }
}
