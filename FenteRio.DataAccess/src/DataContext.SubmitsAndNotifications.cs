/*
 * Forwards timesheet, time-off, expense, FMLA and open-schedule submissions, plus notification and
 * email sends, to _serverAccess and returns the server layer's response. Eight of the ten methods
 * pass their arguments and result straight through, so any exception from _serverAccess reaches
 * the caller. SendPunchNotification and SubmitFMLARequest instead start from a default response
 * and keep the server's response only when it reports DataFound. They log exceptions through
 * Tools.PostError rather than rethrowing them. No calls need to happen in a set order; each method
 * stands alone.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.SubmitRuleModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using SQLite;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.AuthenticationModel;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {

        /// <summary>
        /// pApprvLvl (default -1) and isSaveCommentOnly are forwarded as given; this layer does not
        /// interpret them, so their meaning is decided in _serverAccess.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> SaveTimeOffRequest(string pScheduleSeqs, bool pConnected, int pStatus, string pComment, int pApprvLvl = -1, bool isSaveCommentOnly = false)
        {
            DataResponseList<PostResponseObject> response;


            // Unlike the punch and FMLA methods, this one has no try/catch, so a failing server
            // call surfaces as an exception to the caller.
            response = await _serverAccess.SaveTimeOffRequest(pScheduleSeqs, pConnected, pStatus, pComment, pApprvLvl, isSaveCommentOnly);


            return response;
        }

        public async Task<DataResponse<int>> SaveTimesheetDetail(TimesheetDetail pTimesheetDetailObject, bool pConnected)
        {
            DataResponse<int> response;

            response = await _serverAccess.SaveTimesheetDetail(pTimesheetDetailObject, pConnected);

            return response;
        }

        public async Task<DataResponse<int>> SendNotification(string pTitle, string pMessage, int pRecipientSeq, UserType pRecipientType)
        {
            DataResponse<int> response;

            response = await _serverAccess.SendNotification(pTitle, pMessage, pRecipientSeq, pRecipientType);

            return response;
        }

        public async Task<DataResponse<int>> SendPunchNotification(int pRecipientSeq, UserType pRecipientType, FenteRio.Data.Enumerations.PunchType PunchType)
        {
            // This default is what the caller receives whenever the server call throws or answers
            // with any code other than DataFound.
            DataResponse<int> results = Tools.GetDefaultResponse<int>();

            try
            {
                var networkResponse = await _serverAccess.SendPunchNotification(pRecipientSeq, pRecipientType, PunchType);

                // Any other error code is dropped, so the caller sees the default response rather
                // than the server's own code and value.
                if (networkResponse._errorCode == ErrorCodes.DataFound)
                {
                    results = networkResponse;
                }

            }
            catch (Exception objEx)
            {
                // The exception is logged and swallowed; execution falls through and returns the
                // default response.
                Tools.PostError(objEx, "");
            }

            return results;
        }

        public async Task<DataResponse<int>> SendSubmitRuleEmail(List<SubmitRule> pEmailList)
        {
            DataResponse<int> response;

            response = await _serverAccess.SendSubmitRuleEmail(pEmailList);

            return response;
        }

        public async Task<DataResponse<int>> SendTimesheetSubmitEmail(int pEmployeeSeq, int pTimesheetSeq, bool pIsAccepted, string pDeclineComment)
        {
            DataResponse<int> response;

            response = await _serverAccess.SendTimesheetSubmitEmail(pEmployeeSeq, pTimesheetSeq, pIsAccepted, pDeclineComment);

            return response;
        }

        /// <summary>
        /// The group value and connected flag are passed on unchanged alongside the expense sheet
        /// sequence.
        /// </summary>
        public async Task<DataResponse<int>> SubmitExpenseSheet(int pExpenseSheetSeq, GroupValue pGroupValue, bool pConnected)
        {
            DataResponse<int> response;

            response = await _serverAccess.SubmitExpenseSheet(pExpenseSheetSeq, pGroupValue, pConnected);


            return response;
        }

        public async Task<DataResponse<int>> SubmitFMLARequest<T>(FenteRio.Data.Models.FMLAModel.FMLARequestFields FMLARequestFields, int activefmlaPC)
        {
            // Same guarded pattern as SendPunchNotification: the default response stands unless
            // the server answers DataFound.
            DataResponse<int> results = Tools.GetDefaultResponse<int>();

            try
            {
                var networkResponse = await _serverAccess.SubmitFMLARequest(FMLARequestFields, activefmlaPC);

                if (networkResponse._errorCode == ErrorCodes.DataFound)
                {
                    results = networkResponse;
                }
            }
            catch (Exception objEx)
            {
                // A thrown server call is logged here and the caller gets the default response
                // instead of an exception.
                Tools.PostError(objEx, "");
            }

            return results;
        }

        public async Task<DataResponse<int>> SubmitOpenSchedulePickupRequest(int OpenScheduleSeq)
        {
            DataResponse<int> response;

            response = await _serverAccess.SubmitOpenSchedulePickupRequest(OpenScheduleSeq);

            return response;
        }

        /// <summary>
        /// The timesheet sequence arrives as a string and is forwarded as-is; no parsing or
        /// checking happens in this layer.
        /// </summary>
        public async Task<DataResponse<int>> SubmitTimesheet(string pTimesheetSeq, bool pConnected, string pSubmitComment)
        {
            DataResponse<int> response;

            response = await _serverAccess.SubmitTimesheet(pTimesheetSeq, pConnected, pSubmitComment);

            return response;
        }
    }
}
