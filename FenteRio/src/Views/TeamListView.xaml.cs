/*
 * Code-behind for the team list page. The constructor builds a TeamListViewModel from the function
 * key, binds to it and hides the navigation bar on iOS and Windows Phone. Each Appearing
 * subscribes to MessagingCenter alerts and reloads data, and each Disappearing removes those
 * subscriptions.
 */
using CommonUI.ViewModels;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FenteRio.Views
{
    public partial class TeamListView : ContentPage
    {
        private TeamListViewModel _viewModel;
        public TeamListView(FunctionKey pFunctionKeyObj)
        {
            try
            {
                InitializeComponent();
                _viewModel = new TeamListViewModel(Navigation, pFunctionKeyObj);
                // OnPlatform arguments are iOS, Android and Windows Phone, so Android keeps its
                // navigation bar.
                if (Device.OnPlatform(true, false, true))
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }
                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);
                BindingContext = _viewModel;
                this.Appearing += (object sender, EventArgs e) =>
                {
                    App.Context.ToolbarRightItemText = "";
                    // EntryFromMenu acts as a one-shot flag. When the page is reached from the
                    // menu, the title load is skipped and the flag is reset, so the next
                    // appearance, such as returning from a child page, loads the title.
                    if (!CommonUI.App.EntryFromMenu)
                    {
                        CommonUI.App.LoadTitle(this.Title);
                    }
                    else
                    {
                        CommonUI.App.EntryFromMenu = false;
                    }
                    // Subscribing before LoadData lets alerts that LoadData triggers through
                    // MessagingCenter reach this page.
                    SubscribeMessages();
                    _viewModel.LoadData();

                    _viewModel.MenuTitle = this.Title;
                };
                this.Disappearing += (object sender, EventArgs e) =>
                {
                    UnsubscribeMessages();
                };
            }
            catch (Exception ex)
            {
                // Null-conditional because construction may fail before _viewModel is assigned.
                // The alert is deferred until the page appears.
                _viewModel?.PostError(ex);
                this.Appearing += (object sender, EventArgs e) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
                };
            }
        }

        /// <summary>
        /// Waits 500 ms before hiding the bar on iOS and Windows Phone. async void, so the caller
        /// does not wait for it.
        /// </summary>
        async void HideNavigationBarDelay()
        {
            await Task.Delay(500);
            if (Device.OnPlatform(true, false, true))
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
        }

        private void SubscribeMessages()
        {
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (sender, arg) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);
            });
            MessagingCenter.Subscribe<TeamListViewModel>(this, "Hamburger", async (sender) =>
            {
                await Navigation.PopAsync();
            });
            // Shows the success text sent with PostOfflinePunchSuccess. The error variant carries
            // no text and shows a fixed message instead.
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "PostOfflinePunchSuccess", (sender, arg) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Success, arg, PortableResources.Resources.AppResources.OK);
            });

            MessagingCenter.Subscribe<BaseViewModel>(this, "PostOfflinePunchError", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.PunchesUploadedErrorAlert, PortableResources.Resources.AppResources.OK);
            });

        }

        /// <summary>
        /// Mirrors SubscribeMessages key for key, with matching sender types, so no handler
        /// outlives the page's visible period.
        /// </summary>
        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<TeamListViewModel>(this, "Hamburger");
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "PostOfflinePunchSuccess");
            MessagingCenter.Unsubscribe<BaseViewModel>(this, "PostOfflinePunchError");
        }
    }
}
