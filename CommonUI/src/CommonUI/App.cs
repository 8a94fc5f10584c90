using System;
using Xamarin.Forms;
using FenteRio.DataAccess;
using FenteRio.Data.Enumerations;
using CommonUI.Interface;

namespace CommonUI
{
    /// <summary>
    /// State the shared UI library keeps for the app. It is not an Application: the app's own
    /// Application stays current, and constructing this only hands over the data context and the
    /// title setting. The app constructs it again whenever it builds a new DataContext.
    /// </summary>
    public class App
    {
        #region Static state

        public static DataContext Context;
        public static bool ShowTitle;
        public static AppType AppType;

        // Texts the Android action bar shows (read by ITools.ChangeActionBarTitle).
        public static string FunctionNameTitleText = "";
        public static string BackTitleText = "";

        /// <summary>
        /// Set when a page is opened from the menu; the page then skips LoadTitle once and clears it.
        /// </summary>
        public static bool EntryFromMenu = false;
        public static int SelectedNavigationIndex;
        // -1 means no pay period has been chosen for this session.
        public static int nPeriodSession = -1;
        public static int ScreenWidth;
        public static int ScreenHeight;
        // 0 = none, 1 = touch ID confirmed, 2 = touch ID cancelled.
        public static int TouchIDStatus = 0;
        public static bool ShowAnnouncement;
        public static int? LastPaycheckSeq;
        public static int? OfflinePunchCount;

        /// <summary>
        /// The library's colours, merged into the app's resources by the constructor so that
        /// DynamicResource lookups find them. It exists before any App is built, because view model
        /// field initialisers read it.
        /// </summary>
        public static ResourceDictionary MergedDictionary = CreateMergedDictionary();

        #endregion

        #region Ctor
        public App(DataContext pContext, bool pShowTitle)
        {
            Context = pContext;
            ShowTitle = pShowTitle;
            AppType = DependencyService.Get<IAppType>().GetAppType();

            if (Application.Current != null && !Application.Current.Resources.MergedDictionaries.Contains(MergedDictionary))
            {
                Application.Current.Resources.MergedDictionaries.Add(MergedDictionary);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Shows pTitle as the function name in the action bar of a page that was not opened from
        /// the menu.
        /// </summary>
        public static void LoadTitle(string pTitle)
        {
            try
            {
                FunctionNameTitleText = pTitle;
                DependencyService.Get<ITools>().ChangeActionBarTitle(false);
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex, "");
            }
        }
        #endregion

        #region Private Methods
        private static ResourceDictionary CreateMergedDictionary()
        {
            var dictionary = new ResourceDictionary();
            dictionary.Add("AlternateRowColor", Color.FromHex("#F2F2F2"));
            dictionary.Add("RegularRowColor", Color.White);
            dictionary.Add("DefaultText", Color.FromHex("#333333"));
            dictionary.Add("TabSelected", Color.FromHex("#1E88E5"));
            dictionary.Add("TabSelectedBackground", Color.White);
            dictionary.Add("TabBackground", Color.FromHex("#F5F5F5"));
            dictionary.Add("Link", Color.FromHex("#1E88E5"));
            dictionary.Add("TableBackground", Color.White);
            dictionary.Add("MenuTitleColor", Color.FromHex("#333333"));
            dictionary.Add("MenuTitleSeparatorColor", Color.FromHex("#C3C3C3"));
            return dictionary;
        }
        #endregion
    }
}
