/*
 * Fetches the full lists the clock keeps a local copy of: employees, reason codes, employee
 * lockouts and one employee's images, plus the single global lockout. Each method only names a
 * controller and an action and hands them to GetDataListV2 for list answers or GetDataV2 for a
 * single object, so URL building and error handling belong to those helpers.
 */
using System.Threading.Tasks;
using FenteRio.Data.Models.WebApiModel;
using Employee = FenteRio.Data.Models.EmployeeModel.Employee;
using EmployeeImage = FenteRio.Data.Models.EmployeeModel.EmployeeImage;
using EmployeeLockout = FenteRio.Data.Models.LockoutModel.EmployeeLockout;
using GlobalLockout = FenteRio.Data.Models.LockoutModel.GlobalLockout;
using Reason = FenteRio.Data.Models.ReasonModel.Reason;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        // The full lists the clock keeps a local copy of.

        public async Task<DataResponseList<Employee>> SyncEmployee()
        {
            return await GetDataListV2<Employee>("Employee", "GetEmployees");
        }

        public async Task<DataResponseList<Reason>> SyncReasonCode()
        {
            return await GetDataListV2<Reason>("ReasonCode", "GetReasonCodes");
        }

        public async Task<DataResponse<GlobalLockout>> SyncGlobalLockout()
        {
            return await GetDataV2<GlobalLockout>("Lockout", "GetGlobalLockout");
        }

        public async Task<DataResponseList<EmployeeLockout>> SyncEmployeeLockout()
        {
            return await GetDataListV2<EmployeeLockout>("Lockout", "GetEmployeeLockouts");
        }

        public async Task<DataResponseList<EmployeeImage>> GetSingleEmployeeImages(int pEmpSeq)
        {
            // The employee sequence becomes the query parameter, so employee 42 is sent as
            // "EmployeeSeq=42".
            return await GetDataListV2<EmployeeImage>("Employee", "GetEmployeeImages", "EmployeeSeq=" + pEmpSeq);
        }
    }
}
