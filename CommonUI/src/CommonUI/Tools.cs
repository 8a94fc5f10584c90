using System;

namespace CommonUI
{
    /// <summary>
    /// Role checks on the signed-in user, read from the current data context.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// A time manager signs in with a user (supervisor) profile, so the profile then holds a User.
        /// </summary>
        public static bool IsTimeManager()
        {
            try
            {
                return App.Context?.Profile?.User != null;
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex, "");
                return false;
            }
        }

        /// <summary>
        /// An HR manager is one whose HR sign-in identity says so.
        /// </summary>
        public static bool IsHRManager()
        {
            try
            {
                return App.Context?.HRAuth?.userIdentity?.isManager == true;
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex, "");
                return false;
            }
        }
    }
}
