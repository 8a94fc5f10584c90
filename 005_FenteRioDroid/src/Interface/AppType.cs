using CommonUI.Interface;
using FenteRio.Data.Enumerations;

namespace FenteRio.Droid.Interface
{
    /// <summary>
    /// Reports to shared code that this build runs on Android.
    /// </summary>
    public class AppType : IAppType
    {
        public AppType()
        {
        }

        public Data.Enumerations.AppType GetAppType()
        {
            return Data.Enumerations.AppType.Android;
        }
    }
}
