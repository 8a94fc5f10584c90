/*
 * Runs a three-step self sign-up wizard. Step one takes a client ID, builds a registration record
 * and fetches that client's verification questions. Step two collects the answers and posts them;
 * the server replies with a user ID, a session token and password-rule text. Step three posts a
 * new password with that token. Every page change goes through the pageNumber setter, which shows
 * one page panel and sets the back and next buttons. cmdNext branches on pageNumber, and each
 * successful server step adds one to it.
 */
using System;
using System.Windows.Input;
using PortableResources;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using CommonUI.ViewModels;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.DataAccess;
using CommonUI;
using FenteRio.Data.Models;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.SignUpModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Globalization;
using FenteRio.Data.Enumerations;
using FenteRio.Views;
using OneSignalSDK.Xamarin;

namespace FenteRio.ViewModels
{
    public class SignUpViewModel : BaseViewModel
    {       
        public Command SaveAction { get; set; }

        private ObservableCollection<SignUpListItem> _fieldList;

        /// <summary>
        /// One question row bound to the list. Each setter raises PropertyChanged with its property
        /// name so bound controls refresh. The Is*Control flags pick the input control the view
        /// shows. InitializeListView sets them from the question text, and PopulateFields sets them
        /// again from FieldName.
        /// </summary>
        public class SignUpListItem : INotifyPropertyChanged
        {
            private bool _isCustomField;
            public bool IsCustomField
            {
                get { return _isCustomField; }
                set
                {
                    _isCustomField = value;
                    OnPropertyChanged("IsCustomField");
                }
            }

            private bool _isTextControl;
            public bool IsTextControl
            {
                get { return _isTextControl; }
                set
                {
                    _isTextControl = value;
                    OnPropertyChanged("IsTextControl");
                }
            }

            private bool _isDateControl;
            public bool IsDateControl
            {
                get { return _isDateControl; }
                set
                {
                    _isDateControl = value;
                    OnPropertyChanged("IsDateControl");
                }
            }

            private bool _isNumberControl;
            public bool IsNumberControl
            {
                get { return _isNumberControl; }
                set
                {
                    _isNumberControl = value;
                    OnPropertyChanged("IsNumberControl");
                }
            }

            private bool _isEmailControl;
            public bool IsEmailControl
            {
                get { return _isEmailControl; }
                set
                {
                    _isEmailControl = value;
                    OnPropertyChanged("IsEmailControl");
                }
            }

            /// <summary>
            /// Holds the answer for date rows, which ignore FieldValue. A null date means the
            /// question is unanswered, and submission leaves the row out.
            /// </summary>
            private DateTime? _selectedDate;
            public DateTime? SelectedDate
            {
                get { return _selectedDate; }
                set
                {
                    _selectedDate = value;
                    OnPropertyChanged("SelectedDate");
                }
            }

            private int _fieldId;
            public int FieldId
            {
                get { return _fieldId; }
                set
                {
                    _fieldId = value;
                    OnPropertyChanged("FieldId");
                }
            }

            /// <summary>
            /// Returned to the server unchanged as the answer's Type.
            /// </summary>
            private int _fieldType;
            public int FieldType
            {
                get { return _fieldType; }
                set
                {
                    _fieldType = value;
                    OnPropertyChanged("FieldType");
                }
            }

            /// <summary>
            /// PopulateFields switches on this to choose which profile value and localized caption
            /// the row gets.
            /// </summary>
            private string _fieldName;
            public string FieldName
            {
                get { return _fieldName; }
                set
                {
                    _fieldName = value;
                    OnPropertyChanged("FieldName");
                }
            }

            /// <summary>
            /// Holds the question text from the server. Validation and submission compare it
            /// against English literals such as "First Name" and "Hire Date". Replacing it with a
            /// localized caption therefore changes which rows those checks match.
            /// </summary>
            private string _fieldText;
            public string FieldText
            {
                get { return _fieldText; }
                set
                {
                    _fieldText = value;
                    OnPropertyChanged("FieldText");
                }
            }

            /// <summary>
            /// Holds the answer for non-date rows. Validation and submission call Trim on it, so
            /// they expect it to be set for every row.
            /// </summary>
            private string _fieldValue;
            public string FieldValue
            {
                get { return _fieldValue; }
                set
                {
                    _fieldValue = value;
                    OnPropertyChanged("FieldValue");
                }
            }

            /// <summary>
            /// InitializeListView sets this only for the rows whose text is "First Name" or "Last
            /// Name".
            /// </summary>
            private bool _isRequired;
            public bool IsRequired
            {
                get { return _isRequired; }
                set
                {
                    _isRequired = value;
                    OnPropertyChanged("IsRequired");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Copies the handler to a local first. A subscriber removed between the null check and
            /// the call then cannot cause a null invocation.
            /// </summary>
            protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                    handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }



        /// <summary>
        /// InitializeListView replaces the whole collection. The setter's notification makes the
        /// view rebind to the new rows.
        /// </summary>
        public ObservableCollection<SignUpListItem> FieldList
        {            
            get { return _fieldList; }
            set
            {
                _fieldList = value;
                this.OnPropertyChanged("FieldList");
            }
        }
        /// <summary>
        /// Steps one page back. Its guard keeps the page number from going below 1.
        /// </summary>
        public ICommand cmdBack { get; set; }

        private bool _btnBack;
        public bool btnBack
        {
            get { return _btnBack; }
            set
            {
                _btnBack = value;
                this.OnPropertyChanged("btnBack");
            }
        }

        public ICommand cmdNext { get; set; }

        /// <summary>
        /// Starts true to match the page-1 state that the pageNumber setter would produce.
        /// </summary>
        private bool _btnNext = true;
        public bool btnNext
        {
            get { return _btnNext; }
            set
            {
                _btnNext = value;
                this.OnPropertyChanged("btnNext");
            }
        }

        /// <summary>
        /// Starts with the same caption the pageNumber setter uses for page 1, so the view is
        /// consistent before the setter first runs.
        /// </summary>
        private string _txtNext = PortableResources.Resources.AppResources.Next;
        public string txtNext
        {
            get { return _txtNext; }
            set
            {
                _txtNext = value;
                this.OnPropertyChanged("txtNext");
            }
        }

        /// <summary>
        /// Holds the raw exception text from failed steps. The client ID and password setters clear
        /// it, so a stale error goes away as soon as the user edits.
        /// </summary>
        private string _errorMessage = "";
        public string errorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                this.OnPropertyChanged("errorMessage");
            }
        }

        /// <summary>
        /// Page1 to Page3 are panel visibility flags. After the pageNumber setter runs for 1, 2 or
        /// 3, exactly one of them is true.
        /// </summary>
        private bool _Page1 = true;
        public bool Page1
        {
            get { return _Page1; }
            set
            {
                _Page1 = value;
                this.OnPropertyChanged("Page1");
            }
        }

        private bool _Page2;
        public bool Page2
        {
            get { return _Page2; }
            set
            {
                _Page2 = value;
                this.OnPropertyChanged("Page2");
            }
        }

        private bool _Page3;
        public bool Page3
        {
            get { return _Page3; }
            set
            {
                _Page3 = value;
                this.OnPropertyChanged("Page3");
            }
        }

        /// <summary>
        /// Written by cmdBack just before it steps back. It records the page the user left.
        /// </summary>
        private int _previousPageNumber = 1;
        public int previousPageNumber
        {
            get { return _previousPageNumber; }
            set
            {
                _previousPageNumber = value;
                this.OnPropertyChanged("previousPageNumber");
            }
        }

        /// <summary>
        /// The setter switches the whole wizard state. For example, going back from 2 hits case 1:
        /// Page1 is shown, Back is hidden, and the caption reads Next. Values outside 1 to 3 are
        /// stored and notified but leave every flag unchanged.
        /// </summary>
        private int _pageNumber = 1;
        public int pageNumber
        {
            get { return _pageNumber; }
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
                        txtNext = PortableResources.Resources.AppResources.Next;
                        break;
                    case 2:
                        Page1 = false;
                        Page2 = true;
                        Page3 = false;
                        btnBack = true;                        
                        btnNext = true;
                        txtNext = PortableResources.Resources.AppResources.Next;
                        break;
                    // Page 3 hides Back and relabels the next button as Submit, so after the
                    // answers are accepted the user can only submit the password.
                    case 3:
                        Page1 = false;
                        Page2 = false;
                        Page3 = true;
                        btnBack = false;
                        btnNext = true;
                        txtNext = PortableResources.Resources.AppResources.Submit;
                        break;
                }
                this.OnPropertyChanged("pageNumber");
            }
        }

        /// <summary>
        /// Every edit clears errorMessage, so the page-1 error disappears once the user types.
        /// </summary>
        private string _cClientId = "";
        public string cClientId
        {
            get { return _cClientId; }
            set
            {
                _cClientId = value;
                errorMessage = "";
                this.OnPropertyChanged("cClientId");
            }
        }

        /// <summary>
        /// The constructor sets this once, choosing the company or client caption by the running
        /// app type.
        /// </summary>
        private string _clientIDLabel;
        public string ClientIDLabel
        {
            get { return _clientIDLabel; }
            set
            {
                _clientIDLabel = value;
                this.OnPropertyChanged("ClientIDLabel");
            }
        }

        private string _cPassword = "";
        public string cPassword
        {
            get { return _cPassword; }
            set
            {
                _cPassword = value;
                errorMessage = "";
                this.OnPropertyChanged("cPassword");
            }
        }

        private string _cVerifyPassword = "";
        public string cVerifyPassword
        {
            get { return _cVerifyPassword; }
            set
            {
                _cVerifyPassword = value;
                errorMessage = "";
                this.OnPropertyChanged("cVerifyPassword");
            }
        }

        /// <summary>
        /// UserID and SessionToken are filled from the step-two response. The step-three password
        /// post sends them back.
        /// </summary>
        private string _userID = "";
        public string UserID
        {
            get { return _userID; }
            set
            {
                _userID = value;
                this.OnPropertyChanged("UserID");
            }
        }

        /// <summary>
        /// ValidateSignUpAnswers sets this as first name, a space, then last name.
        /// </summary>
        private string _userName = "";
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                this.OnPropertyChanged("UserName");
            }
        }

        private string _sessionToken = "";
        public string SessionToken
        {
            get { return _sessionToken; }
            set
            {
                _sessionToken = value;
                this.OnPropertyChanged("SessionToken");
            }
        }

        /// <summary>
        /// Rule text returned by step two. Step three also shows it as the error when the passwords
        /// are empty or differ.
        /// </summary>
        private string _passwordComplexityMessage = "";
        public string PasswordComplexityMessage
        {
            get { return _passwordComplexityMessage; }
            set
            {
                _passwordComplexityMessage = value;
                this.OnPropertyChanged("PasswordComplexityMessage");
            }
        }


        /// <summary>
        /// Comes from the server in LoadData and counts the first- and last-name rows. The other
        /// answers needed are therefore RequiredCount - 2; for example, 5 means three more answers.
        /// </summary>
        public int RequiredCount { get; set; }

        /// <summary>
        /// Built during step one from the client ID. For ASC apps it is passed to InitRegForASC.
        /// </summary>
        public FenteRio.Data.Models.RegistrationModel.Registration RegRecord { get; set; }


        /// <summary>
        /// The page that shows the step-three success alert.
        /// </summary>
        public Page ViewPage { get; set; }

        /// <summary>
        /// Stores the navigation service in the base class's _navigation and the view for alerts.
        /// It picks the client-ID caption and wires both wizard commands.
        /// </summary>
        public SignUpViewModel(INavigation navigation, int pageNum, FenteRio.Views.SignUpView page)
        {
            _navigation = navigation;
            ViewPage = page;
            if (CommonUI.App.AppType == AppType.ASC)
                ClientIDLabel = PortableResources.Resources.AppResources.CompanyID;
            else
                ClientIDLabel = PortableResources.Resources.AppResources.ClientId;


            //***************  BUTTON TO GO BACK ****************		
            cmdBack = new Command(() =>
            {
                // Acts only on pages 2 and 3; on page 1 the command does nothing. It records the
                // current page before decrementing, so previousPageNumber holds the page being
                // left.
                if (pageNumber > 1)
                {
                    previousPageNumber = pageNumber;
                    pageNumber--;
                    if (pageNumber == 1)
                        btnNext = true;
                }
            });

            //***************  BUTTON TO GO FORWARD && LOGIN ****************		
            cmdNext = new Command(async () => {

                // The device check runs before anything else. On failure it broadcasts
                // "UntrustedDevice" for subscribers and stops before any network work.
                if (!IsDeviceValid())
                {
                    MessagingCenter.Send<SignUpViewModel>(this, "UntrustedDevice");
                    return;
                }

                // Any step without a network connection stops here with the registration network
                // error.
                if (!CheckNetworkConnection())
                {
                    DisplayError(PortableResources.Resources.AppResources.RegisterWithNetworkError);
                    return;
                }

                // Applies to steps 2 and 3 only. It runs when IsResetConnection reports false and
                // a registration with a non-empty ping URI exists. The network service then resets
                // its IP address against that URI before the server call.
                if (pageNumber > 1)
                {
                    if (!await App.Context.IsResetConnection() && App.Context.Registration != null && App.Context.Registration.cPingUri != "")
                        (DependencyService.Get<INetworkConnection>()).ResetIPAddress(App.Context.Registration.cPingUri);
                }

                // Step two posts the question answers, and only if validation passes.
                if (pageNumber == 2)
                {
                    IsBusy = true;
                    try
                    {
                        // Besides returning the result, ValidateSignUpAnswers also sets UserName
                        // as a side effect.
                        if (ValidateSignUpAnswers() == true)
                        {
                            LoginVerificationInfo answerObject = new LoginVerificationInfo();
                            answerObject.Questions = new List<FenteRio.Data.Models.Base.SignUpModel.SignUpField>();
                            answerObject.RequiredCount = RequiredCount;
                            
                            foreach (var field in FieldList)
                            {
                                SignUpField answerField = new SignUpField()
                                {
                                    ID = field.FieldId,
                                    Type = field.FieldType,
                                    Text = field.FieldText
                                };

                                // Date questions without a chosen date are skipped, so they are
                                // not sent as empty answers.
                                if (field.FieldText == "Hire Date" || field.FieldText == "Birth Date")
                                {
                                    if (field.SelectedDate == null || field.SelectedDate.HasValue == false)
                                        continue;
                                }

                                // Text questions with a blank trimmed value are skipped too. Only
                                // answered questions reach the server; for example, six questions
                                // with four answered post four entries.
                                if (field.FieldText != "Hire Date" && field.FieldText != "Birth Date" && field.FieldValue.Trim() == "")
                                    continue;


                                if (field.FieldText == "Hire Date" || field.FieldText == "Birth Date")
                                {
                                    // Uses invariant-culture M/d/yyyy, so 3 July 2024 is always
                                    // sent as "7/3/2024", whatever the device culture.
                                    answerField.Answer = field.SelectedDate == null  ? "" : String.Format(CultureInfo.InvariantCulture, "{0:M/d/yyyy}", field.SelectedDate.Value);
                                }
                                else
                                {
                                    answerField.Answer = field.FieldValue;
                                }
                                answerObject.Questions.Add(answerField);
                            }

                            //Call endpoints sending uri and data model
                            var response = await App.Context.SaveSignUpInformation(cClientId, answerObject);
                            // On success, "SaveSuccess" is broadcast first. The user ID, token and
                            // rule text are stored after it, and then the page moves to 3.
                            if (response.Data.Success == true)
                            {
                                MessagingCenter.Send<SignUpViewModel>(this, "SaveSuccess");
                                UserID = response.Data.Data.UserID;
                                SessionToken = response.Data.Data.SessionToken;
                                PasswordComplexityMessage = response.Data.Data.PasswordComplexityMessage;
                                pageNumber++;
                            }
                            else
                            {                                
                                // Clears busy here because the return skips the IsBusy reset after
                                // the try block.
                                IsBusy = false;
                                DisplayError(response.Data.Message);
                                return;
                            }
                        }
                        else
                        {
                            IsBusy = false;
                            // Shows how many non-name answers are needed, which is RequiredCount
                            // minus the two name rows.
                            DisplayError(string.Format(PortableResources.Resources.AppResources.Culture, PortableResources.Resources.AppResources.FieldsMustBeFilledIn, RequiredCount - 2));
                        }
                    }
                    catch (Exception ex)
                    {
                        // The raw exception text goes to errorMessage, the user sees the generic
                        // message, and the exception is posted through PostError.
                        errorMessage = ex.Message;
                        DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                        PostError(ex);
                    }
                    IsBusy = false;
                }
                else
                {
                    try
                    {
                        // Step one validates the client ID, prepares the registration and starts
                        // loading the questions.
                        if (pageNumber == 1)
                        {
                            try
                            {
                                errorMessage = "";

                                //************************  FORM VALIDATIONS  ************************       
                                if (cClientId == "")
                                {
                                    DisplayError(PortableResources.Resources.AppResources.msgClient);
                                    return;
                                }
                                FenteRio.Data.Models.RegistrationModel.Registration reg = new Registration();
                                // Takes the push subscription ID from the OneSignal SDK. It is
                                // copied into NotificationToken only when the context has none
                                // yet, so an existing token is kept.
                                string id = OneSignal.Default?.PushSubscriptionState?.userId;
                                if (App.Context.NotificationToken == null && id != null)
                                    App.Context.NotificationToken = id;
                                reg.cClientID = cClientId;
                                // The same user input fills both the client ID and the HR client
                                // name.
                                reg.cHRClientName = cClientId;                              
                                reg.cAppVersion = "23.08.428";
                                // This app type value comes from the data enumeration and is a
                                // different value from the CommonUI app type checked just above.
                                reg.nAppType = (int)(FenteRio.Data.Enumerations.AppType.HRMobileSS);
                                RegRecord = reg;
                                // For ASC apps the registration is initialized and awaited before
                                // LoadData runs, so the context is prepared first.
                                if (CommonUI.App.AppType == AppType.ASC)
                                    await App.Context.InitRegForASC(RegRecord, "");
                                // LoadData is not awaited, so this command finishes without
                                // waiting for it. LoadData reports its own errors and advances to
                                // page 2 itself. The surrounding catch sees only exceptions thrown
                                // before LoadData's first await.
                                LoadData();
                            }
                            catch (Exception ex)
                            {
                                errorMessage = ex.Message;
                                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                                PostError(ex);
                            }
                        }
                        else if (pageNumber == 3)
                        {                            
                            // Step three posts the password with the user ID and session token
                            // received in step two.
                            IsBusy = true;
                            try
                            {
                                if (ValidatePassword() == true)
                                {
                                    // SetupOwnId is sent as false on every submission. The
                                    // password goes as typed, untrimmed, even though validation
                                    // compares trimmed text.
                                    SignUpRegisterUserPost model = new SignUpRegisterUserPost()
                                    {
                                        UserID = UserID,
                                        Password = cPassword,
                                        SetupOwnId = false,
                                        SessionToken = SessionToken
                                    };
                                    var response = await App.Context.SaveSignUpPassword(cClientId, model);
                                    if (response.Data.Success == true)
                                    {
                                        // The alert is awaited, so the screen closes only after
                                        // the user dismisses it.
                                        await ViewPage.DisplayAlert(PortableResources.Resources.AppResources.SuccessSubmit, PortableResources.Resources.AppResources.BackToLogin, PortableResources.Resources.AppResources.OK);
                                        CloseScreen();
                                    }
                                    else
                                    {                                        
                                        IsBusy = false;
                                        DisplayError(response.Data.Message);
                                        return;
                                    }
                                }
                                else
                                {
                                    IsBusy = false;
                                    // Empty or mismatched passwords show the server's complexity
                                    // text as the error.
                                    DisplayError(PasswordComplexityMessage);
                                }
                            }
                            catch (Exception ex)
                            {
                                errorMessage = ex.Message;
                                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                                PostError(ex);
                            }
                            IsBusy = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches what escapes the step-one and step-three branches, with the same
                        // handling as the inner catches.
                        errorMessage = ex.Message;
                        DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                        PostError(ex);
                    }
                }
            });

        }


        /// <summary>
        /// Fetches the questions for cClientId. On success, it stores RequiredCount, builds and
        /// fills the rows, and moves to page 2. Missing verification info shows the
        /// invitation-based warning and stays on page 1. A non-success error code shows the default
        /// alert. Every path, including exceptions, clears IsBusy.
        /// </summary>
        public async Task LoadData()
        {
            try
            {
                IsBusy = true;

                var response = await App.Context.GetSignUpInformation(cClientId);                          
                if (response._errorCode == ErrorCodes.Success)
                {
                    if (response.Data.LoginVerificationInfo == null)
                    {
                        IsBusy = false;
                        DisplayError(PortableResources.Resources.AppResources.InvitationBasedWarning);
                        return;
                    }
                    var data = response.Data;
                    if (data != null)
                    {
                        RequiredCount = data.LoginVerificationInfo.RequiredCount;
                        InitializeListView(data);
                        PopulateFields(data);
                        pageNumber++;
                    }
                }
                else
                {
                    DisplayError(PortableResources.Resources.AppResources.DefaultErrorAlert);
                }
                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Builds one row per server question and sets the row flags from the English question
        /// text. For example, "Work Email" gets the email control, and "Birth Date" gets the date
        /// control. Any failure shows the generic error and leaves FieldList as it was.
        /// </summary>
        private void InitializeListView(SignUpInfoResponse signUpInfo)
        {
            try
            {
                List<SignUpListItem> fieldItems = new List<SignUpListItem>();
                foreach (var q in signUpInfo.LoginVerificationInfo.Questions)
                {
                    fieldItems.Add(new SignUpListItem
                    {
                        FieldId = q.ID,
                        FieldType = q.Type,
                        FieldText = q.Text,
                        IsRequired = q.Text == "First Name" || q.Text == "Last Name",
                        IsDateControl = q.Text == "Birth Date" || q.Text == "Hire Date",
                        IsNumberControl = q.Text == "Home Phone Number" || q.Text == "Social Security Number",
                        IsEmailControl = q.Text == "Work Email"
                    });
                }
                FieldList = new ObservableCollection<SignUpListItem>(fieldItems);
            }
            catch (Exception ex)
            {
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// For each row, chooses a profile value by FieldName and replaces a matching English
        /// caption with its localized resource. It then sets the control kind: date for birth and
        /// hire dates, custom for home phone and SSN, and text for everything else. A row whose
        /// FieldName matches no case gets an empty value.
        /// </summary>
        private void PopulateFields(SignUpInfoResponse signUpInfo)
        {
            try
            {
                foreach (var field in FieldList)
                {
                    string fieldValue = "";
                    switch (field.FieldName)
                    {
                        case "FirstName":
                            fieldValue = signUpInfo.Data.FirstName;
                            if (field.FieldText == "First Name")
                                field.FieldText = PortableResources.Resources.AppResources.FirstName;
                            break;
                        case "LastName":
                            fieldValue = signUpInfo.Data.LastName;
                            if (field.FieldText == "Last Name")
                                field.FieldText = PortableResources.Resources.AppResources.LastName;
                            break;
                        case "HireDate":
                            // In the custom format the slash becomes the current culture's date
                            // separator. This differs from submission, which formats dates with
                            // the invariant culture.
                            fieldValue = signUpInfo.Data.HireDate != null ? signUpInfo.Data.HireDate.Value.ToString("MM/dd/yyyy") : "";
                            if (field.FieldText == "Hire Date")
                                field.FieldText = PortableResources.Resources.AppResources.HireDate;
                            break;
                        case "BirthDate":
                            fieldValue = signUpInfo.Data.BirthDate != null ? signUpInfo.Data.BirthDate.Value.ToString("MM/dd/yyyy") : "";
                            if (field.FieldText == "Birth Date")
                                field.FieldText = PortableResources.Resources.AppResources.BirthDate;
                            break;
                        case "EmployeeID":
                            fieldValue = signUpInfo.Data.EmployeeID;
                            if (field.FieldText == "Employee ID")
                                field.FieldText = PortableResources.Resources.AppResources.EmployeeID;
                            break;
                        case "SSN":
                            fieldValue = signUpInfo.Data.SSN;
                            if (field.FieldText == "SSN")
                                field.FieldText = PortableResources.Resources.AppResources.SocialSecurity;
                            break;
                        case "WorkEmail":
                            fieldValue = signUpInfo.Data.WorkEmail;
                            if (field.FieldText == "Work Email")
                                field.FieldText = PortableResources.Resources.AppResources.WorkEmail;
                            break;
                        case "HomePhone":
                            fieldValue = signUpInfo.Data.HomePhone;
                            if (field.FieldText == "Home Phone")
                                field.FieldText = PortableResources.Resources.AppResources.HomePhone;
                            break;
                    }

                    field.FieldValue = fieldValue;
                    // These flags are only set to true here and are never cleared. Any flags
                    // InitializeListView already set stay in place alongside them.
                    if (field.FieldName == "BirthDate" || field.FieldName == "HireDate")
                        field.IsDateControl = true;
                    else if (field.FieldName == "HomePhone" || field.FieldName == "SSN")
                        field.IsCustomField = true;
                    else
                        field.IsTextControl = true;
                }                
            }
            catch (Exception ex)
            {
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Counts answered rows other than the names; a row counts if its trimmed text is non-blank
        /// or it has a date. Both names must be non-blank. For example, with RequiredCount 5, three
        /// other answers pass and two fail. First throws if no row has text "First Name" or "Last
        /// Name", and the caller's catch handles that.
        /// </summary>
        private bool ValidateSignUpAnswers()
        {            
            int nFieldsUsed = FieldList.Count(x => (x.FieldValue.Trim() != "" || x.SelectedDate != null && x.SelectedDate.HasValue != false) && x.FieldText != "First Name" && x.FieldText != "Last Name");
            bool bFirstName = FieldList.Any(y => y.FieldText == "First Name" && y.FieldValue.Trim() != "");
            bool bLastName = FieldList.Any(z => z.FieldText == "Last Name" && z.FieldValue.Trim() != "");
            UserName = FieldList.First(f => f.FieldText == "First Name").FieldValue + " " + FieldList.First(f => f.FieldText == "Last Name").FieldValue;

            if (bFirstName == true && bLastName == true && nFieldsUsed >= RequiredCount - 2)
                return true;

            return false;            
        }

        /// <summary>
        /// Both fields must be non-blank after trimming and equal after trimming. So "abc " and
        /// "abc" pass as a match. No complexity rule is checked here.
        /// </summary>
        private bool ValidatePassword()
        {
            if (cPassword.Trim().Length > 0 && cVerifyPassword.Trim().Length > 0 && cPassword.Trim() == cVerifyPassword.Trim())
                return true;
            return false;
        }
    }
}
