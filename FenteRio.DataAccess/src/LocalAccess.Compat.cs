using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using ClockAuthentication = FenteRio.Data.Models.AuthenticationModel.ClockAuthentication;
using MobilePunch = FenteRio.Data.Models.PunchModel.MobilePunch;
using Provisioning = FenteRio.Data.Models.ProvisionModel.Provisioning;
using TransferTemplate = FenteRio.Data.Models.TeamModel.TransferTemplate;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// The provisioning stored on this device, or null when there is none.
        /// </summary>
        public async Task<Provisioning> GetProvisioning()
        {
            try
            {
                return await _db.Table<Provisioning>().FirstOrDefaultAsync();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return null;
            }
        }

        /// <summary>
        /// Drops every table of the local database.
        /// </summary>
        public async Task DropTables()
        {
            try
            {
                foreach (string cTable in await GetListOfTables())
                {
                    if (cTable.StartsWith("sqlite_"))
                        continue;
                    await _db.ExecuteAsync("DROP TABLE IF EXISTS \"" + cTable.Replace("\"", "\"\"") + "\"");
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// The stored punches of the given employees (comma-separated sequences) taken in the last
        /// iTimeInMinutes minutes.
        /// </summary>
        public async Task<DataResponseList<MobilePunch>> GetPunchesByTimes(string EmployeeSeqs, int iTimeInMinutes)
        {
            DataResponseList<MobilePunch> response = Tools.GetDefaultResponseList<MobilePunch>();
            try
            {
                List<string> employeeSeqs = (EmployeeSeqs ?? "").Split(',').Select(s => s.Trim()).Where(s => s != "").ToList();
                DateTime tFrom = DateTime.UtcNow.AddMinutes(-iTimeInMinutes);
                List<MobilePunch> punches = await _db.Table<MobilePunch>().ToListAsync();
                response.DataList = new ObservableCollection<MobilePunch>(punches.Where(p => p.dPunchDate >= tFrom
                    && (p.cEmployeeSeqs ?? "").Split(',').Any(s => employeeSeqs.Contains(s.Trim()))));
                Tools.SetDataResponseList(ref response, ErrorCodes.Success, Interfaces.LocalAccess_DataBaseConnectionFailed);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList(ref response, ErrorCodes.DataBaseConnectionFailed, Interfaces.LocalAccess_DataBaseConnectionFailed);
                Tools.PostError(ex);
            }
            return response;
        }

        /// <summary>
        /// Signs the clock user in against the locally stored clock profile.
        /// </summary>
        public async Task<DataResponse<ClockAuthentication>> GetClockAuthentication<T>(string pUsername, string pPassword)
        {
            return await ClockAuthenticate<T>(pPassword);
        }

        /// <summary>
        /// The team's default transfer template; none is kept on the device.
        /// </summary>
        private TransferTemplate GetDefaultTransferTemplate(int pTeamSeq)
        {
            return null;
        }
    }
}

namespace FenteRio.DataAccess
{
    /// <summary>
    /// The error a local read reports in a response: a title and a message for the user.
    /// </summary>
    public class ExceptionResponse : Exception
    {
        public string ErrorTitle { get; set; }
        public new string Message { get; set; }
    }

    internal partial class LocalAccess
    {
        /// <summary>
        /// Messages of the local reads.
        /// </summary>
        private static class flags
        {
            public static class AppMessage
            {
                public const string WarningTitle = "Warning";
                public const string DataErrorMsg = "The data could not be read.";
                public const string RetrieveDataErrMsg = "The data could not be retrieved.";
            }
        }
    }
}

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// Stores the signed-in profile as the local profile of the login.
        /// </summary>
        public async Task UpdateMobileProfileInLocal(FenteRio.Data.Models.Base.ProfileModel.MobileProfile pProfile, string pUsername)
        {
            try
            {
                if (pProfile != null)
                {
                    // Saved encrypted, as every other profile write (the sign-in has just made pProfile the
                    // context's Profile): LoginPage and GetStoredPassword decrypt what they read back.
                    await UpdateProfileInLocal();
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Keeps the logins of a profile that works at several homes; the profile table holds
        /// them already.
        /// </summary>
        public void SaveMultiHomeProfileLogins(FenteRio.Data.Models.Base.ProfileModel.MobileProfile pProfile)
        {
            // Nothing more to write: the sign-in has just saved this profile (UpdateMobileProfileInLocal);
            // a second, unawaited rewrite of the profile table left it empty while the next login read it.
        }
    }
}
