using System;
using System.Threading.Tasks;
using FenteRio.Data.Models.WebApiModel;
using GroupLinkage = FenteRio.Data.Models.GroupModel.GroupLinkage;

namespace FenteRio.DataAccess
{
    public partial class DataContext
    {
        /// <summary>
        /// The app version sent with a sign-in so the server can record an update.
        /// </summary>
        public string UpdateVersionStr
        {
            get { return AppVersion ?? ""; }
        }

        /// <summary>
        /// Signs in again in the background: refreshes the JWT with the stored password.
        /// </summary>
        public async Task ReLogin()
        {
            try
            {
                await RefreshJwtToken(Registration, Password);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Reloads the group linkages the location groups are read through.
        /// </summary>
        public async Task RefreshGroupLocationInfo()
        {
            try
            {
                await GetGroupLinkages<GroupLinkage>();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Reloads the groups into the context.
        /// </summary>
        public async Task RefreshLocalGroups()
        {
            try
            {
                await GetGroups();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Reloads the provisioning of the client with the JWT of the sign-in.
        /// </summary>
        public async Task RefreshProvisioning()
        {
            try
            {
                if (!string.IsNullOrEmpty(Auth?.JwtToken))
                {
                    var provisioning = await _serverAccess.GetProvisioning(Auth.JwtToken);
                    if (provisioning != null)
                    {
                        Provisioning = provisioning;
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Reads the notification contacts of the signed-in user.
        /// </summary>
        public async Task<DataResponseList<string>> GetUserNotificationContacts()
        {
            try
            {
                return await _serverAccess.GetDataListV2<string>("Notification", "GetUserNotificationContacts", "UserSeq=" + (Profile?.User?.iSeq ?? 0));
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return Tools.GetDefaultResponseList<string>();
            }
        }

        /// <summary>
        /// Reads the notification contacts of the signed-in employee.
        /// </summary>
        public async Task<DataResponseList<string>> GetEmployeeNotificationContacts()
        {
            try
            {
                return await _serverAccess.GetDataListV2<string>("Notification", "GetEmployeeNotificationContacts", "EmployeeSeq=" + (Profile?.Employee?.iSeq ?? 0));
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return Tools.GetDefaultResponseList<string>();
            }
        }
    }
}
