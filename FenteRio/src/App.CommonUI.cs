using FenteRio.Data.Enumerations;
using Xamarin.Forms;

namespace FenteRio
{
    // State of the shared UI library (CommonUI.App) that the app's own files reach as App.X:
    // inside namespace FenteRio the name App is this class, so these members hand on to CommonUI.App.
    public partial class App
    {
        public static AppType AppType
        {
            get { return CommonUI.App.AppType; }
        }

        public static bool EntryFromMenu
        {
            get { return CommonUI.App.EntryFromMenu; }
            set { CommonUI.App.EntryFromMenu = value; }
        }

        public static int ScreenWidth
        {
            get { return CommonUI.App.ScreenWidth; }
        }

        public static int ScreenHeight
        {
            get { return CommonUI.App.ScreenHeight; }
        }

        public static ResourceDictionary MergedDictionary
        {
            get { return CommonUI.App.MergedDictionary; }
        }


        // HR is on for the client, read as SettingsMDViewModel reads it (Provisioning.hrEnabled).
        public static bool isHREnabled
        {
            get { return Context?.Provisioning?.hrEnabled == true; }
        }

        public static void LoadTitle(string pTitle)
        {
            CommonUI.App.LoadTitle(pTitle);
        }
    }
}
