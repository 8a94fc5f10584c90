/*
 * Settings page that builds its view model with the page's navigation, hides the navigation bar on
 * Android and binds to the view model. Each time the page appears it reloads data, sets the app
 * title unless it was opened from the menu, and subscribes to three view-model messages. Each time
 * it disappears it removes them, so handlers exist only while the page is shown. Messages raise
 * alerts or, for beacon admin, wait out a group fetch and then log out.
 */
using System;
using FenteRio.Data.Enumerations;
using FenteRio.ViewModels;
using PortableResources.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenteRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsMDView : ContentPage
    {
        SettingsMDViewModel _viewModel;
        /// <summary>
        /// True between Appearing and Disappearing.
        /// </summary>
        public bool PageShownUp = false;
        public SettingsMDView()
        {
            InitializeComponent();
            _viewModel = new SettingsMDViewModel(this.Navigation);
            if (_viewModel.GetDeviceOSType() == DeviceOSType.Android)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
            Title = AppResources.Settings;
            BindingContext = _viewModel;

            Appearing += (object sender, EventArgs e) =>
            {
                _viewModel.MenuTitle = Title;
                _viewModel.LoadData();
                // EntryFromMenu is one-shot: when set, title loading is skipped and the flag is
                // cleared, so the next appearance loads the title.
                if (!CommonUI.App.EntryFromMenu)
                {
                    CommonUI.App.LoadTitle(Title);
                }
                else
                {
                    CommonUI.App.EntryFromMenu = false;
                }
                // Paired with UnsubscribeMessages in Disappearing, keeping one handler per message
                // while visible.
                SubscribeMessages();
                PageShownUp = true;
            };

            Disappearing += (object sender, EventArgs e) =>
            {
                UnsubscribeMessages();
                PageShownUp = false;
            };

        }

        private void SubscribeMessages()
        {
            MessagingCenter.Subscribe<SettingsMDViewModel, string>(this, "RefreshDBMessage", (sender, arg) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Message, arg, PortableResources.Resources.AppResources.OK);
            });

            MessagingCenter.Subscribe<SettingsMDViewModel>(this, "BeaconAdminEnable", async (sender) =>
            {
                try
                {
                    // With no signed-in user the message is ignored and nothing changes.
                    if (App.Context.Access.User != null)
                    {
                        App.IsBeaconAdminEnable = true;
                        IsBusy = true;

                        // Polls once a second while GetGroupWait holds, at most HttpClientTimeout
                        // times; with a timeout of 30 that is up to about 30 seconds, plus one
                        // more before logout.
                        for (int i = 0; i < App.Context.HttpClientTimeout; i++)
                        {
                            if (!_viewModel.GetGroupWait)
                            {
                                break;
                            }
                            else
                            {
                                await System.Threading.Tasks.Task.Delay(1000);
                            }
                        }
                        await System.Threading.Tasks.Task.Delay(1000);

                        // Reached whether polling ended early or ran out of iterations.
                        App.Logout();
                        IsBusy = false;
                    }
                }
                catch (Exception ex)
                {
                    _viewModel.PostError(ex);
                }
            });

            MessagingCenter.Subscribe<SettingsMDViewModel>(this, "EnableLocationAccess", (sender) =>
            {
                DisplayAlert(AppResources.LocationAccessOffTitle, AppResources.EnableLocationAccess, AppResources.OK);
            });
        }

        private void UnsubscribeMessages()
        {
            // Type arguments must match the Subscribe calls, so RefreshDBMessage uses the
            // string-argument form.
            MessagingCenter.Unsubscribe<SettingsMDViewModel, string>(this, "RefreshDBMessage");
            MessagingCenter.Unsubscribe<SettingsMDViewModel>(this, "BeaconAdminEnable");
            MessagingCenter.Unsubscribe<SettingsMDViewModel>(this, "EnableLocationAccess");
        }
    }
}
