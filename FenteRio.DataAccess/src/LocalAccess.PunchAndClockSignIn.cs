/*
 * Saves punches to the local database, checks a password against the stored clock profile, and
 * builds employee lists for display. All three methods use the shared _db connection.
 * ClockAuthenticate writes the assembled authentication into _context.ClockAuth. GetEmployees
 * reads display settings from _context.Settings, so those settings must be loaded before it runs.
 * SavePunch and GetEmployees log errors and rethrow them, while ClockAuthenticate catches errors
 * and reports them in its response.
 */
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;
namespace FenteRio.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using FenteRio.Data;
    using FenteRio.Data.Models.WebApiModel;
    using Collections = System.Collections.ObjectModel;
    using Newtonsoft.Json;
    using FenteRio.Data.Models;
    using FenteRio.Data.Models.ProfileModel;
    using FenteRio.Data.Models.AuthenticationModel;
    using FenteRio.Data.Models.RegistrationModel;
    using FenteRio.Data.Models.EmployeeModel;
    using FenteRio.Data.Models.FunctionKeyModel;
    using FenteRio.Data.Models.PayPolicyModel;
    using FenteRio.Data.Models.SystemSettingModel;
    using FenteRio.Data.Enumerations;
    using FenteRio.Data.Models.AccessModel;
    using FenteRio.Data.Models.GroupModel;
    using FenteRio.Data.Models.PunchModel;
    using System.Resources;
    using Plugin.Geolocator;

    internal partial class LocalAccess
    {
        public async Task<DataResponseList<PostResponseObject>> SavePunch(MobilePunch oPunch)
        {
            DataResponseList<PostResponseObject> oResult = Tools.GetDefaultResponseList<PostResponseObject>();
            try
            {
                // InsertAsync returns the number of rows inserted; only a count above zero marks
                // the response entry successful.
                int nInserted = await _db.InsertAsync(oPunch);

                Collections.ObservableCollection<PostResponseObject> oResponseList = new Collections.ObservableCollection<PostResponseObject>();
                PostResponseObject oResponse = new PostResponseObject();
                int nSeq = 0;
                oResponse.Seq = nSeq;
                // Seq stays 0 unless cEmployeeSeqs parses as one positive integer; for example
                // "42" gives 42, while "0", "-3", "1,2" or null leave it at 0.
                if (int.TryParse(oPunch.cEmployeeSeqs, out nSeq) && nSeq > 0)
                    oResponse.Seq = nSeq;
                oResponse.Description = "";
                if (nInserted > 0)
                    oResponse.Success = true;
                else
                    oResponse.Success = false;

                oResponseList.Add(oResponse);
                oResult.DataList = oResponseList;
                // The list always holds exactly one entry and the overall code is set to
                // Successful even when nothing was inserted, so callers must read Success on the
                // entry.
                Tools.SetDataResponseList<PostResponseObject>(ref oResult, ErrorCodes.Successful, Interfaces._206);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                // After logging, the exception reaches the caller instead of the default response.
                throw ex;
            }

            return oResult;
        }

        public async Task<DataResponse<ClockAuthentication>> ClockAuthenticate<T>(string pPassword)
        {
            DataResponse<ClockAuthentication> oResult = Tools.GetDefaultResponse<ClockAuthentication>();
            try
            {
                // Only the first profile row is read; its stored cPassword is what the supplied
                // password is validated against.
                ClockProfile oProfile = await _db.Table<ClockProfile>().FirstOrDefaultAsync();
                if (Tools.ValidatePassword(pPassword, oProfile.cPassword))
                {
                    Registration oRegistration = await _db.Table<Registration>().FirstOrDefaultAsync();
                    List<FunctionKey> oFunctionKeyList = await _db.Table<FunctionKey>().ToListAsync();
                    SystemSetting oSettings = await _db.Table<SystemSetting>().FirstOrDefaultAsync();

                    ClockAuthentication oClockAuth = new ClockAuthentication();
                    oClockAuth.ClockRegistration = oRegistration;
                    oClockAuth.ClockProfile = new ClockProfile();
                    oClockAuth.ClockProfile = oProfile;

                    // The stored password is Base64 AES ciphertext, decrypted here with the _salt
                    // field so the profile kept in context carries the decrypted form; a null or
                    // empty value is left unchanged.
                    if (oClockAuth != null && oClockAuth.ClockProfile?.cPassword != null && oClockAuth.ClockProfile?.cPassword != "")
                        oClockAuth.ClockProfile.cPassword = Tools.DecryptAes(Convert.FromBase64String(oClockAuth.ClockProfile.cPassword), "<AES_PASSPHRASE>", _salt);

                    oClockAuth.ClockFunctionKeyList = new Collections.ObservableCollection<FenteRio.Data.Models.Base.FunctionKeyModel.FunctionKey>(oFunctionKeyList);
                    oClockAuth.SystemSettings = oSettings;


                    if (oClockAuth != null)
                    {
                        // Data is only set on this path, so the failure branches return the
                        // default response data.
                        oResult.Data = oClockAuth;
                        // set ClockAuth data valiable in App Context
                        _context.ClockAuth = oResult.Data;
                        Tools.SetDataResponse<ClockAuthentication>(ref oResult, ErrorCodes.Successful, Interfaces._101);
                    }
                    else
                    {
                        Tools.SetDataResponse<ClockAuthentication>(ref oResult, ErrorCodes.Unhandled_Exception, Interfaces._207);
                    }
                    oRegistration = null;
                    oFunctionKeyList = null;
                }
                else
                {
                    // A wrong password returns Invalid_Credentials and leaves _context.ClockAuth
                    // untouched.
                    Tools.SetDataResponse<ClockAuthentication>(ref oResult, ErrorCodes.Invalid_Credentials, Interfaces._207);
                }
                oProfile = null;
            }
            catch (Exception ex)
            {
                // Failures from the table reads, Base64 conversion or decryption are reported as
                // Unhandled_Exception in the response rather than thrown.
                Tools.SetDataResponse<ClockAuthentication>(ref oResult, ErrorCodes.Unhandled_Exception, Interfaces._207);
                Tools.PostError(ex);
            }

            return oResult;
        }

        /// <summary>
        /// Gets the employees corresponding to the environment settings.
        /// </summary>
        public async Task<Collections.ObservableCollection<AdditionalEmployee>> GetEmployees(EmployeeKeyType pKeyType = EmployeeKeyType.SYSTEM)
        {
            // Stays null if the table query returns null, so callers must handle a null collection
            // as well as an empty one.
            Collections.ObservableCollection<AdditionalEmployee> oResult = null;
            try
            {
                var oEmpList = await _db.Table<AdditionalEmployee>().ToListAsync();
                if (oEmpList != null)
                {
                    foreach(AdditionalEmployee oEmp in oEmpList)
                    {
                        // PUNCHCLOCK builds the display text from the card number, and every other
                        // key type uses cID; format and language come from the context settings.
                        if (pKeyType == EmployeeKeyType.PUNCHCLOCK)
                            oEmp.cEmployeeDisplayText = Tools.GetEmployeeDisplayString(Convert.ToString(oEmp.nCardNumber), oEmp.cFirstName, oEmp.cLastName, _context.Settings.nEmployeeDisplayEnum, _context.Settings.cLanguage);
                        else
                            oEmp.cEmployeeDisplayText = Tools.GetEmployeeDisplayString(oEmp.cID, oEmp.cFirstName, oEmp.cLastName, _context.Settings.nEmployeeDisplayEnum, _context.Settings.cLanguage);
                    }

                    // The filter runs after the display text is built, and only PUNCHCLOCK drops
                    // employees whose card number is zero or negative.
                    if (pKeyType == EmployeeKeyType.PUNCHCLOCK)
                        oEmpList = oEmpList.Where(e => e.nCardNumber > 0).ToList();

                    // Sorting uses the composed display text, so the order follows whatever part
                    // nEmployeeDisplayEnum places first.
                    oResult = new Collections.ObservableCollection<AdditionalEmployee>(oEmpList.OrderBy(e => e.cEmployeeDisplayText).ToList());
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                // As in SavePunch, the error is logged and then passed on to the caller.
                throw ex;
            }

            return oResult;
        }
    }
}
