/*
 * Reads locally stored reasons, punches, lockout schedules and public messages through the shared
 * _db connection. Results come back either as plain collections or wrapped in DataResponseList
 * objects that carry an error code and message. Where rows hold a comma-separated cEmployeeSeqs
 * column, a substring query first narrows the rows, and an in-memory pass then keeps only exact
 * employee matches. Exceptions are caught and passed to Tools.PostError, so callers receive
 * whatever was built before the failure instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Enumerations;
using System.Collections.ObjectModel;
using FenteRio.Data.Models.MessageModel;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// Returns every stored reason with no filtering.
        /// </summary>
        internal async Task<ObservableCollection<Reason>> ReadReasonList()
        {
            // Starts empty so that a failed query still returns an empty collection rather than
            // null.
            ObservableCollection<Reason> oOffReason = new ObservableCollection<Reason>();

            try
            {
                List<Reason> oReasonList = await _db.Table<Reason>().ToListAsync();
                oOffReason = new ObservableCollection<Reason>(oReasonList);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return oOffReason;
        }

        /// <summary>
        /// A positive EmployeeSequence limits rows to that employee, and zero or below reads every
        /// employee's punches. PunchDataType then selects all rows, rows not yet uploaded
        /// (lUploaded false) or rows already uploaded; any other value returns the empty list.
        /// </summary>
        internal async Task<List<MobilePunch>> ReadListOfMobilePunch(int EmployeeSequence, PunchDataType PunchDataType)
        {
            List<MobilePunch> MobilePunches = new List<MobilePunch>();

            try
            {
                if (EmployeeSequence > 0)
                {
                    // The comparison is exact string equality, so 42 matches a row holding "42"
                    // but not one holding "42,57".
                    string empseq = EmployeeSequence.ToString();
                    if (PunchDataType == PunchDataType.ALL)
                    {
                        MobilePunches = await _db.Table<MobilePunch>().Where(x => x.cEmployeeSeqs == empseq).ToListAsync();
                    }
                    else if (PunchDataType == PunchDataType.FaildUploaded)
                    {
                        MobilePunches = await _db.Table<MobilePunch>().Where(x => x.lUploaded == false && x.cEmployeeSeqs == empseq).ToListAsync();
                    }
                    else if (PunchDataType == PunchDataType.SuccessUploaded)
                    {
                        MobilePunches = await _db.Table<MobilePunch>().Where(x => x.lUploaded == true && x.cEmployeeSeqs == empseq).ToListAsync();
                    }
                }
                else
                {
                    if (PunchDataType == PunchDataType.ALL)
                    {
                        MobilePunches = await _db.Table<MobilePunch>().ToListAsync();
                    }
                    else if (PunchDataType == PunchDataType.FaildUploaded)
                    {
                        MobilePunches = await _db.Table<MobilePunch>().Where(x => x.lUploaded == false).ToListAsync();
                    }
                    else if (PunchDataType == PunchDataType.SuccessUploaded)
                    {
                        MobilePunches = await _db.Table<MobilePunch>().Where(x => x.lUploaded == true).ToListAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return MobilePunches;
        }

        /// <summary>
        /// Returns punches from a recent time window whose comma-separated cEmployeeSeqs contains
        /// EmployeeSeqs as a whole entry.
        /// </summary>
        internal async Task<DataResponseList<MobilePunch>> ReadMobilePunches(string EmployeeSeqs, int iTimeInMinutes)
        {

            //initialize return object.
            DataResponseList<MobilePunch> oWebApiResult = Tools.GetDefaultResponseList<MobilePunch>();

            // The window is widened by two minutes, so an iTimeInMinutes of 10 keeps punches dated
            // after now minus 12 minutes.
            DateTime tTime = DateTime.Now.AddMinutes(-1 * (iTimeInMinutes + 2));

            try
            {
                // Contains matches substrings, so "4" would also pick up a row holding "14,40".
                // The loop below removes such rows by comparing whole entries.
                List<MobilePunch> MobilePunches = await _db.Table<MobilePunch>().Where(x => x.dPunchDate > tTime && x.cEmployeeSeqs.Contains(EmployeeSeqs)).ToListAsync();

                if (MobilePunches != null)
                {
                    oWebApiResult.DataList = new ObservableCollection<MobilePunch>();
                    foreach (MobilePunch punch in MobilePunches)
                    {
                        string CheckStr = punch.cEmployeeSeqs;
                        // Punches with an empty sequence list are skipped.
                        if (CheckStr.Length > 0)
                        {
                            //ok, the seqs isn't empty, loop through the seqs.
                            while (true)
                            {
                                // This walks the list one entry at a time. For CheckStr "14,4" and
                                // EmployeeSeqs "4", the first pass finds the comma at 2 and
                                // compares "14", which is no match. CheckStr then becomes "4",
                                // which has no comma, equals the target and is added.
                                int find = CheckStr.IndexOf(',');
                                if (find > 0)
                                {
                                    string first = CheckStr.Substring(0, find);
                                    if (first.CompareTo(EmployeeSeqs) == 0)
                                    {
                                        oWebApiResult.DataList.Add(punch);
                                    }
                                }
                                else
                                {
                                    //no more ',', check if the rest of the string is equals the employee sequence
                                    if (CheckStr.CompareTo(EmployeeSeqs) != 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        oWebApiResult.DataList.Add(punch);
                                        break;
                                    }
                                }

                                // This drops the entry just checked together with its comma. A
                                // trailing comma leaves nothing behind, which ends the loop.
                                if (CheckStr.Length - find - 1 > 0)
                                {
                                    CheckStr = CheckStr.Substring(find + 1, CheckStr.Length - find - 1);
                                }
                                else
                                {
                                    break;
                                }
                            }

                        }
                    }

                    // Success is set even when no punch matched, in which case DataList is empty.
                    Tools.SetDataResponseList<MobilePunch>(ref oWebApiResult, ErrorCodes.SUCCESS, Interfaces.SUCC_READ_MOBILETIMES);
                }
                else
                {
                    Tools.SetDataResponseList<MobilePunch>(ref oWebApiResult, ErrorCodes.INVALID_DATA, Interfaces.FAIL_READ_MOBILETIMES);
                }
            }
            catch (Exception ex)
            {
                // The failure code is set before the error is posted, so the returned response
                // reports the failure.
                Tools.SetDataResponseList<MobilePunch>(ref oWebApiResult, ErrorCodes.INVALID_DATA, Interfaces.FAIL_READ_MOBILETIMES);
                Tools.PostError(ex);
            }

            return oWebApiResult;
        }

        /// <summary>
        /// Decodes list of lockout schedules from database.
        /// </summary>
        /// <param name="pEmployeeSeqs">Employee sequences that the lockouts contains. 
        /// Share lockout are also included in the result.</param>
        /// <returns>List of lockouts schedules that contain one or all of the given employee sequences.</returns>
        internal async Task<DataResponseList<LockoutSchedule>> DecodeListOfLockoutSchedule<T>(string pEmployeeSeqs)
        {
            // DataList is created before the query, so the error path also returns a non-null,
            // empty list.
            DataResponseList<LockoutSchedule> oDataResponse = Tools.GetDefaultResponseList<LockoutSchedule>();
            oDataResponse.DataList = new ObservableCollection<LockoutSchedule>();

            try
            {
                //Decod lockout schedule where the lockout contains the employee.
                List<LockoutSchedule> lockoutList =
                    await _db.Table<LockoutSchedule>()
                        .Where(x => x.cEmployeeSeqs.Contains(pEmployeeSeqs)).ToListAsync();

                //Check if there are wrong matches, including: similar employee sequences and share lockout.
                foreach (LockoutSchedule lockout in lockoutList)
                {
                    // Splitting gives whole entries. For pEmployeeSeqs "4", a lockout holding
                    // "14,40" splits into "14" and "40", neither matches, and the lockout is
                    // dropped. The break adds each matching lockout once, even if the employee
                    // appears in it more than once.
                    string[] seqs = lockout.cEmployeeSeqs.Split(',');
                    foreach (string seq in seqs)
                    {
                        if (seq.CompareTo(pEmployeeSeqs) == 0)
                        {
                            oDataResponse.DataList.Add(lockout);
                            break;
                        }
                    }
                }

                // Success is reported whether or not any lockout matched.
                Tools.SetDataResponseList(ref oDataResponse, ErrorCodes.SUCCESS, Interfaces.NA);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList(ref oDataResponse, ErrorCodes.INVALID_DATA, Interfaces.FAIL_READ_LOCKOUT);
                Tools.PostError(ex);
            }

            return oDataResponse;
        }

        /// <summary>
        /// Returns every stored public message, wrapped in a response with a success or failure
        /// code.
        /// </summary>
        internal async Task<DataResponseList<PublicMessage>> ProcessPublic()
        {
            DataResponseList<PublicMessage> oWebApiResult = Tools.GetDefaultResponseList<PublicMessage>();

            try
            {
                var valid = await _db.Table<PublicMessage>().ToListAsync();

                if (valid != null)
                {
                    // The query result is copied into a new ObservableCollection for the response.
                    oWebApiResult.DataList = new ObservableCollection<PublicMessage>(valid);
                    Tools.SetDataResponseList(ref oWebApiResult, ErrorCodes.SUCCESS, Interfaces.SUCC_READ_PUBLICMESSAGE);
                }
                else
                {
                    Tools.SetDataResponseList<PublicMessage>(ref oWebApiResult, ErrorCodes.INVALID_DATA, Interfaces.FAIL_READ_MOBILETIMES);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList<PublicMessage>(ref oWebApiResult, ErrorCodes.INVALID_DATA, Interfaces.FAIL_READ_MOBILETIMES);
                Tools.PostError(ex);
            }

            return oWebApiResult;
        }
    }
}
