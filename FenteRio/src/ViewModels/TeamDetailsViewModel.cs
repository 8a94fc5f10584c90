/*
 * Runs one team's page, or a list of scanned employees when there is no team: it holds the members
 * in EmployeeList and keeps EmployeeCount in step with it. LoadData fills two lookup lists,
 * regular employees and additional employees, and EnterScannedEmployee matches a badge or typed ID
 * against them in that order. Both lookup lists stay null until LoadData has run, so scans before
 * then match no one. Punch splits the members into two comma-separated lists, works out the
 * location, and either calls RealPunch or sends a message for the view. RealPunch posts the punch
 * and reports the outcome through MessagingCenter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.TeamModel;
using FenteRio.Views;
using PortableResources.Resources;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    /// <summary>
    /// One team (or, with no team, a list of scanned employees): its members, scanned in by badge
    /// or picked on TeamEditView, and the team punch for all of them. Employees are found as on
    /// PunchScanViewModel; the punch goes through DataContext.PostPunches with the members'
    /// sequences and the results are told with "TeamPunchSuccess"/"TeamPunchError".
    /// </summary>
    public class TeamDetailsViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Null when the page has no team. iTeamSeq above 0 marks a saved team, which is what
        /// CanDelete, LoadData and DeleteClicked test.
        /// </summary>
        private Team _team;
        private string _configuredGroupValues;
        /// <summary>
        /// Starts as EmployeeSequence, and the constructor switches it to ListId when the function
        /// key asks for that. It decides how EnterScannedEmployee matches a badge and how Punch
        /// identifies members without a sequence. It is also passed to the local queries and to
        /// PostPunches.
        /// </summary>
        private EmployeeKeyType _keyType = EmployeeKeyType.EmployeeSequence;
        /// <summary>
        /// Regular employees from the local store, filled by LoadData. EnterScannedEmployee skips
        /// this list while it is null.
        /// </summary>
        private List<Employee> _employeeList;
        /// <summary>
        /// Additional employees, searched only after the regular list finds nothing. AddNewEmployee
        /// appends enrolled employees here so that a later scan of the same number finds them.
        /// </summary>
        private List<AdditionalEmployee> _additionalEmployeeList;
        /// <summary>
        /// Backing field of EmployeeList. Its name differs from _employeeList only in case.
        /// </summary>
        private ObservableCollection<TeamEmployee> _EmployeeList;
        private int _EmployeeCount;
        private string _TeamName;

        /// <summary>
        /// cMessage1 and cMessage2 are filled just before the "Confirm" message is sent, so the
        /// view can read the two lines of the no-location prompt.
        /// </summary>
        public string cMessage1;
        public string cMessage2;
        #endregion

        #region Constructor
        public TeamDetailsViewModel(INavigation navigation, Team pTeamRecord, FunctionKey pFunctionKeyObj, ObservableCollection<TeamEmployee> pTeamEmployeeList, string ConfiguredGroupValues)
        {
            try
            {
                _navigation = navigation;
                _functionKeyObj = pFunctionKeyObj;
                _team = pTeamRecord;
                _configuredGroupValues = ConfiguredGroupValues;
                // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order,
                // so isIOS is true on iOS and Windows Phone and false on Android.
                isIOS = Device.OnPlatform(true, false, true);

                // The function key stores the key type as an int, so it is compared against the
                // enum cast to int.
                if (_functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.ListId)
                {
                    _keyType = EmployeeKeyType.ListId;
                }

                // A null list is replaced by an empty collection so that later Count and Add calls
                // work. Assigning through the property also sets EmployeeCount.
                EmployeeList = pTeamEmployeeList ?? new ObservableCollection<TeamEmployee>();
                // Without a team the title is empty.
                TeamName = _team != null ? _team.cTeamName : "";

                OnTapCommand = new Command(() =>
                {
                    // Only announces the tap; whatever subscribes to "Hamburger" opens the menu.
                    MessagingCenter.Send(this, "Hamburger");
                });

                EditTeamAction = new Command(async () =>
                {
                    // The edit page receives this view model, the current EmployeeList and the
                    // function key, and takes TeamName as its title.
                    await _navigation.PushAsync(new TeamEditView(this, EmployeeList, _functionKeyObj) { Title = TeamName });
                });

                // "I" and "O" are the punch type codes that Punch forwards unchanged to
                // PostPunches.
                PunchInAction = new Command(() => Punch("I"));
                PunchOutAction = new Command(() => Punch("O"));

                TransferAction = new Command(async () =>
                {
                    // The transfer page gets the team, which may be null, the members and the
                    // configured group values string.
                    await _navigation.PushAsync(new TeamTransferView(_team, _functionKeyObj, EmployeeList, _configuredGroupValues) { Title = AppResources.Transfer });
                });
            }
            catch (Exception ex)
            {
                // A failure in setup is shown and logged, not thrown to the page that creates the
                // view model.
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        #endregion

        #region Properties
        public ObservableCollection<TeamEmployee> EmployeeList
        {
            get { return _EmployeeList; }
            // Replacing the collection recounts it. Adding to the same collection does not pass
            // through this setter, so the methods that add members set EmployeeCount themselves.
            set { _EmployeeList = value; OnPropertyChanged("EmployeeList"); EmployeeCount = value != null ? value.Count : 0; }
        }

        public int EmployeeCount
        {
            get { return _EmployeeCount; }
            set { _EmployeeCount = value; OnPropertyChanged("EmployeeCount"); }
        }

        public string TeamName
        {
            get { return _TeamName; }
            set { _TeamName = value; OnPropertyChanged("TeamName"); }
        }

        /// <summary>
        /// Only a saved team can be deleted.
        /// </summary>
        public bool CanDelete
        {
            // Saved means iTeamSeq above 0; a null team or a sequence of 0 or less cannot be
            // deleted.
            get { return _team != null && _team.iTeamSeq > 0; }
        }

        public ICommand OnTapCommand { get; set; }
        public ICommand EditTeamAction { get; set; }
        public ICommand PunchInAction { get; set; }
        public ICommand PunchOutAction { get; set; }
        public ICommand TransferAction { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the employees a badge can be matched against and, for a saved team, its members.
        /// </summary>
        public async void LoadData()
        {
            // LoadData is async void, so callers cannot await it. IsBusy is cleared after the
            // catch, so it is reset whether loading succeeds or fails.
            IsBusy = true;
            try
            {
                // Both lookup lists are read with the same _keyType as the later match.
                _employeeList = (await App.Context.GetEmployeeListFromLocal(_keyType)).ToList();
                _additionalEmployeeList = (await App.Context.GetAdditionalEmployeesFromLocal(_keyType)).ToList();
                // Members are read from the store only for a saved team and only when the
                // constructor received none. A list passed in is kept as it is.
                if (_team != null && _team.iTeamSeq > 0 && EmployeeList.Count == 0)
                {
                    EmployeeList = await App.Context.GetTeamMembersFromLocal(_team.iTeamSeq, _keyType);
                }
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            IsBusy = false;
        }

        /// <summary>
        /// Finds the employee of a scanned badge (or typed ID) and adds it to the list. When none
        /// matches, the returned employee has iSeq and iAdditionalEmployeeSeq 0 and holds only
        /// the number, so the view can offer to enrol it.
        /// </summary>
        public TeamEmployee EnterScannedEmployee(string pIdentificationNumber)
        {
            try
            {
                TeamEmployee employeeById = null;
                int cardNum = 0;
                // Only the card-number key needs a number. Non-numeric input leaves cardNum at 0,
                // and "00123" parses to 123.
                if (_keyType == EmployeeKeyType.CardNumber && !int.TryParse(pIdentificationNumber, out cardNum))
                {
                    cardNum = 0;
                }
                if (_employeeList != null)
                {
                    Employee employee;
                    if (_keyType == EmployeeKeyType.CardNumber)
                        employee = _employeeList.SingleOrDefault(e => e.nCardNumber == cardNum);
                    else
                        employee = _employeeList.SingleOrDefault(e => e.cID.Trim() == pIdentificationNumber);
                    if (employee != null)
                    {
                        // A regular employee is identified by iSeq, with iAdditionalEmployeeSeq
                        // left at 0.
                        employeeById = new TeamEmployee
                        {
                            iSeq = employee.iSeq,
                            iAdditionalEmployeeSeq = 0,
                            cID = employee.cID,
                            cFirstName = employee.cFirstName,
                            cLastName = employee.cLastName,
                            cEmployeeDisplayText = employee.cEmployeeDisplayText,
                            nCardNumber = employee.nCardNumber
                        };
                    }
                }
                // Additional employees are searched only when the regular list gave no match.
                if (employeeById == null && _additionalEmployeeList != null)
                {
                    AdditionalEmployee addEmployee;
                    if (_keyType == EmployeeKeyType.CardNumber)
                        addEmployee = _additionalEmployeeList.SingleOrDefault(e => e.nCardNumber == cardNum);
                    else
                        addEmployee = _additionalEmployeeList.SingleOrDefault(e => e.cID?.Trim() == pIdentificationNumber);
                    if (addEmployee != null)
                    {
                        employeeById = new TeamEmployee
                        {
                            iSeq = 0,
                            iAdditionalEmployeeSeq = (int)addEmployee.iSQLiteSeq,
                            cID = addEmployee.cID,
                            cFirstName = addEmployee.cFirstName,
                            cLastName = addEmployee.cLastName,
                            cEmployeeDisplayText = addEmployee.cEmployeeDisplayText,
                            nCardNumber = addEmployee.nCardNumber
                        };
                    }
                }
                // An unmatched number is returned without being added to the list. It holds only
                // the card number or the ID, depending on the key type.
                if (employeeById == null)
                {
                    if (_keyType == EmployeeKeyType.CardNumber)
                        employeeById = new TeamEmployee { nCardNumber = cardNum };
                    else
                        employeeById = new TeamEmployee { cID = pIdentificationNumber };
                    return employeeById;
                }

                // An employee already in the list is not added twice.
                if (!EmployeeList.Any(e => e.cEmployeeDisplayText == employeeById.cEmployeeDisplayText))
                {
                    // Adding to the collection updates the bound list but not the count, hence the
                    // next line.
                    EmployeeList.Add(employeeById);
                    EmployeeCount = EmployeeList.Count;
                }
                // For a duplicate, this returns the newly built object, not the one already in the
                // list.
                return employeeById;
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
                // Null tells the caller that the lookup failed, as distinct from an unmatched
                // number.
                return null;
            }
        }

        /// <summary>
        /// An employee enrolled on AddEmployeeView joins the employees a badge can match and the list.
        /// </summary>
        public void AddNewEmployee(AdditionalEmployee pNewEmployee)
        {
            try
            {
                // Adding to the lookup list lets a repeat scan of this number match instead of
                // coming back unmatched.
                _additionalEmployeeList.Add(pNewEmployee);
                // Unlike EnterScannedEmployee, this adds the employee without checking for an
                // existing entry.
                EmployeeList.Add(new TeamEmployee
                {
                    iSeq = 0,
                    iAdditionalEmployeeSeq = (int)pNewEmployee.iSQLiteSeq,
                    cID = pNewEmployee.cID,
                    cFirstName = pNewEmployee.cFirstName,
                    cLastName = pNewEmployee.cLastName,
                    cEmployeeDisplayText = pNewEmployee.cEmployeeDisplayText,
                    nCardNumber = pNewEmployee.nCardNumber
                });
                // EmployeeCount is set by hand because Add does not pass through the EmployeeList
                // setter.
                EmployeeCount = EmployeeList.Count;
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Deletes the saved team and closes the page.
        /// </summary>
        public async void DeleteClicked()
        {
            try
            {
                // An unsaved team or no team does nothing, matching CanDelete.
                if (_team == null || _team.iTeamSeq <= 0)
                    return;
                // The team is deleted first, then "DeleteSuccess" is sent, then the page is
                // popped, so listeners hear of the deletion before the page closes.
                await App.Context.DeleteTeamInLocal(_team);
                MessagingCenter.Send(this, "DeleteSuccess");
                await _navigation.PopAsync();
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Punches all employees of the list. Without a location, a punch that needs one is
        /// refused, and one that only tracks it asks first (the "Confirm" message carries
        /// "employeeSeqs;additionalIds;punchType;groups;gps").
        /// </summary>
        private async void Punch(string pPunchType)
        {
            try
            {
                if (EmployeeList == null || EmployeeList.Count == 0)
                {
                    // With no members, nothing is posted.
                    DisplayError(AppResources.NoEmployeeAssigned);
                    return;
                }
                // Members with a sequence go in the first list, and all others, including
                // additional employees, go in the second by card number or ID. For example,
                // members with iSeq 12, 0 (card 5501) and 34 give "12,34" and "5501" under the
                // card key.
                string employeeSeqs = string.Join(",", EmployeeList.Where(x => x.iSeq != 0).Select(x => x.iSeq.ToString()));
                string additionalIds = string.Join(",", EmployeeList.Where(x => x.iSeq == 0).Select(x => _keyType == EmployeeKeyType.CardNumber ? x.nCardNumber.ToString() : x.cID));

                string gpsString = "";
                // A location fix is fetched only when the GPS setting is on and the device reports
                // location mode on. IsBusy covers the wait.
                if (App.Context.Settings.lUseGPS && DependencyService.Get<ITools>().GetLocationMode())
                {
                    IsBusy = true;
                    await App.Context.SetGPSLocationInContext(0);
                    IsBusy = false;
                    gpsString = App.Context.Session.GPSLastLocation;
                }

                // No location, with punch location or GPS lockout enabled for the employee, means
                // the punch is refused outright.
                if (string.IsNullOrWhiteSpace(gpsString) && (App.Context.Access.Employee.lEnablePunchLocation || App.Context.Access.Employee.lEnableGPSLockout))
                {
                    MessagingCenter.Send(this, "PunchWithoutLocation");
                }
                else if (string.IsNullOrWhiteSpace(gpsString) && App.Context.Access.User.lGPSLocationTracking)
                {
                    // With only tracking enabled, the view asks first. It later needs the payload
                    // below, whose groups field is empty; for example "12,34;5501;I;;".
                    cMessage1 = AppResources.msgNoGPS1;
                    cMessage2 = AppResources.msgNoGPS2;
                    MessagingCenter.Send(this, "Confirm", employeeSeqs + ";" + additionalIds + ";" + pPunchType + ";" + "" + ";" + gpsString);
                }
                else
                {
                    // With a location, or with none required, the punch goes straight out with
                    // empty groups.
                    await RealPunch(employeeSeqs, additionalIds, pPunchType, "", gpsString);
                }
            }
            catch (Exception ex)
            {
                // IsBusy is cleared here because an exception during the location fix would
                // otherwise leave it set.
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Posts the team punch and tells how it went.
        /// </summary>
        public async Task RealPunch(string pEmployeeSeqs, string pAdditionalIdNumbers, string pPunchType, string pGroups, string pGPS)
        {
            try
            {
                // A mocked location blocks the punch only when GPS is used and the user is
                // tracked. This check runs before IsBusy is set, so that flag stays untouched.
                if (DependencyService.Get<ITools>().CheckMockedLocation() && App.Context.Settings.lUseGPS && App.Context.Access.User.lGPSLocationTracking)
                {
                    MessagingCenter.Send(this, "MockedLocation");
                    return;
                }
                IsBusy = true;
                // With no network connection, the stored auth token is cleared before posting.
                if (!CheckNetworkConnection())
                {
                    App.Context.Auth.uAuthToken = null;
                }
                // The device's auto-time mode, cell tower data and location mode are read just
                // before the post, so the context holds their current values.
                App.Context.AutotimeStatus = DependencyService.Get<ITools>().GetAutoTimeMode();
                string[] cellTowerData = DependencyService.Get<ITools>().GetCellTowerData();
                App.Context.LocationMode = DependencyService.Get<ITools>().GetLocationMode();

                // Posts every member in one call with _keyType as an int; the remaining arguments
                // are blanks, false or 0.
                var postResult = await App.Context.PostPunches(pEmployeeSeqs, pAdditionalIdNumbers, false, pPunchType, pGroups, "", pGPS, "", (int)_keyType, cellTowerData, "", "", "", "", false, 0, "", "");
                // IsBusy is cleared before any message, so the view is no longer busy when it
                // reacts.
                IsBusy = false;

                // Each entry of DataList is one member's result. For example, 3 entries all
                // successful send "3 " followed by the success text.
                if (postResult._errorCode == ErrorCodes.OK && postResult.DataList != null)
                {
                    int successCount = postResult.DataList.Where(x => x.Success).Count();
                    if (postResult.DataList.Where(x => x.Success == false).Count() == 0)
                    {
                        MessagingCenter.Send(this, "TeamPunchSuccess", successCount.ToString() + " " + AppResources.PunchSuccessful);
                    }
                    else
                    {
                        // The reasons the server gave for the punches it refused.
                        string reasons = string.Join("\n", postResult.DataList.Where(x => !x.Success && !string.IsNullOrEmpty(x.Description)).Select(x => x.Description));
                        // When no refused entry carries a description, the error message is sent
                        // without text.
                        if (reasons != "")
                            MessagingCenter.Send(this, "TeamPunchError", reasons);
                        else
                            MessagingCenter.Send(this, "TeamPunchError");
                    }
                }
                else if (!string.IsNullOrEmpty(postResult._errorDescription))
                {
                    // A request-level failure, or an OK result without DataList, reports the
                    // server's description when there is one.
                    MessagingCenter.Send(this, "TeamPunchError", postResult._errorDescription);
                }
                else
                {
                    MessagingCenter.Send(this, "TeamPunchError");
                }
            }
            catch (Exception ex)
            {
                // IsBusy is cleared again because the exception may come after it was set.
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        #endregion
    }
}
