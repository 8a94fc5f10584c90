/*
 * Signs the registered user in, either with a typed password or through a single sign-on page, and
 * handles device unregistration. LoadEnvironmentPicker chooses the mode and, for single sign-on,
 * passes the server's URL to the view by message. Either AfterSAMLToken or the public
 * AfterSSOAuthenticated then accepts the result. All sign-in paths end in Authenticate, which acts
 * on the error code: a version check and the main page, a token reset, a full data reset back to
 * registration, or an offline prompt. After that prompt, GoToOfflineMode calls Authenticate again.
 * State is shared through the static App.Context, which account loss and unregistration replace
 * with a fresh DataContext.
 */
#region

using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Interface;
using PortableResources.Resources;
using FenteRio.Views;
using CommonUI.Interface;
using CommonUI.ViewModels;
using Xamarin.Forms;
using DataResponse = FenteRio.Data.Models.WebApiModel.DataResponse<string>;
using ILoginManager = FenteRio.Interface.ILoginManager;
using SessionModel = FenteRio.Data.Models.SessionModel;
using AuthenticationModel = FenteRio.Data.Models.AuthenticationModel;

#endregion

namespace FenteRio.ViewModels
{
    /// <summary>
    /// View model of the login page: the registered user signs in with a password, or through
    /// the client's single sign-on page shown in a web view. The login goes through the same
    /// data access calls as PasscodeViewModel (GetMobileAuthentication, then the version check
    /// and ILoginManager.ShowMainPage).
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        #region Attributes

        /// <summary>
        /// Opens the main page after sign-in and the register page's second step during
        /// registration.
        /// </summary>
        ILoginManager _ILM;
        string _cLoginId;
        string _cPassword;
        /// <summary>
        /// Together with _isRegister, used only by the single sign-on callbacks: while registering,
        /// they send the token back to register step 2 instead of signing in.
        /// </summary>
        string _cClientId;
        bool _isRegister;
        bool _isLoading;
        bool _showSSOLogin;
        bool _isShowGridBackground;
        string _checkTouchText;
        /// <summary>
        /// Star by default, so the web view takes the remaining height of its grid row.
        /// </summary>
        GridLength _webViewHeight = GridLength.Star;

        #endregion

        #region Constructor

        public LoginViewModel(INavigation navigation, ILoginManager ILM, bool pShowPasswordChangedMessage, bool IsRegister, string ClientId)
        {
            this._navigation = navigation;
            this._ILM = ILM;
            this._cClientId = ClientId;
            this._isRegister = IsRegister;
            // The location mode is read from the platform tools every time this view model is
            // built and is stored on the shared context.
            App.Context.LocationMode = DependencyService.Get<ITools>(DependencyFetchTarget.GlobalInstance).GetLocationMode();
            this.isIOS = Device.OnPlatform(true, false, true);

            // The login ID is the one the device was registered with.
            if (App.Context.Registration != null)
            {
                cLoginId = App.Context.Registration.cRegisterUserID;
            }

            // After a password change the user is told to sign in with the new password.
            if (pShowPasswordChangedMessage)
            {
                // The cast makes BaseViewModel the sender type argument of MessagingCenter.Send,
                // so only subscribers registered for BaseViewModel senders get this message.
                MessagingCenter.Send(this as BaseViewModel, "ErrorMessage", AppResources.msgLogin);
            }

            OnTapCommand = new Command(() =>
            {
                MessagingCenter.Send(this, "Hamburger");
            });

            LoginAction = new Command(() =>
            {
                ValidateUser();
            });

            ShortcutAction = new Command(() =>
            {
                ActionSheetConfig config = new ActionSheetConfig();
                config.Title = AppResources.Settings;
                config.Add(AppResources.PunchWithBeacons, action: async () =>
                {
                    // The push waits 600 ms after the option is chosen.
                    await Task.Delay(600);
                    await _navigation.PushAsync(new PunchwithBeaconsView(_navigation, false) { Title = AppResources.PunchWithBeacons });
                }, "dialog_beacon_banned_white66.png");
                config.Add(AppResources.UnregisterDevice, action: () =>
                {
                    // This only raises a message; the unregistration itself runs in
                    // UnregisterConfirm.
                    MessagingCenter.Send(this, "UnregisterConfirm");
                }, "dialog_phone_banned_blue66.png");
                // On iOS, Close becomes the sheet's cancel button. On Android it is an ordinary
                // option that does nothing. On Windows Phone no Close entry is added.
                if (Device.OnPlatform(true, false, false))
                {
                    config.SetCancel(AppResources.Close);
                }
                else if (Device.OnPlatform(false, true, false))
                {
                    config.Add(AppResources.Close, action: () =>
                    {
                        return;
                    });
                }

                UserDialogs.Instance.ActionSheet(config);
            });
        }

        #endregion

        #region Properties

        public string cLoginId
        {
            get { return _cLoginId; }
            set { _cLoginId = value; OnPropertyChanged("cLoginId"); }
        }

        public string cPassword
        {
            get { return _cPassword; }
            set { _cPassword = value; OnPropertyChanged("cPassword"); }
        }

        /// <summary>
        /// True while the single sign-on page loads in the web view (set by the heads' web view
        /// renderer).
        /// </summary>
        public bool isLoading
        {
            get { return _isLoading; }
            // isNotLoading has no field of its own, so its change is raised here as well.
            set { _isLoading = value; OnPropertyChanged("isLoading"); OnPropertyChanged("isNotLoading"); }
        }

        public bool isNotLoading
        {
            get { return !_isLoading; }
        }

        /// <summary>
        /// True when the device is registered for single sign-on: the web view replaces the
        /// password fields.
        /// </summary>
        public bool ShowSSOLogin
        {
            get { return _showSSOLogin; }
            // ShowPasswordLogin is derived from the same field, so both changes are raised.
            set { _showSSOLogin = value; OnPropertyChanged("ShowSSOLogin"); OnPropertyChanged("ShowPasswordLogin"); }
        }

        public bool ShowPasswordLogin
        {
            get { return !_showSSOLogin; }
        }

        public GridLength WebViewHeight
        {
            get { return _webViewHeight; }
            set { _webViewHeight = value; OnPropertyChanged("WebViewHeight"); }
        }

        public bool IsShowGridBackground
        {
            get { return _isShowGridBackground; }
            set { _isShowGridBackground = value; OnPropertyChanged("IsShowGridBackground"); }
        }

        public string checkTouchText
        {
            get { return _checkTouchText; }
            set { _checkTouchText = value; OnPropertyChanged("checkTouchText"); }
        }

        public ICommand OnTapCommand { get; set; }
        public ICommand LoginAction { get; set; }
        public ICommand ShortcutAction { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Chooses the way in for this registration: the single sign-on page, loaded from the
        /// address the server gives for it, or the password fields.
        /// </summary>
        public async void LoadEnvironmentPicker()
        {
            try
            {
                // With no registration, password login is used and nothing is fetched.
                ShowSSOLogin = App.Context.Registration != null && App.Context.Registration.IsSSOEnable;
                if (ShowSSOLogin)
                {
                    // On success, isLoading stays true; this method clears it only when the URL
                    // request fails.
                    isLoading = true;
                    var urlResult = await App.Context.GetSSOURL(App.Context.Registration);
                    if (urlResult._errorCode == ErrorCodes.OK && urlResult.Data != null)
                    {
                        // The URL reaches the view only through the "LoadSSOUrl" message, with
                        // LoginViewModel as the sender type.
                        MessagingCenter.Send(this, "LoadSSOUrl", urlResult.Data);
                    }
                    else
                    {
                        isLoading = false;
                        DisplayError(urlResult._errorCode);
                    }
                }
            }
            catch (Exception ex)
            {
                isLoading = false;
                PostError(ex);
                DisplayError(AppResources.UnexpectedErrorMsg);
            }
        }

        /// <summary>
        /// Signs in with the login ID and the password typed in.
        /// </summary>
        private async void ValidateUser()
        {
            // The device check runs before the fields are validated and returns without setting
            // IsBusy.
            if (!this.IsDeviceValid())
            {
                MessagingCenter.Send<LoginViewModel>(this, "UntrustedDevice");
                return;
            }

            // A blank or whitespace login ID is rejected, but the password is rejected only when
            // empty, so a password of spaces passes.
            if (string.IsNullOrWhiteSpace(cLoginId) || string.IsNullOrEmpty(cPassword))
            {
                DisplayError(AppResources.FieldsMustBeFilledIn);
                return;
            }

            this.IsBusy = true;
            try
            {
                // The network state is read once here and passed as pConnected. An offline login
                // type of 0 is sent back if the offline prompt appears.
                await Authenticate(cLoginId, cPassword, this.CheckNetworkConnection(), 0);
            }
            catch (Exception ex)
            {
                PostError(ex);
                DisplayError(AppResources.UnexpectedErrorMsg);
            }
            // This line runs after both success and a caught exception, so IsBusy is always
            // cleared.
            this.IsBusy = false;
        }

        /// <summary>
        /// Runs GetMobileAuthentication and acts on its answer as PasscodeViewModel does: the main
        /// page after the version check, the register page when the account is no longer
        /// registered on this device, and the offline question when the server cannot be reached.
        /// </summary>
        private async Task Authenticate(string pLoginId, string pPassword, bool pConnected, int pOfflineLoginType)
        {
            // On single sign-on paths the password argument carries the verification token. The
            // version string sent here is the same one ShowMainPageVersionCheck compares.
            var authResult = await App.Context.GetMobileAuthentication<AuthenticationModel.MobileAuthentication>(pLoginId, pPassword,
                pConnected, this.GetNotificationToken(), "", "23.08.428", "", CommonUI.App.AppType);

            if (authResult._errorCode == ErrorCodes.OK)
            {
                await ShowMainPageVersionCheck();
            }
            else if (authResult._errorCode == ErrorCodes.TokenExpired)
            {
                // The stored token is cleared and saved, and LoadEnvironmentPicker runs again. For
                // single sign-on registrations this requests the page URL again; otherwise it only
                // sets ShowSSOLogin to false.
                App.Context.Registration.cVerifyToken = "";
                App.Context.UpdateRegistration();
                LoadEnvironmentPicker();
            }
            else if (authResult._errorCode == ErrorCodes.AccountNotRegisterOnDevice)
            {
                // DropTables runs on the old context before App.Context is replaced. After that,
                // language, session periods, session and culture are reset, and register step 1
                // opens with an empty client ID.
                await App.Context.DropTables();
                App.Context = new DataAccess.DataContext(DependencyService.Get<DataAccess.ISQLite>(DependencyFetchTarget.GlobalInstance).GetConnection(), AppResources.DefaultErrorMessage, DeviceType.None);
                new CommonUI.App(App.Context, App.ShowTitle);
                App.Language = "";
                App.nPeriodSession = -1;
                CommonUI.App.nPeriodSession = -1;
                App.Context.Session = new SessionModel.Session();
                AppResources.Culture = DependencyService.Get<ILocalize>(DependencyFetchTarget.GlobalInstance).GetCurrentCultureInfo();
                App.loginManager.ShowRegisterPage("", 1);
            }
            else if (pConnected && authResult._errorCode == ErrorCodes.ConnectionError && (authResult._errorDescription.ToUpper().Contains("CONNECTFAILURE") || authResult._errorDescription.ToUpper().Contains("RECEIVEFAILURE")))
            {
                MessagingCenter.Send(this, "OfflineConfirmMsg", pOfflineLoginType);
            }
            else
            {
                // When the server gives a description it is shown; otherwise the error code is
                // shown.
                if (authResult._errorDescription != "")
                {
                    this.DisplayError(authResult._errorDescription);
                }
                else
                {
                    this.DisplayError(authResult._errorCode);
                }
            }
        }

        /// <summary>
        /// The user agreed to go on without a connection: signs in against the stored data.
        /// </summary>
        public async void GoToOfflineMode(int LoginType)
        {
            try
            {
                this.IsBusy = true;
                string pPassword = cPassword;
                // For single sign-on registrations, the stored verification token is sent in the
                // password argument.
                if (App.Context.Registration.IsSSOEnable)
                {
                    pPassword = App.Context.Registration.cVerifyToken;
                }
                // pConnected is false here, so the branch in Authenticate that shows the offline
                // prompt cannot run for this attempt.
                await Authenticate(cLoginId, pPassword, false, LoginType);
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                PostError(ex);
                DisplayError(AppResources.UnexpectedErrorMsg);
            }
        }

        /// <summary>
        /// The single sign-on page returned a SAML response: it is exchanged for a verification
        /// token, which then signs the user in. While registering, the register page's second step
        /// makes that exchange (RegisterViewModel.GetVerificationToken reads cVerifyToken).
        /// </summary>
        public async void AfterGetSAMLToken(string pSAMLResponse)
        {
            try
            {
                if (_isRegister)
                {
                    // While registering, the raw SAML response is stored in cVerifyToken without
                    // being exchanged, and register step 2 opens; IsBusy is not set.
                    App.Context.Registration.cVerifyToken = pSAMLResponse;
                    _ILM.ShowRegisterPage(_cClientId, 2);
                    return;
                }
                this.IsBusy = true;
                var Response = await App.Context.GetVerificationToken(App.Context.Registration, pSAMLResponse);
                if (Response._errorCode == ErrorCodes.Successful)
                {
                    // A successful exchange passes the token, its expiry and the server's login
                    // name to the private overload.
                    await AfterSSOAuthenticated(Response.Data.VerificationToken, Response.Data.VerificationTokenExpiry, Response.Data.Login);
                }
                else
                {
                    DisplayError(Response._errorCode);
                }
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                PostError(ex);
                DisplayError(AppResources.UnexpectedErrorMsg);
            }
        }

        /// <summary>
        /// The single sign-on page gave a token itself (the "jwt" cookie): it signs the user in.
        /// </summary>
        public async Task AfterSSOAuthenticated(string pToken)
        {
            if (_isRegister)
            {
                App.Context.Registration.cVerifyToken = pToken;
                _ILM.ShowRegisterPage(_cClientId, 2);
                return;
            }
            // A token taken from the cookie comes with no expiry or login, so the overload keeps
            // the stored expiry and user ID.
            await AfterSSOAuthenticated(pToken, null, null);
        }

        private async Task AfterSSOAuthenticated(string pToken, DateTime? pTokenExpiry, string pLogin)
        {
            try
            {
                this.IsBusy = true;
                // The registration is updated and saved before Authenticate, so GoToOfflineMode
                // later reads this same token.
                App.Context.Registration.cVerifyToken = pToken;
                if (pTokenExpiry.HasValue)
                {
                    App.Context.Registration.tVerifyTokenExpireDate = pTokenExpiry.Value;
                }
                if (!string.IsNullOrEmpty(pLogin))
                {
                    App.Context.Registration.cRegisterUserID = pLogin;
                    cLoginId = pLogin;
                }
                App.Context.UpdateRegistration();
                // Signs in with the registration's user ID, which may have just been replaced, and
                // with the token in the password argument.
                await Authenticate(App.Context.Registration.cRegisterUserID, pToken, this.CheckNetworkConnection(), 0);
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                PostError(ex);
                DisplayError(AppResources.UnexpectedErrorMsg);
            }
        }

        private async Task ShowMainPageVersionCheck()
        {
            string MobileVersionStr = "";
            // A cached version string on the context is used as is. Otherwise it is fetched, and a
            // failed or empty answer leaves it empty, which opens the main page with no check.
            if (App.Context.MobileVerionNumber != "")
            {
                MobileVersionStr = App.Context.MobileVerionNumber;
            }
            else
            {
                var VersionCheck = await App.Context.GetMobileVersion();
                if (VersionCheck._errorCode == ErrorCodes.OK)
                {
                    if (VersionCheck.Data != null && VersionCheck.Data != "")
                    {
                        MobileVersionStr = VersionCheck.Data;
                    }
                }
            }
            if (MobileVersionStr != "")
            {
                // The first part is the lowest version allowed, the second the latest one.
                if (this.CompareVersion("23.08.428", MobileVersionStr.Split(':')[0]))
                {
                    MessagingCenter.Send(this as BaseViewModel, "ErrorMessage", AppResources.AppVersionUpdate);
                }
                else
                {
                    if (this.CompareVersion("23.08.428", MobileVersionStr.Split(':')[1]))
                    {
                        MessagingCenter.Send(this as BaseViewModel, "ErrorMessage", AppResources.AppVersionUpdate);
                    }
                    this._ILM.ShowMainPage();
                }
            }
            else
            {
                this._ILM.ShowMainPage();
            }
        }

        /// <summary>
        /// True when v1 is older than v2.
        /// </summary>
        private bool CompareVersion(string v1, string v2)
        {
            Version version1, version2;
            if (Version.TryParse(v1, out version1) && Version.TryParse(v2, out version2))
            {
                // Version.TryParse needs two to four numeric parts, so "23.08.428" parses as
                // 23.8.428. If either side fails to parse, the result is false and no update
                // message is shown.
                return version1.CompareTo(version2) < 0;
            }
            return false;
        }

        public async void UnregisterConfirm()
        {
            try
            {
                this.IsBusy = true;
                DataResponse auth;
                // HCM devices are unregistered by device ID; other app types by the stored
                // verification token.
                if (CommonUI.App.AppType == AppType.HCM)
                {
                    auth = await App.Context.UnRegisterHCMDevice(App.Context.Registration.cDeviceID);
                }
                else
                {
                    auth = await App.Context.UnRegisterDeviceLogin(App.Context.Registration.cVerifyToken);
                }
                if (auth._errorCode == ErrorCodes.OK)
                {
                    DependencyService.Get<ITools>(DependencyFetchTarget.GlobalInstance).SetAutoPostPunchInformation("UnregisterConfirm", "");
                    // Unlike the AccountNotRegisterOnDevice branch in Authenticate, no tables are
                    // dropped before the context is replaced.
                    App.Context = new DataAccess.DataContext(DependencyService.Get<DataAccess.ISQLite>(DependencyFetchTarget.GlobalInstance).GetConnection(), AppResources.DefaultErrorMessage, DeviceType.None);
                    new CommonUI.App(App.Context, App.ShowTitle);
                    App.Language = "";
                    App.nPeriodSession = -1;
                    CommonUI.App.nPeriodSession = -1;
                    App.Context.Session = new SessionModel.Session();
                    AppResources.Culture = DependencyService.Get<ILocalize>(DependencyFetchTarget.GlobalInstance).GetCurrentCultureInfo();
                    // Registration is read here from the newly created context, and its single
                    // sign-on flag and token are cleared and saved before register step 1 opens.
                    if (App.Context.Registration.IsSSOEnable)
                    {
                        App.Context.Registration.IsSSOEnable = false;
                        App.Context.Registration.cVerifyToken = "";
                        App.Context.UpdateRegistration();
                    }
                    App.loginManager.ShowRegisterPage("", 1);
                }
                else
                {
                    // On failure the generic message is shown, not the server's error code.
                    MessagingCenter.Send(this as BaseViewModel, "ErrorMessage", AppResources.UnexpectedErrorMsg);
                }

                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                PostError(ex);
                MessagingCenter.Send(this as BaseViewModel, "ErrorMessage", AppResources.UnexpectedErrorMsg);
            }
        }

        #endregion
    }
}
