using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using CommonUI.Interface;

namespace CommonUI.Views
{
    /// <summary>
    /// The menu of the library's main pages, as toolbar items: the app's dashboard (its function-key
    /// menu), its side menu, the messages, and the app's settings, logout and HR settings pages,
    /// opened through the app's ILoginManager (registered with DependencyService).
    /// </summary>
    internal static class MainMenu
    {
        internal static void AddTo(Page pPage)
        {
            pPage.ToolbarItems.Add(CreateItem(AppResources.DashBoard, () => LoginManager().NavigateToNOVAmobilePage(null, "DashboardView")));
            pPage.ToolbarItems.Add(CreateItem(AppResources.MainMeu, () => ShowSideMenu(), false));
            pPage.ToolbarItems.Add(CreateItem(AppResources.Messages, () => pPage.Navigation.PushAsync(new MessagesView())));
            pPage.ToolbarItems.Add(CreateItem(AppResources.Settings, () => pPage.Navigation.PushAsync(LoginManager().GetNOVAmobilePage("SettingsMDView"))));
            pPage.ToolbarItems.Add(CreateItem(AppResources.Logout, () => pPage.Navigation.PushAsync(LoginManager().GetNOVAmobilePage("LogoutConfirmMDView"))));
            // HR settings open by name through the app (its NavigateToNOVAmobilePage), when HR is on.
            if (App.Context?.Provisioning?.hrEnabled == true)
                pPage.ToolbarItems.Add(CreateItem(AppResources.HRSettings, () => LoginManager().NavigateToNOVAmobilePage(null, "HRSettingsView")));
        }

        /// <summary>
        /// The app's side menu (MenuMDView) becomes the main page.
        /// </summary>
        private static Task ShowSideMenu()
        {
            LoginManager().SetNOVAmobileMasterDetailPage(LoginManager().GetNOVAmobilePage("MenuMDView"));
            return Task.CompletedTask;
        }

        private static ILoginManager LoginManager()
        {
            return DependencyService.Get<ILoginManager>();
        }

        private static ToolbarItem CreateItem(string pText, Func<Task> pOpen, bool pShowsBack = true)
        {
            var item = new ToolbarItem { Text = pText, Order = ToolbarItemOrder.Secondary };
            item.Clicked += async (sender, e) =>
            {
                try
                {
                    await pOpen();
                    // As the app's function keys do on Android: over the main page the action bar
                    // shows the back text and the opened function's name.
                    if (pShowsBack)
                    {
                        App.BackTitleText = AppResources.Back;
                        App.FunctionNameTitleText = pText;
                        DependencyService.Get<ITools>().ChangeActionBarTitle(false);
                    }
                }
                catch (Exception ex)
                {
                    FenteRio.DataAccess.Tools.PostError(ex, "");
                }
            };
            return item;
        }
    }
}
