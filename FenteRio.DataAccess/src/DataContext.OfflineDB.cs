/*
 * Exposes the offline punches held by the local access layer, for all employees or filtered by the
 * EmployeeSeqs string, which is passed through unchanged.
 */
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        public async Task<DataResponseList<MobilePunch>> GetOfflinePunches()
        {
            return await _localAccess.GetOfflinePunches();
        }

        public async Task<DataResponseList<MobilePunch>> GetOfflinePunches(string EmployeeSeqs)
        {
            return await _localAccess.GetOfflinePunches(EmployeeSeqs);
        }
    }
}
