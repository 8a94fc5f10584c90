/*
 * Backs a form for adding an employee by first name, last name and an identifier. The identifier
 * is either an employee ID or a badge number, depending on the key type passed to the constructor.
 * The constructor sets the identifier label and wires the save, cancel and menu-tap commands.
 * Saving first checks that all three fields are filled, then looks the employee up among the
 * locally stored additional employees and builds a new record when none matches. It stores the
 * record, hands it to whichever of the optional team edit, punch scan and team details view models
 * were supplied, and closes the screen.
 */
namespace FenteRio.ViewModels
{
    #region ====== Using Directives ======
    using System;
    using System.Linq;
    using System.Windows.Input;
    using Xamarin.Forms;
    using CommonUI.ViewModels;
    using PortableResources.Resources;
    using FenteRio.Data.Enumerations;
    using FenteRio.Data.Models;
    using FenteRio.Data.Models.EmployeeModel;
    #endregion

    public class AddEmployeeViewModel : BaseViewModel
    {
        #region ====== Member variables ======
        /// <summary>
        /// Optional callers; each one that is non-null receives the saved employee in SaveClicked,
        /// so one save can notify several of them.
        /// </summary>
        private TeamEditViewModel _teamEditViewModel;
        private PunchScanViewModel _punchScanViewModel;
        private TeamDetailsViewModel _teamDetailsViewModel;
        /// <summary>
        /// Decides both the label text and whether EmployeeID is matched and stored as a card
        /// number or as an ID string.
        /// </summary>
        private EmployeeKeyType _pKeyType;
        private string _firstName;
        private string _lastName;
        private string _employeeID;
        private string _identificationLabelText;
        private bool _isIOS;
        private string _MenuTitle;
        #endregion

        #region ====== Constructors ======
        public AddEmployeeViewModel(INavigation navigation, EmployeeKeyType pKeyType, string pEmployeeID = "", TeamEditViewModel pTeamEditViewModel = null, PunchScanViewModel pPunchScanViewModel = null, TeamDetailsViewModel pTeamDetailsViewModel = null)
        {
            try
            {
                CheckNetworkStatus();
                _navigation = navigation;
                _teamEditViewModel = pTeamEditViewModel;
                _punchScanViewModel = pPunchScanViewModel;
                _teamDetailsViewModel = pTeamDetailsViewModel;
                _pKeyType = pKeyType;
                // Sequence keys show the employee ID label and every other key type shows the
                // badge number label, though only CardNumber changes how the value is saved.
                if (pKeyType == EmployeeKeyType.Sequence)
                {
                    IdentificationLabelText = AppResources.Employee_ID + ":";
                }
                else
                {
                    IdentificationLabelText = AppResources.BadgeNumber + ":";
                }
                // The default empty string leaves the field blank; any other value prefills it.
                if (pEmployeeID != "")
                {
                    EmployeeID = pEmployeeID;
                }
                // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order,
                // so this is true on iOS and Windows Phone and false on Android.
                isIOS = Device.OnPlatform<bool>(true, false, true);
                // Publishes a Hamburger message with this view model as sender; subscribers
                // elsewhere handle the menu.
                OnTapCommand = new Command(() => MessagingCenter.Send<AddEmployeeViewModel>(this, "Hamburger"));
                SaveAction = new Command(() => SaveClicked());
                CancelAction = new Command(() => CloseScreen());
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        #endregion

        #region ====== Methods ======
        /// <summary>
        /// Requires all three fields to be non-null and non-empty; whitespace-only text still
        /// passes, e.g. a first name of a single space.
        /// </summary>
        private bool ValidateFields()
        {
            try
            {
                if (!string.IsNullOrEmpty(_employeeID) && !string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
                return false;
            }
        }

        /// <summary>
        /// Declared async void because it runs from the SaveAction command; no caller awaits it, so
        /// its exceptions are caught here.
        /// </summary>
        private async void SaveClicked()
        {
            try
            {
                // Ignores the save once the page is being torn down.
                if (_terminatePage == true)
                {
                    return;
                }
                IsBusy = true;
                if (ValidateFields())
                {
                    // For card keys the text must parse as an int, so "0042" gives 42 while "A12"
                    // fails and is stored as card 0. For ID keys cardNum stays 0 and is not used.
                    int cardNum = 0;
                    if (_pKeyType == EmployeeKeyType.CardNumber && !int.TryParse(EmployeeID, out cardNum))
                    {
                        cardNum = 0;
                    }
                    // The match below uses SingleOrDefault, which throws if two stored records
                    // share the key; that exception lands in the catch and shows the generic
                    // error.
                    var emps = await App.Context.GetAdditionalEmployeesFromLocal(EmployeeKeyType.Sequence);
                    AdditionalEmployee emp;
                    if (_pKeyType == EmployeeKeyType.CardNumber)
                    {
                        emp = emps.SingleOrDefault(e => e.nCardNumber == cardNum);
                    }
                    else
                    {
                        // The typed ID is trimmed for the match, so " E7 " finds a record stored
                        // as "E7".
                        emp = emps.SingleOrDefault(e => e.cID == EmployeeID.Trim());
                    }
                    // An existing match keeps its stored names; the typed first and last names are
                    // used only when a new record is built.
                    if (emp == null)
                    {
                        emp = new AdditionalEmployee
                        {
                            cFirstName = FirstName,
                            cLastName = LastName
                        };
                        if (_pKeyType == EmployeeKeyType.CardNumber)
                        {
                            emp.nCardNumber = cardNum;
                        }
                        else
                        {
                            emp.cID = EmployeeID;
                        }
                    }
                    // Called for both found and new records, so the parent view models below
                    // always receive the instance that went through this insert.
                    await App.Context.InsertAdditionalEmployeeInLocal(emp);
                    if (_teamEditViewModel != null)
                    {
                        // Builds a team entry marked selected and tied to the stored record
                        // through iSQLiteSeq, which is read with .Value and so must hold a value
                        // by this point.
                        TeamEmployee empToPass = new TeamEmployee
                        {
                            iSeq = 0,
                            iAdditionalEmployeeSeq = emp.iSQLiteSeq.Value,
                            cFirstName = emp.cFirstName,
                            cLastName = emp.cLastName,
                            cID = emp.cID,
                            nCardNumber = emp.nCardNumber,
                            IsSelected = true
                        };
                        // The display string is built from the card number text for card keys and
                        // from cID otherwise, formatted with the display style and language from
                        // the app settings.
                        if (_pKeyType == EmployeeKeyType.CardNumber)
                        {
                            empToPass.cEmployeeDisplayText = FenteRio.DataAccess.Tools.GetEmployeeDisplayString(empToPass.nCardNumber.ToString(), empToPass.cFirstName,
                                empToPass.cLastName, App.Context.Settings.nEmployeeDisplayEnum, App.Context.Settings.cLanguage);
                        }
                        else
                        {
                            empToPass.cEmployeeDisplayText = FenteRio.DataAccess.Tools.GetEmployeeDisplayString(empToPass.cID, empToPass.cFirstName,
                                empToPass.cLastName, App.Context.Settings.nEmployeeDisplayEnum, App.Context.Settings.cLanguage);
                        }
                        _teamEditViewModel.AddNewEmployee(empToPass);
                    }
                    // Unlike the team edit path, the punch scan and team details paths set the
                    // display text on the AdditionalEmployee itself and pass that same object on.
                    if (_punchScanViewModel != null)
                    {
                        if (_pKeyType == EmployeeKeyType.CardNumber)
                        {
                            emp.cEmployeeDisplayText = FenteRio.DataAccess.Tools.GetEmployeeDisplayString(emp.nCardNumber.ToString(), emp.cFirstName,
                                emp.cLastName, App.Context.Settings.nEmployeeDisplayEnum, App.Context.Settings.cLanguage);
                        }
                        else
                        {
                            emp.cEmployeeDisplayText = FenteRio.DataAccess.Tools.GetEmployeeDisplayString(emp.cID, emp.cFirstName,
                                emp.cLastName, App.Context.Settings.nEmployeeDisplayEnum, App.Context.Settings.cLanguage);
                        }
                        _punchScanViewModel.AddNewEmployee(emp);
                    }
                    if (_teamDetailsViewModel != null)
                    {
                        if (_pKeyType == EmployeeKeyType.CardNumber)
                        {
                            emp.cEmployeeDisplayText = FenteRio.DataAccess.Tools.GetEmployeeDisplayString(emp.nCardNumber.ToString(), emp.cFirstName,
                                emp.cLastName, App.Context.Settings.nEmployeeDisplayEnum, App.Context.Settings.cLanguage);
                        }
                        else
                        {
                            emp.cEmployeeDisplayText = FenteRio.DataAccess.Tools.GetEmployeeDisplayString(emp.cID, emp.cFirstName,
                                emp.cLastName, App.Context.Settings.nEmployeeDisplayEnum, App.Context.Settings.cLanguage);
                        }
                        _teamDetailsViewModel.AddNewEmployee(emp);
                    }
                    // Reached only after validation succeeds; with a missing field the screen
                    // stays open and only the busy flag is cleared.
                    CloseScreen();
                }
                IsBusy = false;
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        #endregion

        #region ====== Public properties ======
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value;
                OnPropertyChanged("FirstName");
            }
        }
        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value;
                OnPropertyChanged("LastName");
            }
        }

        public string EmployeeID
        {
            get { return _employeeID; }
            set
            {
                _employeeID = value;
                OnPropertyChanged("EmployeeID");
            }
        }
        /// <summary>
        /// Bound to the save and cancel buttons; assigned once in the constructor.
        /// </summary>
        public ICommand SaveAction { get; set; }
        public ICommand CancelAction { get; set; }
        public string IdentificationLabelText
        {
            get { return _identificationLabelText; }
            set
            {
                _identificationLabelText = value;
                OnPropertyChanged("IdentificationLabelText");
            }
        }
        /// <summary>
        /// Set once from the platform check in the constructor so bindings can differ by platform.
        /// </summary>
        public bool isIOS
        {
            get
            {
                return _isIOS;
            }
            set
            {
                _isIOS = value;
                OnPropertyChanged("isIOS");
            }
        }
        public string MenuTitle
        {
            get { return _MenuTitle; }
            set
            {
                _MenuTitle = value;
                OnPropertyChanged("MenuTitle");
            }
        }
        #endregion

        #region ====== Commands  ======
        public ICommand OnTapCommand { get; protected set; }
        #endregion
    }
}
