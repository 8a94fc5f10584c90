/*
 * Wraps server calls for paychecks, payroll options, personal information, point records, pay
 * policy overtime and registration behind the data context. Most methods start from a default
 * response built by Tools, await the matching _serverAccess call, and keep the server result only
 * when its error code is None. In those methods an exception goes to Tools.PostError and the
 * default is returned instead, so the caller gets a response object rather than an exception. The
 * point methods and RegisterUser skip this guard and hand back whatever their underlying call
 * produces.
 */
using System;
using Device = Xamarin.Essentials.DeviceInfo;
using Version = Xamarin.Essentials.VersionTracking;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using System.Threading.Tasks;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.PayrollUserOptionsModel;
using FenteRio.Data.Models.PersonalInformationModel;
using FenteRio.Data.Models.RegistrationModel;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        public async Task<DataResponse<PaycheckDetailFromHCM>> GetPaycheckDetails(int pPaycheckSeq)
        {
            // The caller gets this default both when the server reports an error code and when the
            // call throws, so the return value alone does not tell those two cases apart.
            var response = Tools.GetDefaultResponse<PaycheckDetailFromHCM>();
            try
            {
                var result = await _serverAccess.GetPaycheckDetails(pPaycheckSeq);
                // Any code other than None discards the server result, so the server's error
                // details never reach the caller.
                if (result._errorCode == ErrorCodes.None)
                    response = result;
            }
            catch (Exception ex)
            {
                // The exception is reported and not rethrown, so control falls through and the
                // default response is returned.
                Tools.PostError(ex);
            }
            return response;
        }

        public async Task<DataResponse<PagedResponse<Paycheck>>> GetPaycheckList(int pCurrentPage, int pPageSize, PaycheckFilter pFilter)
        {
            var response = Tools.GetDefaultResponse<PagedResponse<Paycheck>>();
            try
            {
                // No check on page number, page size or filter happens here; they are passed to
                // the server call as given.
                var result = await _serverAccess.GetPaycheckList(pCurrentPage, pPageSize, pFilter);
                if (result._errorCode == ErrorCodes.None)
                    response = result;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return response;
        }

        public async Task<DataResponse<PayrollAccountOptions>> GetPayrollAccountOptions()
        {
            var response = Tools.GetDefaultResponse<PayrollAccountOptions>();
            try
            {
                // Same guard as the paycheck methods: only an error code of None replaces the
                // default.
                var result = await _serverAccess.GetPayrollAccountOptions();
                if (result._errorCode == ErrorCodes.None)
                    response = result;

            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return response;
        }

        public async Task<DataResponse<PayrollUserOptions>> GetPayrollUserOptions()
        {
            var response = Tools.GetDefaultResponse<PayrollUserOptions>();
            try
            {
                var result = await _serverAccess.GetPayrollUserOptions();
                if (result._errorCode == ErrorCodes.None)
                    response = result;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return response;
        }

        public async Task<DataResponse<PersonalInformationResponse>> GetPersonalInformation()
        {
            var response = Tools.GetDefaultResponse<PersonalInformationResponse>();
            try
            {
                var result = await _serverAccess.GetPersonalInformation();
                if (result._errorCode == ErrorCodes.None)
                    response = result;

            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return response;
        }

        public async Task<DataResponse<PersonalInformationResponse>> GetPersonalInformationByEmpUID(int empUID)
        {
            var response = Tools.GetDefaultResponse<PersonalInformationResponse>();
            try
            {
                // empUID is forwarded unchanged, with the same None-only guard as
                // GetPersonalInformation.
                var result = await _serverAccess.GetPersonalInformationByEmpUID(empUID);
                if (result._errorCode == ErrorCodes.None)
                    response = result;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return response;
        }

        public async Task<DataResponseList<T>> GetPointDetails<T>(int pEmployeeSeq, string pPointRule)
        {
            // There is no try/catch here, so exceptions from _serverAccess propagate to the caller
            // and error codes come back untouched.
            return await _serverAccess.GetPointDetails<T>(pEmployeeSeq, pPointRule);
        }

        public async Task<DataResponseList<T>> GetPointSummary<T>(int pEmployeeSeq)
        {
            // Like GetPointDetails, this passes the server response and any exception straight
            // through.
            return await _serverAccess.GetPointSummary<T>(pEmployeeSeq);
        }

        public async Task<DataResponseList<PayPolicyV2>> GetPolicyOvertimeList<T>(int nPayPolicy)
        {
            // This uses the list form of the default response, matching the DataResponseList
            // return type.
            var response = Tools.GetDefaultResponseList<PayPolicyV2>();
            try
            {
                var result = await _serverAccess.GetPolicyOvertimeList(nPayPolicy);
                if (result._errorCode == ErrorCodes.None)
                    response = result;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return response;
        }

        public async Task<DataResponse<string>> RegisterUser(Registration pRegistration)
        {
            // The registration is posted to GlobalConstants.URI_REGISTRATION_ADD through
            // HttpRequestPost rather than _serverAccess, with no local guard, so whatever that
            // call returns or throws reaches the caller.
            return await HttpRequestPost<Registration, DataResponse<string>>(GlobalConstants.URI_REGISTRATION_ADD, pRegistration);
        }
    }
}
