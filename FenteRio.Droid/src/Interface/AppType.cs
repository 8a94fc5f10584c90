/*
 * Reports Android as the app type to shared code, which resolves this class through the
 * Xamarin.Forms dependency registration below.
 */
using CommonUI.Interface;
using FenteRio.Data.Enumerations;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.AppType))]

namespace FenteRio.Droid.Interface
{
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
