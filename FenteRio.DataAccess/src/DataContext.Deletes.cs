/*
 * Forwards delete, cancel, approval, registration and lookup requests from the data context to the
 * server-access object in _serverAccess. Some methods return the server response unchanged and let
 * exceptions reach the caller. Others start from a default from Tools.GetDefaultResponse, replace
 * it only when the server reports ErrorCodes.Success, and log any exception through
 * Tools.PostError. Callers of these guarded methods therefore get the default response both for a
 * non-success code and for a thrown exception. No state is used here beyond the shared
 * _serverAccess field.
 */
using System;
using System.Dynamic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AnnouncementModel;
using FenteRio.Data.Models.EmergencyContactModel;
using FenteRio.Data.Models.ExpenseModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using Plugin.Geolocator;
using Newtonsoft.Json;
using Plugin.Geolocator.Abstractions;
using Position = Plugin.Geolocator.Abstractions.Position;
using Newtonsoft.Json.Linq;
using FenteRio.Data.Models.FeedPostModel;
using FenteRio.Data.Models.Base.WebApiModel;
using PostResponseObject = FenteRio.Data.Models.WebApiModel.PostResponseObject;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// A direct pass-through: the server result and its error code reach the caller unchanged,
        /// exceptions are not caught, and pConnected is forwarded as given.
        /// </summary>
        public async Task<DataResponse<int>> DeleteTimesheetDetail(string pTimeSeqs, bool pConnected)
        {
            return await _serverAccess.DeleteTimesheetDetail(pTimeSeqs, pConnected);
        }

        public async Task<DataResponse<bool>> CancelLeaveRequest(string pLeaveToken)
        {
            // This default is what the caller receives whenever the server call throws or returns
            // any code other than Success, so a failing result's own error details are dropped.
            var response = Tools.GetDefaultResponse<bool>();
            try
            {
                var result = await _serverAccess.CancelLeaveRequest(pLeaveToken);
                // Only a Success code replaces the default; a result carrying any other error code
                // leaves response as the default object.
                if (result._errorCode == ErrorCodes.Success)
                {
                    response = result;
                }
            }
            catch(Exception ex)
            {
                // The exception is logged with an empty context string and not rethrown, so the
                // method still returns the default response.
                Tools.PostError(ex, "");
            }

            return response;
        }
        public async Task<DataResponseList<PostResponseObject>> DailyApproveSubmitTimesheets(string pTimesheetSeqs, string pTimeSeqs, bool pConnected, string pApproveComment, string pMultiTimesheetSeqs)
        {
            // There is no try/catch here, unlike the cancel and delete helpers around it, so an
            // exception from the server call reaches the caller.
            return await _serverAccess.DailyApproveSubmitTimesheets(pTimesheetSeqs, pTimeSeqs, pConnected, pApproveComment, pMultiTimesheetSeqs);
        }

        public async Task<DataResponse<bool>> DeleteDependent(string pIDToken)
        {
            var response = Tools.GetDefaultResponse<bool>();
            try
            {
                // Same guarded pattern as CancelLeaveRequest: the server result is kept only on
                // Success, otherwise the default is returned.
                var result = await _serverAccess.DeleteDependent(pIDToken);
                if (result._errorCode == ErrorCodes.Success)
                {
                    response = result;
                }
            }
            catch(Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        public async Task<DataResponse<int>> DeleteExpenseDetail(string pExpenseSeqs, bool pConnected)
        {
            // A direct forward like DeleteTimesheetDetail, with no error filtering or catching.
            return await _serverAccess.DeleteExpenseDetail(pExpenseSeqs, pConnected);
        }

        public async Task<DataResponse<bool>> DeleteFeedPost(FeedPost pPostObj)
        {
            var response = Tools.GetDefaultResponse<bool>();
            try
            {
                // The whole post object is handed to the server; the result is kept only on
                // Success.
                var result = await _serverAccess.DeleteFeedPost(pPostObj);
                if (result._errorCode == ErrorCodes.Success)
                {
                    response = result;
                }
            }
            catch(Exception ex)
            {
                Tools.PostError(ex, "");
            }
            return response;
        }

        public async Task<DataResponse<bool>> DeleteFile(Guid fileId)
        {
            var response = Tools.GetDefaultResponse<bool>();
            try
            {
                var result = await _serverAccess.DeleteFile(fileId);
                if (result._errorCode == ErrorCodes.Success)
                {
                    response = result;
                }
            }
            catch(Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        public async Task<DataResponse<bool>> DeleteLike(int postId, int likeId)
        {
            var response = Tools.GetDefaultResponse<bool>();
            try
            {                
                // Both ids are passed through unchanged; the same Success-only rule decides
                // whether the caller sees the server result or the default.
                var result = await _serverAccess.DeleteLike(postId, likeId);
                if (result._errorCode == ErrorCodes.Success)
                {
                    response = result;
                }
            }
            catch(Exception ex)
            {
                Tools.PostError(ex, "");
            }
            return response;
        }

        public async Task<DataResponse<EmergencyContactListDto>> DeleteMyEmergencyContact(EmergencyContact emergencyContact)
        {
            // On Success the caller gets the list object the server returned; on any other code or
            // an exception it gets the default list response.
            var response = Tools.GetDefaultResponse<EmergencyContactListDto>();
            try
            {
                var result = await _serverAccess.DeleteMyEmergencyContact(emergencyContact);
                if (result._errorCode == ErrorCodes.Success)
                {
                    response = result;
                }
            }
            catch(Exception ex)
            {
                Tools.PostError(ex, "");
            }

            return response;
        }

        public async Task<DataResponse<string>> DeviceLookup(Registration pRegistration)
        {
            // Returned as is, so any error code or exception from the lookup reaches the caller.
            return await _serverAccess.DeviceLookup(pRegistration);
        }
        /// <summary>
        /// Send user registration request to server and get the contact info response
        /// </summary>
        public async Task<RegistrationValidateResponse> EmployeeContactInfo(Registration pRegistration, string pPassword)
        {
            // The new instance is replaced by the awaited server result on the next line, so the
            // server's response is what is returned, and exceptions are not caught.
            RegistrationValidateResponse response = new RegistrationValidateResponse();

            response = await _serverAccess.EmployeeContactInfo(pRegistration, pPassword);
            return response;
        }

        public async Task<DataResponseList<GroupValue>> GetGroupValueListAsync<T>(int GroupNumber, string GroupValueListString, int EmployeeAccessSeq, string Date)
        {
            DataResponseList<GroupValue> dataResponseList = Tools.GetDefaultResponseList<GroupValue>();
            try
            {
                // Unlike the delete helpers, the server list is taken whatever its error code;
                // only an exception leaves the default list from GetDefaultResponseList.
                dataResponseList = await _serverAccess.GetAbcGroupValues(GroupNumber, GroupValueListString, EmployeeAccessSeq, Date);
            }
            catch(Exception ex)
            {
                Tools.PostError(ex, "");
            }
            return dataResponseList;
        }        
    }
}
