/*
 * Runs a three-page device registration wizard and ends by logging the user in. Page 1 takes a
 * client ID and a login ID or verification token. Page 2 picks where a security code is sent, and
 * page 3 confirms that code and, for new users, sets a password and security answer. The
 * pageNumber setter switches page visibility, buttons and highlight colours, while cmdNext
 * branches on the current page and calls Page1DeviceLookup, Page1RegistrationValidate and
 * RegistrationConfirm in turn. Progress is shared through the static RegRecord and
 * App.Context.Registration, and an EmployeeMobile app type swaps in a different set of server
 * calls at each step.
 */
using CommonUI.Controls.RensaLio;
using CommonUI.ControlBases;
using CommonUI.Interface;
using ILoginManager = FenteRio.Interface.ILoginManager;
using CommonUI.ViewModels;
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.SSOModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using FenteRio.Interface;
using FenteRio.Views;
using OneSignalSDK.Xamarin;
using PortableResources.Resources;
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    public class RegisterViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the validation key that DeviceLookup returns. It is copied into cNEWSValidationKey
        /// on both RegRecord and the context registration.
        /// </summary>
        public string sToken = "";
        /// <summary>
        /// EmailId, Phone1 and Phone2 are filled and trimmed by Page1RegistrationValidate, and they
        /// become "" when the server sends null or empty. They decide which send options are
        /// offered on page 2.
        /// </summary>
        public string EmailId;
        public string UserId;
        public string UserName;
        public int UserType;
        public string Phone1;
        public string Phone2;
        public string cTemplateSelected;
        public string cMaskValue;
        public string cMaskValue1;
        /// <summary>
        /// Set by Page1RegistrationValidate: 1 when only an email exists, 2 when only phone numbers
        /// exist, and 3 when there is an email plus at least one phone.
        /// </summary>
        public int nEmailOrPhone { get; set; }
        public bool IsValidMail;
        /// <summary>
        /// Static, so it outlives this view model. The constructor's page-2 path and
        /// GetVerificationToken read and write the record left by an earlier page-1 submit.
        /// </summary>
        public static Registration RegRecord;

        /// <summary>
        /// The pageNumber setter shows the logo only on page 1, and cmdNext hides it again whenever
        /// page 2 or 3 is submitted.
        /// </summary>
        private bool _ShowLogo = true;
        public bool ShowLogo
        {
            get { return _ShowLogo; }
            set
            {
                _ShowLogo = value;
                OnPropertyChanged("ShowLogo");
            }
        }

        private string _LineColor = "#B7B7B7";
        public string LineColor
        {
            get { return _LineColor; }
            set
            {
                _LineColor = value;
                OnPropertyChanged("LineColor");
            }
        }

        private bool _EmailOnly;
        public bool EmailOnly
        {
            get { return _EmailOnly; }
            set
            {
                _EmailOnly = value;
                OnPropertyChanged("EmailOnly");
            }
        }

        private string _DomainName;
        public string DomainName
        {
            get { return _DomainName; }
            set
            {
                _DomainName = value;
                OnPropertyChanged("DomainName");
            }
        }

        private string _txtSend = AppResources.txtSend1;
        public string txtSend
        {
            get { return _txtSend; }
            set
            {
                _txtSend = value;
                OnPropertyChanged("txtSend");
            }
        }

        /// <summary>
        /// The pageNumber setter changes this to the Finish text on page 3 and back to Next on
        /// pages 1 and 2.
        /// </summary>
        private string _txtNext = AppResources.Next;
        public string txtNext
        {
            get { return _txtNext; }
            set
            {
                _txtNext = value;
                OnPropertyChanged("txtNext");
            }
        }

        /// <summary>
        /// The pageNumber setter clears this on pages 1 and 3. The setter reads value.Length, so it
        /// needs a non-null string.
        /// </summary>
        private string _cEntered;
        public string cEntered
        {
            get { return _cEntered; }
            set
            {
                _cEntered = value;
                if (value.Length > 0)
                {
                    if (value == cMaskValue1)
                    {
                        btnNext = true;

                    }
                    else
                    {
                        btnNext = false;
                    }
                }
                btnNext = true;
                OnPropertyChanged("cEntered");
            }
        }

        /// <summary>
        /// DeviceID, DeviceModel and DeviceVersion are read once from Plugin.DeviceInfo when the
        /// object is created, and their setters raise no change events. The page-1 submit joins
        /// them into cDeviceModel and cDeviceID.
        /// </summary>
        private string _DeviceID = CrossDeviceInfo.Current.Id;
        public string DeviceID
        {
            get { return _DeviceID; }
            set
            {
                _DeviceID = value;
            }
        }

        private string _DeviceModel = CrossDeviceInfo.Current.Model;
        public string DeviceModel
        {
            get { return _DeviceModel; }
            set
            {
                _DeviceModel = value;
            }
        }

        private string _DeviceVersion = CrossDeviceInfo.Current.Version;
        public string DeviceVersion
        {
            get { return _DeviceVersion; }
            set
            {
                _DeviceVersion = value;
            }
        }

        /// <summary>
        /// Keeps isNotLoading and isNotLoadingwithSSO as its opposite. It starts true, but the
        /// constructor sets it false. Each server round trip sets it true before the call and false
        /// afterward.
        /// </summary>
        private bool _isLoading = true;
        public bool isLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                if (_isLoading)
                {
                    isNotLoading = false;
                    isNotLoadingwithSSO = false;
                }
                else
                {
                    isNotLoading = true;
                    isNotLoadingwithSSO = true;
                }
                OnPropertyChanged("isLoading");
            }
        }

        /// <summary>
        /// Also written by the IsSSOEnable setter and by the SSO error paths in Page1DeviceLookup,
        /// so it is not always the opposite of isLoading.
        /// </summary>
        private bool _isNotLoading = true;
        public bool isNotLoading
        {
            get { return _isNotLoading; }
            set
            {
                _isNotLoading = value;
                OnPropertyChanged("isNotLoading");
            }
        }

        private bool _isNotLoadingwithSSO = true;
        public bool isNotLoadingwithSSO
        {
            get { return _isNotLoadingwithSSO; }
            set
            {
                _isNotLoadingwithSSO = value;
                OnPropertyChanged("isNotLoadingwithSSO");
            }
        }
        /// <summary>
        /// Turning SSO on clears the login ID and the password and sets isNotLoading to false. The
        /// field is assigned before cPassword is cleared, so the cPassword setter sees SSO on and
        /// does not re-enable Next.
        /// </summary>
        private bool _isSSOEnable;
        public bool IsSSOEnable
        {
            get { return _isSSOEnable; }
            set
            {
                _isSSOEnable = value;
                if (value == true)
                {
                    cLoginId = "";
                    cPassword = "";
                }
                isNotLoading = !value;
                OnPropertyChanged("IsSSOEnable");
            }
        }

        private bool _showSSO = true;
        public bool ShowSSO
        {
            get { return _showSSO; }
            set
            {
                _showSSO = value;
                OnPropertyChanged("ShowSSO");
            }
        }
        /// <summary>
        /// A successful page-2 code request sets sendMail false and confirmMail true.
        /// </summary>
        private bool _sendMail = true;
        public bool sendMail
        {
            get { return _sendMail; }
            set
            {
                _sendMail = value;
                OnPropertyChanged("sendMail");
            }
        }

        private bool _confirmMail;
        public bool confirmMail
        {
            get { return _confirmMail; }
            set
            {
                _confirmMail = value;
                OnPropertyChanged("confirmMail");
            }
        }

        private bool _btnBack;
        public bool btnBack
        {
            get { return _btnBack; }
            set
            {
                _btnBack = value;
                OnPropertyChanged("btnBack");
            }
        }

        /// <summary>
        /// Enabled state of the Next button. It is written by the pageNumber setter, by the
        /// cPassword and cConfirmCode setters, and by each command's outcome.
        /// </summary>
        private bool _btnNext;
        public bool btnNext
        {
            get { return _btnNext; }
            set
            {
                _btnNext = value;
                OnPropertyChanged("btnNext");
            }
        }

        private string _errorMessage = "";
        public string errorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                OnPropertyChanged("errorMessage");
            }
        }

        /// <summary>
        /// Any non-empty entry enables Next. A page-2 submit clears it before asking for a new
        /// code, and RegistrationConfirm sends it as the code the user typed.
        /// </summary>
        private string _cConfirmCode = "";
        public string cConfirmCode
        {
            get { return _cConfirmCode; }
            set
            {
                _cConfirmCode = value;
                if (value.Length > 0)
                {
                    btnNext = true;
                }
                OnPropertyChanged("cConfirmCode");
            }
        }

        /// <summary>
        /// Only cmdBack writes it, just before it lowers pageNumber. The page-2 case of the
        /// pageNumber setter reads it, so going back from page 3 leaves Next enabled.
        /// </summary>
        private int _previousPageNumber = 1;
        public int previousPageNumber
        {
            get { return _previousPageNumber; }
            set
            {
                _previousPageNumber = value;
                OnPropertyChanged("previousPageNumber");
            }
        }

        /// <summary>
        /// Pages 1 to 3 each set the page flags, buttons, logo and colours in full. Any other value
        /// is stored and announced without changing anything else. Example: on page 3, cmdBack sets
        /// previousPageNumber to 3 and then pageNumber to 2, so btnNext becomes true. Each page's
        /// own colour and the colours of earlier pages get the active colour, and later pages get
        /// the inactive one.
        /// </summary>
        private int _pageNumber = 1;
        public int pageNumber
        {
            get
            {
                return _pageNumber;
            }
            set
            {
                _pageNumber = value;
                switch (_pageNumber)
                {
                    case 1:
                        Page1 = true;
                        Page2 = false;
                        Page3 = false;
                        btnBack = false;
                        btnNext = true;
                        txtNext = AppResources.Next;
                        cEntered = "";
                        ShowLogo = true;
                        Page1HighLightColor = "#1dc417";
                        Page2HighLightColor = "#a8a8a8";
                        Page3HighLightColor = "#a8a8a8";
                        break;
                    case 2:
                        Page1 = false;
                        Page2 = true;
                        Page3 = false;
                        btnBack = true;
                        if (previousPageNumber == 3) { btnNext = true; }
                        else { btnNext = false; }
                        txtNext = AppResources.Next;
                        ShowLogo = false;
                        Page1HighLightColor = "#1dc417";
                        Page2HighLightColor = "#1dc417";
                        Page3HighLightColor = "#a8a8a8";
                        break;
                    case 3:
                        Page1 = false;
                        Page2 = false;
                        Page3 = true;
                        btnBack = true;
                        btnNext = false;
                        txtNext = AppResources.Finish;
                        cEntered = "";
                        ShowLogo = false;
                        Page1HighLightColor = "#1dc417";
                        Page2HighLightColor = "#1dc417";
                        Page3HighLightColor = "#1dc417";
                        break;
                }
                OnPropertyChanged("pageNumber");
            }
        }

        public ICommand OnTapCommand { get; set; }
        /// <summary>
        /// Position of the option the user chose in cTemplate and nTemplate1, with -1 meaning
        /// nothing is chosen. Page1RegistrationValidate resets it to -1 after rebuilding the
        /// options. With -1 still in place, indexing on page 2 throws, and the catch there shows
        /// the unexpected-error message.
        /// </summary>
        private int _nTemplateCode = -1;
        public int nTemplateCode
        {
            get
            {
                return _nTemplateCode;
            }
            set
            {
                _nTemplateCode = value;
                errorMessage = "";
                OnPropertyChanged("nTemplateCode");
            }
        }
        /// <summary>
        /// Raw contact values that run parallel to cTemplate1 (display labels) and nTemplate1 (send
        /// targets). The defaults are resource labels until Page1RegistrationValidate replaces
        /// them. EmployeeMobile sends cTemplate[nTemplateCode] as the destination of the code.
        /// </summary>
        private string[] _cTemplate = { AppResources.Email, AppResources.Phone1, AppResources.Phone2 };
        public string[] cTemplate
        {
            get
            {
                return _cTemplate;
            }
            set
            {
                _cTemplate = value;
                OnPropertyChanged("cTemplate");
            }
        }

        /// <summary>
        /// Display labels made by Mask for each contact. The setter rebuilds OptionGroup when the
        /// third Device.OnPlatform value applies, which is the Windows case and the same test that
        /// sets IsUWP.
        /// </summary>
        private string[] _cTemplate1 = { AppResources.Email, AppResources.Phone1, AppResources.Phone2 };
        public string[] cTemplate1
        {
            get
            {
                return _cTemplate1;
            }
            set
            {
                _cTemplate1 = value;

                if (Device.OnPlatform(false, false, true))
                {
                    OptionGroup = GetOptionGroup(value);
                }
                OnPropertyChanged("cTemplate1");
            }
        }
        /// <summary>
        /// Maps each offered option to the SendTokenTo value that page 2 casts. Example: email plus
        /// Phone2 gives { 0, 2 }, so choosing the second option sends value 2.
        /// </summary>
        public int[] nTemplate1 = { 0, 1, 2 };
        private bool _Page1 = true;
        public bool Page1
        {
            get { return _Page1; }
            set
            {
                _Page1 = value;
                OnPropertyChanged("Page1");
            }
        }

        private bool _Page2;
        public bool Page2
        {
            get { return _Page2; }
            set
            {
                _Page2 = value;
                OnPropertyChanged("Page2");
            }
        }

        private bool _Page3;
        public bool Page3
        {
            get { return _Page3; }
            set
            {
                _Page3 = value;
                OnPropertyChanged("Page3");
            }
        }
        private bool _Page4;
        public bool Page4
        {
            get { return _Page4; }
            set
            {
                _Page4 = value;
                OnPropertyChanged("Page4");
            }
        }
        /// <summary>
        /// On a page-1 submit, a leading "sta\" or "demo\" is stripped from this value and turned
        /// into the production and demo flags. Changing it clears errorMessage.
        /// </summary>
        private string _cClientId = "";
        public string cClientId
        {
            get { return _cClientId; }
            set
            {
                _cClientId = value;
                errorMessage = "";
                OnPropertyChanged("cClientId");
            }
        }

        private string _cLoginId = "";
        public string cLoginId
        {
            get { return _cLoginId; }
            set
            {
                _cLoginId = value;
                errorMessage = "";
                OnPropertyChanged("cLoginId");
            }
        }

        /// <summary>
        /// Holds the verification token or password typed on page 1, or the token that
        /// GetVerificationToken sets. Page 3 copies it into RegRecord.cVerifyToken when SSO is off,
        /// and most server calls send it. With SSO off, any assignment enables Next.
        /// </summary>
        private string _cPassword = "";
        public string cPassword
        {
            get { return _cPassword; }
            set
            {
                _cPassword = value;
                errorMessage = "";

                if (!IsSSOEnable)
                {
                    btnNext = true;
                }
                OnPropertyChanged("cPassword");
            }
        }
        /// <summary>
        /// The constructor sets this to "SSO " followed by the Login resource text.
        /// </summary>
        private string _SSOLoginLabel = "";
        public string SSOLoginLabel
        {
            get { return _SSOLoginLabel; }
            set
            {
                _SSOLoginLabel = value;
                OnPropertyChanged("SSOLoginLabel");
            }
        }
        public ICommand cmdBack { get; set; }
        public ICommand cmdNext { get; set; }
        public ICommand cmdSendMail { get; set; }
        public ICommand cmdConfirmMail { get; set; }
        public INavigation _Navigation;
        public bool isNotFinished;

        /// <summary>
        /// Everything runs inside one try block, so a failure anywhere here, including in the
        /// DependencyService lookups, is shown as the unexpected-error message and posted.
        /// </summary>
        public RegisterViewModel(ILoginManager ILM, string ClientId, int PageNumber, INavigation navigation)
        {
            try
            {
                _navigation = navigation;

                isLoading = false;
                isNotLoading = true;
                isNotLoadingwithSSO = true;
                // Device.OnPlatform returns its third argument on the Windows platform, so this is
                // true only there. IsAndroidOriOS is its opposite.
                IsUWP = Device.OnPlatform(false, false, true);

                SSOLoginLabel = "SSO " + AppResources.Login;
                ShowSSO = true;
                // The EmployeeMobile app type gets company and user wording and the forgot-company
                // link. isJalvotroMobile follows the same test.
                if (App.AppType == AppType.EmployeeMobile)
                {
                    ClientIDLabel = AppResources.CompanyID;
                    LoginIDLabel = AppResources.UserID;
                    ShowForgotCompany = true;
                    isJalvotroMobile = true;
                }
                else
                {
                    ClientIDLabel = AppResources.ClientId;
                    LoginIDLabel = AppResources.LoginId;
                    ShowForgotCompany = false;
                    isJalvotroMobile = false;
                }
                App.Context.LocationMode = DependencyService.Get<ITools>().GetLocationMode();
                // Assigned before the page-2 branch below, because the setter sets btnNext itself.
                // The SSO test that follows then overrides it to false.
                pageNumber = PageNumber;
                // Re-entering on page 2 resumes an earlier registration. EmployeeMobile copies the
                // token, user ID and expiry from the context into RegRecord and validates at once.
                // Other app types fetch a fresh verification token first.
                if (PageNumber == 2)
                {
                    if (App.Context.Registration.IsSSOEnable)
                    {
                        btnNext = false;
                    }
                    if (App.AppType == AppType.EmployeeMobile)
                    {
                        RegRecord.cVerifyToken = App.Context.Registration.cVerifyToken;
                        // This chained assignment also fills cLoginId. When SSO is on, the
                        // IsSSOEnable assignment further down clears cLoginId again, but RegRecord
                        // keeps its copy.
                        RegRecord.cRegisterUserID = cLoginId = App.Context.Registration.cRegisterUserID;
                        RegRecord.tVerifyTokenExpireDate = App.Context.Registration.tVerifyTokenExpireDate;
                        Page1RegistrationValidate();
                    }
                    else
                    {
                        // Runs without being awaited, so the constructor returns while the request
                        // is in flight. Its results arrive later through the property setters it
                        // writes.
                        GetVerificationToken();
                    }
                }

                if (App.Context.Registration.IsSSOEnable)
                {
                    cClientId = ClientId;
                }

                // Set after pageNumber and cClientId, so its setter clears only the login and
                // password fields and leaves the client ID in place.
                IsSSOEnable = App.Context.Registration.IsSSOEnable;

                // Does nothing on page 1. When stepping back lands on page 1 with SSO on, the
                // stored token is cleared and the login manager reopens the login page for the
                // same client.
                cmdBack = new Command(() =>
                {
                    if (pageNumber > 1)
                    {
                        previousPageNumber = pageNumber;
                        pageNumber--;
                        if (pageNumber == 1)
                        {
                            //Reset cVerifyToken, so when navigate back, it will get the latest verification token
                            if (IsSSOEnable)
                            {
                                App.Context.Registration.cVerifyToken = "";
                                btnNext = true;
                                ILM.ShowLoginPage(false, true, cClientId);
                            }
                        }
                    }
                });

                // Every submit first checks that the device is trusted and that a network is
                // available. An untrusted device is reported through the "UntrustedDevice" message
                // and nothing else runs.
                cmdNext = new Command(async () =>
                {
                    if (!IsDeviceValid())
                    {
                        MessagingCenter.Send(this, "UntrustedDevice");
                        return;
                    }

                    if (!CheckNetworkConnection())
                    {
                        DisplayError(AppResources.RegisterWithNetworkError);
                        return;
                    }

                    // Past page 1, the IP address is reset against the stored ping URI unless
                    // IsResetConnection reports true. This runs only when the registration exists
                    // and has a non-empty ping URI.
                    if (pageNumber > 1)
                    {
                        if (!await App.Context.IsResetConnection() &&
                            App.Context.Registration != null && App.Context.Registration.cPingUri != "")
                        {
                            //IP address may change during registration process.
                            DependencyService.Get<INetworkConnection>().ResetIPAddress(App.Context.Registration.cPingUri);
                        }
                    }

                    // Page 2 asks the server to send a security code to the chosen contact.
                    // EmployeeMobile passes the raw contact value, and other app types pass the
                    // SendTokenTo code.
                    if (pageNumber == 2)
                    {
                        ShowLogo = false;
                        isLoading = true;
                        cConfirmCode = "";
                        DataResponse<string> Response = new DataResponse<string>();
                        try
                        {
                            SendTokenTo iTo = (SendTokenTo)nTemplate1[nTemplateCode];
                            if (App.AppType == AppType.EmployeeMobile)
                            {
                                Response = await App.Context.RequestSecurityCode(RegRecord, cTemplate[nTemplateCode], cPassword);
                            }
                            else
                            {
                                Response = await App.Context.RegisterDevice(RegRecord, iTo, cPassword, "0");
                            }
                            // On success, new employees have their security questions loaded
                            // without waiting, the send and confirm flags swap, Next is disabled
                            // until a code is typed, and the wizard moves to page 3.
                            if (Response._errorCode == ErrorCodes.Successful)
                            {
                                if (IsNewEmployee)
                                {
                                    LoadSecurityQuestionPicker();
                                }
                                errorMessage = "";
                                sendMail = false;
                                confirmMail = true;
                                btnNext = false;
                                pageNumber++;
                            }
                            else
                            {
                                errorMessage = Response._errorDescription;
                                // NEWSProcessingError is shown as the registration-disabled
                                // message. Every other code is shown through its own mapping. The
                                // same rule is used in every handler here.
                                if (Response._errorCode == ErrorCodes.NEWSProcessingError)
                                {
                                    DisplayError(ErrorCodes.RegistrationDisabled);
                                }
                                else
                                {
                                    DisplayError(Response._errorCode);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errorMessage = ex.Message;
                            DisplayError(AppResources.UnexpectedErrorMsg);
                            PostError(ex);
                        }
                        // Reached after success, after a failure and after a caught exception, so
                        // the spinner always stops once the request ends.
                        isLoading = false;
                    }
                    else if (pageNumber == 3)
                    {
                        ShowLogo = false;
                        isLoading = true;
                        try
                        {
                            var iOSType = GetDeviceOSType();

                            // Without SSO, the page-1 password field holds the verification token,
                            // so it is copied into the record before confirming.
                            RegRecord.IsSSOEnable = IsSSOEnable;
                            if (IsSSOEnable == false)
                            {
                                RegRecord.cVerifyToken = cPassword;
                            }

                            if (App.AppType == AppType.EmployeeMobile)
                            {
                                await RegistrationConfirm(ILM, iOSType);
                            }
                            else
                            {
                                // Applies to every non-employee confirmation. String.Compare
                                // returns 0 only for equal strings, so two empty password fields
                                // pass this check. The question and answer checks run only when
                                // IsStrongPassword is true, and a question ID of 0 counts as no
                                // choice.
                                if (string.Compare(NewPassword, VerifyPassword) != 0)
                                {
                                    DisplayError(ErrorCodes.PasswordNotMatchingEx);
                                    isLoading = false;
                                    return;
                                }
                                if (IsStrongPassword && SelectedSecurityQuestion.ID == 0)
                                {
                                    DisplayError(ErrorCodes.ChooseSecurityQuestionEx);
                                    isLoading = false;
                                    return;
                                }
                                if (IsStrongPassword && Answer.Trim() == "")
                                {
                                    DisplayError(ErrorCodes.AnswerIsEmptyEx);
                                    isLoading = false;
                                    return;
                                }

                                // The server's version data has the form "a:b", and CompareVersion
                                // is true when the local version is lower. If a is newer, the
                                // update message is shown and confirmation stops. If only b is
                                // newer, the message is shown and confirmation still goes ahead. A
                                // failed or empty check also confirms. Data without a colon makes
                                // the [1] index throw once the first test fails, and the catch
                                // below handles it.
                                var verCheckRes = await App.Context.GetMobileVersionReg();
                                if (verCheckRes._errorCode == ErrorCodes.Successful)
                                {
                                    if (verCheckRes.Data != null && verCheckRes.Data != "")
                                    {
                                        if (CompareVersion("23.08.428", verCheckRes.Data.ToString().Split(':')[0]))
                                        {
                                            MessagingCenter.Send<BaseViewModel, string>(this, "ErrorMessage", AppResources.AppVersionUpdate);
                                        }
                                        else
                                        {
                                            if (CompareVersion("23.08.428", verCheckRes.Data.ToString().Split(':')[1]))
                                            {
                                                MessagingCenter.Send<BaseViewModel, string>(this, "ErrorMessage", AppResources.AppVersionUpdate);
                                            }
                                            await RegistrationConfirm(ILM, iOSType);
                                        }
                                    }
                                    else
                                    {
                                        await RegistrationConfirm(ILM, iOSType);
                                    }
                                }
                                else
                                {
                                    await RegistrationConfirm(ILM, iOSType);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errorMessage = ex.Message;
                            DisplayError(AppResources.UnexpectedErrorMsg);
                            PostError(ex);
                        }
                        isLoading = false;
                    }
                    else
                    {
                        // This branch handles page 1 and any other page value. SSO skips field
                        // validation because SSO clears the login and password fields.
                        try
                        {
                            var ValidateResult = false;
                            if (IsSSOEnable == false)
                            {
                                ValidateResult = ValidatePage();
                            }
                            else
                            {
                                ValidateResult = true;
                            }
                            if (ValidateResult && pageNumber == 1)
                            {
                                try
                                {
                                    // The OneSignal subscription user ID becomes the notification
                                    // token only when none has been stored yet.
                                    // RegistrationConfirm later sends that token with the login.
                                    string getUserIdUsingDefaultSingleton = OneSignal.Default?.PushSubscriptionState?.userId;

                                    if (App.Context.NotificationToken == null &&
                                        getUserIdUsingDefaultSingleton != null)
                                    {
                                        App.Context.NotificationToken = getUserIdUsingDefaultSingleton;
                                    }

                                    // The prefixes are tested case-insensitively and stripped one
                                    // after the other. Example: "STA\demo\acme" first loses 4
                                    // characters, then 5, leaving "acme" with isProduction false
                                    // and isDemo true. cClientId is trimmed only after both
                                    // checks.
                                    var isProdCheck = true;
                                    if (cClientId != null && cClientId.ToLower().StartsWith("sta\\"))
                                    {
                                        cClientId = cClientId.Substring(4);
                                        isProdCheck = false;
                                    }

                                    var isDemoCheck = false;
                                    if (cClientId != null && cClientId.ToLower().StartsWith("demo\\"))
                                    {
                                        cClientId = cClientId.Substring(5);
                                        isDemoCheck = true;
                                    }

                                    cClientId = cClientId.Trim();

                                    // A fresh Registration replaces the static record on every
                                    // page-1 submit. Later pages and a re-created view model read
                                    // this same instance.
                                    // It is also the context's registration: the data access reads the
                                    // device ID and client of every registration call from there.
                                    App.Context.Registration = RegRecord = new Registration();
                                    RegRecord.cDeviceModel = DeviceModel + "-" + DeviceVersion;
                                    // With no platform device ID, a fixed literal joined to
                                    // App.AppCode is used instead. Otherwise the ID has "-" and
                                    // App.AppCode appended.
                                    if (DeviceID == "")
                                    {
                                        RegRecord.cDeviceID = "S1MulAT0r" + App.AppCode;
                                    }
                                    else
                                    {
                                        RegRecord.cDeviceID = DeviceID + "-" + App.AppCode;
                                    }
                                    RegRecord.cClientID = cClientId;
                                    RegRecord.cHRClientName = cClientId;
                                    RegRecord.cRegisterUserID = cLoginId;
                                    // This same hard-coded version string is sent with the login
                                    // and used in the page-3 version comparison. nAppType is 0
                                    // whatever App.AppType is.
                                    RegRecord.cAppVersion = "23.08.428";
                                    RegRecord.nAppType = 0;
                                    RegRecord.isProduction = isProdCheck;
                                    RegRecord.isDemo = isDemoCheck;

                                    App.Context.Registration.isProduction = isProdCheck;
                                    App.Context.Registration.isDemo = isDemoCheck;

                                    // EmployeeMobile sets up its registration with the typed
                                    // password before the lookup starts.
                                    if (App.AppType == AppType.EmployeeMobile)
                                    {
                                        await App.Context.InitRegForASC(RegRecord, cPassword);
                                    }

                                    // Page1DeviceLookup is async void and is not awaited, so this
                                    // command finishes first. The lookup handles its own errors
                                    // and manages isLoading.
                                    Page1DeviceLookup(ILM);
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                    DisplayError(AppResources.UnexpectedErrorMsg);
                                    PostError(ex);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errorMessage = ex.Message;
                            DisplayError(AppResources.UnexpectedErrorMsg);
                            PostError(ex);
                        }
                    }
                });

                ForgotCompanyAction = new Command(() =>
                {
                    _navigation.PushAsync(new ForgotCompanyView());
                });
                FirstTimeSignUpAction = new Command(() =>
                {
                    _navigation.PushAsync(new SignUpView());
                });

                // Opens the terms of use in a WebPageView titled with the TermsOfUse resource
                // text.
                TermsOfUseAction = new Command(async () =>
                {
                    await _navigation.PushAsync(new WebPageView("https://services.example/static/TOS.html", AppResources.TermsOfUse) { Title = AppResources.TermsOfUse });
                });
                // Acts only on page 3. It repeats the page-2 request for the same nTemplateCode
                // without changing the page or the loading flags, so a successful resend shows
                // nothing.
                CmdResendCode = new Command(async () =>
                {
                    if (pageNumber == 3)
                    {
                        SendTokenTo iTo = (SendTokenTo)nTemplate1[nTemplateCode];
                        DataResponse<string> Response = new DataResponse<string>();
                        try
                        {
                            if (App.AppType == AppType.EmployeeMobile)
                            {
                                Response = await App.Context.RequestSecurityCode(RegRecord, cTemplate[nTemplateCode], cPassword);
                            }
                            else
                            {
                                Response = await App.Context.RegisterDevice(RegRecord, iTo, cPassword, "0");
                            }
                            if (Response._errorCode != ErrorCodes.Successful)
                            {
                                errorMessage = Response._errorDescription;
                                if (Response._errorCode == ErrorCodes.NEWSProcessingError)
                                {
                                    DisplayError(ErrorCodes.RegistrationDisabled);
                                }
                                else
                                {
                                    DisplayError(Response._errorCode);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            errorMessage = ex.Message;
                            DisplayError(AppResources.UnexpectedErrorMsg);
                            PostError(ex);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        public ICommand CmdResendCode { set; get; }
        public ICommand ForgotCompanyAction { set; get; }
        public ICommand TermsOfUseAction { set; get; }
        public ICommand FirstTimeSignUpAction { set; get; }

        /// <summary>
        /// EmployeeMobile validates the code with the OS type as text. Other app types confirm with
        /// NewPassword for new employees and cPassword otherwise. Only new employees send a
        /// question ID and answer. On success it logs in with RegRecord's user ID and that same
        /// password, starts the settings context and shows the main page.
        /// </summary>
        private async Task RegistrationConfirm(ILoginManager ILM, DeviceOSType iOSType)
        {
            RegistrationConfirmResponse Response = new RegistrationConfirmResponse();
            if (App.AppType == AppType.EmployeeMobile)
            {
                Response = await App.Context.ValidateSecurityCode(RegRecord, cConfirmCode, cPassword, iOSType.ToString());
            }
            else
            {
                var userPasswordToSend = IsNewEmployee ? NewPassword : cPassword;
                int questionId = 0;
                string securityAnswer = "";
                if (IsNewEmployee)
                {
                    if (SelectedSecurityQuestion != null)
                    {
                        questionId = SelectedSecurityQuestion.ID;
                        securityAnswer = Answer;
                    }
                }

                Response = await App.Context.RegistrationConfirm(RegRecord, cConfirmCode, userPasswordToSend, iOSType, "", questionId, securityAnswer);
            }

            if (Response._errorCode == ErrorCodes.Successful)
            {
                try
                {
                    isLoading = true;
                    var currentCulture = AppResources.Culture != null ? AppResources.Culture.Name : "";
                    // Picks the language whose code starts the current culture name, ignoring
                    // case. Example: "fr-CA" matches "fr", and "zh-Hant-TW" matches only
                    // "zh-hant". No code is a prefix of another, so SingleOrDefault finds at most
                    // one match. With no match, an empty language code is sent.
                    var currentlyselectedLanguage = new List<PickerItem>
                        {
                            new PickerItem(){ID = 1, Description = "English", Code = "en"},
                            new PickerItem(){ID = 2, Description = "Español", Code = "es"},
                            new PickerItem(){ID = 3, Description = "简化中文", Code = "zh-hans"},
                            new PickerItem(){ID = 4, Description = "繁體中文", Code = "zh-hant"},
                            new PickerItem(){ID = 5, Description = "Français Canadien", Code = "fr"}
                        }.SingleOrDefault(x => currentCulture.StartsWith(x.Code, StringComparison.OrdinalIgnoreCase));
                    var notificationToken = App.Context.NotificationToken;

                    // Sets the home page index before authenticating, so the main page opens on
                    // HOME.
                    App.Context.Settings.nHomePageEnum = (int)PageIndex.HOME;
                    var loginSuccess = false;
                    var loginResponse = await App.Context.GetMobileAuthentication<MobileAuthentication>(
                        RegRecord.cRegisterUserID, IsNewEmployee ? NewPassword : cPassword, CheckNetworkConnection(),
                        notificationToken, "", "23.08.428", currentlyselectedLanguage != null ? currentlyselectedLanguage.Code : "", App.AppType, iOSType, true
                    );

                    if (loginResponse._errorCode == ErrorCodes.Successful)
                    {
                        loginSuccess = true;
                    }
                    else
                    {
                        // Shows the server's description when it has one. Otherwise it shows the
                        // registration-disabled message.
                        if (loginResponse._errorDescription != "")
                        {
                            DisplayError(loginResponse._errorDescription);
                        }
                        else
                        {
                            DisplayError(ErrorCodes.RegistrationDisabled);
                        }
                    }

                    // Cleared before the settings context starts, so the spinner stops before the
                    // main page is shown.
                    isLoading = false;

                    if (loginSuccess)
                    {
                        await App.Context.InitSettingsContext();
                        ILM.ShowMainPage();
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
            else
            {
                // SecurityQuestionEmptyEx shows the server's own description text.
                // NEWSProcessingError becomes the registration-disabled message, as elsewhere in
                // this class.
                errorMessage = Response._errorDescription;
                if (Response._errorCode == ErrorCodes.NEWSProcessingError)
                {
                    DisplayError(ErrorCodes.RegistrationDisabled);
                }
                else if (Response._errorCode == ErrorCodes.SecurityQuestionEmptyEx)
                {
                    DisplayError(Response._errorDescription);
                }
                else
                {
                    DisplayError(Response._errorCode);
                }
            }
        }
        /// <summary>
        /// Returns true only when both strings parse as Version and v1 is lower. Example:
        /// "23.08.428" against "23.9" compares 23.8.428 with 23.9 and returns true. Equal, higher
        /// or unparseable versions return false.
        /// </summary>
        bool CompareVersion(string v1, string v2)
        {
            Version ver1, ver2;
            if (Version.TryParse(v1, out ver1) && Version.TryParse(v2, out ver2))
            {
                var res = ver1.CompareTo(ver2);
                if (res > 0)
                { //ver1 > ver2

                    return false;
                }
                else if (res < 0)
                { //ver1 < ver2

                    return true;
                }
                else
                { // ver1 == ver2

                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Type 1 treats the value as an email: values longer than 4 characters get the Email label
        /// in front, and shorter ones come back unchanged. Any other type treats it as a phone
        /// number: exactly 10 characters are grouped, so "5551234567" becomes "(555) 123-4567", and
        /// other lengths are kept as they are, behind the Text label.
        /// </summary>
        private string Mask(int maskType, string str)
        {
            if (maskType == 1)
            {
                if (str.Length > 4)
                {
                    if (str.Contains("@"))
                    {
                        var localPart = str.Substring(0, str.IndexOf("@"));
                        var domainPart = str.Substring(str.IndexOf("@"));
                        DomainName = domainPart;
                    }
                    return AppResources.Email + " " + str;
                }
                else
                    return str;
            }
            else
            {
                if (str.Length == 10)
                {
                    var areaCode = str.Substring(0, 3);
                    var exchange = str.Substring(3, 3);
                    var lineNumber = str.Substring(6, 4);
                    var formatted = string.Format("({0}) {1}-{2}", areaCode, exchange, lineNumber);
                    return AppResources.Text + " " + formatted;
                }
                else
                {
                    return AppResources.Text + " " + str;
                }
            }
        }
        /// <summary>
        /// Checks only page 1 and returns true for every other page. A client error is assigned
        /// after a login error, so it replaces it. A client ID that is empty or is just "sta\" or
        /// "demo\", in any case, is rejected. A failure posts the "Error" message for the view.
        /// </summary>
        bool ValidatePage()
        {
            if (pageNumber == 1)
            {
                errorMessage = "";
                if (cLoginId == "")
                {
                    errorMessage = AppResources.msgLogin;
                }
                if ((cClientId == "") || (cClientId.ToLower() == "sta\\") || (cClientId.ToLower() == "demo\\"))
                {
                    errorMessage = AppResources.msgClient;
                }
                if (errorMessage == "")
                {
                    return true;
                }
                else
                {
                    MessagingCenter.Send(this, "Error");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Async void, called without being awaited from cmdNext. EmployeeMobile with SSO asks the
        /// server whether the client uses SSO and hands off to the login page. Other app types
        /// first run DeviceLookup to get the validation key. Without SSO, both paths go on to
        /// Page1RegistrationValidate.
        /// </summary>
        private async void Page1DeviceLookup(ILoginManager ILM)
        {
            isLoading = true;
            try
            {
                errorMessage = "";
                if (cClientId == "")
                {
                    errorMessage = AppResources.msgClient;
                }
                if (errorMessage == "")
                {
                    DataResponse<string> Response;
                    if (App.AppType == AppType.EmployeeMobile)
                    {
                        if (IsSSOEnable)
                        {
                            var checkSSORes = await App.Context.IsSSOClient();
                            if (checkSSORes != null && checkSSORes.isSsoClient)
                            {
                                // Both registration records take the SSO flag before the login
                                // page opens, so the re-created view model reads it from the
                                // context.
                                App.Context.Registration.IsSSOEnable = IsSSOEnable;
                                RegRecord.IsSSOEnable = IsSSOEnable;
                                ILM.ShowLoginPage(false, true, cClientId);
                                return;
                            }
                            else
                            {
                                DisplayError(ErrorCodes.ClientIsNotSSOEnabledEx);
                            }
                        }
                        else
                        {
                            await Page1RegistrationValidate();
                        }
                        isLoading = false;
                        return;
                    }
                    else
                    {
                        Response = await App.Context.DeviceLookup(RegRecord);

                        if (Response._errorCode == ErrorCodes.Successful)
                        {
                            // The validation key goes into both records so that later registration
                            // calls carry it.
                            sToken = Response.Data;
                            RegRecord.cNEWSValidationKey = sToken;
                            App.Context.Registration.cNEWSValidationKey = sToken;
                            if (IsSSOEnable)
                            {
                                App.Context.Registration.IsSSOEnable = IsSSOEnable;
                                RegRecord.IsSSOEnable = IsSSOEnable;
                                ILM.ShowLoginPage(false, true, cClientId);
                                return;
                            }
                            else
                            {
                                if (!await App.Context.IsResetConnection() &&
                                    App.Context.Registration != null && App.Context.Registration.cPingUri != "")
                                {
                                    //IP address may change during registration process.
                                    DependencyService.Get<INetworkConnection>().ResetIPAddress(App.Context.Registration.cPingUri);
                                }
                                await Page1RegistrationValidate();
                            }
                            isLoading = false;
                        }
                        else
                        {
                            if (Response._errorCode == ErrorCodes.NEWSProcessingError)
                            {
                                errorMessage = Response._errorDescription;
                                DisplayError(ErrorCodes.RegistrationDisabled);
                                isLoading = false;
                                // isLoading is set false first, which sets isNotLoading true. Then
                                // SSO mode sets isNotLoading back to false, so the ordinary login
                                // controls stay hidden. The same order is used in each error path
                                // below.
                                if (IsSSOEnable)
                                {
                                    isNotLoading = false;
                                }
                            }
                            else
                            {
                                errorMessage = Response._errorDescription;
                                DisplayError(Response._errorCode);
                                isLoading = false;
                                if (IsSSOEnable)
                                {
                                    isNotLoading = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Only an empty client ID reaches this branch. The view reads errorMessage
                    // after the "Error" message.
                    MessagingCenter.Send(this, "Error");
                    isLoading = false;
                    if (IsSSOEnable)
                    {
                        isNotLoading = false;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                DisplayError(AppResources.UnexpectedErrorMsg);
                isLoading = false;
                if (IsSSOEnable)
                {
                    isNotLoading = false;
                }
                PostError(ex);
            }
        }
        /// <summary>
        /// Sends the current context token and stores the new token, its expiry when given, and the
        /// login in both records. It then puts the login and token into the page-1 fields and
        /// validates them, which can move the wizard on.
        /// </summary>
        public async Task GetVerificationToken()
        {
            var Response = await App.Context.GetVerificationToken(RegRecord, App.Context.Registration.cVerifyToken);
            if (Response._errorCode == ErrorCodes.Successful)
            {
                App.Context.Registration.cVerifyToken = Response.Data.VerificationToken;
                RegRecord.cVerifyToken = Response.Data.VerificationToken;

                if (Response.Data.VerificationTokenExpiry.HasValue)
                {
                    App.Context.Registration.tVerifyTokenExpireDate = Response.Data.VerificationTokenExpiry.Value;
                    RegRecord.tVerifyTokenExpireDate = Response.Data.VerificationTokenExpiry.Value;
                }

                RegRecord.cRegisterUserID = Response.Data.Login;
                App.Context.Registration.cRegisterUserID = Response.Data.Login;

                cLoginId = Response.Data.Login;
                cPassword = App.Context.Registration.cVerifyToken;
                await Page1RegistrationValidate();
            }
            else if (Response._errorCode == ErrorCodes.NEWSProcessingError)
            {
                DisplayError(ErrorCodes.RegistrationDisabled);
            }
            else
            {
                DisplayError(Response._errorCode);
            }
        }
        /// <summary>
        /// EmployeeMobile asks for contact info, and other app types call RegistrationValidate.
        /// NewUserPasswordEmptyEx counts as success and marks a new employee. The contact values
        /// then build the page-2 options and RadioButtonList, and the wizard moves on only when
        /// starting from page 1.
        /// </summary>
        public async Task Page1RegistrationValidate()
        {
            errorMessage = "";
            isLoading = true;
            RegistrationValidateResponse Response = new RegistrationValidateResponse();
            try
            {
                if (App.AppType == AppType.EmployeeMobile)
                {
                    Response = await App.Context.EmployeeContactInfo(RegRecord, cPassword);
                }
                else
                {
                    Response = await App.Context.RegistrationValidate(RegRecord, cPassword, "0");

                }

                if (Response._errorCode == ErrorCodes.Successful || Response._errorCode == ErrorCodes.NewUserPasswordEmptyEx)
                {
                    EmailId = string.IsNullOrEmpty(Response.UserInfo.EmailID) ? "" : Response.UserInfo.EmailID.Trim();
                    Phone1 = string.IsNullOrEmpty(Response.UserInfo.Phone1) ? "" : Response.UserInfo.Phone1.Trim();
                    Phone2 = string.IsNullOrEmpty(Response.UserInfo.Phone2) ? "" : Response.UserInfo.Phone2.Trim();

                    UserId = Response.UserInfo.UserID;
                    UserName = Response.UserInfo.UserName;
                    UserType = Response.UserInfo.UserType;

                    RegRecord.cRegisterUserID = UserId;

                    IsNewEmployee = Response._errorCode == ErrorCodes.NewUserPasswordEmptyEx;
                    var IsEmailValid = true;
                    var IsPhone1Valid = true;
                    var IsPhone2Valid = true;
                    // Validity is checked only when some contact exists. An email needs at least 4
                    // characters and an "@". A phone is valid at exactly 10 characters or when
                    // Regex.IsMatch finds the pattern anywhere in it. If every contact fails, the
                    // error is raised, yet the options below are still built from the non-empty
                    // values.
                    if (EmailId != "" || Phone1 != "" || Phone2 != "")
                    {
                        if (EmailId != "")
                        {
                            if (EmailId.Length < 4 || !EmailId.Contains("@"))
                                IsEmailValid = false;
                        }
                        else
                            IsEmailValid = false;

                        if (Phone1 != "")
                        {
                            IsPhone1Valid = Phone1.Length == 10 ? true : Regex.IsMatch(Phone1, @"(\(\d{3}\) ?)?\d{3}-\d{4}");
                        }
                        else
                            IsPhone1Valid = false;

                        if (Phone2 != "")
                        {
                            IsPhone2Valid = Phone2.Length == 10 ? true : Regex.IsMatch(Phone2, @"(\(\d{3}\) ?)?\d{3}-\d{4}");
                        }
                        else
                            IsPhone2Valid = false;

                        if (!IsEmailValid && !IsPhone1Valid && !IsPhone2Valid)
                        {
                            errorMessage = AppResources.ErrContactFound;
                            MessagingCenter.Send(this, "Error");
                        }
                    }
                    // Every non-empty value becomes an option, in the order email, Phone1, Phone2.
                    // Example: email and Phone2 give cTemplate { email, Phone2 }, nTemplate1 { 0,
                    // 2 } and nEmailOrPhone 3. All three empty shows the ask-supervisor message
                    // instead.
                    if (EmailId == "")
                    {
                        if (Phone1 == "")
                        {
                            if (Phone2 == "")
                            {
                                errorMessage = AppResources.msgAskSupervisor;
                                MessagingCenter.Send(this, "Error");
                            }
                            else
                            {
                                cTemplate = new[] { Phone2 };
                                cTemplate1 = new[] { Mask(2, Phone2) };
                                nTemplate1 = new[] { 2 };
                                nEmailOrPhone = 2;
                            }
                        }
                        else
                        {
                            if (Phone2 == "")
                            {
                                cTemplate = new[] { Phone1 };
                                cTemplate1 = new[] { Mask(2, Phone1) };
                                nTemplate1 = new[] { 1 };
                                nEmailOrPhone = 2;
                            }
                            else
                            {
                                cTemplate = new[] { Phone1, Phone2 };
                                cTemplate1 = new[] { Mask(2, Phone1), Mask(2, Phone2) };
                                nTemplate1 = new[] { 1, 2 };
                                nEmailOrPhone = 2;
                            }
                        }
                    }
                    else
                    {
                        if (Phone1 == "")
                        {
                            if (Phone2 == "")
                            {
                                cTemplate = new[] { EmailId };
                                cTemplate1 = new[] { Mask(1, EmailId) };
                                nTemplate1 = new int[] { 0 };
                                nEmailOrPhone = 1;
                            }
                            else
                            {
                                cTemplate = new[] { EmailId, Phone2 };
                                cTemplate1 = new[] { Mask(1, EmailId), Mask(2, Phone2) };
                                nTemplate1 = new[] { 0, 2 };
                                nEmailOrPhone = 3;
                            }
                        }
                        else
                        {
                            if (Phone2 == "")
                            {
                                cTemplate = new[] { EmailId, Phone1 };
                                cTemplate1 = new[] { Mask(1, EmailId), Mask(2, Phone1) };
                                nTemplate1 = new[] { 0, 1 };
                                nEmailOrPhone = 3;
                            }
                            else
                            {
                                cTemplate = new[] { EmailId, Phone1, Phone2 };
                                cTemplate1 = new[] { Mask(1, EmailId), Mask(2, Phone1), Mask(2, Phone2) };
                                nTemplate1 = new[] { 0, 1, 2 };
                                nEmailOrPhone = 3;
                            }
                        }
                    }

                    // Runs only when no contact error was raised. lIsUser is true only for user
                    // type 1.
                    if (errorMessage == "")
                    {
                        if (Response.UserInfo.UserType == 1)
                            RegRecord.lIsUser = true;
                        else
                            RegRecord.lIsUser = false;

                        // The selection is reset and RadioButtonList is rebuilt with keys 0, 1, 2…
                        // so each key is an index into cTemplate, cTemplate1 and nTemplate1.
                        nTemplateCode = -1;
                        RadioButtonList = new Dictionary<int, string>();
                        int i = 0;
                        foreach (var v1 in cTemplate1)
                        {
                            RadioButtonList.Add(i, v1);
                            i++;
                        }
                        MessagingCenter.Send(this, "Picker");
                        // Only page 1 advances. The constructor's page-2 re-entry and
                        // GetVerificationToken stay on page 2.
                        if (pageNumber < 3)
                        {
                            if (pageNumber == 1)
                            {
                                pageNumber++;
                            }
                        }
                    }

                }
                else if (Response._errorCode == ErrorCodes.LoginDisabledEx)
                {
                    // Disabled logins and NEWSProcessingError show their message and send the user
                    // back to a fresh page-1 register page.
                    errorMessage = Response._errorDescription;
                    DisplayError(ErrorCodes.LoginDisabledEx);
                    App.loginManager.ShowRegisterPage("", 1);
                }
                else if (Response._errorCode == ErrorCodes.NEWSProcessingError)
                {
                    errorMessage = Response._errorDescription;
                    DisplayError(ErrorCodes.RegistrationDisabled);
                    App.loginManager.ShowRegisterPage("", 1);
                }
                else
                {
                    // A server description is preferred. The error code's own message is used only
                    // when the description is null or empty.
                    errorMessage = Response._errorDescription;
                    if (!String.IsNullOrEmpty(errorMessage))
                    {
                        DisplayError(errorMessage);
                    }
                    else
                    {
                        DisplayError(Response._errorCode);
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            isLoading = false;
        }

        #region UWP Radio Button

        /// <summary>
        /// The getter recreates the group whenever it finds it null, so bindings never get null.
        /// The cTemplate1 setter replaces it on UWP.
        /// </summary>
        private iOptionGroup _iOptionGroup = new iOptionGroup();

        public iOptionGroup OptionGroup
        {
            get
            {
                if (_iOptionGroup == null)
                {
                    _iOptionGroup = new iOptionGroup();
                }
                return _iOptionGroup;
            }
            set { _iOptionGroup = value; }
        }

        /// <summary>
        /// Builds one option per label with 1-based IDs, none selected. An empty array gives an
        /// empty group. An exception is shown and posted, and the options built up to that point
        /// are still returned.
        /// </summary>
        public iOptionGroup GetOptionGroup(string[] sLabels)
        {
            iOptionGroup iOptions = new iOptionGroup();
            int i = 0;

            try
            {
                if (sLabels.Length > 0)
                {
                    for (i = 0; i < sLabels.Length; i++)
                    {
                        iOption oAdd = new iOption();
                        oAdd.Id = (i + 1);
                        oAdd.Label = sLabels[i];
                        oAdd.IsSelected = false;
                        iOptions.Add(oAdd);
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayError(ex.Message);
                PostError(ex);

            }
            return iOptions;
        }

        private bool _IsUWP;

        public bool IsUWP
        {
            get { return _IsUWP; }
            set
            {
                _IsUWP = value;
                OnPropertyChanged("IsUWP");
            }
        }

        /// <summary>
        /// Computed from the IsUWP field and raises no change event of its own.
        /// </summary>
        public bool IsAndroidOriOS
        {
            get { return !_IsUWP; }
        }
        #endregion
        private string _Page1HighLightColor = "#a8a8a8";
        public string Page1HighLightColor
        {
            get { return _Page1HighLightColor; }
            set
            {
                _Page1HighLightColor = value;
                OnPropertyChanged("Page1HighLightColor");
            }
        }

        private string _Page2HighLightColor = "#a8a8a8";
        public string Page2HighLightColor
        {
            get { return _Page2HighLightColor; }
            set
            {
                _Page2HighLightColor = value;
                OnPropertyChanged("Page2HighLightColor");
            }
        }

        private string _Page3HighLightColor = "#a8a8a8";
        public string Page3HighLightColor
        {
            get { return _Page3HighLightColor; }
            set
            {
                _Page3HighLightColor = value;
                OnPropertyChanged("Page3HighLightColor");
            }
        }
        /// <summary>
        /// Maps option positions to display labels for the radio buttons. Page1RegistrationValidate
        /// replaces it each time the options are rebuilt.
        /// </summary>
        private Dictionary<int, string> _RadioButtonList;

        public Dictionary<int, string> RadioButtonList
        {
            get { return _RadioButtonList; }
            set
            {
                _RadioButtonList = value;
                OnPropertyChanged("RadioButtonList");
            }
        }

        #region EmployeeMobile Features

        private string _clientIDLabel;

        public string ClientIDLabel
        {
            get { return _clientIDLabel; }
            set
            {
                _clientIDLabel = value;
                OnPropertyChanged("ClientIDLabel");
            }
        }

        private string _loginIDLabel;

        public string LoginIDLabel
        {
            get { return _loginIDLabel; }
            set
            {
                _loginIDLabel = value;
                OnPropertyChanged("LoginIDLabel");
            }
        }

        private bool _showForgotCompany;

        public bool ShowForgotCompany
        {
            get { return _showForgotCompany; }
            set
            {
                _showForgotCompany = value;
                OnPropertyChanged("ShowForgotCompany");
            }
        }

        /// <summary>
        /// NewPassword and VerifyPassword must match on page 3 for non-employee app types.
        /// NewPassword replaces cPassword in the confirmation and the login when IsNewEmployee is
        /// true.
        /// </summary>
        private string _NewPassword = "";

        public string NewPassword
        {
            get { return _NewPassword; }
            set
            {
                _NewPassword = value;
                OnPropertyChanged("NewPassword");
            }
        }

        private string _VerifyPassword = "";

        public string VerifyPassword
        {
            get { return _VerifyPassword; }
            set
            {
                _VerifyPassword = value;
                OnPropertyChanged("VerifyPassword");
            }
        }

        /// <summary>
        /// True when validation returned NewUserPasswordEmptyEx. It makes page 2 load security
        /// questions and makes RegistrationConfirm send the new password, question and answer.
        /// </summary>
        private bool _IsNewEmployee;

        public bool IsNewEmployee
        {
            get { return _IsNewEmployee; }
            set
            {
                _IsNewEmployee = value;
                OnPropertyChanged("IsNewEmployee");
            }
        }
        /// <summary>
        /// Stays null until a load returns at least one question. An empty result leaves it null,
        /// so a later page-2 success asks the server again.
        /// </summary>
        private ObservableCollection<PickerItem> _SecurityQuestionList;
        public ObservableCollection<PickerItem> SecurityQuestionList
        {
            get { return _SecurityQuestionList; }
            set
            {
                _SecurityQuestionList = value;
                OnPropertyChanged("SecurityQuestionList");
            }
        }

        /// <summary>
        /// The first question is preselected after loading. Page 3 treats an ID of 0 as no question
        /// chosen when IsStrongPassword is true.
        /// </summary>
        private PickerItem _SelectedSecurityQuestion;
        public PickerItem SelectedSecurityQuestion
        {
            get { return _SelectedSecurityQuestion; }
            set
            {
                _SelectedSecurityQuestion = value;
                OnPropertyChanged("SelectedSecurityQuestion");
            }
        }

        private string _Answer = "";
        public string Answer
        {
            get { return _Answer; }
            set
            {
                _Answer = value;
                OnPropertyChanged("Answer");
            }
        }

        /// <summary>
        /// True only when the server returned at least one security question. It turns on the
        /// question and answer checks on page 3.
        /// </summary>
        private bool _IsStrongPassword;

        public bool IsStrongPassword
        {
            get { return _IsStrongPassword; }
            set
            {
                _IsStrongPassword = value;
                OnPropertyChanged("IsStrongPassword");
            }
        }

        /// <summary>
        /// Async void, called without being awaited after a page-2 success. Each dictionary entry
        /// becomes a PickerItem, with the key as ID and the value as the description.
        /// </summary>
        public async void LoadSecurityQuestionPicker()
        {
            if (SecurityQuestionList == null)
            {
                await App.Context.GetSecurityQuestionList(RegRecord, cPassword)
                    .ContinueWith(x =>
                    {
                        if (x.Result == null || x.Result.Count == 0)
                        {
                            IsStrongPassword = false;
                        }
                        else
                        {
                            IsStrongPassword = true;
                            var list = new List<PickerItem>();
                            foreach (var res in x.Result)
                            {
                                list.Add(new PickerItem() { ID = res.Key, Description = res.Value });
                            }
                            SecurityQuestionList = new ObservableCollection<PickerItem>(list);
                            SelectedSecurityQuestion = SecurityQuestionList[0];
                        }
                        return;
                    });
            }
        }

        #endregion

        private bool _isJalvotroMobile;

        public bool isJalvotroMobile
        {
            get { return _isJalvotroMobile; }
            set
            {
                _isJalvotroMobile = value;
                OnPropertyChanged("isJalvotroMobile");
            }
        }
    }
}
