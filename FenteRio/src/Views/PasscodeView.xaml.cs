/*
 * Shows a passcode entry page and connects it to a PasscodeViewModel built from the login manager,
 * this page's Navigation, the page type and a logout flag. The view model sends MessagingCenter
 * messages, and this page answers them with alerts, a navigation pop or calls back into the view
 * model. Handlers are subscribed on every Appearing and removed on every Disappearing, so they are
 * live only while the page is visible. Each appearance also sets the title, checks the device, may
 * start a biometric prompt and shows the post-logout notice once. OnSizeAllocated switches keypad
 * fonts and spacing between a compact layout and a tall one.
 */
using FenteRio.Data.Enumerations;
using FenteRio.Interface;
using CommonUI;
using CommonUI.ViewModels;
using FenteRio.ViewModels;
using System;
using Xamarin.Forms;
using PortableResources.Resources;

namespace FenteRio.Views
{
    
    public partial class PasscodeView : ContentPage
    {
        /// <summary>
        /// Serves as the binding context and is the sender of most handled messages; it stays null
        /// if construction throws before it is assigned.
        /// </summary>
        private PasscodeViewModel _viewModel;
        /// <summary>
        /// Kept so DisplayIncorrectPinMsg can reopen the login page.
        /// </summary>
        private ILoginManager _ILM;
        /// <summary>
        /// Runs on each layout size change, including rotation, and resizes the digit keys, spacers
        /// and Next button for the current shape.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height); //must be called
            // Skips resizing when the view model was never created, for example when the
            // constructor failed before assigning it.
            if (_viewModel != null)
            {
                // Only a page strictly wider than tall is compact: 800x480 gives 15-point digits,
                // 2-unit spacers and a 30-unit Next button, while a square 500x500 takes the else
                // branch.
                if (width > height)
                {
                    Num1.FontSizeCustom = 15;
                    Num2.FontSizeCustom = 15;
                    Num3.FontSizeCustom = 15;
                    Num4.FontSizeCustom = 15;
                    Num5.FontSizeCustom = 15;
                    Num6.FontSizeCustom = 15;
                    Num7.FontSizeCustom = 15;
                    Num8.FontSizeCustom = 15;
                    Num9.FontSizeCustom = 15;
                    Num0.FontSizeCustom = 15;
                    // The iOS, Android and WinPhone values are equal, so every platform gets the
                    // same height.
                    Space1.HeightRequest = Device.OnPlatform(iOS: 2, Android: 2, WinPhone: 2);
                    Space2.HeightRequest = Device.OnPlatform(iOS: 2, Android: 2, WinPhone: 2);
                    Space3.HeightRequest = Device.OnPlatform(iOS: 2, Android: 2, WinPhone: 2);
                    btnNext.HeightRequest = Device.OnPlatform(iOS: 30, Android: 30, WinPhone: 30);
                }
                else
                {
                    // Tall or square layout: 30-point digits, 10-unit spacers and a 40-unit Next
                    // button.
                    Num1.FontSizeCustom = 30;
                    Num2.FontSizeCustom = 30;
                    Num3.FontSizeCustom = 30;
                    Num4.FontSizeCustom = 30;
                    Num5.FontSizeCustom = 30;
                    Num6.FontSizeCustom = 30;
                    Num7.FontSizeCustom = 30;
                    Num8.FontSizeCustom = 30;
                    Num9.FontSizeCustom = 30;
                    Num0.FontSizeCustom = 30;
                    Space1.HeightRequest = Device.OnPlatform(iOS: 10, Android: 10, WinPhone: 10);
                    Space2.HeightRequest = Device.OnPlatform(iOS: 10, Android: 10, WinPhone: 10);
                    Space3.HeightRequest = Device.OnPlatform(iOS: 10, Android: 10, WinPhone: 10);
                    btnNext.HeightRequest = Device.OnPlatform(iOS: 40, Android: 40, WinPhone: 40);
                }
            }
        }

        /// <summary>
        /// The defaults make this a login passcode check with no logout notice and no app version
        /// text.
        /// </summary>
        public PasscodeView(ILoginManager ILM, PasscodeViewModel.PageType pPageType = PasscodeViewModel.PageType.CheckPasscode_Login, Boolean pFromLogout = false, bool isTimeOutLogout = false, string MobileVersionStr = "")
        {
            try
            {
                InitializeComponent();
                _viewModel = new PasscodeViewModel(ILM,Navigation, pPageType,  pFromLogout);
                // The navigation bar is hidden on iOS whatever the page type, and also for the
                // CheckPasscode type on the next check.
                if (_viewModel.isIOS)
                    NavigationPage.SetHasNavigationBar(this, false);
                _ILM = ILM;
                _viewModel.MobileVersion = MobileVersionStr;
                // Only CheckPasscode skips the title, so CheckPasscode_Login and
                // CheckPasscode_Resume also get the setup-passcode title.
                if (pPageType == PasscodeViewModel.PageType.CheckPasscode)
                    NavigationPage.SetHasNavigationBar(this, false);
                else
                    Title = AppResources.SetupPasscode;

                this.BindingContext = _viewModel;

                NavigationPage.SetBackButtonTitle(this, AppResources.Back);

                // Runs on every appearance, not just the first, so each step below repeats when
                // the page returns to view.
                this.Appearing += delegate
                {
                    // In resume mode the menu title and the app title are left as they are.
                    if (_viewModel._pageType != PasscodeViewModel.PageType.CheckPasscode_Resume)
                    {
                        _viewModel.MenuTitle = Title;
                        CommonUI.App.LoadTitle(Title);
                    }
                    // Subscribing comes before the UntrustedDevice send below, so this page's own
                    // handler receives that message and shows the alert.
                    SubscribeMessages();
                    if (!_viewModel.IsDeviceValid())
                        MessagingCenter.Send(_viewModel, "UntrustedDevice");
                    _viewModel._isBeaconPunch = false;
                    // The biometric prompt starts on its own only for the two check page types,
                    // only when the setting is on, and not while the logout flag is still set.
                    if (_viewModel._pageType == PasscodeViewModel.PageType.CheckPasscode || _viewModel._pageType == PasscodeViewModel.PageType.CheckPasscode_Resume)
                        if (App.Context.Settings.lUseTouchID && !pFromLogout)
                            _viewModel.AuthenticateUserTouchID(true);
                    // pFromLogout is captured by this handler, so clearing it limits the logout
                    // notice to the first appearance and allows the biometric prompt on later
                    // ones.
                    if (pFromLogout && !_viewModel._isBeaconPunch)
                    {
                        LoadFromLogout(isTimeOutLogout);
                        pFromLogout = false;
                    }
                    _viewModel.CheckTouchOrFace();
                    App.MenuNavigation = this.Navigation;
                };
                this.Disappearing += delegate
                {
                    UnsubscribeMessages();
                };
            }
            catch (Exception ex)
            {
                // The null-conditional call covers a failure before the view model existed. The
                // alert waits for Appearing because the page is not shown yet. No message
                // subscriptions are set up on this path.
                _viewModel?.PostError(ex);
                this.Appearing += delegate
                {
                    DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                };
            }
        }

        /// <summary>
        /// Called when the slide control completes, and runs the view model's shortcut command with
        /// no parameter.
        /// </summary>
        void Handle_SlideCompleted(object sender, System.EventArgs e)
        {
            _viewModel.ShortcutAction.Execute(null);
        }

        /// <summary>
        /// The success alert is awaited before the view model's logout handling, so the notice is
        /// dismissed first.
        /// </summary>
        private async void LoadFromLogout(bool isTimeOutLogout = false)
        {
            bool isLockedOut = false;
            // Only the top of the navigation stack is examined; when it is the beacon punch page,
            // the notice is suppressed.
            if (this.Navigation.NavigationStack[this.Navigation.NavigationStack.Count - 1].GetType() == typeof(PunchwithBeaconsView)) //If came from beacon punch don't show notice
            {
                isLockedOut = true;
            }

            // For example, a manual logout that did not come from the beacon page shows the alert,
            // while a timeout logout does not.
            if (!isTimeOutLogout && !isLockedOut)
                await DisplayAlert(AppResources.Success, AppResources.LogoutSuccessfulMsg, AppResources.OK);
            _viewModel.LoadFromLogout();
        }
        private async void DisplayIncorrectPinMsg()
        {
            // Answering Yes reopens the login page through the login manager.
            if (await DisplayAlert(AppResources.Error, AppResources.ForgotPasscodeMsg, AppResources.Yes, AppResources.No))
                _ILM.ShowLoginPage(false, false, "");
        }

        private void SubscribeMessages()
        {
            // Accepts error text from any BaseViewModel. After the alert closes, a message
            // containing "please update" in any letter case opens the app store.
            MessagingCenter.Subscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "ErrorMessage", async (sender, arg) =>
            {
                await DisplayAlert(AppResources.Error, arg, AppResources.OK);
                if (arg != null)
                    if (arg.ToLower().Contains("please update"))
                    {
                        _viewModel.LaunchAppStore();
                    }
            });

            MessagingCenter.Subscribe<PasscodeViewModel>(this, "SaveSuccess", (sender) =>
            {
                DisplayAlert(AppResources.Success, AppResources.PasscodeSavedMsg, AppResources.OK);
            });

            MessagingCenter.Subscribe<PasscodeViewModel>(this, "IncorrectPinMsg", (sender) =>
            {
                DisplayIncorrectPinMsg();
            });

            MessagingCenter.Subscribe<PasscodeViewModel>(this, "Hamburger", async (sender) =>
            {
                await Navigation.PopAsync();
            });

            // OnPlatform(true, false, false) is true only on iOS. There the argument picks Touch
            // ID or Face ID wording and any other value falls back to Touch ID text; other
            // platforms ask about fingerprint.
            MessagingCenter.Subscribe<PasscodeViewModel, string>(this, "TouchIDEnableConfirm", async (sender, arg) =>
            {
                bool userAnswer = false;
                if (Device.OnPlatform(true, false, false))
                {
                    if (arg.ToUpper().Trim() == "TOUCH")
                        userAnswer = await DisplayAlert(AppResources.EnableTouchID, AppResources.TouchIDEnableConfirm, AppResources.Yes, AppResources.No.ToString());
                    else if (arg.ToUpper().Trim() == "FACE")
                        userAnswer = await DisplayAlert(AppResources.EnableFaceID, AppResources.FaceIDEnableConfirm, AppResources.Yes, AppResources.No.ToString());
                    else
                        userAnswer = await DisplayAlert(AppResources.EnableTouchID, AppResources.TouchIDEnableConfirm, AppResources.Yes, AppResources.No);
                }
                else
                    userAnswer = await DisplayAlert(AppResources.EnableFingerprint, AppResources.FingerprintEnableConfirm, AppResources.Yes, AppResources.No);

                // Only Yes turns the setting on, but settings are saved after either answer.
                if (userAnswer)
                {
                    App.Context.Settings.lUseTouchID = true;
                }
                _viewModel.SaveSettings(LoginMethod.LoginandHamburgerMenu);
            });

            // The int argument is passed unchanged to GoToOfflineMode when the user agrees; any
            // exception is posted rather than rethrown.
            MessagingCenter.Subscribe<PasscodeViewModel, int>(this, "OfflineConfirmMsg", async (sender, arg) =>
            {
                try
                {
                    if (await DisplayAlert(AppResources.Message, AppResources.NetworkError, AppResources.Yes, AppResources.No.ToString()))
                        _viewModel.GoToOfflineMode(arg);
                }
                catch (Exception ex)
                {
                    _viewModel.PostError(ex);
                }

            });

            MessagingCenter.Subscribe<PasscodeViewModel>(this, "UnregisterConfirm", async (sender) =>
            {
                if (await DisplayAlert(AppResources.Messages, AppResources.Confirm + " " + AppResources.UnregisterDevice, AppResources.Yes, AppResources.No.ToString()))
                    _viewModel.UnregisterConfirm();
            });

            MessagingCenter.Subscribe<PasscodeViewModel>(this, "UntrustedDevice", (sender) =>
            {
                DisplayAlert(AppResources.UntrustedDevice, AppResources.UntrustedDeviceMsg, AppResources.OK);
            });
        }

        /// <summary>
        /// Returning true consumes the hardware back button, so it cannot leave this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        /// <summary>
        /// Each key and generic signature must match its Subscribe call exactly, or that handler
        /// stays registered and keeps firing while the page is hidden.
        /// </summary>
        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<PasscodeViewModel>(this, "SaveSuccess");
            MessagingCenter.Unsubscribe<PasscodeViewModel>(this, "IncorrectPinMsg");
            MessagingCenter.Unsubscribe<PasscodeViewModel>(this, "Hamburger");
            MessagingCenter.Unsubscribe<PasscodeViewModel, string>(this, "TouchIDEnableConfirm");
            MessagingCenter.Unsubscribe<PasscodeViewModel, int>(this, "OfflineConfirmMsg");
            MessagingCenter.Unsubscribe<PasscodeViewModel>(this, "UnregisterConfirm");
            MessagingCenter.Unsubscribe<PasscodeViewModel>(this, "UntrustedDevice");
        }
    }
}
