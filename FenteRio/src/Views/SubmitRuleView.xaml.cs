/*
 * Builds a Xamarin.Forms page bound to a SubmitRuleViewModel, which loads its data during
 * construction and hides the navigation bar on iOS. Message subscriptions are added each time the
 * page appears and removed when it disappears, so alerts and back navigation respond only while
 * the page is on screen. If setup throws, the error is posted through the view model when one
 * exists, and an error alert is shown once the page appears.
 */
using CommonUI.ViewModels;
using FenteRio.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenteRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmitRuleView : ContentPage
    {
        /// <summary>
        /// Stays null if InitializeComponent or the back-button setup throws, which is why the
        /// catch block uses a null-conditional call.
        /// </summary>
        private SubmitRuleViewModel _viewModel;

        public SubmitRuleView()
        {
            try
            {
                InitializeComponent();

                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

                _viewModel = new SubmitRuleViewModel(this.Navigation);
                BindingContext = _viewModel;

                _viewModel.LoadData();

                if (_viewModel.isIOS)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                // Appearing can fire many times, and the matching unsubscribe on Disappearing
                // keeps each appearance to one subscription per message instead of piling up
                // duplicates.
                this.Appearing += (sender, e) =>
                {
                    _viewModel.MenuTitle = this.Title;
                    CommonUI.App.LoadTitle(this.Title);
                    SubscribeMessages();
                    _viewModel.SetHamburgerOrBackVisibility(this);

                };

                this.Disappearing += (sender, e) =>
                {
                    UnsubscribeMessages();
                };
            }
            catch (Exception ex)
            {
                _viewModel?.PostError(ex);
                // The alert waits for Appearing because the page is still being constructed here
                // and is not yet on screen.
                this.Appearing += (sender, e) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
                };
            }
        }

        private void SubscribeMessages()
        {
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (sender, arg) => {
                this.DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);
            });
            // Only a SubmitRuleViewModel sending with no argument triggers the pop, while the
            // other messages accept any BaseViewModel sender.
            MessagingCenter.Subscribe<SubmitRuleViewModel>(this, "Hamburger", async (sender) => {
                await Navigation.PopAsync();
            });
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "PostOfflinePunchSuccess", (sender, arg) => {
                this.DisplayAlert(PortableResources.Resources.AppResources.Success, arg, PortableResources.Resources.AppResources.OK);
            });
            MessagingCenter.Subscribe<BaseViewModel>(this, "PostOfflinePunchError", (sender) => {
                this.DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.PunchesUploadedErrorAlert, PortableResources.Resources.AppResources.OK);
            });
        }

        /// <summary>
        /// Each call must use the same sender and argument types as its Subscribe call, or that
        /// handler stays registered.
        /// </summary>
        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<SubmitRuleViewModel>(this, "Hamburger");
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "PostOfflinePunchSuccess");
            MessagingCenter.Unsubscribe<BaseViewModel>(this, "PostOfflinePunchError");
        }

    }
}
