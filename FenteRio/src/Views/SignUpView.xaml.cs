/*
 * Code-behind for a sign-up page: it builds its view model, hides the navigation bar on iOS and
 * binds to the view model. While the page is visible, it turns three view-model messages into
 * alerts. Subscriptions are added on Appearing and removed on Disappearing, so handlers only run
 * while the page is shown.
 */
using System;
using System.Linq;
using Plugin.DeviceInfo;
using FenteRio.Data.Enumerations;
using FenteRio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CommonUI.ViewModels;
namespace FenteRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpView : ContentPage
    {
        SignUpViewModel _viewModel;


        public SignUpView()
        {
            InitializeComponent();
            _viewModel = new SignUpViewModel(Navigation, 1, this);

            if (_viewModel.GetDeviceOSType() == DeviceOSType.iOS)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
            BindingContext = _viewModel;
            Appearing += (sender, e) =>
            {
                if (!CommonUI.App.EntryFromMenu)
                    CommonUI.App.LoadTitle(Title);
                // Pairs with the unsubscribe on Disappearing, so each appearance registers the
                // handlers once.
                SubscribeMessages();
            };

            Disappearing += (sender, e) =>
            {
                UnsubscribeMessages();
            };
        }

        void SubscribeMessages()
        {
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", async (sender, arg) =>
            {
                await DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);
                // This check runs only after the alert is dismissed, because the alert is awaited.
                // A null message skips it, and the text match ignores case.
                if (arg != null && arg.ToLower().Contains("please update"))
                {
                    _viewModel.LaunchAppStore();
                }
            });

            MessagingCenter.Subscribe<SignUpViewModel>(this, "Error", sender =>
            {
                // This alert is not awaited. Its text comes from the view model's errorMessage
                // field, because this message has no payload.
                DisplayAlert("Error", _viewModel.errorMessage, "OK");
            });



            MessagingCenter.Subscribe<SignUpViewModel>(this, "UntrustedDevice", sender =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.UntrustedDevice, PortableResources.Resources.AppResources.UntrustedDeviceMsg, PortableResources.Resources.AppResources.OK);
            });
        }

        void UnsubscribeMessages()
        {
            // Each Unsubscribe call must use the same type arguments as its Subscribe call, or
            // that handler stays registered.
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<SignUpViewModel>(this, "Error");
            MessagingCenter.Unsubscribe<SignUpViewModel>(this, "UntrustedDevice");
        }
    }
}
