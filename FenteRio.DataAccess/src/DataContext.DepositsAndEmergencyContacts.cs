/*
 * Forwards each request for dependents, deposits, earnings, emergency contacts, the employee
 * directory and related data to `_serverAccess`. Most methods start from a default response built
 * by `Tools` and keep the server result only when its `_errorCode` is `ErrorCodes.Success`.
 * Otherwise they log any thrown exception through `Tools.PostError` and return the default. Three
 * methods (`GetDeviceSetupList`, `GetEmpTimesheetFields` and `GetEmployeeGroups`) simply await the
 * server call, so both its exceptions and its failure results reach the caller.
 */
using System;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.DependentModel;
using FenteRio.Data.Models.EmergencyContactModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.WebApiModel;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
	public partial class DataContext : IDataContext
	{
		public async Task<DataResponse<DependentResponseList>> GetDependentList()
		{
			// The default is created before the call so that a value can still be returned if the
			// server call throws.
			var response = Tools.GetDefaultResponse<DependentResponseList>();
			try
			{
				var result = await _serverAccess.GetDependentList();
				// A non-success result is discarded rather than returned, so callers get the
				// default response instead of the server's error code.
				if (result._errorCode == ErrorCodes.Success)
				{
					response = result;
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and swallowed here, and control falls through to return
				// the default response.
				Tools.PostError(ex, "");
			}
			return response;
		}

		public async Task<DataResponseList<RegistrationDeviceSetup>> GetDeviceSetupList(Registration pRegistration, string pPassword = null, string pModelType = null)
		{
			// Unlike the guarded methods, this has no try/catch, so a thrown exception propagates
			// and a failure result is returned unchanged.
			return await _serverAccess.GetDeviceSetupList(pRegistration, pPassword, pModelType);
		}

		public async Task<DataResponseList<DirectDeposit>> GetDirectDeposits(int pEmployeeSeq)
		{
			var response = Tools.GetDefaultResponseList<DirectDeposit>();
			try
			{
				var result = await _serverAccess.GetDirectDeposits(pEmployeeSeq);
				if (result._errorCode == ErrorCodes.Success)
				{
					response = result;
				}
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}
			return response;
		}

		public async Task<DataResponseList<Earnings>> GetEarnings(int pPaycheckSeq)
		{
			var response = Tools.GetDefaultResponseList<Earnings>();
			try
			{
				var result = await _serverAccess.GetEarnings(pPaycheckSeq);
				if (result._errorCode == ErrorCodes.Success)
				{
					response = result;
				}
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}
			return response;
		}

		public async Task<DataResponseList<FieldConfiguration>> GetEmergencyContactFieldConfiguration()
		{
			var response = Tools.GetDefaultResponseList<FieldConfiguration>();
			try
			{
				var result = await _serverAccess.GetEmergencyContactFieldConfiguration();
				if (result._errorCode == ErrorCodes.Success)
				{
					response = result;
				}
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}
			return response;
		}

		public async Task<DataResponse<EmergencyContactListDto>>
			GetEmergencyContactList()
		{
			var response = Tools.GetDefaultResponse<EmergencyContactListDto>();
			try
			{
				var result = await _serverAccess.GetEmergencyContactList();
				if (result._errorCode == ErrorCodes.Success)
				{
					response = result;
				}
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}
			return response;
		}

		public async Task<DataResponseList<EmergencyContact>> GetEmergencyContactListByEmpUID(int empUID)
		{
			var response = Tools.GetDefaultResponseList<EmergencyContact>();
			try
			{
				var result = await _serverAccess.GetEmergencyContactListByEmpUID(empUID);
				if (result._errorCode == ErrorCodes.Success)
				{
					response = result;
				}
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}
			return response;
		}

		public async Task<DataResponse<string>> GetEmpTimesheetFields(int pEmployeeSeq)
		{
			// Returned without an error-code check or exception handling, the same as
			// `GetDeviceSetupList`.
			return await _serverAccess.GetEmpTimesheetFields(pEmployeeSeq);
		}

		public async Task<DataResponse<PagedResponse<EmployeeHRProfile>>> GetEmployeeDirectory(int pCurrentPage, int pPageSize, string pSearchText = null)
		{
			var response = Tools.GetDefaultResponse<PagedResponse<EmployeeHRProfile>>();
			try
			{
				// The page number, page size and optional search text are forwarded unchanged. No
				// range check is made on them here.
				var result = await _serverAccess.GetEmployeeDirectory(pCurrentPage, pPageSize, pSearchText);
				if (result._errorCode == ErrorCodes.Success)
				{
					response = result;
				}
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}
			return response;
		}

		public async Task<DataResponseList<T>> GetEmployeeGroups<T>(int pEmployeeSeq)
		{
			// The caller picks `T`, and the call passes straight through with no default response
			// or catch.
			return await _serverAccess.GetEmployeeGroups<T>(pEmployeeSeq);
		}
	}
}
