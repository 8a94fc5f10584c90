/*
 * Downloads function keys, the clock profile and employee lockouts from the server, saves each to
 * local storage and updates the matching in-memory state and sync flags. Each method blocks on
 * Lock_SyncOne before it starts and calls ReleaseSyncOneLock after its try/catch, so these
 * downloads run one at a time with any other code that takes that lock. When the web is reachable,
 * each method tries clock authentication if there is no clock token and the device description is
 * non-empty, then proceeds only if a user or clock token exists. A null server response or null
 * payload becomes a Clock009 error, and caught exceptions are passed to Tools.PostError before the
 * current response is returned.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.WebApiModel;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// Returns the default response unchanged when the first-sync-after-authentication flag is
        /// set, when the web is unreachable, or when no token is available.
        /// </summary>
        public async System.Threading.Tasks.Task<DataResponseList<FunctionKey>> GetClockFunctionKeyList()
        {
            // The wait comes before the try, and the release comes after the catch, so an
            // exception thrown inside the try still releases the lock.
            Lock_SyncOne.WaitOne();
            DataResponseList<FunctionKey> oResponse = Tools.GetDefaultResponseList<FunctionKey>();

            try
            {
                // When the flag is set, this call skips the download and only clears the flag (see
                // the else branch), so the next call downloads. For example: set → skipped and
                // cleared; next call → downloaded.
                if (!DataSyncStatus.FunctionKey_FirstSyncAfterAuthentication)
                {
                    // The flag is cleared before any network work, so any early exit, missing
                    // token or failure leaves it false.
                    DataSyncStatus.FunctionKey = false;

                    if (await this.IsWebConnected())
                    {
                        // Clock authentication is tried only when there is no clock token yet and
                        // a device description is set.
                        if (!ClockAuth.uAuthToken.HasValue && ClockProfile.cDeviceDescription != "" && ClockProfile.cDeviceDescription != null)
                        {
                            await this.GetClockAuthentication();
                        }

                        // Either the user token or the clock token allows the download.
                        if (Auth.uAuthToken.HasValue || ClockAuth.uAuthToken.HasValue)
                        {
                            OnDataSyncStatusChange("Function Keys Downloading...");
                            var oResponseList = await _serverAccess.GetClockFunctionKeyList();

                            if (oResponseList != null)
                            {
                                oResponse = oResponseList;

                                if (oResponse.DataList != null)
                                {
                                    // Local storage is refreshed whenever a list arrives, even if
                                    // its error code is not Successful.
                                    await _localAccess.RefreshClockFunctionKey(oResponse.DataList);
                                    ObservableCollection<Data.Models.Base.FunctionKeyModel.FunctionKey> oClockFunctionKeyList = new ObservableCollection<Data.Models.Base.FunctionKeyModel.FunctionKey>();
                                    // Copies each item into a new ObservableCollection of the base
                                    // FunctionKey type; the index walks DataList up to the count
                                    // of a ToList copy.
                                    for (int i = 0; i < oResponse.DataList.ToList().Count; i++)
                                    {
                                        oClockFunctionKeyList.Add(oResponse.DataList[i]);
                                    }
                                    // An empty list leaves the existing ClockFunctionKeyList and
                                    // its notification untouched.
                                    if (oClockFunctionKeyList.Count > 0)
                                    {
                                        ClockFunctionKeyList = oClockFunctionKeyList;
                                        OnDownloadingSetting("FunctionKey");
                                    }
                                    // The sync flag is set only for a Successful error code. A
                                    // list that is saved but carries an error code still reports
                                    // failure.
                                    if (oResponseList._errorCode == ErrorCodes.Successful)
                                    {
                                        DataSyncStatus.FunctionKey = true;
                                    }
                                }
                                else
                                {
                                    // A response with no data list is marked Clock009 for
                                    // DataContext, replacing the server's error code.
                                    Tools.SetDataResponseList<FunctionKey>(ref oResponse, ErrorCodes.Clock009, Interfaces.DataContext);
                                }
                            }
                            else
                            {
                                Tools.SetDataResponseList<FunctionKey>(ref oResponse, ErrorCodes.Clock009, Interfaces.DataContext);
                            }
                            // Status messages are raised only inside the token branch. With no
                            // token, nothing is reported.
                            if (DataSyncStatus.FunctionKey)
                            {
                                OnDataSyncStatusChange("Function Keys Downloading successfully.");
                            }
                            else
                            {
                                OnDataSyncStatusChange("Function Keys Downloading unsuccessfully.");
                            }
                        }
                    }
                }
                else
                {
                    DataSyncStatus.FunctionKey_FirstSyncAfterAuthentication = false;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            ReleaseSyncOneLock();
            return oResponse;
        }

        /// <summary>
        /// The type argument T is passed straight to the server call. The profile is stored only
        /// after its app key has been transformed.
        /// </summary>
        public async System.Threading.Tasks.Task<DataResponse<ClockProfile>> GetClockProfile<T>()
        {
            Lock_SyncOne.WaitOne();
            DataResponse<ClockProfile> oResponse = Tools.GetDefaultResponse<ClockProfile>();

            try
            {
                if (!DataSyncStatus.ClockProfile_FirstSyncAfterAuthentication)
                {
                    DataSyncStatus.ClockProfile = false;

                    if (await this.IsWebConnected())
                    {
                        // The check reads the current ClockProfile, so the clock-auth attempt
                        // depends on a profile loaded by an earlier sync.
                        if (!ClockAuth.uAuthToken.HasValue && ClockProfile.cDeviceDescription != "" && ClockProfile.cDeviceDescription != null)
                        {
                            await this.GetClockAuthentication();
                        }

                        if (Auth.uAuthToken.HasValue || ClockAuth.uAuthToken.HasValue)
                        {
                            OnDataSyncStatusChange("Clock Profile Downloading ...");
                            var oResponseLM = await _serverAccess.GetClockProfile<T>();

                            if (oResponseLM != null)
                            {
                                oResponse = oResponseLM;

                                if(oResponse.Data != null)
                                {
                                    // The encrypted app key is decrypted with AES-256-GCM, passed
                                    // through the keystore event handler, and the returned bytes
                                    // are turned back into a string. The transformed value is what
                                    // gets saved locally and kept in memory.
                                    byte[] bKYP = OnKeystoreEncryptionEvent(Tools.DecryptAes256Gcm(oResponse.Data.AppCenterKeyNT55M), EventArgs.Empty);
                                    oResponse.Data.AppCenterKeyNT55M = this.GetAppCenterKeyInString(bKYP);

                                    //Save Clock Profile to SQLite for the current device
                                    await _localAccess.RefreshClockProfile(oResponse.Data);
                                    // ClockProfile is replaced whenever data arrives, even when
                                    // the error code is not Successful. Only the sync flag and the
                                    // "Profile" notification depend on success.
                                    ClockProfile = oResponse.Data;

                                    if (oResponseLM._errorCode == ErrorCodes.Successful)
                                    {
                                        DataSyncStatus.ClockProfile = true;
                                        OnDownloadingSetting("Profile");
                                    }
                                }
                                else
                                {
                                    Tools.SetDataResponse<ClockProfile>(ref oResponse, ErrorCodes.Clock009, Interfaces.DataContext);
                                }
                            }
                            else
                            {
                                Tools.SetDataResponse<ClockProfile>(ref oResponse, ErrorCodes.Clock009, Interfaces.DataContext);
                            }
                        }

                        // Unlike function keys, this message is raised whenever the web is
                        // connected, even when no token was available; in that case it reports
                        // failure.
                        if (DataSyncStatus.ClockProfile)
                        {
                            OnDataSyncStatusChange("Clock Profile Downloading successfully.");
                        }
                        else
                        {
                            OnDataSyncStatusChange("Clock Profile Downloading unsuccessfully.");
                        }
                    }
                }
                else
                {
                    // The else branch clears the skip flag, so the skip happens only once after
                    // authentication.
                    DataSyncStatus.ClockProfile_FirstSyncAfterAuthentication = false;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            ReleaseSyncOneLock();
            return oResponse;
        }

        public async System.Threading.Tasks.Task<DataResponseList<Data.Models.EmployeeModel.Employee>> GetEmployeeList()
        {
            // Forwards to the generic overload with the Employee model type.
            return await GetEmployeeList<Data.Models.EmployeeModel.Employee>();
        }

        public async System.Threading.Tasks.Task<DataResponseList<EmployeeLockout>> GetEmployeeLockout()
        {
            Lock_SyncOne.WaitOne();
            DataResponseList<EmployeeLockout> oResponse = Tools.GetDefaultResponseList<EmployeeLockout>();
            // There is no first-sync skip here, and the flag is cleared before the try, so every
            // call starts from failure.
            DataSyncStatus.EmployeeLockout = false;

            try
            {

                if (await this.IsWebConnected())
                {
                    // The downloading message is raised before authentication, so it appears even
                    // when no token is obtained.
                    OnDataSyncStatusChange("Employee Lockout Downloading....");

                    if (!ClockAuth.uAuthToken.HasValue && ClockProfile.cDeviceDescription != "" && ClockProfile.cDeviceDescription != null)
                    {
                        await this.GetClockAuthentication();
                    }

                    if (Auth.uAuthToken.HasValue || ClockAuth.uAuthToken.HasValue)
                    {
                        var oResponseList = await _serverAccess.GetEmployeeLockout();
                        if (oResponseList != null)
                        {
                            oResponse = oResponseList;
                            
                            if (oResponse.DataList != null)
                            {
                                await _localAccess.RefreshEmployeeLockout(oResponse.DataList);
                                // Local storage is refreshed on any non-null list, but
                                // EmployeeLockoutList changes only on a Successful code. A
                                // non-Successful code leaves memory and storage out of step.
                                if (oResponseList._errorCode == ErrorCodes.Successful)
                                {
                                    EmployeeLockoutList = oResponse.DataList;
                                    DataSyncStatus.EmployeeLockout = true;
                                }
                            }
                            else
                            {
                                Tools.SetDataResponseList<EmployeeLockout>(ref oResponse, ErrorCodes.Clock009, Interfaces.DataContext);
                            }
                        }
                        else
                        {
                            Tools.SetDataResponseList<EmployeeLockout>(ref oResponse, ErrorCodes.Clock009, Interfaces.DataContext);
                        }
                    }
                    else
                    {
                        // Unlike the other two methods, a missing token is reported as
                        // Authentication_Failed rather than returning the default response.
                        Tools.SetDataResponseList<EmployeeLockout>(ref oResponse, ErrorCodes.Authentication_Failed, Interfaces.DataContext);
                    }
                    if (DataSyncStatus.EmployeeLockout)
                    {
                        OnDataSyncStatusChange("Employee Lockout Downloading successfully.");
                    }
                    else
                    {
                        OnDataSyncStatusChange("Employee Lockout Downloading unsuccessfully.");
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            // Runs even when the web is unreachable; the default response is then returned with
            // the flag false and no message.
            ReleaseSyncOneLock();
            return oResponse;
        }

    }
}
