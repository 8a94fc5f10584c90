/*
 * Reads FMLA case lists, case details and a case summary from the TimeOff controller of the
 * reporting web API. Each method passes two checks before calling GetDataList, and no request is
 * sent when either check fails. The first check needs an auth token on either Auth or ClockAuth;
 * without one the method returns ErrorCodes.Unknown. The second needs a Profile holding the
 * required Employee or User, or a ClockProfile; without one it returns MissingInputParameters.
 * Unlike the expense calls, none of these refreshes the token, so an expiry code from the server
 * reaches the caller unchanged. A null result or an exception becomes ErrorCodes.Unknown, and
 * exceptions also go to Tools.PostError.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.FMLAModel;
namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {

        /// <summary>
        /// Lists FMLA cases for the current employee; the only parameter sent is the employee
        /// sequence.
        /// </summary>
        public async Task<DataResponseList<FMLACases>> GetFMLACases()
        {
            DataResponseList<FMLACases> retval = Tools.GetDefaultResponseList<FMLACases>();

            // Either token is enough, and a missing token is reported as Unknown rather than as a
            // missing parameter.
            if (this._context.Auth.uAuthToken != null || this._context.ClockAuth.uAuthToken!=null)
            {
                // The clock-profile branch lets this check pass even when Profile.Employee is
                // null; EmpSeq is then sent as 0.
                if (this._context.Profile !=  null && (this._context.Profile.Employee !=  null || this._context.ClockProfile != null))
                {
                    Int32 lEmpSeq = 0;
                    lEmpSeq = this._context.Profile.Employee?.iSeq ?? 0;
                    try
                    {
                        // For an employee whose iSeq is 42 the query is EmpSeq=42.
                        String sParams = "EmpSeq=" + lEmpSeq.ToString();
                        DataResponseList<FMLACases> lhResult = await GetDataList<FMLACases>("TimeOff", "GetFMLACases", sParams, "", WebApiUri.Reporting);
                        // The server response is returned unchanged, including any error code it
                        // carries.
                        if (lhResult != null)
                            retval = lhResult;
                        else
                            Tools.SetDataResponseList<FMLACases>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
                    }
                    catch (Exception hEx)
                    {
                        Tools.SetDataResponseList<FMLACases>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
                        Tools.PostError(hEx);
                    }
                }
                else
                    Tools.SetDataResponseList<FMLACases>(ref retval, ErrorCodes.MissingInputParameters, Interfaces.ServerAccess);

            }
            else
                Tools.SetDataResponseList<FMLACases>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);

            return retval;
        }

        /// <summary>
        /// Both identifiers come from the caller and go straight into the query, so iReqID 5 and
        /// iCaseID 12 give iReqID=5&amp;iCaseID=12.
        /// </summary>
        public async Task<DataResponseList<FMLACasesDetail>> GetFMLACasesDetail(int iReqID, int iCaseID)
        {
            DataResponseList<FMLACasesDetail> retval = Tools.GetDefaultResponseList<FMLACasesDetail>();

            if (this._context.Auth.uAuthToken != null || this._context.ClockAuth.uAuthToken!=null)
            {
                // This check needs a User or a ClockProfile, but the query holds only the caller's
                // identifiers and nothing from the profile.
                if (this._context.Profile != null && (this._context.Profile.User != null || this._context.ClockProfile!=null))
                {
                    try
                    {
                        String sParams = "iReqID=" + iReqID.ToString() + "&iCaseID=" + iCaseID.ToString();
                        DataResponseList<FMLACasesDetail> lhResult = await GetDataList<FMLACasesDetail>("TimeOff", "GetFMLACasesDetail", sParams, "", WebApiUri.Reporting);
                        if (lhResult != null)
                            retval = lhResult;
                        else
                            Tools.SetDataResponseList<FMLACasesDetail>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
                    }
                    catch (Exception hEx)
                    {
                        Tools.SetDataResponseList<FMLACasesDetail>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
                        Tools.PostError(hEx);
                    }
                }
                else
                    Tools.SetDataResponseList<FMLACasesDetail>(ref retval, ErrorCodes.MissingInputParameters, Interfaces.ServerAccess);
            }
            else
                Tools.SetDataResponseList<FMLACasesDetail>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);

            return retval;
        }

        /// <summary>
        /// Builds a summary for the signed-in user, keyed by the user sequence rather than the
        /// employee sequence that GetFMLACases sends.
        /// </summary>
        public async Task<DataResponseList<FMLACasesSummary>> GetFMLACasesSummary()
        {
            DataResponseList<FMLACasesSummary> retval = Tools.GetDefaultResponseList<FMLACasesSummary>();

            if (this._context.Auth.uAuthToken != null || this._context.ClockAuth.uAuthToken!=null)
            {
                if (this._context.Profile != null && (this._context.Profile.User != null || this._context.ClockProfile != null))
                {
                    Int32 lUserSeq = 0;
                    // As in GetFMLACases, a clock-only profile passes the check above; UserSeq is
                    // then sent as 0.
                    lUserSeq = this._context.Profile.User?.iSeq ?? 0;
                    try
                    {
                        // A user with iSeq 3 gives the query UserSeq=3.
                        String sParams = "UserSeq=" + lUserSeq.ToString();
                        DataResponseList<FMLACasesSummary> lhResult = await GetDataList<FMLACasesSummary>("TimeOff", "GetFMLACasesSummary", sParams, "", WebApiUri.Reporting);
                        if (lhResult != null)
                            retval = lhResult;
                        else
                            Tools.SetDataResponseList<FMLACasesSummary>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
                    }
                    catch (Exception hEx)
                    {
                        // As in the other two methods, a thrown exception leaves the caller with
                        // ErrorCodes.Unknown, and its details are kept only through PostError.
                        Tools.SetDataResponseList<FMLACasesSummary>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
                        Tools.PostError(hEx);
                    }
                }
                else
                    Tools.SetDataResponseList<FMLACasesSummary>(ref retval, ErrorCodes.MissingInputParameters, Interfaces.ServerAccess);

            }
            else
                Tools.SetDataResponseList<FMLACasesSummary>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);

            return retval;
        }
    }
}
