/*
 * Reads local database tables for the partial LocalAccess class and wraps each outcome in a
 * response object whose error code and source interface tell the caller what failed. GetMessages
 * returns every stored message. GetMobileAuthentication loads the profile, registration, access,
 * function key, sub function key, employee group and system setting tables in a fixed order and
 * stops at the first one that fails its check. Both methods catch exceptions, mark the response
 * Failed with the DatabaseQuery source and pass the exception to Tools.PostError.
 */
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.Base.AccessModel;
using FenteRio.Data.Models.Base.AuthenticationModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.SystemSettingModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using static FenteRio.Data.Enumerations.Interfaces;
using MobileAccess = FenteRio.Data.Models.AccessModel.MobileAccess;
using MobileAuthentication = FenteRio.Data.Models.AuthenticationModel.MobileAuthentication;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;
using Access = FenteRio.Data.Models.AccessModel.Access;
using ProfileRoles = FenteRio.Data.Enumerations.ProfileType;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// Loads every Message row with no filter. An empty table still counts as success and gives
        /// an empty collection with NoError.
        /// </summary>
        public async Task<DataResponseList<Message>> GetMessages()
        {
            // Starts from the default response so every exit path returns an object that the later
            // Tools.Set calls update by reference.
            DataResponseList<Message> result = Tools.GetDefaultResponseList<Message>();

            try
            {
                List<Message> messageTables = await _db.Table<Message>().ToListAsync();
                if (messageTables != null)
                {
                    // Copies the list into an ObservableCollection, the type DataList holds.
                    result.DataList = new ObservableCollection<Message>(messageTables);
                    Tools.SetDataResponseList(ref result, ErrorCodes.NoError, Interfaces.LocalDb);
                }
                else
                    Tools.SetDataResponseList(ref result, ErrorCodes.Failed, Interfaces.DatabaseQuery);
            }
            catch (Exception ex)
            {
                // A thrown exception ends with the same Failed code and source as a null query
                // result, so callers cannot tell them apart by code alone. The exception itself
                // goes to PostError.
                Tools.SetDataResponseList(ref result, ErrorCodes.Failed, Interfaces.DatabaseQuery);
                Tools.PostError(ex, "");
            }

            return result;
        }

        public async Task<DataResponse<MobileAuthentication>> GetMobileAuthentication(bool? pIsUser = null, string pPin = null, string pPassword = null)
        {
            DataResponse<MobileAuthentication> result = Tools.GetDefaultResponse<MobileAuthentication>();

            try
            {
                // Profile and Access must each have at least one row. The registration, function
                // key, sub function key and employee group tables may be empty but not null.
                List<Profile> profileTables = await _db.Table<Profile>().ToListAsync();
                if (profileTables == null ||
                    profileTables.Count < 1)
                {
                    // The source interface set here tells which check stopped the method. For
                    // example, an empty profile table gives Failed with Interfaces.Profile, and no
                    // later table is read.
                    Tools.SetDataResponse(ref result, ErrorCodes.Failed, Interfaces.Profile);

                    return result;
                }

                List<Registration> registrationTables = await _db.Table<Registration>().ToListAsync();
                if (registrationTables == null)
                {
                    Tools.SetDataResponse(ref result, ErrorCodes.Failed, Interfaces.Registration);

                    return result;
                }

                List<Access> accessTables = await _db.Table<Access>().ToListAsync();
                if (accessTables == null ||
                    accessTables.Count < 1)
                {
                    Tools.SetDataResponse(ref result, ErrorCodes.Failed, Interfaces.DatabaseAccess);

                    return result;
                }

                List<FunctionKey> functionKeyTables = await _db.Table<FunctionKey>().ToListAsync();
                if (functionKeyTables == null)
                {
                    // Failures in the function key, sub function key and employee group checks all
                    // report DatabaseQuery, the same source a thrown exception reports.
                    Tools.SetDataResponse(ref result, ErrorCodes.Failed, Interfaces.DatabaseQuery);

                    return result;
                }

                List<SubFunctionKey> subFunctionKeyTables = await _db.Table<SubFunctionKey>().ToListAsync();
                if (subFunctionKeyTables == null)
                {
                    Tools.SetDataResponse(ref result, ErrorCodes.Failed, Interfaces.DatabaseQuery);

                    return result;
                }

                List<EmployeeGroup> employeeGroupTables = await _db.Table<EmployeeGroup>().ToListAsync();
                if (employeeGroupTables == null)
                {
                    Tools.SetDataResponse(ref result, ErrorCodes.Failed, Interfaces.DatabaseQuery);

                    return result;
                }

                // Only the first system setting row is read. An empty table gives null, which
                // makes the response Failed with the SystemSetting source.
                SystemSetting systemSettingTable = await _db.Table<SystemSetting>().FirstOrDefaultAsync();
                if (systemSettingTable == null)
                {
                    Tools.SetDataResponse(ref result, ErrorCodes.Failed, Interfaces.SystemSetting);

                    return result;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the table reads ends up here, whichever table was being
                // loaded, so the response does not name the table that threw.
                Tools.SetDataResponse(ref result, ErrorCodes.Failed, Interfaces.DatabaseQuery);
                Tools.PostError(ex, "");
            }

            return result;
        }
    }
}
