/*
 * Shows a page bound to a BeaconNearViewModel and drives beacon ranging around its life cycle.
 * Ranging starts once when the page is built, and each appearance reloads the view model's data
 * and refreshes the title. On leaving, beacon regions are turned off unless the view model has set
 * IsGotoNextPage. The Hamburger message handler is registered only while the page is visible, and
 * it pops the page.
 */
using System;
using CommonUI.Interface;
using FenteRio.ViewModels;
using PortableResources.Resources;
using Xamarin.Forms;
using FenteRio.Data.Models.BeaconModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.RegistrationModel;
using Microsoft.AppCenter.Analytics;

namespace FenteRio.Views
{
    public partial class BeaconNearView : ContentPage
    {
        #region Properties

        /// <summary>
        /// Set in the constructor. It stays null if InitializeComponent throws first.
        /// </summary>
        private ViewModels.BeaconNearViewModel ViewModel;

        #endregion

        #region Constructors

        public BeaconNearView()
        {
            try
            {
                InitializeComponent();
				ViewModel = new ViewModels.BeaconNearViewModel(Navigation);
                NavigationPage.SetBackButtonTitle(this, AppResources.Back);
                this.BindingContext = ViewModel;
                // Ranging starts once, at construction, not on each appearance.
                DependencyService.Get<ITools>().StartRangingBeacons();
                if (ViewModel.isIOS) NavigationPage.SetHasNavigationBar(this, false);

                //Subscribe Messages
                this.Appearing += (sender, e) =>
                {
                    // The flag is set before LoadData on every appearance and cleared on
                    // Disappearing.
                    ViewModel.IsGetBeaconNearBy = true;

                    ViewModel.LoadData();

                    CommonUI.App.LoadTitle(this.Title);
                    ViewModel.MenuTitle = this.Title;
                    // Paired with the unsubscribe on Disappearing, so repeated appearances never
                    // stack duplicate Hamburger handlers.
                    SubscribeMessages();
                };

                this.Disappearing += (sender, e) =>
                {
                    // Beacon regions are turned off on leaving, except when IsGotoNextPage is set.
                    if (!ViewModel.IsGotoNextPage)
                    {
                        DependencyService.Get<ITools>().ChangeBeaconRegions(false);
                    }
                    ViewModel.IsGetBeaconNearBy = false;
                    this.UnsubscribeMessages();
                };
            }
            catch (Exception ex)
            {
                // The null-conditional is needed because a throw from InitializeComponent or the
                // view model constructor leaves ViewModel null.
                ViewModel?.PostError(ex);
                this.Appearing += (sender, e) =>
                {
                    // The page is not visible during construction, so the error alert waits until
                    // the page first appears.
                    DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                };
            }
        }
        #endregion

        #region Private methods

        private void SubscribeMessages()
        {
            // A Hamburger message from any BeaconNearViewModel instance pops this page off the
            // navigation stack.
            MessagingCenter.Subscribe<ViewModels.BeaconNearViewModel>(this, "Hamburger", async (sender) =>
            {
                await Navigation.PopAsync();
            });
        }

        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<ViewModels.BeaconNearViewModel>(this, "Hamburger");
        }

		#endregion
    }
}
