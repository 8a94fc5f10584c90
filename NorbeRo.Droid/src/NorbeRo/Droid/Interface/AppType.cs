/*
 * Android implementation of IAppType and of the data layer's IPath. Both report the app-specific
 * external files folder, and the app type is fixed at ASC.
 */
using Android.App;
using CommonUI.Interface;
using Java.IO;
using FenteRio.Data.Enumerations;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.AppType))]

namespace NorbeRo.Droid.Interface
{
    public class AppType : IAppType, FenteRio.DataAccess.IPath
    {
        #region IAppType Members

        public string GetApplicationFolder()
        {
            // string.Format turns the returned Java File into its absolute path text.
            return string.Format("{0}", Application.Context.GetExternalFilesDir("").AbsoluteFile);
        }

        public FenteRio.Data.Enumerations.AppType GetAppType()
        {
            return FenteRio.Data.Enumerations.AppType.ASC;
        }
        #endregion

        /// <summary>The app's folder is where the data access looks for its files (IPath).</summary>
        string FenteRio.DataAccess.IPath.GetFolder()
        {
            return GetApplicationFolder();
        }
    }
}
