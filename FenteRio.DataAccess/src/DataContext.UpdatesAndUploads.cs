using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.DocLibraryFileModel;
using FenteRio.Data.Models.LogModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using static Newtonsoft.Json.JsonConvert;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// Routes calls to two sets of data sources.  The app falls back to locally stored info
    /// if it cannot connect with the online servers
    /// </summary>
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// Unregisters the device at the server and clears the local data
        /// </summary>
        /// <param name="pDeviceId">The device identifier</param>
        /// <returns>The server's response</returns>
        public async Task<DataResponse<string>> UnRegisterHCMDevice(string pDeviceId)
        {
            // Refreshes HRAuth before the unregister call; the empty argument is passed as it
            // stands.
            HRAuth = await GetHRAuthentication("");

            // Starts from the default response, so a call that throws still returns a non-null
            // object rather than propagating the exception.
            var response = Tools.GetDefaultResponse<string>();

            try
            {
                // The server's response replaces the default and is returned as it stands, whether
                // or not it reports success.
                response = await _serverAccess.UnRegisterHCMDevice(pDeviceId);

                // Local tables are dropped only after the server confirms, so a failed or rejected
                // unregister leaves local data in place.
                if (response._errorCode == ErrorCodes.Success)
                {
                    await _localAccess.DropTables();

                    // Raises CloudDown after the tables are dropped, so listeners see the device
                    // as disconnected once its local data is gone.
                    OnPingingWebService(NetworkConnectionStatus.CloudDown);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the server call or from DropTables are posted, not rethrown; if
                // DropTables fails, the server's success response is still returned.
                Tools.PostError(ex, "");
            }

            return response;
        }

        // WEB SERVER CALLS
        /// <summary>
        /// Sends the multi-select request to the server
        /// </summary>
        /// <param name="pScheduleSeqs">The schedule sequences</param>
        /// <param name="pConnected">The connected</param>
        /// <param name="pStatus">The status</param>
        /// <param name="pApprvLvl">The approval level</param>
        /// <returns>PostResponse object (see error codes)</returns>
        public async Task<DataResponseList<PostResponseObject>> UndoMultiLevelTimeOffRequests(string pScheduleSeqs, bool pConnected, int pStatus, int pApprvLvl)
        {
            // Passes straight through to the server with no local fallback and no exception
            // handling, so failures reach the caller.
            return await _serverAccess.UndoMultiLevelTimeOffRequests(pScheduleSeqs, pConnected, pStatus, pApprvLvl);
        }

        /// <summary>
        /// Sends the registration info to the server
        /// </summary>
        /// <param name="pRegistration">The registration object</param>
        /// <param name="pProductCode">The product code</param>
        /// <param name="passKey">The pass key</param>
        /// <returns>An indication of success</returns>
        public async Task<DataResponse<string>> UpdateClientFarm(Registration pRegistration, string pProductCode, string passKey)
        {
            // Passes straight through to the server; no local copy of the registration is updated
            // here.
            return await _serverAccess.UpdateClientFarm(pRegistration, pProductCode, passKey);
        }

        /// <summary>
        /// Updates the saved notification token for push notifications
        /// </summary>
        /// <param name="pNotificationToken">The notification token</param>
        /// <param name="pClearToken">The clear token</param>
        /// <param name="pSource">The source</param>
        /// <returns>An indicator for success or failure</returns>
        public async Task<DataResponse<int>> UpdateNotificationToken(string pNotificationToken, bool pClearToken, AppType pSource)
        {
            // The default response is what the caller receives on success; only the failure paths
            // change it.
            var response = Tools.GetDefaultResponse<int>();

            var tDataResponse = await _serverAccess.UpdateNotificationToken(pNotificationToken, pClearToken, pSource);

            if (tDataResponse != null)
            {
                // A Data value of exactly 1 counts as success; any other value, like a null
                // response, is reported as EntityAlreadyExists.
                if (tDataResponse.Data == 1)
                {
                    // Update the local registration
                    _localAccess.RefreshRegistration(Registration);
                }
                else
                    Tools.SetDataResponse(ref response, ErrorCodes.EntityAlreadyExists, Interfaces.AppData);
            }
            else
                Tools.SetDataResponse(ref response, ErrorCodes.EntityAlreadyExists, Interfaces.AppData);

            return response;
        }

        /// <summary>
        /// Uploads the picture
        /// </summary>
        /// <param name="image">The image</param>
        /// <param name="filename">The filename</param>
        /// <returns>String for success or failure</returns>
        public async Task<DataResponse<DocLibraryFile>> UploadFile(System.IO.Stream image, string filename)
        {
            // Stays the default unless the server reports Success, so a failed upload never hands
            // back a partial DocLibraryFile.
            DataResponse<DocLibraryFile> response = Tools.GetDefaultResponse<DocLibraryFile>();
            try
            {
                var tResponse = await _serverAccess.UploadFile(image, filename);

                // A non-success server response is discarded, and its error code is not passed on
                // to the caller.
                if (tResponse._errorCode == ErrorCodes.Success)
                    response = tResponse;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
            return response;
        }

        /// <summary>
        /// Writes the log files to the servers
        /// </summary>
        /// <param name="ClientId">The client identifier</param>
        /// <param name="cDeviceID">The c device identifier</param>
        /// <param name="cDeviceVersion">The c device version</param>
        /// <param name="LogFileList">The log file list</param>
        /// <returns>An indication of success</returns>
        public async Task<DataResponse<int>> UploadLogFile(string ClientId, string cDeviceID, string cDeviceVersion, List<LogFile> LogFileList)
        {
            // Passes straight through with no exception handling; the list is forwarded unchanged,
            // including when it is empty.
            return await _serverAccess.UploadLogFile(ClientId, cDeviceID, cDeviceVersion, LogFileList);
        }
    }
}
