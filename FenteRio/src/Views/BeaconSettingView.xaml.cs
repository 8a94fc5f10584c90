/*
 * Xamarin.Forms page that shows the settings of one nearby beacon record and turns messages from
 * its view model into dialogs. The constructor builds a BeaconSettingViewModel with this page's
 * Navigation, gives it the selected record, starts loading its data and binds the page to it. Each
 * time the page appears it subscribes to the view model's MessagingCenter messages, and each time
 * it disappears it clears IsContinue and unsubscribes. Confirm messages ask a yes/no question and
 * either call back into the view model or clear IsBusy. Result messages show a localized text
 * filled with the sent argument.
 */
using System;

using PortableResources;

using Xamarin.Forms;
using FenteRio.ViewModels;

using FenteRio.Data.Models;
using BeaconModel = FenteRio.Data.Models.BeaconModel;

namespace FenteRio.Views
{
    public partial class BeaconSettingView : ContentPage
    {
        /// <summary>
        /// Set in the constructor; stays null if InitializeComponent throws, which is why the catch
        /// block uses a null-conditional call.
        /// </summary>
        private BeaconSettingViewModel _viewModel;

        public BeaconSettingView(BeaconModel.BeaconNearBy pSelectedRecord)
        {
            try
            {
                InitializeComponent();

                _viewModel = new BeaconSettingViewModel(Navigation);
                // The record is assigned before LoadData starts, so it is already in place when
                // InitData runs.
                _viewModel.SelectedRecord = pSelectedRecord;
                // LoadData is async void, so the constructor goes on to set the binding context
                // without waiting for InitData to finish.
                LoadData();

                if (_viewModel.isIOS)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                BindingContext = _viewModel;

                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

                // Subscribing here and unsubscribing in Disappearing keeps one set of handlers per
                // visible period, so returning to this page does not register them a second time.
                Appearing += (object sender, System.EventArgs e) =>
                {
                    CommonUI.App.LoadTitle(this.Title);
                    _viewModel.MenuTitle = this.Title;
                    SubscribeMessages();
                };

                Disappearing += (object sender, System.EventArgs e) =>
                {
                    _viewModel.IsContinue = false;
                    UnsubscribeMessages();
                };
            }

            catch (Exception ex)
            {
                // _viewModel may be null here if the failure happened before it was created.
                _viewModel?.PostError(ex);

                // The error alert is shown when the page appears rather than during construction,
                // and it is shown again on every later appearance.
                Appearing += delegate (object sender, System.EventArgs e)
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
                };
            }

        }

        async void LoadData()
        {
            await _viewModel.InitData();
        }

        void SubscribeMessages()
        {
            // The "Hamburger" message pops this page off the navigation stack.
            MessagingCenter.Subscribe<BeaconSettingViewModel>(this, "Hamburger", async (sender) =>
            {
                await Navigation.PopAsync();
            });
            MessagingCenter.Subscribe<BeaconSettingViewModel>(this, "BeaconActivateConfirm", async (sender) =>
            {
                // On Yes the view model carries on with activation; on No only IsBusy is cleared,
                // so the busy state does not stay set after a cancelled request.
                bool answer = await DisplayAlert(PortableResources.Resources.AppResources.Message, PortableResources.Resources.AppResources.BeaconActivateConfirm, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No);
                if (answer)
                {
                    _viewModel.ActivateConfirmed();
                }
                else
                {
                    _viewModel.IsBusy = false;
                }
            });
            MessagingCenter.Subscribe<BeaconSettingViewModel>(this, "BeaconSaveConfirm", async (sender) =>
            {
                bool answer = await DisplayAlert(PortableResources.Resources.AppResources.Message, PortableResources.Resources.AppResources.BeaconSaveConfirm, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No);
                if (answer)
                {
                    _viewModel.SaveConfirmed();
                }
                else
                {
                    _viewModel.IsBusy = false;
                }
            });


            // The string argument fills the placeholder of the localized format using
            // AppResources.Culture, so a beacon value sent as arg appears inside the resource
            // text.
            MessagingCenter.Subscribe<BeaconSettingViewModel, string>(this, "BeaconActivateFailed", (sender, arg) =>
            {
                string message = PortableResources.Resources.AppResources.BeaconActivateFailed;
                message = string.Format(PortableResources.Resources.AppResources.Culture, message, arg);
                DisplayAlert(PortableResources.Resources.AppResources.Message, message, PortableResources.Resources.AppResources.OK);
            });

            MessagingCenter.Subscribe<BeaconSettingViewModel, string>(this, "BeaconSaveFailed", (sender, arg) =>
            {
                string message = PortableResources.Resources.AppResources.BeaconSaveFailed;
                message = string.Format(PortableResources.Resources.AppResources.Culture, message, arg);
                DisplayAlert(PortableResources.Resources.AppResources.Message, message, PortableResources.Resources.AppResources.OK);
            });

            MessagingCenter.Subscribe<BeaconSettingViewModel, string>(this, "BeaconActivateSuccessfully", (sender, arg) =>
            {
                string message = PortableResources.Resources.AppResources.BeaconActivateSuccessfully;
                message = string.Format(PortableResources.Resources.AppResources.Culture, message, arg);
                DisplayAlert(PortableResources.Resources.AppResources.Message, message, PortableResources.Resources.AppResources.OK);
            });

            MessagingCenter.Subscribe<BeaconSettingViewModel, string>(this, "BeaconSaveSuccessfully", (sender, arg) =>
            {
                string message = PortableResources.Resources.AppResources.BeaconSaveSuccessfully;
                message = string.Format(PortableResources.Resources.AppResources.Culture, message, arg);
                DisplayAlert(PortableResources.Resources.AppResources.Message, message, PortableResources.Resources.AppResources.OK);
            });


            // The int is appended as is, so a status of 3 shows "OK= 3"; this text is not
            // localized.
            MessagingCenter.Subscribe<BeaconSettingViewModel, int>(this, "ShowStatus", (sender, arg) =>
            {
                string Message = "OK= " + arg;
                DisplayAlert(PortableResources.Resources.AppResources.Message, Message, PortableResources.Resources.AppResources.OK);
            });

        }
        /// <summary>
        /// Each Unsubscribe uses the same message name and type arguments as its Subscribe call; a
        /// mismatch in the generic arguments would leave that handler registered.
        /// </summary>
        void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<BeaconSettingViewModel>(this, "Hamburger");

            MessagingCenter.Unsubscribe<BeaconSettingViewModel>(this, "BeaconActivateConfirm");

            MessagingCenter.Unsubscribe<BeaconSettingViewModel, string>(this, "BeaconActivateFailed");
            MessagingCenter.Unsubscribe<BeaconSettingViewModel, string>(this, "BeaconActivateSuccessfully");

            MessagingCenter.Unsubscribe<BeaconSettingViewModel>(this, "BeaconSaveConfirm");

            MessagingCenter.Unsubscribe<BeaconSettingViewModel, string>(this, "BeaconSaveFailed");
            MessagingCenter.Unsubscribe<BeaconSettingViewModel, string>(this, "BeaconSaveSuccessfully");

            MessagingCenter.Unsubscribe<BeaconSettingViewModel, int>(this, "ShowStatus");
        }
    }
}
