/*
 * Fetches a paycheck's net pay accounts and non-earnings pay from the server access layer, keyed
 * by paycheck sequence. Both methods follow one pattern: start from a default response list,
 * replace it only when the server reports success, and log any exception instead of throwing, so
 * callers always get a list response back.
 */
using System;
using System.Threading.Tasks;
using FenteRio.Data.Models;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        public async Task<DataResponseList<NetPayAccount>> GetNetPayAccounts(int pPaycheckSeq)
        {
            // This default is returned as-is when the server reports a non-success code or the
            // call throws, so the server's own error code is not passed on.
            DataResponseList<NetPayAccount> lReturnValue = Tools.GetDefaultResponseList<NetPayAccount>();

            try
            {
                DataResponseList<NetPayAccount> lResponse;

                lResponse = await _serverAccess.GetNetPayAccounts(pPaycheckSeq);
                if (lResponse._errorCode == ErrorCodes.Success)
                {
                    lReturnValue = lResponse;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
            return lReturnValue;                 
        }

        public async Task<DataResponseList<NonEarningsPay>> GetNonEarningsPay(int pPaycheckSeq)
        {
            DataResponseList<NonEarningsPay> lReturnValue = Tools.GetDefaultResponseList<NonEarningsPay>();

            try
            {
                DataResponseList<NonEarningsPay> lResponse;

                lResponse = await _serverAccess.GetNonEarningsPay(pPaycheckSeq);
                if (lResponse._errorCode == ErrorCodes.Success)
                {
                    lReturnValue = lResponse;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
            return lReturnValue;
        }

    }
}
