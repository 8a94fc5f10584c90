/*
 * Upgrades the local SQLite store of a time-punch app and loads sign-in results into the shared
 * `_context`. AlterTables acts only when the stored app version differs from the running one. It
 * reads each table, patches null or zero fields and hands the rows back to Refresh helpers, or
 * drops and recreates a table when its read gives null. UpdateAppVersion then records the running
 * version, which is the value AlterTables compares against next time. InitializeContext copies
 * mobile or clock authentication results into `_context` and saves them through
 * UpdateRegistration, UpdateAccess and other Update helpers. Most errors are passed to
 * Tools.PostError and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Models;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.SettingModel;
using SQLite;
using Newtonsoft.Json;
using FenteRio.Data.Models.MessageModel;
using System.Security.Cryptography;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.TeamModel;
using FenteRio.Data.Models.SystemSettingModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.PayPeriodModel;
using System.Net.Http;
using System.Net.Http.Headers;
using FenteRio.Data.Enumerations;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// Returns true only when the upgrade branch finishes without throwing. It returns false
        /// both when no upgrade is needed and when an exception is caught; IsNotSuccessRefreshDB
        /// tells the two apart. The upgrade runs when there is no Registration row at all, or when
        /// the stored cAppVersion is non-empty and differs from pVersion. A row whose cAppVersion
        /// is null or empty skips the upgrade.
        /// </summary>
        public async Task<bool> AlterTables(string pVersion, DeviceType pDeviceType)
        {
            try
            {
                // These are deferred sqlite-net queries; nothing is read until FirstOrDefaultAsync
                // or ToListAsync is awaited on them below.
                AsyncTableQuery<MobilePunch> MobilePunchList = _db.Table<MobilePunch>();
                AsyncTableQuery<Setting> SettingList = _db.Table<Setting>();
                AsyncTableQuery<Registration> Registration = _db.Table<Registration>();
                AsyncTableQuery<ClockProfile> ClockProfile = _db.Table<ClockProfile>();
                AsyncTableQuery<FunctionKey> FunctionKeyList = _db.Table<FunctionKey>();
                AsyncTableQuery<Employee> UserProfile = _db.Table<Employee>();
                AsyncTableQuery<GroupValue> GroupValues = _db.Table<GroupValue>();
                AsyncTableQuery<PayCycleDescription> PayCycleDescriptions = _db.Table<PayCycleDescription>();
                AsyncTableQuery<SystemSetting> SystemSettings = _db.Table<SystemSetting>();
                AsyncTableQuery<PayPolicy> PayPolicyList = _db.Table<PayPolicy>();
                AsyncTableQuery<PayPolicy> PayPolicy = _db.Table<PayPolicy>();

                AsyncTableQuery<Message> MessageListQuery = _db.Table<Message>();

                AsyncTableQuery<TeamEmployeeRelation> TeamListQuery = _db.Table<TeamEmployeeRelation>();

                // These starting objects are placeholders: each is overwritten by the read in its
                // own branch before it is used.
                ObservableCollection<MobilePunch> MobilePunchCollection = new ObservableCollection<MobilePunch>();
                Registration Registration1 = new Registration();
                Setting Setting = new Setting();
                ClockProfile ClockProfiles = new ClockProfile();
                ObservableCollection<FunctionKey> FunctionKey = new ObservableCollection<FunctionKey>();
                ObservableCollection<Employee> UserProfileModel = new ObservableCollection<Employee>();
                ObservableCollection<GroupValue> GroupValue = new ObservableCollection<GroupValue>();
                ObservableCollection<PayCycleDescription> PayCycleDescription = new ObservableCollection<PayCycleDescription>();
                SystemSetting SystemSetting = new SystemSetting();
                ObservableCollection<PayPolicy> PayPolicyListModel = new ObservableCollection<PayPolicy>();
                ObservableCollection<Message> MessageList = new ObservableCollection<Message>();
                ObservableCollection<TeamEmployeeRelation> TeamList = new ObservableCollection<TeamEmployeeRelation>();
                Registration Registrations = await Registration.FirstOrDefaultAsync();
                // Cleared before any work so that only the catch block below can leave it true for
                // this run.
                IsNotSuccessRefreshDB = false;
                // Example: stored "3.30.1" with pVersion "3.40.0" runs the upgrade, while a stored
                // value equal to pVersion returns false. With no Registration row, Registrations
                // is null and the upgrade also runs.
                if (Registrations == null || (Registrations != null && Registrations.cAppVersion != null
                    && Registrations.cAppVersion != "" && Registrations.cAppVersion != pVersion))
                {
                    MobilePunchCollection = new ObservableCollection<MobilePunch>(await MobilePunchList.ToListAsync());

                    if (MobilePunchCollection != null)
                    {
                        // The null-to-empty edits are made only on the in-memory objects; they
                        // reach the database only through the RefreshMobilePunches call that
                        // follows.
                        foreach (MobilePunch MobilePunchItem in MobilePunchCollection)
                        {
                            if (MobilePunchItem.cMealLockoutEnabled == null)
                            {
                                MobilePunchItem.cMealLockoutEnabled = "";
                            }
                            if (MobilePunchItem.cPunchException == null)
                            {
                                MobilePunchItem.cPunchException = "";
                            }
                        }
                        await RefreshMobilePunches(MobilePunchCollection);
                    }
                    else
                    {
                        await _db.DropTableAsync<MobilePunch>();
                        await _db.CreateTableAsync<MobilePunch>(CreateFlags.None);
                    }

                    // Re-reads the registration row. When the table is empty this is null, and no
                    // registration is written back.
                    Registration1 = await Registration.FirstOrDefaultAsync();
                    if(Registration1 != null)
                    {
                        if (Registration1.cVerifyToken == null)
                            Registration1.cVerifyToken = "";
                        // A null or empty ping address is replaced with a fixed default service
                        // address before saving.
                        if(Registration1.cPingUri == null || Registration1.cPingUri == "")
                        {
                            Registration1.cPingUri = "http://staging.services.example/PunchServices";
                        }

                        // Both versions start at 0, so if the stored version is missing or
                        // unparseable, or the new one is unparseable, that side compares as 0.
                        double nDorvitiaMobileAppsVerCurrent = 0;
                        double nDorvitiaMobileAppsVerNew = 0;

                        if (Registrations.cAppVersion != null && Registrations.cAppVersion.Length > 0)
                        {
                            // Only the first four characters are parsed: "3.31.0" gives 3.31. A
                            // version string shorter than four characters makes Substring throw,
                            // which lands in the outer catch and returns false.
                            if (!double.TryParse(Registrations.cAppVersion.Substring(0, 4), out nDorvitiaMobileAppsVerCurrent))
                                nDorvitiaMobileAppsVerCurrent = 0;

                            if (!double.TryParse(pVersion.Substring(0, 4), out nDorvitiaMobileAppsVerNew))
                                nDorvitiaMobileAppsVerNew = 0;
                        }


                        // Example: going from 3.30 to 3.40 meets both checks, so isProduction is
                        // set and isDemo cleared. Going from 3.31 meets only the second check, so
                        // only isDemo is cleared. When both versions parse to the same number,
                        // neither flag changes.
                        if (nDorvitiaMobileAppsVerCurrent <= 3.3 && nDorvitiaMobileAppsVerCurrent != nDorvitiaMobileAppsVerNew)
                        {
                            Registration1.isProduction = true; // Don't let old service pack users to see Test option.
                        }

                        if (nDorvitiaMobileAppsVerCurrent <= 3.32 && nDorvitiaMobileAppsVerCurrent != nDorvitiaMobileAppsVerNew)
                        {
                            Registration1.isDemo = false;
                        }

                        // Saves the patched registration, including the token, ping address and
                        // flag changes above.
                        RefreshRegistration(Registration1);
                    }

                    Setting = await SettingList.FirstOrDefaultAsync();
                    if (Setting != null)
                    {
                        string cCurrentVersion = "";
                        // Only the first three characters are kept: "2.1.5" becomes "2.1". A
                        // non-empty version shorter than three characters makes Substring throw
                        // into the outer catch.
                        if (Registrations != null && Registrations.cAppVersion != null && Registrations.cAppVersion.Length > 0)
                            cCurrentVersion = Registrations.cAppVersion.Substring(0, 3);

                        // Example: no stored version or "1.6" resets the reminder count to 0;
                        // "2.0" or "2.1" adds one to it; any other version leaves it unchanged.
                        if (cCurrentVersion.Length == 0)
                        {
                            Setting.nExportScheduleReminder = 0;
                        }
                        else if (cCurrentVersion.CompareTo("1.6") == 0)
                        {
                            Setting.nExportScheduleReminder = 0;
                        }
                        else if (cCurrentVersion.CompareTo("2.0") == 0 || cCurrentVersion.CompareTo("2.1") == 0)
                        {
                            Setting.nExportScheduleReminder = Setting.nExportScheduleReminder + 1;
                        }

                        // Ensures the auto logout time is at least 1 after the upgrade rather than
                        // 0.
                        if (Setting.nAutoLogOutTime == 0)
                        {
                            Setting.nAutoLogOutTime = 1;
                        }

                        await RefreshSetting(Setting);
                    }
                    else
                    {
                        await _db.DropTableAsync<Setting>();
                        await _db.CreateTableAsync<Setting>(CreateFlags.None);
                    }

                    // Receives the old stored version, or null when there was no registration row,
                    // so the helper can decide how to re-save the profile's sensitive fields.
                    ClockProfiles = await ClockProfile.FirstOrDefaultAsync();
                    if (ClockProfiles != null)
                    {
                        await EncryptAndSaveProfileSensitiveDataForUpgrade(ClockProfiles, Registrations?.cAppVersion);
                    }
                    else
                    {
                        await _db.DropTableAsync<ClockProfile>();
                        await _db.CreateTableAsync<ClockProfile>(CreateFlags.None);
                    }

                    // Function keys, group values, pay cycle descriptions, pay policies, messages
                    // and team relations are each read in full and passed unchanged to their own
                    // Refresh helper.
                    FunctionKey = new ObservableCollection<FunctionKey>(await FunctionKeyList.ToListAsync());
                    if (FunctionKey != null)
                    {
                        await RefreshClockFunctionKey(FunctionKey);
                    }
                    else
                    {
                        await _db.DropTableAsync<FunctionKey>();
                        await _db.CreateTableAsync<FunctionKey>(CreateFlags.None);
                    }

                    GroupValue = new ObservableCollection<GroupValue>(await GroupValues.ToListAsync());
                    if (GroupValue != null)
                    {
                        await RefreshGroupValues(GroupValue);
                    }
                    else
                    {
                        await _db.DropTableAsync<GroupValue>();
                        await _db.CreateTableAsync<GroupValue>(CreateFlags.None);
                    }

                    PayCycleDescription = new ObservableCollection<PayCycleDescription>(await PayCycleDescriptions.ToListAsync());
                    if (PayCycleDescription != null)
                    {
                        await RefreshPayCycleDescriptions(PayCycleDescription);
                    }
                    else
                    {
                        await _db.DropTableAsync<PayCycleDescription>();
                        await _db.CreateTableAsync<PayCycleDescription>(CreateFlags.None);
                    }

                    SystemSetting = await SystemSettings.FirstOrDefaultAsync();
                    if (SystemSetting != null)
                    {
                        // A zero maximum group number is raised to 1 before the system settings
                        // are saved.
                        if ((SystemSetting as SystemSetting).nMaxGroupNumber == 0)
                        {
                            (SystemSetting as SystemSetting).nMaxGroupNumber = 1;
                        }

                        await RefreshSystemSettings(SystemSetting);
                    }
                    else
                    {
                        await _db.DropTableAsync<SystemSetting>();
                        await _db.CreateTableAsync<SystemSetting>(CreateFlags.None);
                    }

                    PayPolicyListModel = new ObservableCollection<PayPolicy>(await PayPolicyList.ToListAsync());
                    if (PayPolicyListModel != null)
                    {
                        await RefreshPayPolicies(PayPolicyListModel);
                    }
                    else
                    {
                        await _db.DropTableAsync<PayPolicy>();
                        await _db.CreateTableAsync<PayPolicy>(CreateFlags.None);
                    }

                    // Profile and Access data come from GetMobileProfile and GetMobileAccess
                    // rather than a direct table read. When the call does not report SUCCESS or
                    // has no data, the matching table is emptied by a drop and recreate.
                    DataResponse<MobileProfile> mobileProfile = await GetMobileProfile<MobileProfile>();
                    if (mobileProfile.Data != null && mobileProfile._errorCode == ErrorCodes.SUCCESS)
                    {
                        await RefreshProfile(mobileProfile.Data);
                    }
                    else
                    {
                        await _db.DropTableAsync<Profile>();
                        await _db.CreateTableAsync<Profile>(CreateFlags.None);
                    }

                    DataResponse<MobileAccess> mobileAccess = await GetMobileAccess<MobileAccess>();
                    if (mobileAccess.Data != null && mobileAccess._errorCode == ErrorCodes.SUCCESS)
                    {
                        await RefreshAccess(mobileAccess.Data);
                    }
                    else
                    {
                        await _db.DropTableAsync<Access>();
                        await _db.CreateTableAsync<Access>(CreateFlags.None);
                    }

                    MessageList = new ObservableCollection<Message>(await MessageListQuery.ToListAsync());
                    if (MessageList != null)
                    {
                        await RefreshMessages(MessageList);
                    }
                    else
                    {
                        await _db.DropTableAsync<Message>();
                        await _db.CreateTableAsync<Message>(CreateFlags.None);
                    }

                    TeamList = new ObservableCollection<TeamEmployeeRelation>(await TeamListQuery.ToListAsync());
                    if (TeamList != null)
                    {
                        await RefreshTeam(TeamList);
                    }
                    else
                    {
                        await _db.DropTableAsync<TeamEmployeeRelation>();
                        await _db.CreateTableAsync<TeamEmployeeRelation>(CreateFlags.None);
                    }

                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Marks the run as failed, so callers can tell a failed upgrade apart from the
                // false returned when no upgrade was needed.
                IsNotSuccessRefreshDB = true;
                Tools.PostError(ex);
                return false;
            }
        }

        /// <summary>
        /// Stores pVersion in the registration row, which AlterTables compares against on the next
        /// run. If there is no row, nothing changes. The in-memory context copy is updated only
        /// when UpdateRegistration reports success, so the context and the database stay in step.
        /// </summary>
        public async Task UpdateAppVersion(string pVersion)
        {
            try
            {
                AsyncTableQuery<Registration> Query = _db.Table<Registration>();
                Registration Registrations = new Registration();
                Registrations = await Query.FirstOrDefaultAsync();
                if (Registrations != null)
                {
                    Registrations.cAppVersion = pVersion;

                    if (await UpdateRegistration(Registrations))
                    {
                        if (_context.Registration != null)
                        {
                            _context.Registration.cAppVersion = pVersion;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        /// <summary>
        /// Reads table names from SQLite's sqlite_master catalogue in alphabetical order, mapping
        /// each row through LocalDBTable's name column.
        /// </summary>
        public async Task<List<string>> GetListOfTables()
        {
            string rawSqlQuery = @" SELECT name FROM sqlite_master WHERE type='table' ORDER BY name ";
            var result = await _db.QueryAsync<LocalDBTable>(rawSqlQuery);            
            return result.Select(x => x.name).ToList();
        }

        /// <summary>
        /// Replaces the whole table with this one row. On failure the error is posted and rethrown,
        /// which skips the context update below; CentralProductionWebApiUri therefore changes only
        /// after a successful insert.
        /// </summary>
        public async Task SaveRegistrationWebApiUri(RegistrationWebApiUri pRegWebApiUri )
        {
            try
            {                                
                await _db.DropTableAsync<FenteRio.Data.Models.RegistrationModel.RegistrationWebApiUri>();
                await _db.CreateTableAsync<FenteRio.Data.Models.RegistrationModel.RegistrationWebApiUri>(CreateFlags.None);
                await _db.InsertAsync(pRegWebApiUri);                
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }

            _context.CentralProductionWebApiUri = pRegWebApiUri.cRegWebApiUri;
        }

        /// <summary>
        /// Picks the staging or production central address held in the context; nothing is read
        /// from the database here.
        /// </summary>
        public string GetRegistrationWebApiUriFromLocal(bool isProduction)
        {
            if(isProduction == false)
            {
                return _context.CentralStagingWebApiUri;
            }
            else
            {
                return _context.CentralProductionWebApiUri;
            }

        }        

        /// <summary>
        /// Returns the decrypted password of the profile that matches the current registration's
        /// user flag. It returns "" when there is no registration or no matching profile, or when
        /// any error is caught. An empty or null stored password is returned as it is.
        /// </summary>
        public async Task<string> GetStoredPassword()
        {
            string pw = "";

            try
            {
                if (_context.Registration != null)
                {
                    // Stays null when lIsUser is null, and `isUser == true` is false for null, so
                    // such a registration falls to the Employee profile.
                    bool? isUser = default;
                    if (_context.Registration.lIsUser != null)
                    {
                        isUser = _context.Registration.lIsUser;
                    }
    
                    List<Profile> profileList = await _db.Table<Profile>().ToListAsync();
                    Profile profile;
                    if (isUser == true)
                    {
                        // SingleOrDefault throws if two profiles share the type; that exception is
                        // caught by the outer handler and the method returns "".
                        profile = profileList.SingleOrDefault(p => p.nProfileTypeEnum == (int)ProfileType.User);

                    }
                    else
                    {
                        profile = profileList.SingleOrDefault(p => p.nProfileTypeEnum == (int)ProfileType.Employee);
                    }

                    if (profile != null)
                    {
                        if (profile.cPassword != null && profile.cPassword != "")
                        {
                            try
                            {
                                // If decryption throws, for example on text that is not valid
                                // Base64, the stored value itself is returned as the password
                                // after the error is posted.
                                pw = DecryptString(profile.cPassword, profile?.cNotificationToken);
                            }
                            catch (Exception ex)
                            {
                                pw = profile.cPassword;
                                Tools.PostError(ex);
                            }
                        }
                        else
                            pw = profile.cPassword;
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }            

            return pw;
        }

        /// <summary>
        /// Chooses the decryption scheme by whether encryptionKey holds any text. A key present
        /// means the AES-GCM helper is used; the key is only tested here and not passed on.
        /// Otherwise the Base64-decoded bytes go to Tools.DecryptAes with a fixed passphrase and
        /// `_salt`. Exceptions are left to the caller.
        /// </summary>
        private string DecryptString(string encryptedValue, string encryptionKey)
        {
            string decryptString = "";
            if (! string.IsNullOrEmpty(encryptionKey))
            {
                decryptString = _aesGcmEncryption.Decrypt(encryptedValue);
            }
            else
            {
                decryptString = Tools.DecryptAes(Convert.FromBase64String(encryptedValue), "YOUR_ENCRYPTION_KEY", _salt);
            }

            return decryptString;
        }

        /// <summary>
        /// Loads the result of a login into the context. The mobile block runs for Users-type
        /// registrations that have an Auth result, and the clock block for Clock-type registrations
        /// that have a ClockAuth result. In both blocks, each piece is written to the local
        /// database only when the auth token is non-null.
        /// </summary>
        public async Task InitializeContext(string pDefaultLanguage = "")
        {
            #region MobileAuth

            try
            {
                if (_context.Registration.nAppType == (int)DeviceType.Users && _context.Auth != null)
                {
                    if (_context.Registration != null)
                    {
                        // Copies the server's registration identifiers over the local ones before
                        // anything else is saved, so the later writes use the current
                        // registration.
                        _context.Registration.iSeq = _context.Auth.MobileRegistration.iSeq;
                        _context.Registration.cCID = _context.Auth.MobileRegistration.cCID;
                        _context.Registration.lIsUser = _context.Auth.MobileRegistration.lIsUser;
                        _context.Registration.iDeviceSetupSeq = _context.Auth.MobileRegistration.iDeviceSetupSeq;
                        _context.Registration.iDeviceNTLSetupSeq = _context.Auth.MobileRegistration.iDeviceNTLSetupSeq;
                        // The user flag decides whether later lookups, such as GetStoredPassword,
                        // use the User or the Employee profile.
                        if (_context.Registration.lIsUser == true)
                        {
                            _context.CurrentProfileType = ProfileType.User;
                        }
                        else
                        {
                            _context.CurrentProfileType = ProfileType.Employee;
                        }
                    }

                    // The context always takes the auth result's value, even when it is null; the
                    // database write needs both a value and a token.
                    _context.Access = _context.Auth.MobileAccess;
                    if (_context.Access != null)
                    {
                        if (_context.Auth.uAuthToken != null)
                        {
                            await UpdateAccess(_context.Access);
                        }
                    }

                    _context.SystemSettings = _context.Auth.SystemSettings;
                    if (_context.SystemSettings != null)
                    {
                        if (_context.Auth.uAuthToken != null)
                        {
                            await UpdateSystemSetting(_context.SystemSettings);
                        }
                    }

                    _context.FunctionKeyList = _context.Auth.MobileFunctionKey;
                    if (_context.FunctionKeyList != null)
                    {
                        if (_context.Auth.uAuthToken != null)
                        {
                            await UpdateFunctionKey(_context.FunctionKeyList);
                        }
                    }

                    _context.EmployeeGroups = _context.Auth.EmployeeGroupList;
                    if (_context.EmployeeGroups != null)
                    {
                        if (_context.Auth.uAuthToken != null)
                        {
                            await UpdateEmployeeGroup(_context.EmployeeGroups);
                        }
                    }

                    // Runs after the settings and function keys have been placed in the context,
                    // and the timesheet fields are set only after that.
                    await InitSettingsContext(pDefaultLanguage);
                    _context.SetTimesheetFieldsInContext();
                }
            }
            catch (Exception ex)
            {
                // An exception in the mobile block is posted and swallowed, so the clock block
                // below still gets its chance to run.
                Tools.PostError(ex);
            }

            #endregion

            #region ClockAuth
            if (_context.Registration != null && _context.Registration.nAppType == (int)DeviceType.Clock && _context.ClockAuth != null)
            {
                if (_context.Registration != null)
                {
                    try
                    {
                        if (_context.ClockAuth.ClockRegistration != null)
                        {
                            _context.Registration.iSeq = _context.ClockAuth.ClockRegistration.iSeq;
                            _context.Registration.cCID = _context.ClockAuth.ClockRegistration.cCID;
                            // Clock registrations are always treated as non-user, so the profile
                            // type is set to Clock rather than User or Employee.
                            _context.Registration.lIsUser = false;
                            _context.Registration.iDeviceSetupSeq = _context.ClockAuth.ClockRegistration.iDeviceSetupSeq;
                            _context.Registration.iDeviceNTLSetupSeq = _context.ClockAuth.ClockRegistration.iDeviceNTLSetupSeq;
                        }

                        // A null notification token is stored as an empty string before the
                        // registration is saved.
                        if (_context.Registration.cNotificationToken == null)
                            _context.Registration.cNotificationToken = "";

                        _context.CurrentProfileType = ProfileType.Clock;

                        if (_context.ClockAuth.uAuthToken != null)
                        {
                            UpdateRegistration(_context.Registration);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.PostError(ex);
                    }
                }

                // Merges the authenticated clock profile into the existing context profile, then
                // fills a missing client ID from the registration and a missing device type with
                // "1".
                if (_context.ClockProfile != null && _context.ClockAuth.ClockProfile != null)
                {
                    _context.ClockProfile.ConvertFromBase(_context.ClockAuth.ClockProfile);
                    if (_context.ClockProfile.cClientID == null)
                    {
                        _context.ClockProfile.cClientID = _context.Registration.cClientID;
                    }
                    if (_context.ClockProfile.cDeviceType == null)
                    {
                        _context.ClockProfile.cDeviceType = "1";
                    }

                    DateTime dtExpire = _context.ClockProfile.tAuthenticationExprired;
                    // An expiry on or before 1/1/1900 is treated as unset and moved to one day
                    // from now.
                    if (_context.ClockProfile.tAuthenticationExprired <= Convert.ToDateTime("1/1/1900"))
                    {
                        _context.ClockProfile.tAuthenticationExprired = DateTime.Now.AddDays(1);
                    }

                    // Writes the merged clock profile back to the local store.
                    UpdateProfileInLocal();
                }

                // System settings and clock function keys replace the context values only when the
                // auth result supplies them, and they are saved only when a token is present.
                try
                {
                    if (_context.ClockAuth.SystemSettings != null)
                    {
                        _context.SystemSettings = _context.ClockAuth.SystemSettings;
                        if (_context.SystemSettings != null)
                        {
                            if (_context.ClockAuth.uAuthToken != null)
                            {
                                UpdateSystemSetting(_context.SystemSettings);
                            }
                        }
                    }

                    if (_context.ClockAuth.ClockFunctionKeyList != null)
                    {
                        _context.ClockFunctionKeyList = _context.ClockAuth.ClockFunctionKeyList;
                        if (_context.ClockFunctionKeyList != null)
                        {
                            if (_context.ClockAuth.uAuthToken != null)
                            {
                                UpdateFunctionKey_clock(_context.ClockFunctionKeyList);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tools.PostError(ex);
                }
            }
            #endregion
        }

        #region Clock Update

        /// <summary>
        /// Keeps exactly one registration row by dropping the table, recreating it and inserting
        /// the given object. Returns true only when the insert completes; any exception is posted
        /// and false is returned.
        /// </summary>
        public async Task<bool> UpdateRegistration(FenteRio.Data.Models.Base.RegistrationModel.Registration registraction)
        {
            bool isUpdateSuccess = false;

            try
            {
                await _db.DropTableAsync<Registration>();
                await _db.CreateTableAsync<Registration>(CreateFlags.None);

                await _db.InsertAsync(registraction);
                isUpdateSuccess = true;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return isUpdateSuccess;

        }

        /// <summary>
        /// Recreates the Access table only when the result carries a User or an Employee, then
        /// inserts whichever are present. When both are null, the existing rows stay as they are.
        /// </summary>
        public async Task UpdateAccess(FenteRio.Data.Models.Base.AccessModel.MobileAccess mobileAccess)
        {
            try
            {
                if (mobileAccess.User != null || mobileAccess.Employee != null)
                {
                    await _db.DropTableAsync<Access>();
                    await _db.CreateTableAsync<Access>(CreateFlags.None);
                }

                if (mobileAccess.User != null)
                {
                    await _db.InsertAsync(mobileAccess.User);
                }

                if (mobileAccess.Employee != null)
                {
                    await _db.InsertAsync(mobileAccess.Employee);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        #endregion

    }
}
