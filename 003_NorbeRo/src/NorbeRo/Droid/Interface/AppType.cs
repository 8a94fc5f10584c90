using Android.App;
using CommonUI.Interface;
using Java.IO;
using FenteRio.Data.Enumerations;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.AppType))]

namespace NorbeRo.Droid.Interface
{
    public class AppType : IAppType
    {
        #region IAppType Members

        public string GetApplicationFolder()
        {
            // Uses the app-specific external files root, which needs no storage permission.
            return string.Format("{0}", Application.Context.GetExternalFilesDir("").AbsoluteFile);
        }

        public FenteRio.Data.Enumerations.AppType GetAppType()
        {
            return FenteRio.Data.Enumerations.AppType.ASC;
        }
        #endregion
    }
}
