/*
 * Reads and writes the local SQLite store, through the shared _db connection, for transfer
 * templates, their group values and timesheet fields, and posts punches through _webApi. Template
 * group values are first read from relation rows, then filled in from GroupValue rows, and finally
 * sorted by a display string built according to _context.Settings. NovaPostPunches needs an
 * internet connection. With one, it looks up the employees and, when exactly one is found, checks
 * that employee's work policy. When no policy comes back, an XFER punch can also save a new
 * transfer template before the punch is posted and the web responses are stored locally. In every
 * other case it returns a single failure response without posting.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using FenteRio.Data.Models.AutomationsModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.EquipmentModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.JobModel;
using FenteRio.Data.Models.OperationModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.PunchesModel;
using FenteRio.Data.Models.PunchValidationModel;
using FenteRio.Data.Models.TeamModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.UserInfoModel;
using FenteRio.Data.Models.VersionModel;
using FenteRio.Data.Models.WebApiModel;
using SQLite;
using Xamarin.Essentials;
using System.Collections.ObjectModel;
using static SQLite.SQLiteOpenFlags;
using DeleteCommand = FenteRio.Data.Models.WebApiModel.DeleteCommand;
using Task = System.Threading.Tasks.Task;
using FenteRio.Data.Models.ReasonCodeModel;
using FenteRio.Data.Models.TimeDateModel;
using Tools = FenteRio.Data.Tools;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        public async Task<ObservableCollection<GroupValue>> GetGroupValuesToDisplayForTemplate(int pTransferTemplateSeq)
        {
            try
            {
                //Get the group numbers attached to the template and order them by number
                var tResults = await _db.Table<TemplateGroupRelation>().Where(t => t.iTransferTemplateSeq == pTransferTemplateSeq)
                    .OrderBy(t => t.iGroupNumber).ToListAsync();

                //Convert to GroupValue
                var gResults = tResults.Select(t => new GroupValue
                {
                    iGroupNumber = t.iGroupNumber, 
                    iGroupValueSeq = t.iGroupValueSeq,
                    cGroupValue = "",
                    cGroupValueDescription = ""
                }).ToList();

                //Select the group values
                foreach (var item in gResults)
                {
                    // This runs one query per relation row. A relation with no matching GroupValue
                    // keeps the empty value and description set above, so it still appears in the
                    // result.
                    var temp = await _db.Table<GroupValue>().Where(g => g.iGroupNumber == item.iGroupNumber && g.iGroupValueSeq == item.iGroupValueSeq).FirstOrDefaultAsync();

                    if (temp != null)
                    {
                        item.cGroupValue = temp.cGroupValue;
                        item.cGroupValueDescription = temp.cGroupValueDescription;
                    }
                }

                ObservableCollection<GroupValue> result = null;

                // ToList never returns null, so result is always built here before the display
                // loop reads it.
                if (gResults != null)
                {
                    result = new ObservableCollection<GroupValue>(gResults);
                }

                //Get the display string
                foreach (var item in result)
                {
                    // The display text combines value and description in the form chosen by the
                    // nGroupDisplayEnum setting, so changing that setting changes the order
                    // produced below.
                    item.cGroupDisplayText = Data.Tools.GetGroupDisplayString(item.cGroupValue, item.cGroupValueDescription,
                        _context.Settings.nGroupDisplayEnum);
                }

                // The final order follows the display text, not the group-number order used when
                // reading the relations.
                result = new ObservableCollection<GroupValue>(result.OrderBy(g => g.cGroupDisplayText));

                return result;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }


        public async Task<ObservableCollection<TimesheetField>> GetFields()
        {
            ObservableCollection<TimesheetField> result = null;

            // Every field row is returned, unfiltered and in table order.
            var sResult = await _db.Table<TimesheetField>().ToListAsync();

            if (sResult != null)
            {
                result = new ObservableCollection<TimesheetField>(sResult);
            }

            return result;
        }

        public async Task<ObservableCollection<TransferTemplate>> GetTransferTemplates(int pTeamSeq)
        {
            try
            {
                ObservableCollection<TransferTemplate> result = null;

                // Only templates for the given team are returned, newest modification first, so
                // the most recently saved template comes first.
                var tResult = await _db.Table<TransferTemplate>().Where(x => x.iTeamSeq == pTeamSeq).OrderByDescending(x => x.tLastModifiedDate)
                    .ToListAsync();

                if (tResult != null)
                {
                    result = new ObservableCollection<TransferTemplate>(tResult);
                }

                return result;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex; 
            }
        }

        public async Task<DataResponseList<PostResponseObject>> NovaPostPunches(string pEmployeeSeqs, string pAdditionalIdNumbers, string pGroups, string pPunchType, bool pIsTransfer, string pGPS, int pEmployeeKeyType, string QuantityGood, string QuantityScrap, string ReasonCode, string[] CellTowerData, string PunchFrom, string pTransferNotes)
        {
            DataResponseList<PostResponseObject> result = null;
            ObservableCollection<PostResponseObject> resultLocal = null;

            //Set the match key type first off

            _webApi.NovaWebAPIInformation.KeyType = pEmployeeKeyType;

            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                //Check if work policy is set

                var payPolicyResult = new DataResponseList<PayPolicy>();
                
                // A negative ID number type setting falls back to 0.
                var employeeFetchResult = await _webApi.FetchEmployeesByIDNumbersAsync(_context.Settings.nIDNumberType >= 0 ? _context.Settings.nIDNumberType : 0, pEmployeeSeqs, pAdditionalIdNumbers);
                if (employeeFetchResult != null)
                {
                    // The work policy is only checked for a single employee. With several or none,
                    // payPolicyResult stays empty and the punch goes ahead.
                    if (employeeFetchResult.Count() == 1)
                    {
                        //Only 1 employee so lets check the policy
                        payPolicyResult = await GetWorkPolicy(false, employeeFetchResult.First().iEmployeeSeq);
                    }
                }
            
                // Any pay policy rows returned mean the policy is out of balance, so the punch is
                // refused in the else branch.
                if(payPolicyResult == null || payPolicyResult.Count == 0)
                { 
                    if (pPunchType == "XFER")
                    {
                        //Need to save the transfer templates
                        //Check that this operation requires validation and no transfer type is selected, if so do not save
                        var needsBunchedResult = await NovaCheckPunchNeedsBunched(pEmployeeSeqs, pPunchType, pIsTransfer);

                        // A template is saved when verification is turned off or when this punch
                        // does not need bunching.
                        if (_context.Settings.bVerify == false || needsBunchedResult == false)
                        {
                            var row = new TransferTemplate
                            {
                                cTemplateText = pGroups + " " + pAdditionalIdNumbers,
                                cTeamDescription = _context.Settings.cTeamDescription,
                                iEmployeeSeq = Convert.ToInt32(pEmployeeSeqs.Split(',')[0]),
                                iTeamSeq = _context.Settings.iCurrentTeamSeq,
                                tLastModifiedDate = DateTime.Now
                            };

                            var count = 0;

                        
                            // Each comma-separated group value sequence becomes a relation
                            // numbered by its position. For example, "12,40,7" gives the pairs
                            // (1,12), (2,40) and (3,7), matching the group-number order read back
                            // by GetGroupValuesToDisplayForTemplate.
                            foreach (var s in pGroups.Split(','))
                            {
                                count += 1;
                                var relation = new TemplateGroupRelation
                                {
                                    iGroupNumber = count,
                                    iGroupValueSeq = Convert.ToInt32(s)
                                };
                                row.lTransferGroup.Add(relation);
                            }

                            // Whether an existing row is replaced or a new one is added depends on
                            // the TransferTemplate primary key.
                            var rowsAffected = await _db.InsertOrReplaceAsync(row);

                            // Both lists are still null at this point, so new ones are created to
                            // hold the template-saved response.
                            if (result == null || resultLocal == null)
                            {
                                result = new DataResponseList<PostResponseObject>();
                                resultLocal = new ObservableCollection<PostResponseObject>();
                            }

                            var temp = new PostResponseObject
                            {
                                cResult = count > 0 ? "S" : "F",
                                iEmployeeSeq = Convert.ToInt32(pEmployeeSeqs.Split(',')[0]),
                                cOther = "Transfer Template Saved"
                            };

                            resultLocal.Add(temp);
                            result.uList = resultLocal;
                        }
                    }
                    
                    // The punch is posted whether or not a template was saved, and the field from
                    // cTimeSheetField1 is passed along with it.
                    var res = _webApi.NovaWebPostPunch(pEmployeeSeqs, pAdditionalIdNumbers, pGroups, pPunchType, pIsTransfer, pGPS, "", QuantityGood, QuantityScrap, ReasonCode, CellTowerData, 0, false, PunchFrom, "", pTransferNotes, "NA", _context.Settings.cTimeSheetField1);
                    result = await res;

                    // Each response from the web API is also written to the local database.
                    await _db.InsertAllAsync(result.uList);
                }
                else
                {
                    result = new DataResponseList<PostResponseObject>();
                    resultLocal = new ObservableCollection<PostResponseObject>();

                    var temp = new PostResponseObject
                    {
                        cResult = "F",
                        iEmployeeSeq = Convert.ToInt32(pEmployeeSeqs),
                        cOther = $"Pay Policy Out Of Balance: {payPolicyResult.uList.First().cPayPolicy}"
                    };

                    resultLocal.Add(temp);
                    result.uList = resultLocal;
                }
            }
            else
            {
                // Without internet, nothing is posted or saved. The caller gets one failure entry
                // with zero hours.
                result = new DataResponseList<PostResponseObject>();
                resultLocal = new ObservableCollection<PostResponseObject>();

                var temp = new PostResponseObject
                {
                    cResult = "F",
                    cHours = "0",
                    cOther = "Not Connected To Internet"
                };

                resultLocal.Add(temp);
                result.uList = resultLocal;
            }


            return result;
        }
    }
}
