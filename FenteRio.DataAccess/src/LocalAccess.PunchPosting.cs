/*
 * Records a mobile clock punch in the local database so it can be uploaded later, and reads back
 * the punches still waiting for upload. PostMobilePunch takes a comma-separated list of employee
 * sequences and builds a parallel comma-separated meal-lock flag list from each employee's pay
 * policy. It then builds one MobilePunch row that holds quantities, reason code, cell tower
 * fields, a flag string describing auto-time and GPS state, and an access override code. It
 * inserts that row with lUploaded false, which is the condition GetNotUploadedPunch selects on.
 */
using Plugin.Geolocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.SettingModel;
using FenteRio.Data.Models.WebApiModel;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.AppCenter.Crashes;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// Returns one PostResponseObject per token in pEmployeeSeqs, each marked Success;
        /// exceptions are caught and reported through the response's error fields rather than
        /// thrown.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> PostMobilePunch(
            string pEmployeeSeqs,
            string pAdditionalIdNumbers,
            string pGroups,
            string pPunchType,
            bool pIsTransfer,
            string pGPS,
            int pEmployeeKeyType,
            string QuantityGood,
            string QuantityScrap,
            string ReasonCode,
            string[] CellTowerData,
            string PunchFrom,
            string pTransferNotes
        )
        {
            // initialize
            DataResponseList<PostResponseObject> dataResponseList = Tools.GetDefaultResponseList<PostResponseObject>();

            try
            {
                ObservableCollection<PostResponseObject> PostResponseObjects = new ObservableCollection<PostResponseObject>();
                // Pay policies and employees are loaded once here and reused for every token in
                // the loop.
                var ppResult = await GetPayPolicies();
                var employees = await GetEmployeeListFromLocal(EmployeeKeyType.Sequence);
                var meal = "";
                bool needGPS = false;

                //IsMealLockEnabled
                List<string> strEmpSeqList = pEmployeeSeqs.Split(',').ToList();
                // Each token yields exactly one meal digit and one response, so "12,abc,7" gives
                // three responses with Seq 12, 0 and 7 and a meal string such as "1,0,0".
                foreach (string strEmpSeq in strEmpSeqList)
                {
                    int intEmployeeSeq;
                    // Stays "0" when the token does not parse, the employee is not found locally,
                    // or no pay policy matches.
                    string mealOut = "0";
                    bool success = int.TryParse(strEmpSeq, out intEmployeeSeq);

                    if (success)
                    {
                        var Employee = employees.Where(e => e.iSeq == intEmployeeSeq).FirstOrDefault();
                        if (Employee != null)
                        {
                            // FirstOrDefault over a bool sequence yields false when no policy
                            // matches, so an unknown policy counts as no meal lock.
                            mealOut = ppResult.DataList.Where(pp => pp.nPayPolicy == Employee.nPayPolicy).Select(p => p.lMealLock).FirstOrDefault() ? "1" : "0";
                        }
                    }
                    else
                    {
                        intEmployeeSeq = 0;
                    }

                    // A comma goes only between entries, so position n in the meal string lines up
                    // with position n in pEmployeeSeqs.
                    if (meal != "")
                    {
                        meal += ",";
                    }
                    meal += mealOut;

                    PostResponseObjects.Add(new PostResponseObject
                    {
                        Seq = intEmployeeSeq,
                        Description = "",
                        Success = true
                    });
                }

                // A single row covers every employee in the list; dPunchDate is the device's local
                // time, and lUploaded false queues the row for GetNotUploadedPunch.
                var mobilePunch = new MobilePunch
                {
                    cEmployeeSeqs = pEmployeeSeqs,
                    cEmployeeID = pAdditionalIdNumbers,
                    cGroups = pGroups,
                    cPunchType = pPunchType,
                    lIsTransfer = pIsTransfer,
                    dPunchDate = DateTime.Now,
                    cGPS = pGPS,
                    nEmployeeKeyType = pEmployeeKeyType,
                    lUploaded = false,
                    cMealLockoutEnabled = meal
                };

                int intQuantityGood = 0;
                // An empty or non-numeric quantity leaves nQuantityGood at its default instead of
                // failing the punch.
                if (QuantityGood != "" && int.TryParse(QuantityGood, out intQuantityGood))
                {
                    mobilePunch.nQuantityGood = intQuantityGood;
                }

                int intQuantityScrap = 0;
                if (QuantityScrap != "" && int.TryParse(QuantityScrap, out intQuantityScrap))
                {
                    mobilePunch.nQuantityBad = intQuantityScrap;
                }

                mobilePunch.cReasonCode = ReasonCode;

                // A null array is replaced with four default entries; a non-null array with fewer
                // than four entries throws on the indexing below and ends in the LocalException
                // branch.
                if (CellTowerData == null)
                {
                    CellTowerData = new string[] { "0", "", "", "" };
                }

                mobilePunch.CellTowerMCC = CellTowerData[0];
                mobilePunch.CellTowerMNC = CellTowerData[1];
                mobilePunch.CellTowerLAC = CellTowerData[2];
                mobilePunch.CellTowerCID = CellTowerData[3];

                // cPunchException is a comma-separated flag list: first "T", then auto-time ("F"
                // for On, "T" for Off, empty otherwise), then an empty slot, then the GPS flag.
                // With auto-time On and GPS missing it ends as "T,F,,T,".
                mobilePunch.cPunchException = "T,";

                //check if AutoTime is turned off
                if (_context.AutotimeStatus.CompareTo("On") == 0)
                {
                    mobilePunch.cPunchException += "F,"; //not auto time off, so false
                }
                else if (_context.AutotimeStatus.CompareTo("Off") == 0)
                {
                    mobilePunch.cPunchException += "T,"; //auto time off, so true
                }
                else
                {
                    mobilePunch.cPunchException += ",";
                }

                mobilePunch.cPunchException += ",";

                //check if GPPS needed
                if (_context.CurrentProfileType == ProfileType.Supervisor)
                {
                    //Get Access
                    //need GPS
                    if (_context.Access.User.lOverrideAccessTime && _context.Access.User.lGPSLocationTracking == true)
                    {
                        needGPS = true;
                    }

                    //punch from
                    if(PunchFrom == "")
                    { 
                        PunchFrom = "SUPERVISOR"; 
                    }
                }
                else if (_context.CurrentProfileType == ProfileType.Employee)
                {
                    //need GPS
                    if (_context.Access.Employee.lGPSLocationTracking == true)
                    {
                        needGPS = true;
                    }

                    //punch from
                    if(PunchFrom == "")
                    { 
                        PunchFrom = "EMPLOYEE"; 
                    }
                }

                //check if GPS Not got
                string gps_out = "F,";

                if (needGPS == true)
                {

                    //check if GPS not working
                    if (_context.Settings.lUseGPS == false || _context.LocationMode == false)
                    {
                        gps_out = "T,";
                    }


                    //get cell tower data
                    if(CellTowerData != null)
                    {
                        // CellTowerData is non-null at this point, so this branch sets the final
                        // flag. A one-character MCC, such as the default "0", gives "T," unless
                        // pGPS holds a comma-separated pair like "45.1,-93.2". A longer MCC gives
                        // "F,".
                        if(CellTowerData[0].Length == 1)
                        {
                            if (CellTowerData[0].CompareTo("0") == 0 || CellTowerData[0].CompareTo("1") == 0)
                            {
                                gps_out = "T,";
                            }


                            if (pGPS != null)
                            {
                                if (pGPS.Split(',').ToList().Count > 1)
                                {
                                    gps_out = "F,";
                                }
                                else
                                {
                                    gps_out = "T,";
                                }
                            }
                            else
                            {
                                gps_out = "T,";
                            }
                        }
                        else
                        {
                            gps_out = "F,";
                        }
                    }
                }

                mobilePunch.cPunchException += gps_out;

                //check if time override
                if (_context.CurrentProfileType == ProfileType.Supervisor)
                {
                    //GetAccess
                    if (_context.Access.User.lOverrideAccessTime)
                    {
                        mobilePunch.nOverrideAccessTime = 1;
                    }
                    else
                    {
                        mobilePunch.nOverrideAccessTime = 2;
                    }
                }
                else if (_context.CurrentProfileType == ProfileType.Employee)
                {
                    if (_context.Access.Employee.lOverrideAccessTime)
                    {
                        mobilePunch.nOverrideAccessTime = 3;
                    }
                    else
                    {
                        mobilePunch.nOverrideAccessTime = 4;
                    }
                }

                //punch from
                mobilePunch.PunchFrom = PunchFrom;

                //added for transfer notes
                mobilePunch.TransferNotes = pTransferNotes;

                // The response list is filled only after this insert succeeds; a database failure
                // falls through to the catch block.
                await _db.InsertAsync(mobilePunch);

                dataResponseList.DataList = PostResponseObjects;

                Tools.SetDataResponseList<PostResponseObject>(
                    ref dataResponseList,
                    ErrorCodes.DatabaseError,
                    Interfaces.LocalAccess_Punch_Post
                );
                PostResponseObjects = null;
                ppResult = null;
            }
            catch (Exception exc)
            {
                // Any failure in the method lands here, including a bad cell tower array or a
                // database error, and is passed to Tools.PostError.
                Tools.SetDataResponseList<PostResponseObject>(
                    ref dataResponseList,
                    ErrorCodes.LocalException,
                    Interfaces.LocalAccess_Punch_Post_Exception
                );
                Tools.PostError(exc);
            }
            return dataResponseList;
        }

        /// <summary>
        /// Returns every MobilePunch row still flagged lUploaded false, which includes each row
        /// PostMobilePunch inserts until something marks it uploaded.
        /// </summary>
        public async Task<List<MobilePunch>> GetNotUploadedPunch()
        {
            var ststuses = await (
                from x in _db.Table<MobilePunch>()
                where x.lUploaded == false
                select x
            ).ToListAsync();

            return ststuses;
        }
    }
}
