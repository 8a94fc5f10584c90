/*
 * Employee search page that binds to a view model supplied by its caller, loads data in the
 * constructor and listens for error and Hamburger messages only while shown. On Disappearing it
 * sets IsBackFromEmployeeSearch on that shared view model, which the caller still holds after this
 * page closes.
 */
using System;
using FenteRio.ViewModels;
using Xamarin.Forms;
using CommonUI;
using PortableResources.Resources;
using CommonUI.ViewModels;
using FenteRio.Models;

namespace FenteRio.Views
{
    public partial class EmployeeSearchView : ContentPage
    {
        private EmployeeSearchViewModel _viewModel;

        /// <summary>
        /// The passed view model is stored and bound as is, so state set here, including the back
        /// flag, is visible to whoever created it.
        /// </summary>
        public EmployeeSearchView(EmployeeSearchViewModel pViewModel)
        {
            try
            {
                InitializeComponent();
                _viewModel = pViewModel;
                BindingContext = pViewModel;

                if (_viewModel.isIOS)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

                // LoadData runs after the iOS bar and back caption are set; a failure anywhere
                // here is posted and shown as an alert on appearance.
                _viewModel.LoadData();

                Appearing += (sender, e) =>
                {
                    _viewModel.MenuTitle = Title;
                    SubscribeMessages();
                };

                Disappearing += (sender, e) =>
                {
                    UnsubscribeMessages();
                    // Set on every disappearance, including when another page is pushed on top,
                    // not only when going back.
                    _viewModel.IsBackFromEmployeeSearch = true;
                };
            }
            catch (Exception ex)
            {
                _viewModel?.PostError(ex);
                Appearing += (sender, e) =>
                {
                    DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                };
            }
        }

        void SubscribeMessages()
        {
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (sender, arg) =>
            {
                DisplayAlert(AppResources.Error, arg, AppResources.OK);
            });

            MessagingCenter.Subscribe<EmployeeSearchViewModel>(this, "Hamburger", async (sender) =>
            {
                await Navigation.PopAsync();
            });
        }
        void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<EmployeeSearchViewModel>(this, "Hamburger");
        }
    }
}
