/*
 * Hosts the device unregistration page, bound to an UnregisterDeviceViewModel, and shows alerts
 * for that view model's errors. Handlers are subscribed on each Appearing and removed on each
 * Disappearing, so they are live only while the page is showing. A failure during construction is
 * posted through the view model when it exists and shown as an alert once the page appears.
 */
using System;
using Xamarin.Forms;
using CommonUI.ViewModels;
using FenteRio.ViewModels;
using PortableResources.Resources;
using CommonUI;


namespace FenteRio.Views
{
    public partial class UnregisterDeviceView : ContentPage
    {
        UnregisterDeviceViewModel _viewModel;


        public UnregisterDeviceView()
        {
            try
            {
                InitializeComponent();
                _viewModel = new UnregisterDeviceViewModel(Navigation);
                BindingContext = _viewModel;
                NavigationPage.SetBackButtonTitle(this, AppResources.Back);

                // The title is loaded on every appearance, with no menu-entry check.
                Appearing += (sender, e) =>
                {
                    // Load Title
                    CommonUI.App.LoadTitle(Title);

                    SubscribeMessages();
                };

                Disappearing += (sender, e) =>
                {
                    UnsubscribeMessages();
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

        private void SubscribeMessages()
        {

            // Registered against BaseViewModel, so ErrorMessage from any sender of that type
            // reaches this page.
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (sender, arg) =>
            {
                this.DisplayAlert(AppResources.Error, arg, AppResources.OK);
            });

            MessagingCenter.Subscribe<UnregisterDeviceViewModel>(this, "UnregisterError", (sender) =>
            {
                // This message carries no argument, so the alert uses fixed English text instead
                // of a resource string.
                this.DisplayAlert(AppResources.Error, "There was an error trying to unregister the device, please try again.", AppResources.OK);
            });
        }
        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<UnregisterDeviceViewModel>(this, "UnregisterError");

        }

    }
}
