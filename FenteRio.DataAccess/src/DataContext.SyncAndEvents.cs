/*
 * Drives the clock's data sync with the server and raises its change events. Downloads start in
 * one of three ways: re-run only the tables whose DataSyncStatus flag shows a failure, run one
 * download chosen by enum, or read a list of table codes from the server. All three call the same
 * Sync* methods and send exceptions to Tools.PostError. Scanner input, network and authentication
 * state, sync-status text and the pending punch count are each stored in a shared property and
 * then announced through an EventHandler whose sender is a string tag naming what changed. Four
 * static mutexes are shared by every instance, and the remaining members clear cached state, load
 * GPS group locations or pass calls through to the server layer.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.Base.FunctionKeyModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.Base.SystemSettingModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.LogModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.SignUpModel;
using FenteRio.Data.Models.WebApiModel;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// These are static, so one mutex of each kind guards every DataContext in the process. The
        /// Release methods below free them, and Mutex.ReleaseMutex throws when the calling thread
        /// does not hold the mutex.
        /// </summary>
        public static Mutex Lock_SyncAll = new Mutex();
        public static Mutex Lock_SyncOne = new Mutex();
        public static Mutex Lock_SaveInDB = new Mutex();
        public static Mutex Lock_Authen = new Mutex();

        #region Sync Functions

        /// <summary>
        /// Re-runs only the downloads whose DataSyncStatus flag is false, in a fixed order, so a
        /// partly failed sync can be finished without downloading every table again.
        /// </summary>
        public async Task RecoveringFailSyncData()
        {
            try
            {
                if (!DataSyncStatus.ClockProfile) await SyncClockProfile<ClockProfile>();
                if (!DataSyncStatus.FunctionKey) await SyncClockFunctionKey();
                if (!DataSyncStatus.Group) await SyncGroups();
                // GroupValue holds one character per group, and character i stands for group i+1.
                // For example, "101" with three groups re-syncs only group 2. A string shorter
                // than nMaxGroupNumber makes Substring throw, which ends the whole recovery at the
                // catch below.
                for (int i = 0; i < SystemSettings.nMaxGroupNumber; i++)
                {
                    if (DataSyncStatus.GroupValue.Substring(i, 1) == "0")
                    {
                        await SyncGroupValues(i + 1);
                    }
                }
                if (!DataSyncStatus.GroupAccess) await SyncGroupAccesses();
                if (!DataSyncStatus.GroupEmployee) await SyncGroupEmployee();
                if (!DataSyncStatus.GlobalLockout) await SyncGlobalLockout();
                if (!DataSyncStatus.EmployeeLockout) await SyncEmployeeLockout();
                // Schedules are requested for yesterday through two days ahead, so a call on the
                // 10th asks for the 9th to the 12th.
                if (!DataSyncStatus.Schedule) await SyncLockoutSchedules(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(2), ClockProfile.iClockID);
                if (!DataSyncStatus.PayPolicy) await GetPayPolicies();
                if (!DataSyncStatus.PrivateMessage) await SyncPrivateMessages();
                if (!DataSyncStatus.PublicMessage) await SyncPublicMessage();
                if (!DataSyncStatus.Employee) await SyncEmployee();
                if (!DataSyncStatus.ReasonCode) await SyncReasonCode();
            }
            catch (Exception ex)
            {
                // Any failure skips the remaining steps, and the error is posted rather than
                // rethrown, so the caller cannot tell that recovery stopped partway.
                Tools.PostError(ex);
            }
        }
        /// <summary>
        /// Punches are the only data this method uploads.
        /// </summary>
        public async Task UploadAllData()
        {
            await UploadPunches();
        }
        /// <summary>
        /// Only UploadData.Punch does any work; every other value returns without uploading.
        /// </summary>
        public async Task UploadToServer(UploadData UploadName)
        {
            if (UploadName == UploadData.Punch) await UploadPunches();
        }
        /// <summary>
        /// Runs exactly one download chosen by the enum. A value with no matching case does
        /// nothing, and errors are posted rather than thrown.
        /// </summary>
        public async Task DownloadFromServer(DownloadData DownloadName)
        {
            try
            {
                switch (DownloadName)
                {
                    case DownloadData.All:
                        await SyncAllData();
                        break;
                    case DownloadData.Profile:
                        await SyncClockProfile<ClockProfile>();
                        break;
                    case DownloadData.FunctionKeys:
                        await SyncClockFunctionKey();
                        break;
                    case DownloadData.Groups:
                        await SyncGroups();
                        break;
                    case DownloadData.GroupValues:
                        // Rebuilds the shared GroupList as 1 through nMaxGroupNumber before
                        // syncing, so a maximum of 3 gives [1,2,3]. With zero or fewer groups, the
                        // list keeps its old contents and nothing is synced.
                        if (SystemSettings.nMaxGroupNumber > 0)
                        {
                            GroupList.Clear();
                            for (int g = 0; g < SystemSettings.nMaxGroupNumber; g++)
                            {
                                GroupList.Add(g + 1);
                            }
                            await SyncGroupValues(GroupList);
                        }
                        break;
                    case DownloadData.GroupAccess:
                        await SyncGroupAccesses();
                        break;
                    case DownloadData.GroupEmployee:
                        await SyncGroupEmployee();
                        break;
                    case DownloadData.GlobalLock:
                        await SyncGlobalLockout();
                        break;
                    case DownloadData.EmployeeLock:
                        await SyncEmployeeLockout();
                        break;
                    case DownloadData.ReasonCode:
                        await SyncReasonCode();
                        break;
                    case DownloadData.Employees:
                        await SyncEmployee();
                        break;
                    case DownloadData.PayPolicy:
                        await GetPayPolicies();
                        break;
                    case DownloadData.LockoutSchedule:
                        // Uses the same window as recovery: yesterday through two days from today.
                        await SyncLockoutSchedules(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(2), ClockProfile.iClockID);
                        break;
                    case DownloadData.AllEmployeeImages:
                        await GetEmployeeImages();
                        break;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return;
            }
        }
        #endregion

        #region Event and Event Handlers

        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot leave a null to invoke.
        /// </summary>
        protected virtual void OnScanningCapture_PUNCH(object o, EventArgs e)
        {
            EventHandler scanningCaptureData_PUNCH = ScanningCapture_PUNCH;
            if (scanningCaptureData_PUNCH != null)
            {
                scanningCaptureData_PUNCH(o, e);
            }
        }
        /// <summary>
        /// The scanned text is stored before the event is raised, so handlers reading
        /// ScanningCapturedData_PUNCH see the new value. The string sender tells subscribers which
        /// capture fired.
        /// </summary>
        public void OnScannerReceivedData_PUNCH(string ReceivedData)
        {
            try
            {
                ScanningCapturedData_PUNCH = ReceivedData;
                object o = "SCANNNINGCAPTURE_PUNCH";
                OnScanningCapture_PUNCH(o, EventArgs.Empty);
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
                return;
            }
        }


        protected virtual void OnScanningCapture_MEMPGRPX(object o, EventArgs e)
        {
            EventHandler scanningCaptureData_MEMPGRPX = ScanningCapture_MEMPGRPX;
            if (scanningCaptureData_MEMPGRPX != null)
            {
                scanningCaptureData_MEMPGRPX(o, e);
            }
        }
        /// <summary>
        /// Follows the same store-then-raise order as the punch scanner, using its own property and
        /// event.
        /// </summary>
        public void OnScannerReceivedData_MEMPGRPX(string ReceivedData)
        {
            try
            {
                ScanningCapturedData_MEMPGRPX = ReceivedData;
                object o = "SCANNNINGCAPTURE_MEMPGRPX";
                OnScanningCapture_MEMPGRPX(o, EventArgs.Empty);
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
                return;
            }
        }

        protected virtual void OnScanningCapture(object o, EventArgs e)
        {
            EventHandler scanningCaptureData = ScanningCapture;
            if (scanningCaptureData != null)
            {
                scanningCaptureData(o, e);
            }
        }
        /// <summary>
        /// General scanner capture. Handlers tell it apart from the two capture types above by the
        /// sender string.
        /// </summary>
        public void OnScannerReceivedData(string ReceivedData)
        {
            try
            {
                ScanningCapturedData = ReceivedData;
                object o = "SCANNNINGCAPTURE";
                OnScanningCapture(o, EventArgs.Empty);
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
                return;
            }
        }

        /// <summary>
        /// PropertyChange, SettingChange and ConnAuthChange all carry EventArgs.Empty, so the
        /// sender string is the only thing that says what changed.
        /// </summary>
        protected virtual void OnPropertyChange(object o, EventArgs e)
        {
            EventHandler propertyChange = PropertyChange;
            if (propertyChange != null)
            {
                propertyChange(o, e);
            }
        }
        protected virtual void OnSettingChange(object o, EventArgs e)
        {
            EventHandler settingChange = SettingChange;
            if (settingChange != null)
            {
                settingChange(o, e);
            }
        }
        protected virtual void OnConnAuthChange(object o, EventArgs e)
        {
            EventHandler connAuthChange = ConnAuthChange;
            if (connAuthChange != null)
            {
                connAuthChange(o, e);
            }
        }
        /// <summary>
        /// The sender is the name of the setting table being downloaded, so subscribers learn which
        /// table is in progress.
        /// </summary>
        protected void OnDownloadingSetting(string SettingTable)
        {
            try
            {
                object o = SettingTable;
                OnSettingChange(o, EventArgs.Empty);
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
                return;
            }
        }
        /// <summary>
        /// NetWorkConnection is updated before ConnAuthChange is raised with the tag
        /// "NETWORKCONNECTION". Authentication changes use the same event with "AUTHENTICATION", so
        /// handlers must branch on the sender.
        /// </summary>
        protected void OnPingingWebService(NetworkConnectionStatus networkConnStatus)
        {
            try
            {
                NetWorkConnection = networkConnStatus;
                object o = "NETWORKCONNECTION";
                OnConnAuthChange(o, EventArgs.Empty);
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
                return;
            }
        }
        protected void OnClockAuthentication(AuthenticationStatus authentication)
        {
            try
            {
                Authentication = authentication;
                object o = "AUTHENTICATION";
                OnConnAuthChange(o, EventArgs.Empty);
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
                return;
            }
        }

        /// <summary>
        /// The message is stored in DataSyncStatusChange first, and then PropertyChange announces
        /// it with the tag "DataSyncStatusChange".
        /// </summary>
        protected void OnDataSyncStatusChange(string StatusChangeMessage)
        {
            try
            {
                DataSyncStatusChange = StatusChangeMessage;
                object o = "DataSyncStatusChange";
                OnPropertyChange(o, EventArgs.Empty);
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
                return;
            }
        }

        /// <summary>
        /// Adds a change to the count rather than setting it, so a negative value lowers it. For
        /// example, 5 pending plus -2 gives 3.
        /// </summary>
        protected void OnPunchCountChange(int punchCount)
        {
            try
            {
                PendingUploadPunchCount += punchCount;
                object o = "PunchCounChange";
                OnPropertyChange(o, EventArgs.Empty);
            }
            catch(Exception ex)
            {
               Tools.PostError(ex);
                return;
            }
        }
        #endregion
        #region Help Functions
        /// <summary>
        /// Codes are found by substring search, so their order and separators in the input do not
        /// matter. The syncs always run in the fixed order below; for example, "212,201" runs the
        /// function-key check, then employees, then the profile. A code that appears inside a
        /// longer number also matches. A null list throws on IndexOf, and that error is posted.
        /// </summary>
        public async Task SyncRequestedTables(string RequestedSyncTableList)
        {
            try
            {
                if (RequestedSyncTableList.IndexOf("211") > -1) await SyncClockFunctionKey();
                if (RequestedSyncTableList.IndexOf("201") > -1) await SyncEmployee();
                if (RequestedSyncTableList.IndexOf("212") > -1) await SyncClockProfile<ClockProfile>();
                if (RequestedSyncTableList.IndexOf("210") > -1) await SyncGroups();
                // Passes GroupList as it stands; it is not rebuilt here, so it holds the group
                // numbers from its last rebuild.
                if (RequestedSyncTableList.IndexOf("202") > -1) await SyncGroupValues(GroupList);
                if (RequestedSyncTableList.IndexOf("204") > -1) await SyncLockoutSchedules(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(2), ClockProfile.iClockID);
                if (RequestedSyncTableList.IndexOf("206") > -1) await SyncEmployeeLockout();
                if (RequestedSyncTableList.IndexOf("205") > -1) await SyncGlobalLockout();
                if (RequestedSyncTableList.IndexOf("209") > -1) await SyncPrivateMessages();
                if (RequestedSyncTableList.IndexOf("208") > -1) await SyncPublicMessage();
                if (RequestedSyncTableList.IndexOf("241") > -1) await GetPayPolicies();
                if (RequestedSyncTableList.IndexOf("231") > -1) await SyncReasonCode();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return;
            }
        }

        public async Task<ObservableCollection<EmployeeImage>> GetEmployeeImageFromLocal(int EmployeeID)
        {
            return null;
        }
        /// <summary>
        /// Asks the local store to alter its tables for the given app version and device type. An
        /// exception becomes false, the same result as a reported failure.
        /// </summary>
        public async Task<bool> RefreshDB(string AppVersion, DeviceType DeviceType)
        {
            try
            {
                return await _localAccess.AlterTables(AppVersion, DeviceType);
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
                return false;
            }
        }

        /// <summary>
        /// Drops references to the cached clock data. ClockAuth's members are nulled before
        /// ClockAuth itself, so any other holder of the same object also finds those members empty.
        /// </summary>
        public void ClearMemoryObjects()
        {
            try
            {
                if(ClockAuth != null)
                {
                    ClockAuth.ClockFunctionKeyList = null;
                    ClockAuth.ClockProfile = null;
                    ClockAuth.ClockRegistration = null;
                    ClockAuth.Groups = null;
                    ClockAuth.SystemSettings = null;
                    ClockAuth.uAuthToken = null;
                    ClockAuth = null;
                }
                if(ClockProfile != null)
                {
                    ClockProfile = null;
                }
                if(ClockFunctionKeyList != null)
                {
                    ClockFunctionKeyList = null;
                }
                if (Groups != null)
                {
                    Groups = null;
                }
                if(GroupAccessList != null)
                {
                    GroupAccessList = null;
                }
                if (GroupValueList != null)
                {
                    GroupValueList = null;
                }
                if (EmployeeList != null)
                {
                    EmployeeList = null;
                }
                if(GlobalLock != null)
                {
                    GlobalLock = null;
                }
                if (EmployeeLockoutList != null)
                {
                    EmployeeLockoutList = null;
                }
                if(LockoutScheduleList != null)
                {
                    LockoutScheduleList = null;
                }
                if(PayPolicyList != null)
                {
                    PayPolicyList = null;
                }
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        /// <summary>
        /// ReleaseMutex throws when the calling thread does not own the mutex. That error is posted
        /// and swallowed, so the caller keeps running. The three release methods below follow the
        /// same pattern.
        /// </summary>
        public void ReleaseDBLock()
        {
            try
            {
                Lock_SaveInDB.ReleaseMutex();
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        public void ReleaseSyncAllLock()
        {
            try
            {
                Lock_SyncAll.ReleaseMutex();
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        public void ReleaseSyncOneLock()
        {
            try
            {
                Lock_SyncOne.ReleaseMutex();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        public void ReleaseAuthenticationLock()
        {
            try
            {
                Lock_Authen.ReleaseMutex();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        /// <summary>
        /// Loads group locations only when GPS tracking is allowed. It checks the employee, then
        /// the user, then the clock profile, and the first true setting decides. Each check has its
        /// own catch, so a failure reading one source still lets the next one be tried.
        /// </summary>
        public async void ProcessGroupLocationInfo(bool pConnected)
        {
            bool isGPSAllowed = false;
            try
            {
                if (Access.Employee != null)
                {
                    try
                    {
                        if (Access.Employee.lGPSLocationTracking)
                        {
                            isGPSAllowed = true;
                        }
                    }
                    catch(Exception ex)
                    {
                        Tools.PostError(ex);
                    }
                }
                if (!isGPSAllowed)
                {
                    try
                    {
                        if (Access.User != null && Access.User.lGPSLocationTracking)
                        {
                            isGPSAllowed = true;
                        }
                    }
                    catch(Exception ex)
                    {
                        Tools.PostError(ex);
                    }
                }
                if (!isGPSAllowed)
                {
                    try
                    {
                        if (ClockProfile != null && ClockProfile.lGPSLocationTracking)
                        {
                            isGPSAllowed = true;
                        }
                    }
                    catch(Exception ex)
                    {
                        Tools.PostError(ex);
                    }
                }
                // Fetches only when the cached list is null or empty, so after one successful load
                // later calls request nothing.
                if (isGPSAllowed)
                {
                    bool getGroupLocation = false;
                    if (CurrentGroupLocationList == null) getGroupLocation = true;
                    else if (CurrentGroupLocationList.Count == 0) getGroupLocation = true;
                    if (getGroupLocation)
                    {
                        // Requests values for the group number configured for GPS. If DataList is
                        // null, the cache is left unchanged, so the next call tries again.
                        DataResponseList<GroupValue> resList = await GetCurrentGroupValues<GroupValue>(SystemSettings.nGPSGroupNumber, pConnected);
                        if (resList.DataList != null) CurrentGroupLocationList = resList.DataList;
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Returns null both when the server call fails and when it yields no time; the exception
        /// itself is discarded.
        /// </summary>
        public async Task<DateTime?> GetNetworkTime()
        {
            DateTime? networkTime = null;

            try
            {
                networkTime = await _serverAccess.GetNetworkTime();
            }
            catch (Exception)
            {
            }

            return networkTime;
        }
        #endregion

        public async Task<List<KeyValuePair<int, string>>> GetSecurityQuestionList(Registration pRegistration, string pPassword)
        {
            // A direct pass-through with no catch, so server errors reach the caller, unlike in
            // the sync methods above.
            return await _serverAccess.GetSecurityQuestionList(pRegistration, pPassword);
        }

        #region AppCenter Settings Initialization

        /// <summary>
        /// Returns null without calling handlers when o is null or converts to an empty string, and
        /// also when no handler is attached. With several handlers, the return value of the last
        /// one invoked is used.
        /// </summary>
        public byte[] OnKeystoreEncryptionEvent(object o, EventArgs e)
        {
            byte[] AppCenterKey = null;
            if (string.IsNullOrEmpty(Convert.ToString(o)))
            {
                return AppCenterKey;
            }

            if (KeystoreEncryptionEvent != null)
            {
                AppCenterKey = KeystoreEncryptionEvent(o, e);
            }
            return AppCenterKey;
        }

        /// <summary>
        /// Returns an empty string when no handler is attached; otherwise it returns the handler's
        /// result.
        /// </summary>
        public string OnKeystoreDecryptionEvent(object o, EventArgs e)
        {
            string AppCenterKey = "";
            if (KeystoreDecryptionEvent != null)
            {
                AppCenterKey = KeystoreDecryptionEvent(o, e);
            }
            return AppCenterKey;
        }

        /// <summary>
        /// Returns the Base64 text of the key bytes, or an empty string for null. For example, the
        /// bytes {1,2,3} give "AQID".
        /// </summary>
        private string GetAppCenterKeyInString(byte[] appCenterKeyNT55M)
        {
            if (appCenterKeyNT55M == null)
                return "";
            return Convert.ToBase64String(appCenterKeyNT55M);
        }

        #endregion
        #region WF & PA
        /// <summary>
        /// Passes the call straight to the server layer; any exception from it reaches the caller.
        /// </summary>
        public async Task<DataResponse<bool>> GetEnabledForecastUser(int userSeq, int employeeSeq)
        {
            return await _serverAccess.GetEnabledForecastUser(userSeq, employeeSeq);
        }
        #endregion


        #region SignUp OTP and Do Not Share Phone
        /// <summary>
        /// The three sign-up calls forward the client ID and any posted object to the server layer
        /// unchanged, with no local state or error handling.
        /// </summary>
        public async Task<DataResponse<SignUpInfoResponse>> GetSignUpInformation(string clientID)
        {
            return await _serverAccess.GetSignUpInformation(clientID);
        }

        public async Task<DataResponse<SignUpVerifyResponse>> SaveSignUpInformation(string clientID, LoginVerificationInfo pPostObj)
        {
            return await _serverAccess.SaveSignUpInformation(clientID, pPostObj);
        }

        public async Task<DataResponse<SignUpVerifyResponse>> SaveSignUpPassword(string clientID, SignUpRegisterUserPost pPostObj)
        {
            return await _serverAccess.SaveSignUpPassword(clientID, pPostObj);
        }
        #endregion
    }
}
