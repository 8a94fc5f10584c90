/*
 * Keeps the app's local SQLite store in step with downloaded and edited data, and loads stored
 * rows back into the shared _context. Most writes replace a whole table: it is dropped, recreated
 * and refilled, so each table holds only the latest snapshot and the single-row tables hold one
 * row. Reads either fill _context (registration, settings, session) or return the rows wrapped in
 * a DataResponse. Credentials are encrypted just before insert and the plain values are put back
 * on the in-memory objects afterwards, so _context keeps plaintext while the table keeps
 * ciphertext. Most methods post errors through Tools.PostError and return normally instead of
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using SQLite;
using FenteRio.Data.Models;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.SettingModel;
using FenteRio.Data.Models.LogModel;
using System.Data.Common;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.SessionModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.SystemSettingModel;
using Plugin.Geolocator;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimesheetModel;
using BaseModels = FenteRio.Data.Models.Base;
using TimesheetField = FenteRio.Data.Models.TimesheetModel.TimesheetField;
using TimesheetFieldEnum = FenteRio.Data.Enumerations.TimesheetField;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;
using SessionModel = FenteRio.Data.Models.SessionModel;
using SettingModel = FenteRio.Data.Models.SettingModel;
using RegistrationModel = FenteRio.Data.Models.RegistrationModel;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// User and Employee keys share the FunctionKey table, and Sub keys go into their own
        /// SubFunctionKey table. Each list is checked on its own, so a null list leaves whatever
        /// its table already holds.
        /// </summary>
        public async Task UpdateFunctionKey(BaseModels.FunctionKeyModel.MobileFunctionKey FunctionKeyList)
        {
            try
            {
                // The table is cleared only when at least one of the two lists is present. With
                // both null, the old FunctionKey rows stay, so a partial payload never wipes the
                // keys.
                if ((FunctionKeyList.User != null) || (FunctionKeyList.Employee != null))
                {
                    // The drop runs before either insert so the User and Employee rows can both be
                    // added to the fresh table. If the User insert ran first and Employee then
                    // triggered a drop, the User rows would be lost.
                    await _db.DropTableAsync<FunctionKey>();
                    await _db.CreateTableAsync<FunctionKey>();
                }

                // The true argument makes sqlite-net run the whole batch in one transaction, so a
                // failing row rolls back that list rather than leaving half of it.
                if (FunctionKeyList.User != null)
                    await _db.InsertAllAsync(FunctionKeyList.User, true);

                if (FunctionKeyList.Employee != null)
                    await _db.InsertAllAsync(FunctionKeyList.Employee, true);

                // Sub keys are replaced independently of the main keys. A payload with only Sub
                // set refreshes SubFunctionKey and leaves FunctionKey unchanged.
                if (FunctionKeyList.Sub != null)
                {
                    await _db.DropTableAsync<SubFunctionKey>(); // delete sub
                    await _db.CreateTableAsync<SubFunctionKey>(); // create sub key
                    await _db.InsertAllAsync(FunctionKeyList.Sub, true); // insert sub keys
                }
            }
            catch (Exception ex)
            {
                // Any failure after a drop leaves that table empty or absent. The exception is
                // only posted, and the method still completes normally.
                Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// Unlike UpdateFunctionKey, the FunctionKey table is replaced unconditionally, so the list
        /// passed in becomes the entire key set. An empty list leaves the table empty.
        /// </summary>
        public async Task UpdateFunctionKey_clock(ObservableCollection<BaseModels.FunctionKeyModel.FunctionKey> FunctionKeyList)
        {
            try
            {
                await _db.DropTableAsync<FunctionKey>();
                await _db.CreateTableAsync<FunctionKey>();
                await _db.InsertAllAsync(FunctionKeyList, true);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// Replaces the EmployeeGroup table with the given collection in one transactional batch.
        /// </summary>
        public async Task UpdateEmployeeGroup(ObservableCollection<BaseModels.GroupModel.EmployeeGroup> employeeGroups)
        {
            try
            {
                await _db.DropTableAsync<EmployeeGroup>();
                await _db.CreateTableAsync<EmployeeGroup>();
                await _db.InsertAllAsync(employeeGroups, true);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// SystemSetting is kept as a single-row table: the drop and recreate remove any previous
        /// row before the one new row is inserted.
        /// </summary>
        public async Task UpdateSystemSetting(BaseModels.SystemSettingModel.SystemSetting SystemSettings)
        {
            try
            {
                await _db.DropTableAsync<SystemSetting>();
                await _db.CreateTableAsync<SystemSetting>();
                await _db.InsertAsync(SystemSettings);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// Replaces the Group table with the given collection. An empty collection leaves an empty
        /// table.
        /// </summary>
        public async Task UpdateGroup(ObservableCollection<BaseModels.GroupModel.Group> groups)
        {
            try
            {
                // drop existing group table and recreate
                await _db.DropTableAsync<Group>();
                await _db.CreateTableAsync<Group>();
                await _db.InsertAllAsync(groups, true);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// Performs the same drop, recreate and single insert on SystemSetting as
        /// UpdateSystemSetting, so either call leaves exactly the row passed in.
        /// </summary>
        public async Task RefreshSystemSettings(BaseModels.SystemSettingModel.SystemSetting SystemSetting)
        {
            // drop existing settings table and recreate
            try
            {
                await _db.DropTableAsync<SystemSetting>();
                await _db.CreateTableAsync<SystemSetting>();
                await _db.InsertAsync(SystemSetting);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// Loads the stored registration only when the context has none yet. A registration that is
        /// already populated is never overwritten from the database.
        /// </summary>
        public async Task InitRegistrationContext()
        {
            try
            {
                var haveValue = true;
                // The registration counts as missing when it is null or its cClientID is null or
                // empty. Any non-empty client id, even whitespace, keeps the current context
                // value.
                if (_context.Registration == null)  // check if registration value has been set
                    haveValue = false;
                else if (_context.Registration.cClientID == null)
                    haveValue = false;
                else if (_context.Registration.cClientID == "")
                    haveValue = false;

                if (!haveValue)
                {
                    // Only the first stored row is used. When the table has no rows, both the
                    // context and the local member stay as they were.
                    List<BaseModels.RegistrationModel.Registration> entList = await _db.Table<BaseModels.RegistrationModel.Registration>().ToListAsync();
                    if (entList != null && entList.Count > 0)
                    {
                        // The same row object is assigned to the shared context and to this
                        // class's own Registration member, so a change made through one is visible
                        // through the other.
                        _context.Registration = entList[0];
                        Registration = entList[0];
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

        }

        /// <summary>
        /// Loads the stored settings row into _context.Settings and normalises a few values in
        /// memory. When no row exists, it creates one with defaults and persists it.
        /// pDefaultLanguage only matters for that first creation.
        /// </summary>
        public async Task InitSettingsContext(string pDefaultLanguage = "")
        {
            try
            {

                // Settings is treated as a single-row table, as kept by SaveMobileSettings. Only
                // the first row is read.
                List<Setting> entList = await _db.Table<Setting>().ToListAsync();

                if (entList != null && entList.Count > 0)
                {
                    // nExportScheduleReminder acts as a countdown kept only in memory here;
                    // nothing in this method writes it back. For example, a stored 3 becomes 2, a
                    // stored 1 becomes 0, and a stored 0 or a negative value is reset to 8.
                    if (entList[0].nExportScheduleReminder <= 0)
                    {
                        entList[0].nExportScheduleReminder = 8;
                    }
                    else
                        entList[0].nExportScheduleReminder = entList[0].nExportScheduleReminder - 1;

                    // A zero nAutoLogOutTime is raised to 1. Negative values pass through
                    // unchanged.
                    if (entList[0].nAutoLogOutTime == 0)
                    {
                        entList[0].nAutoLogOutTime = 1;
                    }
                    _context.Settings = entList[0];
                    if (_context.Settings != null)
                    {
                        int tmpVal = 0;
                        // nHomePageEnum goes through Convert.ToString and int.TryParse, so the
                        // check works whatever numeric type the field has. A value of 1 is
                        // remapped to 7, the same home page the defaults use; any other value is
                        // kept.
                        if (int.TryParse(Convert.ToString(_context.Settings.nHomePageEnum), out tmpVal) && tmpVal == 1)
                        {
                            _context.Settings.nHomePageEnum = 7;
                        }
                    }
                }
                else
                {
                    // Defaults for a first run. An empty pDefaultLanguage gives "en". A null
                    // argument is not equal to "" and is stored as null.
                    var entity = new Setting
                    {
                        nHomePageEnum = 7,
                        nPayPeriodEnum = -1,
                        nEmployeeDisplayEnum = 0,
                        nGroupDisplayEnum = 0,
                        cPayCycleDescription = "",
                        cLanguage = pDefaultLanguage == "" ? "en" : pDefaultLanguage,
                        lUseGPS = true,
                        lEnableNotification = true,
                        nLoginMethod = 1,
                        lUseTouchID = false,
                        nExportScheduleReminder = 8,
                        nAutoLogOutTime = 1,
                        lEnableOCR = false
                    };

                    // The context is set before the save, so it holds the defaults even if
                    // SaveMobileSettings fails and only posts the error.
                    _context.Settings = entity;
                    // Persisting the defaults means the next call takes the existing-row path and
                    // starts the reminder countdown from 8.
                    await SaveMobileSettings(entity);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }

        }

        /// <summary>
        /// Keeps Setting as a single-row table by dropping and recreating it before the insert. A
        /// failure after the drop leaves no settings row, and the next InitSettingsContext then
        /// writes defaults again.
        /// </summary>
        public async Task SaveMobileSettings(Setting pSettings)
        {
            // drop existing settings table and recreate
            try
            {
                await _db.DropTableAsync<Setting>();
                await _db.CreateTableAsync<Setting>();
                await _db.InsertAsync(pSettings);
            }
            catch(Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }

        public async Task SaveMobileSystemSettings(BaseModels.SystemSettingModel.SystemSetting pSettings)
        {
            // drop existing settings table and recreate
            try
            {
                await _db.DropTableAsync<BaseModels.SystemSettingModel.SystemSetting>();
                await _db.CreateTableAsync<BaseModels.SystemSettingModel.SystemSetting>();
                await _db.InsertAsync(pSettings);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// Replaces the stored session with pSession. Unlike the other savers, it rethrows after
        /// posting the error.
        /// </summary>
        public async Task SaveMobileSession(Session pSession)
        {
            // drop existing session table and recreate
            try
            {
                await _db.DropTableAsync<Session>();
                await _db.CreateTableAsync<Session>();
                await _db.InsertAsync(pSession);

            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
                // Rethrowing skips the context assignment below, so _context.Session changes only
                // when the database write succeeded.
                throw ex;
            }

            // Runs only after a successful drop, create and insert, which keeps the in-memory
            // session matching the stored one.
            _context.Session = pSession;
        }

        /// <summary>
        /// Returns every Access row plus the cTimesheetFields values of the rows for the current
        /// profile type. An empty table gives a null Value with a null Exception. A read failure
        /// gives a null Value with an ExceptionResponse.
        /// </summary>
        public async Task<DataResponse<MobileAccess>> GetMobileAccess<T>()
        {
            List<Access> AccessList;

            try
            {
                var s = new MobileAccess();
                AccessList = await _db.Table<Access>().ToListAsync();

                if (AccessList != null && AccessList.Count > 0)
                {
                    s.mobileAccess = AccessList;

                    // Any profile type other than User is handled as Employee.
                    if (_context.CurrentProfileType == ProfileType.User)
                    {
                        // Timesheets is a deferred LINQ query over AccessList. It is evaluated
                        // each time a caller enumerates it, not here.
                        s.Timesheets = AccessList.Where(u => u.nProfileTypeEnum == (int)ProfileType.User).Select(u => u.cTimesheetFields);
                    }
                    else
                    {
                        s.Timesheets = AccessList.Where(e => e.nProfileTypeEnum == (int)ProfileType.Employee).Select(e => e.cTimesheetFields);
                    }

                    return new DataResponse<MobileAccess>
                    {
                        Exception = null,
                        Value = s
                    };
                }
                else
                {
                    // Callers can tell an empty Access table from a failure only by checking
                    // Exception, since Value is null in both cases.
                    return new DataResponse<MobileAccess>
                    {
                        Exception = null,
                        Value = null
                    };
                }
            }
            catch (Exception ex)
            {
                // The error is posted and turned into a DataResponse carrying app-message text, so
                // no exception reaches the caller.
                Tools.PostError(ex, "");
                return new DataResponse<MobileAccess>
                {
                    Exception = new ExceptionResponse()
                    {
                        ErrorTitle = flags.AppMessage.WarningTitle,
                        Message = flags.AppMessage.DataErrorMsg
                    },
                    Value = null
                };
            }
        }

        /// <summary>
        /// Rebuilds the TimesheetField table from the cTimesheetFields list of the first Access row
        /// for the current profile type. This method has no try/catch, so any database or parse
        /// failure propagates to the caller.
        /// </summary>
        public async Task PopulateTimesheetFieldTable()
        {
            // The table is emptied before Access is read. With no Access rows or no matching row,
            // the result is an empty TimesheetField table rather than stale fields.
            await _db.DropTableAsync<TimesheetField>();
            await _db.CreateTableAsync<TimesheetField>();
            TimesheetField insertObj = new TimesheetField();
            var access = await _db.Table<Access>().ToListAsync();
            List<string> timesheetFields = new List<string>();

            // When access is null or empty, timesheetFields stays as the empty list created above
            // and the loop inserts nothing.
            if (access != null && access.Count > 0)
            {
                if (_context.CurrentProfileType == ProfileType.User)
                {
                    // The list stays empty when no row matches the profile type or its field list is null.
                    timesheetFields = access
                        .Where(u => u.nProfileTypeEnum == (int)ProfileType.User)
                        .Select(u => u.cTimesheetFields).FirstOrDefault()
                        ?.Split(',')
                        .ToList() ?? new List<string>();
                }
                else
                {
                    timesheetFields = access
                        .Where(e => e.nProfileTypeEnum == (int)ProfileType.Employee)
                        .Select(e => e.cTimesheetFields).FirstOrDefault()
                        ?.Split(',')
                        .ToList() ?? new List<string>();
                }
            }

            // One TimesheetField row is inserted per comma-separated entry, in list order. For
            // example, "Date,Client" gives two rows: DATE with DataType 1 and required, then
            // CLIENT with DataType 4 and not required.
            foreach (string field in timesheetFields)
            {
                // Entries are upper-cased before parsing, so "client" and "Client" both map to
                // CLIENT. Surrounding spaces are not trimmed here.
                TimesheetFieldEnum enumField = EnumParser.ParseEnum<TimesheetFieldEnum>(field.ToUpper());
                insertObj.FieldEnum = enumField;

                // Only LOCATION and DATE are marked required. Every other listed field is
                // optional, with a DataType chosen per field.
                switch (enumField)
                {
                    case TimesheetFieldEnum.LOCATION:
                        insertObj.DataType = 4;
                        insertObj.IsRequired = true;
                        break;
                    case TimesheetFieldEnum.DATE:
                        insertObj.DataType = 1;
                        insertObj.IsRequired = true;
                        break;
                    case TimesheetFieldEnum.CLIENT:
                        insertObj.DataType = 4;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PROJECT:
                        insertObj.DataType = 4;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.CONTRACT:
                        insertObj.DataType = 2;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.WORKORDER:
                        insertObj.DataType = 2;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.COMPONENT:
                        insertObj.DataType = 2;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.COSTCODE:
                        insertObj.DataType = 2;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.TASKCODE:
                        insertObj.DataType = 2;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.SHIFT:
                        insertObj.DataType = 2;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.SHIFTTYPE:
                        insertObj.DataType = 2;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.ITEM:
                        insertObj.DataType = 3;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PHASE:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.EXPENSETYPE:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.EMPLOYEE:
                        insertObj.DataType = 2;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.TAG:
                        insertObj.DataType = 1;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.JOBFUNCTION:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.CATEGORY:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.CLIENTGROUP:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PROJECTGROUP:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.EMPLOYEEGROUP:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.EMPLOYEEGROUP2:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.EMPLOYEEGROUP3:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.EMPLOYEEGROUP4:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.EMPLOYEEGROUP5:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.EXPENSECODE:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PRODUCTIONCODE:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PRODUCTIONCODE2:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PRODUCTIONCODE3:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PRODUCTIONCODE4:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PRODUCTIONCODE5:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PRODUCTIONCODE6:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PRODUCTIONCODE7:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PRODUCTIONCODE8:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PRODUCTIONCODE9:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.PRODUCTIONCODE10:
                        insertObj.DataType = 0;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.CLOCKIN:
                        insertObj.DataType = 1;
                        insertObj.IsRequired = false;
                        break;
                    case TimesheetFieldEnum.CLOCKOUT:
                        insertObj.DataType = 1;
                        insertObj.IsRequired = false;
                        break;
                    default:
                        break;
                }
                // The insert runs for every entry, including those that reach the default case.
                await _db.InsertAsync(insertObj);
            }
        }

        /// <summary>
        /// Returns the stored timesheet fields as an ObservableCollection. It never returns null: a
        /// read failure is posted and an empty collection comes back.
        /// </summary>
        public async Task<ObservableCollection<TimesheetField>> GetTimesheetFieldsFromLocal()
        {
            var result = new ObservableCollection<TimesheetField>();
            try
            {
                // A failure here happens before anything is added, so the caller gets either every
                // row or none.
                var list = await _db.Table<TimesheetField>().ToListAsync();
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        result.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
            // The collection is a new instance on each call, so changes to it are not written back
            // to the table.
            return result;
        }

        /// <summary>
        /// Reads the Session, Setting, Profile and Registration tables in that order and returns
        /// them together. Profile rows are not passed through DecryptProfile, so their login and
        /// password fields come back as stored.
        /// </summary>
        public async Task<DataResponse<MobileProfile>> GetMobileProfile<T>()
        {
            List<SessionModel.Session> SessionSettings;
            List<SettingModel.Setting> EntSettings;
            List<Profile> ProfileListing;
            List<RegistrationModel.Registration> EntRegistration;

            try
            {
                // Each table is read in full. An empty table gives an empty list, not null, in the
                // returned MobileProfile.
                SessionSettings = await _db.Table<SessionModel.Session>().ToListAsync();
                EntSettings = await _db.Table<SettingModel.Setting>().ToListAsync();
                ProfileListing = await _db.Table<Profile>().ToListAsync();

                EntRegistration = await _db.Table<RegistrationModel.Registration>().ToListAsync();

                return new DataResponse<MobileProfile>
                {
                    Exception = null,
                    Value = new MobileProfile
                    {
                        Session = SessionSettings,
                        Setting = EntSettings,
                        Profile = ProfileListing,
                        Registration = EntRegistration
                    }
                };

            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
                return new DataResponse<MobileProfile>
                {
                    Exception = new ExceptionResponse()
                    {
                        ErrorTitle = flags.AppMessage.WarningTitle,
                        Message = flags.AppMessage.RetrieveDataErrMsg
                    },
                    Value = null
                };

            }
        }

        /// <summary>
        /// Returns the first stored ClockProfile, or null when the table is empty or the read
        /// fails. Its password fields come back in the Base64 form written by
        /// EncryptAndSaveProfileSensitiveData.
        /// </summary>
        public async Task<ClockProfile> GetClockProfile()
        {
            try
            {
                var list = await _db.Table<ClockProfile>().ToListAsync();
                if (list != null && list.Count() > 0)
                {
                    // ClockProfile is written as a single row by the drop-and-insert methods
                    // below, so the first row is the current one.
                    return list.FirstOrDefault();
                }
                return null;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
            return null;
        }

        /// <summary>
        /// With decryptPasswords false, the Profile rows are returned as stored. With true, login,
        /// password and local pin are decrypted using the current _aesGcmEncryption, which must
        /// have been built from the same token used when the rows were written in
        /// UpdateProfileInLocal.
        /// </summary>
        public async Task<DataResponse<MobileProfile>> GetMobileProfileFromLocal(bool decryptPasswords)
        {
            List<Profile> ProfileListing;
            try
            {
                ProfileListing = await _db.Table<Profile>().ToListAsync();
                // This path returns even when the table is empty, giving an empty Profile list.
                if (!decryptPasswords)
                {
                    return new DataResponse<MobileProfile>
                    {
                        Exception = null,
                        Value = new MobileProfile
                        {
                            Profile = ProfileListing,
                        }
                    };
                }

                // Each stored row is decrypted in place, so the listing returned carries the
                // plain credentials.
                if (ProfileListing != null && ProfileListing.Count > 0)
                {
                    // DecryptProfile changes each item itself, so the value returned into profile
                    // is not needed for the result. The returned listing already holds the
                    // decrypted rows.
                    BaseModels.ProfileModel.Profile profile = new Profile();

                    foreach (var item in ProfileListing)
                    {
                        profile = DecryptProfile(item);
                    }

                    return new DataResponse<MobileProfile>
                    {
                        Exception = null,
                        Value = new MobileProfile
                        {
                            Profile = ProfileListing,
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
                return new DataResponse<MobileProfile>
                {
                    Exception = new ExceptionResponse()
                    {
                        ErrorTitle = flags.AppMessage.WarningTitle,
                        Message = flags.AppMessage.RetrieveDataErrMsg
                    },
                    Value = null
                };
            }

            // Reached only when decryption was requested and the Profile table is empty. The
            // caller then gets null instead of a DataResponse.
            return null;
        }

        /// <summary>
        /// Decrypts the three credential fields of the given profile in place and returns the same
        /// reference. A null profile is returned as null.
        /// </summary>
        private BaseModels.ProfileModel.Profile DecryptProfile(BaseModels.ProfileModel.Profile profile)
        {
            if (profile != null)
            {
                // Empty fields are skipped, matching UpdateProfileInLocal, which encrypts only
                // non-empty values. An empty string therefore round-trips unchanged.
                if (!string.IsNullOrEmpty(profile.cLogin))
                {
                    profile.cLogin = _aesGcmEncryption.Decrypt(profile.cLogin);
                }

                if (!string.IsNullOrEmpty(profile.cPassword))
                {
                    profile.cPassword = _aesGcmEncryption.Decrypt(profile.cPassword);
                }

                if(!string.IsNullOrEmpty(profile.cLocalPassPin))
                {
                    profile.cLocalPassPin = _aesGcmEncryption.Decrypt(profile.cLocalPassPin);
                }
            }
            return profile;
        }

        /// <summary>
        /// Writes the current profile credentials encrypted, choosing the storage by
        /// _context.Registration.nAppType: 0 stores User and Employee profiles with AES-GCM, 1
        /// stores the ClockProfile through the keystore event, and other values write nothing.
        /// _context.Registration must be non-null, and for type 0 _context.Profile as well.
        /// </summary>
        public async Task UpdateProfileInLocal()
        {
            // This branch has no try/catch, so an encryption or database error here reaches the
            // caller, while errors in the type 1 branch are only posted.
            if (_context.Registration.nAppType == 0)
            {
                // The key is rebuilt from the notification token on every call, or from a new GUID
                // when no token is set. This replaces _aesGcmEncryption, which
                // GetMobileProfileFromLocal later uses to decrypt.
                var encryptionToken = string.IsNullOrEmpty(_context.NotificationToken) ? Guid.NewGuid().ToString() : _context.NotificationToken;
                _aesGcmEncryption = new AesGcmEncryption(encryptionToken);

                // As with function keys, the Profile table is cleared only when at least one
                // profile is present, and User and Employee rows then share it.
                if (_context.Profile.User != null || _context.Profile.Employee != null)
                {
                    await _db.DropTableAsync<Profile>();
                    await _db.CreateTableAsync<Profile>();
                }

                // For each profile the steps are: keep the plain values, encrypt the non-empty
                // ones on the object, insert it, then restore the plain values. The in-memory
                // context therefore stays plaintext while the row holds ciphertext.
                if (_context.Profile.User != null)
                {
                    var login = _context.Profile.User.cLogin;
                    if (!string.IsNullOrEmpty(login))
                    {
                        _context.Profile.User.cLogin = _aesGcmEncryption.Encrypt(login);
                    }

                    var passPin = _context.Profile.User.cLocalPassPin;
                    if (!string.IsNullOrEmpty(passPin))
                    {
                        _context.Profile.User.cLocalPassPin = _aesGcmEncryption.Encrypt(passPin);
                    }

                    var password = _context.Profile.User.cPassword;
                    if (!string.IsNullOrEmpty(password))
                    {
                        _context.Profile.User.cPassword = _aesGcmEncryption.Encrypt(password);
                    }

                    if (!string.IsNullOrEmpty(encryptionToken))
                    {
                        _context.Profile.User.cNotificationToken = encryptionToken;
                    }

                    // The token used as the key is stored on the row in cNotificationToken. It
                    // stays set on the in-memory profile after the plain credentials are restored.
                    await _db.InsertAsync(_context.Profile.User);

                    // Restoring runs only after a successful insert. If the insert throws, the
                    // context profile keeps the encrypted values.
                    _context.Profile.User.cLogin = login;
                    _context.Profile.User.cLocalPassPin = passPin;
                    _context.Profile.User.cPassword = password;
                }

                // Same steps as the User block, inserted into the same freshly recreated Profile
                // table.
                if (_context.Profile.Employee != null)
                {
                    var login = _context.Profile.Employee.cLogin;
                    if (!string.IsNullOrEmpty(login))
                    {
                        _context.Profile.Employee.cLogin = _aesGcmEncryption.Encrypt(login);
                    }

                    var passPin = _context.Profile.Employee.cLocalPassPin;
                    if (!string.IsNullOrEmpty(passPin))
                    {
                        _context.Profile.Employee.cLocalPassPin = _aesGcmEncryption.Encrypt(passPin);
                    }

                    var password = _context.Profile.Employee.cPassword;
                    if (!string.IsNullOrEmpty(password))
                    {
                        _context.Profile.Employee.cPassword = _aesGcmEncryption.Encrypt(password);
                    }

                    if (!string.IsNullOrEmpty(encryptionToken))
                    {
                        _context.Profile.Employee.cNotificationToken = encryptionToken;
                    }

                    await _db.InsertAsync(_context.Profile.Employee);

                    _context.Profile.Employee.cLogin = login;
                    _context.Profile.Employee.cLocalPassPin = passPin;
                    _context.Profile.Employee.cPassword = password;
                }
            }
            else if (_context.Registration.nAppType == 1)
            {
                try
                {
                    // A null ClockProfile writes nothing and leaves any stored ClockProfile row in
                    // place.
                    if (_context.ClockProfile != null)
                    {
                        await EncryptAndSaveProfileSensitiveData(_context.ClockProfile);
                    }
                }
                catch (Exception ex)
                {
                    Tools.PostError(ex, "");
                }
            }
        }

        /// <summary>
        /// Encrypts both non-empty clock passwords through the _context.OnKeystoreEncryptionEvent
        /// callback and stores them as Base64. The ClockProfile table is then replaced with this
        /// one row, and the plain values are put back on the object. Null or empty passwords are
        /// stored as they are.
        /// </summary>
        public async Task EncryptAndSaveProfileSensitiveData(ClockProfile clockProfile) 
        {
            string password = clockProfile.cPassword;
            if (password != null && password != "")
            {
                // The callback returns bytes, and Convert.ToBase64String turns them into text for
                // the string column. GetClockProfile hands back this Base64 form, and
                // OnKeystoreDecryptionEvent needs Convert.FromBase64String first.
                clockProfile.cPassword = Convert.ToBase64String(_context.OnKeystoreEncryptionEvent(password, new EventArgs()));
                Tools.SaveText("Encrypted authentication password: ######### saved into table clockProfile under the function EncryptAndSaveSensitiveData");
            }

            string adminpassword = clockProfile.cAdminPassword;
            if (adminpassword != null && adminpassword != "")
            {
                clockProfile.cAdminPassword = Convert.ToBase64String(_context.OnKeystoreEncryptionEvent(adminpassword, new EventArgs()));
                Tools.SaveText("Encrypted admin password: ######### saved into table clockProfile  under the function EncryptAndSaveSensitiveData");
            }

            // The drop and recreate run after encryption, so an encryption failure leaves the
            // existing ClockProfile row untouched.
            await _db.DropTableAsync<ClockProfile>();
            await _db.CreateTableAsync<ClockProfile>();

            await _db.InsertAsync(clockProfile);

            // Restores the caller's plaintext, so the object passed in, usually
            // _context.ClockProfile, still holds readable passwords after the save.
            clockProfile.cPassword = password;
            clockProfile.cAdminPassword = adminpassword;
        }

        /// <summary>
        /// Brings a stored ClockProfile into the current keystore format after an upgrade, then
        /// saves it as the single row. The helpers receive password and adminpassword by reference
        /// and leave them holding plaintext. That plaintext is put back on the object after the
        /// insert.
        /// </summary>
        public async Task EncryptAndSaveProfileSensitiveDataForUpgrade(ClockProfile clockProfile, string previousVersionNo)
        {
            string password = clockProfile.cPassword;
            if (password != null && password != "")
            {
                // After this call, clockProfile.cPassword holds the value to store and password
                // holds the plaintext.
                RetrievePasswordFromTable(previousVersionNo, ref password, ref clockProfile);
            }

            string adminpassword = clockProfile.cAdminPassword;
            if (adminpassword != null && adminpassword != "")
            {
                RetrieveAdminPasswordFromTable(previousVersionNo, ref adminpassword, ref clockProfile);
            }

            // The table is replaced only after both passwords have been processed. An exception
            // from a helper leaves the old row in place.
            await _db.DropTableAsync<ClockProfile>();
            await _db.CreateTableAsync<ClockProfile>();

            await _db.InsertAsync(clockProfile);

            // Puts the decrypted plaintext on the in-memory profile, while the inserted row keeps
            // the keystore-encrypted Base64.
            clockProfile.cPassword = password;
            clockProfile.cAdminPassword = adminpassword;
        }

        /// <summary>
        /// Turns a stored clock password into plaintext in password. When the stored value predates
        /// the version 22.10 check, it also writes a keystore-encrypted Base64 value into
        /// clockProfile.cPassword. The two branches test the same condition negated, so exactly one
        /// of them runs.
        /// </summary>
        private void RetrievePasswordFromTable(string previousVersionNo, ref string password, ref ClockProfile clockProfile)
        {
            // Before 22.10, the value is in one of two legacy formats. The helper tries them in
            // turn and then re-encrypts the result with the keystore.
            if (!Tools.IsVersionEqualOrNewer(previousVersionNo, 22, 10))
            {
                var passwordIsDecrypted = false;
                try
                {
                    // First attempt: Base64-decode, then AES with a fixed passphrase and _salt. A
                    // failure in either the Base64 decode or the decryption is posted and logged,
                    // and control moves on to the AES-256-GCM attempt.
                    password = Tools.DecryptAes(Convert.FromBase64String(password), "<LEGACY_AES_PASSPHRASE>", _salt);
                    passwordIsDecrypted = true;
                }
                catch (Exception ex)
                {
                    Tools.PostError(ex, "");
                    Tools.SaveText("Old decryption fail. Change decryption type for clockProfile password authentication.");
                }

                // Second attempt, used only when the first threw. It works on the original Base64
                // string, because password is reassigned only when the first attempt succeeds.
                if (!passwordIsDecrypted)
                {
                    password = Tools.DecryptAes256Gcm(password);
                }

                // An empty result leaves clockProfile.cPassword holding the old stored value.
                if (!string.IsNullOrEmpty(password))
                {
                    clockProfile.cPassword = Convert.ToBase64String(_context.OnKeystoreEncryptionEvent(password, new EventArgs()));
                }
                Tools.SaveText("Encrypted authentication password: ######### saved into table clockProfile under the function EncryptAndSaveSensitiveData");
            }
            else if (Tools.IsVersionEqualOrNewer(previousVersionNo, 22, 10))
            {
                // From 22.10 on, the stored value is already keystore-encrypted Base64. It is
                // decrypted only into password, and clockProfile.cPassword keeps the stored Base64
                // unchanged, so the caller reinserts the same ciphertext.
                password = _context.OnKeystoreDecryptionEvent(Convert.FromBase64String(password), new EventArgs());
            }
        }
    }
}
