/*
 * Code-behind for the add-employee page. It passes the key type, employee ID and optional
 * team-edit, punch-scan and team-details view models to an AddEmployeeViewModel and binds to it.
 * Message handlers are added on Appearing and removed on Disappearing. If construction fails, the
 * error is reported and an alert is shown once the page appears.
 */
using System;
using FenteRio.Data.Enumerations;
using FenteRio.ViewModels;
using PortableResources.Resources;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;

namespace FenteRio.Views
{
    public partial class AddEmployeeView : ContentPage
    {
        private AddEmployeeViewModel _viewModel;

        #region Constructors

        public AddEmployeeView(EmployeeKeyType pKeyType, string pEmployeeID, TeamEditViewModel pTeamEditViewModel = null, PunchScanViewModel pPunchScanViewModel = null, TeamDetailsViewModel pTeamDetailsViewModel = null)
        {
            try
            {
                InitializeComponent();
                _viewModel = new AddEmployeeViewModel(Navigation, pKeyType, pEmployeeID, pTeamEditViewModel, pPunchScanViewModel, pTeamDetailsViewModel);
                if (_viewModel.isIOS) NavigationPage.SetHasNavigationBar(this, false);
                BindingContext = _viewModel;
                NavigationPage.SetBackButtonTitle(this, AppResources.Back);

                this.Appearing += (sender, e) =>
                {
                    _viewModel.MenuTitle = this.Title;

                    // Unlike the account page, the title loads on every appearance, with no
                    // menu-entry check.
                    CommonUI.App.LoadTitle(this.Title);

                    SubscribeMessages();
                };

                this.Disappearing += (sender, e) =>
                {
                    UnsubscribeMessages();
                };
            }
            catch (Exception ex)
            {
                // The null-conditional is needed because the failure may happen before the view
                // model is assigned, for example in InitializeComponent.
                _viewModel?.PostError(ex);
                // The alert is tied to Appearing, so it is shown only once the page is on screen.
                this.Appearing += (sender, e) =>
                {
                    DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                };

            }
        }

        #endregion

        #region Private methods

        private void SubscribeMessages()
        {
            // Shows the string argument sent with the message as the alert text.
            MessagingCenter.Subscribe<CommonUI.ViewModels.BaseViewModel, String>(this, "ErrorMessage", (sender, arg) =>
            {
                DisplayAlert(AppResources.Error, arg, AppResources.OK);
            });

			MessagingCenter.Subscribe<AddEmployeeViewModel>(this, "Hamburger", async (sender) => { await Navigation.PopAsync(); });
        }

        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<CommonUI.ViewModels.BaseViewModel, String>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<AddEmployeeViewModel>(this, "Hamburger");
        }
        #endregion


    }
}
