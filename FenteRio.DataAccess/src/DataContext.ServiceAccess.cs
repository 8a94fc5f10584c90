using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    public partial class DataContext
    {
        /// <summary>
        /// The server access the registration calls go through: the one of this context, whatever
        /// registration the call routes by.
        /// </summary>
        internal ServerAccess getServiceAccess(Registration pRegistration = null)
        {
            return _serverAccess;
        }
    }

    /// <summary>
    /// A server access on the most recently connected context, for the calls that make their own
    /// (IsSSOClient, GetLoginToken, GetHRAuthentication).
    /// </summary>
    internal class ServiceAccess : ServerAccess
    {
        public ServiceAccess() : base(DataContext.self)
        {
        }
    }

    /// <summary>
    /// A server access on the most recently connected context for the provisioning call.
    /// </summary>
    internal class ServiceAccessProvisioning : ServerAccess
    {
        public ServiceAccessProvisioning() : base(DataContext.self)
        {
        }
    }
}
