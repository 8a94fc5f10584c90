/*
 * Runs the beacon punch screen. The constructor builds a PunchwithBeaconsViewModel on the supplied
 * navigation, or on the page's own if none is given, then binds it and loads its data. Appearing
 * sets App.ShortcutPage to 2, pushes the page title to the view model and to CommonUI, and
 * subscribes MessagingCenter handlers that show alerts or pop the page. Disappearing resets
 * App.ShortcutPage and App.restrictBioCheck and unsubscribes, so the handlers are active only
 * while the page is on screen. Tapping the punch control switches the view model into its scanning
 * state and starts the scan.
 */
using System;
using Xamarin.Forms;
using PortableResources;
using FenteRio.ViewModels;
using CommonUI.ViewModels;
using CommonUI.Interface;

namespace FenteRio.Views
{
    public partial class PunchwithBeaconsView : ContentPage
    {
        PunchwithBeaconsViewModel _viewModel;
        public PunchwithBeaconsView(INavigation navigation = null, bool fromTouchShortcut = false)
        {
            try
            {
                if (fromTouchShortcut) { App.restrictBioCheck = true; }

				InitializeComponent();
                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

                if (navigation != null)
                {
                    // A navigation passed in by the caller takes precedence; otherwise the view
                    // model drives this page's own Navigation.
                    this._viewModel = new PunchwithBeaconsViewModel(navigation);
                }
                else
                {
                    this._viewModel = new PunchwithBeaconsViewModel(this.Navigation);
                }

				BindingContext = _viewModel;

                _viewModel.LoadData();

                if (_viewModel.isIOS)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                this.Appearing += (sender, e) =>
                {
                    App.ShortcutPage = 2;

                    _viewModel.MenuTitle = this.Title;
                    CommonUI.App.LoadTitle(this.Title);

                    // The flag is set again on each appearance because Disappearing clears it to
                    // false, so a page opened from a touch shortcut keeps it true every time it
                    // comes back into view.
                    if (fromTouchShortcut) { App.restrictBioCheck = true; }

                    // Each subscription made here is removed again in Disappearing, so handlers do
                    // not pile up across repeated appearances.
                    SubscribeMessages();

                    _viewModel.SetHamburgerOrBackVisibility(this);
                };

				this.Disappearing += (sender, e) =>
				{
                    App.ShortcutPage = 0;
                    App.restrictBioCheck = false;
					UnsubscribeMessages();
				};
                
            }
            catch (Exception e)
            {
                // If the failure happened before the view model was assigned, _viewModel is null
                // and the error is not posted.
                _viewModel?.PostError(e);

                // The alert is tied to Appearing so it shows once the page is on screen, and
                // because the handler stays attached it shows on every appearance.
                this.Appearing += (sender, e2) =>
                {
                    this.DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
                };
            }
        }

		void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (_viewModel != null)
            {
                // Switches from the before-press to the after-press state, then clears the
                // previous status and beacon name before the scan starts.
                _viewModel.IsBeforePressButton = false;
                _viewModel.IsAfterPressButton = true;
                _viewModel.PresstoPunchLabel = PortableResources.Resources.AppResources.Scanning;
                _viewModel.PunchStatus = "";
                _viewModel.BeaconName = "";
                _viewModel.PresstoPunchLabelColor = "Green";
                _viewModel.StartScanning();
                _viewModel.ScanBeaconCounter = 0;
            }
        }

        void SubscribeMessages()
        {
            //subscribe to error messages
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (sender, arg) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);
            });

            //subscribe to Hamburger menu messages
            MessagingCenter.Subscribe<PunchwithBeaconsViewModel>(this, "Hamburger", async sender =>
            {
                await Navigation.PopAsync();
            });

            //subscribe to offline punch success message
            MessagingCenter.Subscribe<PunchwithBeaconsViewModel, string>(this, "PostOfflinePunchSuccess", (sender, arg) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Success, arg, PortableResources.Resources.AppResources.OK);
            });

            //subscribe to offline punch error message
            MessagingCenter.Subscribe<PunchwithBeaconsViewModel>(this, "PostOfflinePunchError", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.PunchesUploadedErrorAlert, PortableResources.Resources.AppResources.OK);
            });
        }

        void UnsubscribeMessages()
        {
            // Each Unsubscribe repeats the sender and argument types of its Subscribe, because
            // MessagingCenter needs those types to find the subscription.
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<PunchwithBeaconsViewModel>(this, "Hamburger");
            MessagingCenter.Unsubscribe<PunchwithBeaconsViewModel, string>(this, "PostOfflinePunchSuccess");
            MessagingCenter.Unsubscribe<PunchwithBeaconsViewModel>(this, "PostOfflinePunchError");
        }
    }
}
