/*
 * Reads locally stored profiles, queued punches and messages from the SQLite connection _db and
 * wraps each result in a DataResponse or DataResponseList whose status is set through Tools. Every
 * method starts from Tools' default response and sets OK on success. On failure it sets
 * INTERNAL_APP_ERROR with interface DataAccess, and any exception it catches goes to
 * Tools.PostError. GetProfiles splits the profile rows into a user and an employee and can decrypt
 * their passwords, rebuilding the shared _aesGcmEncryption field when it does. The punch queries
 * return only rows whose lUploaded flag is false, and the employee variant also matches one
 * sequence token inside a comma-separated list.
 */
namespace FenteRio.DataAccess
{
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.ProfileModel;
using System;
using SQLite;
using FenteRio.Data.Enumerations;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.PayPolicyModel;
using System.Collections.Generic;
using FenteRio.Data.Models.MessageModel;
using Newtonsoft.Json;
using System.Linq;
using Xamarin.Essentials;
    internal partial class LocalAccess
    {
        /// <summary>
        /// Fills Data only when the profile table has at least one row. An empty table yields
        /// INTERNAL_APP_ERROR, and Data stays as the default response created it. decryptPasswords
        /// chooses whether password fields are turned back into plain text before returning.
        /// </summary>
        public async Task<DataResponse<MobileProfile>> GetProfiles(bool decryptPasswords = false)
        {
            DataResponse<MobileProfile> dataResponse = Tools.GetDefaultResponse<MobileProfile>();
            try
            {
                List<FenteRio.Data.Models.ProfileModel.Profile> profiles = await _db.Table<Profile>().ToListAsync();
                if (profiles != null && profiles.Count > 0)
                {

                    dataResponse.Data = new MobileProfile();
                    // Each role takes the first row with its type code. A missing role leaves that
                    // side null, and further rows of the same type are ignored.
                    dataResponse.Data.User = (FenteRio.Data.Models.Base.ProfileModel.Profile)profiles.Where(u => u.nProfileTypeEnum == (int)FenteRio.Data.Enumerations.ProfileType.User).FirstOrDefault();
                    dataResponse.Data.Employee = (FenteRio.Data.Models.Base.ProfileModel.Profile)profiles.Where(e => e.nProfileTypeEnum == (int)FenteRio.Data.Enumerations.ProfileType.Employee).FirstOrDefault();

                    FenteRio.Data.Models.Base.ProfileModel.Profile user = (FenteRio.Data.Models.Base.ProfileModel.Profile)dataResponse.Data.User;
                    FenteRio.Data.Models.Base.ProfileModel.Profile employee = (FenteRio.Data.Models.Base.ProfileModel.Profile)dataResponse.Data.Employee;

                    // The employee's token wins over the user's. For example, a null employee
                    // token and a set user token means the user's token is used. Whether a token
                    // exists decides which decryption path runs below.
                    string notificationToken = employee?.cNotificationToken ?? user?.cNotificationToken;
                    if (decryptPasswords)
                    {
                        if (!string.IsNullOrEmpty(notificationToken))
                        {
                            // The shared field is rebuilt from the current token just before
                            // DecryptProfile is called for both profiles. Any other code reading
                            // _aesGcmEncryption sees this new instance afterwards.
                            _aesGcmEncryption = new AesGcmEncryption(notificationToken);

                            user = DecryptProfile(user);
                            employee = DecryptProfile(employee);
                        }
                        else
                        {

                            // Without a token, each password is read as Base64 text and decrypted
                            // with Tools.DecryptAes, the fixed key string and _salt. The plain
                            // text is written back into cPassword.
                            if (!string.IsNullOrEmpty(user?.cPassword))
                            {
                                // Each profile has its own try. A bad Base64 value or a failed
                                // decryption for the user is posted and leaves that password as
                                // stored, and the employee is still attempted.
                                try
                                {
                                    user.cPassword = Tools.DecryptAes(System.Convert.FromBase64String(user.cPassword), "OLD-DB-KEY-PLACEHOLDER", _salt);
                                }
                                catch (Exception ex)
                                {
                                    Tools.PostError(ex);
                                }
                            }
                            if (!string.IsNullOrEmpty(employee?.cPassword))
                            {
                                try
                                {
                                    employee.cPassword = Tools.DecryptAes(System.Convert.FromBase64String(employee.cPassword), "OLD-DB-KEY-PLACEHOLDER", _salt);
                                }
                                catch (Exception ex)
                                {
                                    Tools.PostError(ex);
                                }
                            }

                        }
                    }
                    // OK is set even if a decryption above failed, since those errors are only
                    // posted.
                    Tools.SetDataResponse(ref dataResponse, FenteRio.Data.Enumerations.ErrorCodes.OK, FenteRio.Data.Enumerations.Interfaces.SQL_GetProfiles);
                }
                else
                {
                    Tools.SetDataResponse(ref dataResponse, FenteRio.Data.Enumerations.ErrorCodes.INTERNAL_APP_ERROR, FenteRio.Data.Enumerations.Interfaces.DataAccess);
                }
            }
            catch (Exception e)
            {
                Tools.SetDataResponse(ref dataResponse, FenteRio.Data.Enumerations.ErrorCodes.INTERNAL_APP_ERROR, FenteRio.Data.Enumerations.Interfaces.DataAccess);
                Tools.PostError(e);
            }
            return dataResponse;
        }

        /// <summary>
        /// Returns every punch not yet uploaded, in the order the query yields them. An empty table
        /// still gives OK with an empty list.
        /// </summary>
        public async Task<DataResponseList<MobilePunch>> GetQueuedPunches()
        {
            DataResponseList<MobilePunch> dataResponse = Tools.GetDefaultResponseList<MobilePunch>();
            try
            {
                List<FenteRio.Data.Models.PunchModel.MobilePunch> queuedPunches = await _db.Table<MobilePunch>().Where(x => x.lUploaded == false).ToListAsync();

                if (queuedPunches != null)
                {
                    // The query result is copied into an ObservableCollection, which replaces the
                    // default list.
                    dataResponse.DataList = new ObservableCollection<MobilePunch>(queuedPunches);
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.OK, Interfaces.SQL_GetQueuedPunches);
                }
                else
                {
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.INTERNAL_APP_ERROR, Interfaces.DataAccess);
                }
            }
            catch (Exception e)
            {
                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.INTERNAL_APP_ERROR, Interfaces.DataAccess);
                Tools.PostError(e);
            }
            return dataResponse;

        }

        /// <summary>
        /// EmployeeSeqs is one sequence value matched against each punch's cEmployeeSeqs, a
        /// comma-separated list. The SQL Contains is a substring test, so "2" also selects a row
        /// holding "12,7". The loop below keeps a punch only when a whole token equals the
        /// argument.
        /// </summary>
        public async Task<DataResponseList<MobilePunch>> GetQueuedPunchesForEmployee(string EmployeeSeqs)
        {
            DataResponseList<MobilePunch> dataResponse = Tools.GetDefaultResponseList<MobilePunch>();
            try
            {
                List<FenteRio.Data.Models.PunchModel.MobilePunch> queuedPunches = await _db.Table<MobilePunch>().Where(x => x.lUploaded == false 
                                                                                        && x.cEmployeeSeqs.Contains(EmployeeSeqs)).ToListAsync();

                if (queuedPunches != null)
                {
                    dataResponse.DataList = new ObservableCollection<MobilePunch>();
                    // Trace for "5,12,7" with argument "12": token "5" does not match and the rest
                    // becomes "12,7". Token "12" matches, the punch is added, and the rest becomes
                    // "7". That text has no comma, so it is compared and the scan ends. With a
                    // trailing comma, as in "5,12,", the check for nothing after the comma ends
                    // the scan.
                    foreach (MobilePunch mp in queuedPunches)
                    {
                        string employeeSeqsRemaining = mp.cEmployeeSeqs;

                        // An empty list is skipped without scanning.
                        if (employeeSeqsRemaining.Length > 0)
                        {

                            // Avoid substring out of bound errors.
                            while (true)
                            {
                                int commaIndex = employeeSeqsRemaining.IndexOf(',');

                                // A comma at position 0 is not treated as a separator. The
                                // remaining text is then compared whole and the scan stops, so
                                // ",12" does not match "12".
                                if (commaIndex > 0)
                                {
                                    // There is at least one comma, read up to it.

                                    string subStr = employeeSeqsRemaining.Substring(0, commaIndex);

                                    // CompareTo returns zero for equal strings and uses the
                                    // current culture. A punch whose list holds the argument twice
                                    // is added once per occurrence.
                                    if (subStr.CompareTo(EmployeeSeqs) == 0)
                                    {
                                        dataResponse.DataList.Add(mp);
                                    }
                                }
                                else
                                {
                                    // There are no more commas -- read the rest of the string, but just the one empSeq.
                                    if (employeeSeqsRemaining.CompareTo(EmployeeSeqs) == 0)
                                    {
                                        dataResponse.DataList.Add(mp);
                                    }
                                    break;
                                }

                                // Did we find the last empSeq?
                                if (employeeSeqsRemaining.Length - commaIndex - 1 <= 0)
                                {
                                    // No more data, we are out of here.
                                    break;
                                }

                                // Drops the token just checked and its comma. For example,
                                // "5,12,7" with commaIndex = 1 becomes "12,7".
                                employeeSeqsRemaining = employeeSeqsRemaining.Substring(commaIndex + 1, employeeSeqsRemaining.Length - commaIndex - 1);
                            }
                        }
                    }

                    // OK is set even when no punch passed the token check and the list is empty.
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.OK, Interfaces.SQL_GetQueuedPunches);
                }
                else
                {
                    // Reached only when the query returns null rather than throwing.
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.INTERNAL_APP_ERROR, Interfaces.DataAccess);
                }
            }
            catch (Exception e)
            {
                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.INTERNAL_APP_ERROR, Interfaces.DataAccess);
                Tools.PostError(e);
            }
            return dataResponse;

        }

        /// <summary>
        /// Loads every stored private message, with no filter or ordering applied here. An empty
        /// table gives OK with an empty list, and only a null result or an exception produces
        /// INTERNAL_APP_ERROR.
        /// </summary>
        public async Task<DataResponseList<PrivateMessage>> GetPrivateMessages()
        {
            DataResponseList<PrivateMessage> dataResponse = Tools.GetDefaultResponseList<PrivateMessage>();
            try
            {
                List<FenteRio.Data.Models.MessageModel.PrivateMessage> messages = await _db.Table<PrivateMessage>().ToListAsync();

                if (messages != null)
                {
                    dataResponse.DataList = new ObservableCollection<PrivateMessage>(messages);
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.OK, Interfaces.SQL_GetPrivateMessages);
                }
                else
                {
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.INTERNAL_APP_ERROR, Interfaces.DataAccess);
                }
            }
            catch (Exception e)
            {
                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.INTERNAL_APP_ERROR, Interfaces.DataAccess);
                Tools.PostError(e);
            }
            return dataResponse;
        }

        /// <summary>
        /// Follows the same pattern as GetPrivateMessages for the public message table, reporting
        /// SQL_GetPublicMessages on success.
        /// </summary>
        public async Task<DataResponseList<PublicMessage>> GetPublicMessages()
        {
            DataResponseList<PublicMessage> dataResponse = Tools.GetDefaultResponseList<PublicMessage>();
            try
            {
                List<FenteRio.Data.Models.MessageModel.PublicMessage> messages = await _db.Table<PublicMessage>().ToListAsync();

                if (messages != null)
                {
                    // The rows are copied into a new ObservableCollection that replaces the
                    // default list in the response.
                    dataResponse.DataList = new ObservableCollection<PublicMessage>(messages);
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.OK, Interfaces.SQL_GetPublicMessages);
                }
                else
                {
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.INTERNAL_APP_ERROR, Interfaces.DataAccess);
                }
            }
            catch (Exception e)
            {
                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.INTERNAL_APP_ERROR, Interfaces.DataAccess);
                Tools.PostError(e);
            }
            return dataResponse;
        }

    }
}
