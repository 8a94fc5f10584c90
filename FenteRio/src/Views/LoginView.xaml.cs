/*
 * Drives the login page: it wires a LoginViewModel as the binding context, sizes the SSO web view
 * on Android, and answers view-model messages with alerts, web view loads and navigation. Message
 * handlers are subscribed on each Appearing and removed on each Disappearing, so a page shown
 * again does not stack duplicate handlers. The view model is also stored in
 * App.LoginViewModelHandel, and the page sets App.MenuNavigation when it appears.
 */
using System;
using Xamarin.Forms;
using FenteRio.ViewModels;
using FenteRio.Interface;
using CommonUI.Controls;

namespace FenteRio.Views
{
    public partial class LoginView : ContentPage
    {
        LoginViewModel viewModel;
        ScrollView scroll;
        
        /// <summary>
        /// Device.OnPlatform(iOS, Android, WinPhone) makes this resizing run only on Android, and
        /// only once the constructor has created the view model.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            if (Device.OnPlatform(false, true, false) && viewModel != null)
            {
                if (viewModel.ShowSSOLogin)
                {
                    // The web view gets what is left after 186 units of other content, e.g. height
                    // 800 gives 614. At 480 or less the height is left as it was.
                    if (height > 480)
                    {
                        viewModel.WebViewHeight = new GridLength(height - 186);
                    }
                }
                else
                {
                    viewModel.WebViewHeight = GridLength.Star;
                }
            }
            base.OnSizeAllocated(width, height);
        } 


        /// <summary>
        /// The page wraps PageGrid in a scroll view on Android, then creates the view model and
        /// hooks the password focus handlers. If setup throws, the error is posted and a generic
        /// alert is shown when the page appears.
        /// </summary>
        public LoginView(ILoginManager ILM, bool pShowPasswordChangedMessage = false, bool pFromLogout = false, bool IsRegister = false, string ClientId = "")
        {
            try
            {
                InitializeComponent();

                if (Device.OnPlatform(false, true, false))
                {
                    scroll = new ScrollView { Content = this.PageGrid };
                    Content = scroll;
                }
                viewModel = new LoginViewModel(Navigation, ILM, pShowPasswordChangedMessage, IsRegister, ClientId);
                App.LoginViewModelHandel = viewModel;
                BindingContext = viewModel;
                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

                this.PasswordEntry.Unfocused += PasswordEntry_Unfocused;
                this.PasswordEntry.Focused += PasswordEntry_Focused;
                LoadingNOVALogo();
            }
            catch (Exception ex)
            {
                // The null check matters because the failure may come before the view model
                // exists.
                viewModel?.PostError(ex);
                this.Appearing += (sender, e) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Message, PortableResources.Resources.AppResources.UnexpectedErrorMsg
                        , PortableResources.Resources.AppResources.OK);
                };
            }

            // The handlers are subscribed before the device check below, so the "UntrustedDevice"
            // message sent here reaches this page's own handler.
            this.Appearing += (sender, e) =>
            {
                SubscribeMessages();
                if (Device.OnPlatform(true, false, false))
                {
                    viewModel.IsShowGridBackground = true;
                    viewModel.checkTouchText = PortableResources.Resources.AppResources.lblCheckTouch;
                }
                else
                {
                    viewModel.IsShowGridBackground = false;
                    viewModel.checkTouchText = PortableResources.Resources.AppResources.lblCheckFinger;
                }
                viewModel.LoadEnvironmentPicker();
                if (!viewModel.IsDeviceValid())
                {
                    MessagingCenter.Send(viewModel, "UntrustedDevice");
                }
                if (pFromLogout)
                {
                    // The captured flag is cleared so the logout alert shows only on the first
                    // appearance, not each time the page returns.
                    pFromLogout = false;
                    DisplayAlert(PortableResources.Resources.AppResources.Success
                        , PortableResources.Resources.AppResources.LogoutSuccessfulMsg, PortableResources.Resources.AppResources.OK);
                }
                App.MenuNavigation = Navigation;
                // When the app was opened through the punch shortcut, the beacon punch page is
                // pushed on top of the login page.
                if (App.ShortcutPage == (int)ShortcutPage.Punch)
                {
                    Navigation.PushAsync(new PunchwithBeaconsView(Navigation, false)
                    { Title = PortableResources.Resources.AppResources.PunchWithBeacons });
                }
            };

            this.Disappearing += (sender, e) =>
            {
                UnsubscribeMessages();
            };
        }

        /// <summary>
        /// Restores the transparent background and the password placeholder that the Focused
        /// handler clears. A sender that is not a NOVAEntry fails the cast and is posted as an
        /// error.
        /// </summary>
        void PasswordEntry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                var entry = (NOVAEntry)sender;
                entry.BackgroundColor = Color.Transparent;
                entry.Placeholder = PortableResources.Resources.AppResources.EnterPassword;
            }
            catch (Exception ex)
            {
                viewModel.PostError(ex);
            }
        }

        void PasswordEntry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                var entry = (NOVAEntry)sender;
                entry.Placeholder = "";
            }
            catch (Exception ex)
            {
                viewModel.PostError(ex);
            }
        }

        private void Handle_SlideCompleted(object sender, EventArgs e)
        {
            viewModel.ShortcutAction.Execute(null);
        }           

        /// <summary>
        /// Each handler runs only while the page is visible, between the Appearing and Disappearing
        /// events.
        /// </summary>
        private void SubscribeMessages()
        {
            MessagingCenter.Subscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "ErrorMessage", async (sender, arg) =>
            {
                await DisplayAlert(PortableResources.Resources.AppResources.Message, arg, PortableResources.Resources.AppResources.OK);
                // The alert is awaited first, so the store opens only after the user dismisses it.
                // The match ignores case, e.g. "Please Update now" also triggers it.
                if (arg != null && arg.ToLower().Contains("please update"))
                {
                    viewModel.LaunchAppStore();
                }
            });
            MessagingCenter.Subscribe<LoginViewModel>(this, "UnregisterConfirm", async (sender) =>
            {
                bool answer = await DisplayAlert(PortableResources.Resources.AppResources.Messages, 
                    PortableResources.Resources.AppResources.Confirm + " " + PortableResources.Resources.AppResources.UnregisterDevice, 
                    PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No);
                if (answer)
                {
                    viewModel.UnregisterConfirm();
                }
            });
            // The int sent with the message is handed to GoToOfflineMode unchanged, and only if
            // the user answers Yes.
            MessagingCenter.Subscribe<LoginViewModel, int>(this, "OfflineConfirmMsg", async (sender, arg) =>
            {
                try
                {
                    bool answer = await DisplayAlert(PortableResources.Resources.AppResources.Message
                        ,PortableResources.Resources.AppResources.NetworkError, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No);
                    if (answer)
                    {
                        viewModel.GoToOfflineMode(arg);
                    }
                }
                catch (Exception ex)
                {
                    viewModel.PostError(ex);
                }
            });

            MessagingCenter.Subscribe<LoginViewModel, string>(this, "LoadSSOUrl", (sender, arg) =>
            {
                try
                {
                    // An empty URL blanks the web view with about:blank. A null URL throws on
                    // Length, and the catch posts that error.
                    if (arg.Length == 0)
                    {
                        WebViewControl.Source = "about:blank";
                    }
                    else
                    {
                        WebViewControl.Source = arg;
                    }
                }
                catch (Exception ex)
                {
                    viewModel.PostError(ex);
                }
            });
            MessagingCenter.Subscribe<LoginViewModel>(this, "UntrustedDevice", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.UntrustedDevice, PortableResources.Resources.AppResources.UntrustedDeviceMsg
                    , PortableResources.Resources.AppResources.OK);
            });
        }

        /// <summary>
        /// On WinPhone the logo is loaded from the Assets folder path, and on other platforms from
        /// a bare file name.
        /// </summary>
        void LoadingNOVALogo()
        {
            if (Device.OnPlatform(false, false, true))
            {
                imgNOVALogo.Source = ImageSource.FromFile("Assets/NOVA3DLogo.png");
            }
            else
            {
                imgNOVALogo.Source = ImageSource.FromFile("NOVA3DLogo.png");
            }
        }

        /// <summary>
        /// Each call uses the same type arguments and message name as its Subscribe call, because
        /// only a matching pair removes that subscription.
        /// </summary>
        void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<LoginViewModel>(this, "UnregisterConfirm");
            MessagingCenter.Unsubscribe<LoginViewModel, int>(this, "OfflineConfirmMsg");
            MessagingCenter.Unsubscribe<LoginViewModel, string>(this, "LoadSSOUrl");
            MessagingCenter.Unsubscribe<LoginViewModel>(this, "UntrustedDevice");
        }

        protected override void OnAppearing ()
		{
			base.OnAppearing();
			// The navigation bar is hidden on every appearance, not only the first.
			NavigationPage.SetHasNavigationBar(this, false);
		}
    }
}
