/*
 * Backs a screen that edits a team's member list, in one of two modes picked by the constructor.
 * In edit mode, InitData loads employees from local storage into a master list and marks the
 * team's saved members. In the other mode, the screen works on an employee collection handed over
 * by a TeamDetailsViewModel. Selection is kept in each TeamEmployee's IsSelected flag, which can
 * be toggled by tapping rows, by the select-all commands or by scanning. EmployeeList is only a
 * filtered view rebuilt from the master list, and SelectedEmployeeList holds the scanned members.
 * The constructor must run first and LoadData second, and SaveChanges then reconciles the flags
 * between the lists, saves, closes the screen and announces the result through MessagingCenter.
 */
using Acr.UserDialogs;
using CommonUI;
using CommonUI.ViewModels;
using FenteRio.Data;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.TeamModel;
using PortableResources.Resources;
using FenteRio.Views;
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FenteRio.Data.Enumerations;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    /// <summary>
    /// IsEditTeam, which each constructor sets, decides how InitData loads data and how SaveChanges
    /// saves it.
    /// </summary>
    public class TeamEditViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only by the second constructor. In that mode SaveChanges removes deselected rows
        /// from this model's EmployeeList and refreshes its EmployeeCount.
        /// </summary>
        TeamDetailsViewModel _TeamDetailsViewModel;
        /// <summary>
        /// Tab colours are read from the app's merged resource dictionary when the object is built,
        /// and each cast expects the key to hold a Color.
        /// </summary>
        private Color _selectedColor = (Color)CommonUI.App.MergedDictionary["TabSelected"];
        private Color _unSelectedColor = Color.FromHex("#C3C3C3");
        private Color _selectedTabTextColor = (Color)CommonUI.App.MergedDictionary["Link"];
        private Color _unSelectedTabTextColor = (Color)CommonUI.App.MergedDictionary["DefaultText"];  
        private Color _selectedTabBackgroundColor = (Color)CommonUI.App.MergedDictionary["TabSelectedBackground"];
        private Color _unSelectedTabBackgroundColor = (Color)CommonUI.App.MergedDictionary["TabBackground"];
        /// <summary>
        /// These six backing fields are written only through their properties, and SetTabSelected
        /// always sets all of them together.
        /// </summary>
        private Color _inputLineColor;
        private Color _inputTextColor;
        private Color _inputBackgroundColor;
        private Color _scanLineColor;
        private Color _scanTextColor;
        private Color _scanBackgroundColor;
        private bool _showInputView;
        private bool _showScanView;
        private string _searchText;
        private bool _showSelected;
        /// <summary>
        /// Master list of every employee who can be chosen. InitData fills it only in edit mode, so
        /// in the other mode it stays unassigned unless AddNewEmployee is called.
        /// </summary>
        private List<TeamEmployee> _allEmployeeList;
        /// <summary>
        /// Every rebuild makes a new collection over the same TeamEmployee objects, so a flag
        /// changed through a filtered view is also set on the master entry.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<TeamEmployee> _employeeList;
        /// <summary>
        /// Members entered by scanning or loaded from the saved team. EnterScannedEmployee puts new
        /// entries at index 0.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<TeamEmployee> _selectedEmployeeList;
        private TeamEmployee _selectedEmployee;
        private TeamEmployee _removedEmployee;
        private Team _teamRecord;
        private bool _IsEditTeam = false;
        /// <summary>
        /// Raised only by ScanClickAction, after the tab colours have switched.
        /// </summary>
        public event EventHandler ScanTabSelected;
        /// <summary>
        /// Each constructor overwrites this ("3" in edit mode, "1" otherwise), so the initial "2"
        /// is never seen after construction.
        /// </summary>
        private string _DefaultRow = "2";
        private bool _isIOS;
        private string _MenuTitle;
        /// <summary>
        /// Card number is the default key. Both constructors switch to employee ID when the
        /// function key asks for it, and the key then drives the loading filter and scan matching.
        /// </summary>
        private EmployeeKeyType _keyType = EmployeeKeyType.CardNumber;
        private string _AddEmployee = "";

        /// <summary>
        /// Edit-mode constructor, used for a new team or an existing one, depending on
        /// pTeamRecord.iTeamSeq.
        /// </summary>
        public TeamEditViewModel(INavigation navigation, Team pTeamRecord, FunctionKey pFunctionKeyObj)
        {
            try
            {
                // The network check runs only for function keys whose template type is nonzero.
                if (pFunctionKeyObj.nTemplateType != 0) base.CheckNetworkStatus();

                _navigation = navigation;
                _teamRecord = pTeamRecord;
                _functionKeyObj = pFunctionKeyObj;

                // Set before anything else so that InitData and SaveChanges take the edit
                // branches. DefaultRow "3" is paired with this mode.
                IsEditTeam = true;
                DefaultRow = "3";

                if (_functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.EmployeeID)
                    _keyType = EmployeeKeyType.EmployeeID;

                SearchAction = new Command(() =>
                {
                    // Case-insensitive substring match on display text. It assumes the employee
                    // list is loaded; null search text matches everyone.
                    EmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>(_allEmployeeList.Where(g => g.cEmployeeDisplayText.ToUpper().Contains((_searchText ?? "").ToUpper())));
                });
                // Flags every employee in the master list, including those hidden by the current
                // search. Visible rows share these objects, so they are flagged too.
                SelectAllAction = new Command(() =>
                {
                    foreach (var item in _allEmployeeList)
                        item.IsSelected = true;
                });
                // The reverse of SelectAllAction, also across the whole master list whatever the
                // filter.
                DeselectAllAction = new Command(() =>
                {
                    foreach (var item in _allEmployeeList)
                        item.IsSelected = false;
                });

                SaveAction = new Command(() =>
                {
                    SaveChanges();
                });
                CancelAction = new Command(() =>
                {
                    CloseScreen();
                });
                // The screen opens on the Input tab. This also sets ShowInputView, which
                // SaveChanges later reads to choose its direction of reconciliation.
                SetTabSelected("Input");
                InputClickAction = new Command(() =>
                {
                    SetTabSelected("Input");
                });
                // Switches the tab first and then raises ScanTabSelected with a null argument.
                ScanClickAction = new Command(() =>
                {
                    SetTabSelected("Scan");
                    ScanTabSelected(this, null);
                });

                // Opens the enrolment page with the current key type, an empty string and this
                // view model.
                NewEmployeeAction = new Command(() =>
                {
                    _navigation.PushAsync(new AddEmployeeView(_keyType, "", this) { Title = AppResources.Enroll_Employee });
                });

                // Broadcasts "Hamburger" with this view model as sender. The scan-only constructor
                // registers the same command.
                OnTapCommand = new Command(() =>
                {
                    MessagingCenter.Send(this, "Hamburger");
                });

                // Does the same as NewEmployeeAction.
                OnEmployeeTapCommand = new Command(() =>
                {
                    _navigation.PushAsync(new AddEmployeeView(_keyType, "", this) { Title = AppResources.Enroll_Employee });
                });
            }
            catch (Exception e)
            {
                // A failure part-way leaves the object with only the commands created so far. The
                // error is shown and posted instead of being thrown.
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(e);
            }
        }

        /// <summary>
        /// Scan-only constructor. It takes the caller's employee collection and the owning
        /// TeamDetailsViewModel, and it creates only the save, cancel and menu commands.
        /// </summary>
        public TeamEditViewModel(TeamDetailsViewModel teamDetailsViewModel, INavigation navigation, System.Collections.ObjectModel.ObservableCollection<TeamEmployee> employeeList, FunctionKey pFunctionKeyObj)
        {
            try
            {
                if (pFunctionKeyObj.nTemplateType != 0) base.CheckNetworkStatus();
                IsEditTeam = false;
                DefaultRow = "1";

                _navigation = navigation;
                // The caller's collection object is kept as it is. InitData copies it into
                // SelectedEmployeeList, and SaveChanges removes rows from the owner's list, not
                // from this reference.
                EmployeeList = employeeList;
                _functionKeyObj = pFunctionKeyObj;
                _TeamDetailsViewModel = teamDetailsViewModel;

                if (_functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.EmployeeID)
                    _keyType = EmployeeKeyType.EmployeeID;

                SaveAction = new Command(() =>
                {
                    SaveChanges();
                });
                CancelAction = new Command(() =>
                {
                    CloseScreen();
                });

                OnTapCommand = new Command(() =>
                {
                    MessagingCenter.Send(this, "Hamburger");
                });

                // The scan view is shown without calling SetTabSelected, so the tab colour
                // properties keep their default values.
                ShowInputView = false;
                ShowScanView = true;
            }
            catch (Exception e)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(e);
            }
        }

        /// <summary>
        /// Paints one tab as selected and the other as unselected, and shows only the matching
        /// view. Any string other than "Input" or "Scan" changes nothing.
        /// </summary>
        private void SetTabSelected(string selectedTab)
        {
            if (selectedTab == "Input")
            {
                InputLineColor = _selectedColor;
                InputBackgroundColor = _selectedTabBackgroundColor;
                InputTextColor = _selectedTabTextColor;
                ScanLineColor = _unSelectedColor;
                ScanBackgroundColor = _unSelectedTabBackgroundColor;
                ScanTextColor = _unSelectedTabTextColor;
                ShowInputView = true;
                ShowScanView = false;
            }
            else if (selectedTab == "Scan")
            {
                InputLineColor = _unSelectedColor;
                InputBackgroundColor = _unSelectedTabBackgroundColor;
                InputTextColor = _unSelectedTabTextColor;
                ScanLineColor = _selectedColor;
                ScanBackgroundColor = _selectedTabBackgroundColor;
                ScanTextColor = _selectedTabTextColor;
                ShowInputView = false;
                ShowScanView = true;
            }
        }

        /// <summary>
        /// This is async void, so callers cannot await it. The lists are not ready when it returns,
        /// and IsBusy stays true until InitData completes. InitData catches its own exceptions, so
        /// IsBusy is always reset.
        /// </summary>
        public async void LoadData() {
            IsBusy = true;
            await InitData();
            IsBusy = false;
        }

        private async Task InitData()
        {
            try
            {
                // Device.OnPlatform takes its values in the order iOS, Android, WinPhone, so this
                // is true on iOS and Windows Phone and false on Android.
                isIOS = Device.OnPlatform<bool>(true, false, true);

                // While another load holds GetEmployeeListWait, this polls once a second for at
                // most HttpClientTimeout rounds. With a timeout of 30 it waits about 30 seconds at
                // most, then goes on whether or not the flag has cleared.
                for (int hct = 0; hct < (int)App.Context.HttpClientTimeout; hct++)
                {
                    if (App.Context.GetEmployeeListWait)
                    {
                        await Task.Delay(1000);
                    }
                    else
                        break;
                }

                if (IsEditTeam)
                {
                    // Both reads use the current key type, so the two sources are fetched with the
                    // same key.
                    var employeeList = await App.Context.GetEmployeeListFromLocal(_keyType);
                    var addEmployeeList = await App.Context.GetAdditionalEmployeesFromLocal(_keyType);
                    // Regular employees are kept only if they have a hire date and a positive
                    // access sequence, and they get iAdditionalEmployeeSeq 0. Additional employees
                    // get iSeq 0 and their local sequence, and that zero marks which source an
                    // entry came from.
                    _allEmployeeList = employeeList.Where(a => a.dHireDate != null && a.iAccessSeq > 0).Select(a => new TeamEmployee
                    {
                        iSeq = a.iSeq,
                        iAdditionalEmployeeSeq = 0,
                        cID = a.cID,
                        cFirstName = a.cFirstName,
                        cLastName = a.cLastName,
                        cEmployeeDisplayText = a.cEmployeeDisplayText,
                        nCardNumber = a.nCardNumber,
                        nPayPolicy = a.nPayPolicy,
                        dHireDate = a.dHireDate,
                        iAccessSeq = a.iAccessSeq
                    }).Union(addEmployeeList.Select(b => new TeamEmployee
                    {
                        iSeq = 0,
                        iAdditionalEmployeeSeq = (int)b.iSQLiteSeq,
                        cID = b.cID,
                        cFirstName = b.cFirstName,
                        cLastName = b.cLastName,
                        cEmployeeDisplayText = b.cEmployeeDisplayText,
                        nCardNumber = b.nCardNumber
                    })
                    ).ToList();

                    // With card keys, employees without a positive card number are dropped,
                    // because they cannot be scanned. Both branches sort by display text.
                    if (_keyType == EmployeeKeyType.CardNumber)
                        _allEmployeeList = _allEmployeeList.Where(e => e.nCardNumber > 0).OrderBy(e => e.cEmployeeDisplayText).ToList();
                    else
                        _allEmployeeList = _allEmployeeList.OrderBy(e => e.cEmployeeDisplayText).ToList();

                    // A sequence above 0 means the team is already stored. A new team starts with
                    // an empty scan list.
                    if (_teamRecord.iTeamSeq > 0)
                    {
                        SelectedEmployeeList = await App.Context.GetTeamMembersFromLocal(_teamRecord.iTeamSeq, _keyType);
                        foreach (TeamEmployee emp in SelectedEmployeeList)
                        {
                            TeamEmployee emp2;
                            // Enrolled members match master entries by additional-employee
                            // sequence and the rest by iSeq. SingleOrDefault throws if two entries
                            // share a key, and the catch below reports it.
                            if (emp.IsEnrollEmployee == true)
                                emp2 = _allEmployeeList.SingleOrDefault(e => e.iAdditionalEmployeeSeq == emp.iAdditionalEmployeeSeq);
                            else
                                emp2 = _allEmployeeList.SingleOrDefault(e => e.iSeq == emp.iSeq);
                            if (emp2 != null)
                                emp2.IsSelected = true;

                            // Saved member objects are separate instances from the master entries,
                            // so both sides are flagged.
                            emp.IsSelected = true;

                        }
                    }
                    else
                        SelectedEmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>();

                    // Built after the selection pass, so the first view already shows saved
                    // members as selected.
                    EmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>(_allEmployeeList);
                }
                else if (EmployeeList != null)
                {
                    // Scan-only mode treats every employee passed in as already on the team. It
                    // copies them into the scan list and flags each one.
                    SelectedEmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>(EmployeeList);
                    foreach (TeamEmployee e in SelectedEmployeeList)
                        e.IsSelected = true;
                }
                else
                    SelectedEmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>();
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// True shows only flagged entries and false shows the whole master list. Either way the
        /// current search text is ignored.
        /// </summary>
        public void LoadSelectedEmployees(bool pSelected)
        {
            try
            {
                if (pSelected)
                {
                    List<TeamEmployee> selectedEmployees = _allEmployeeList.Where(e => e.IsSelected).ToList();
                    EmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>(selectedEmployees);
                }
                else
                    EmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>(_allEmployeeList);
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Rebuilding EmployeeList from the master list drops any active search filter. The scan
        /// list is replaced by a new collection, not added to, so bindings see a single
        /// SelectedEmployeeList change.
        /// </summary>
        public void AddNewEmployee(TeamEmployee pNewEmployee) {
            try
            {
                //Add the new employee to both collections, because the employee will be default selected.
                _allEmployeeList.Add(pNewEmployee);
                EmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>(_allEmployeeList);
                List<TeamEmployee> tpl = new List<TeamEmployee>();
                foreach (TeamEmployee e in SelectedEmployeeList)
                    tpl.Add(e);

                tpl.Add(pNewEmployee);
                SelectedEmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>(tpl);
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Scans are matched against EmployeeList, the current filtered view, so an employee hidden
        /// by the search box is not found. On an exception it returns null.
        /// </summary>
        public TeamEmployee EnterScannedEmployee(string pCEMPID)
        {
            try
            {
                // Example: with card keys, "12A" fails to parse and is looked up as card number 0.
                // In edit mode InitData has already removed card 0 from the list.
                int cardNum = 0;
                // If the EmployeeKeyType = Employee Number/Card Number => Validate whether input value could be parsed to int, if not just set Employee Number/Card Number to be 0  
                if (_keyType == EmployeeKeyType.CardNumber && !Int32.TryParse(pCEMPID, out cardNum))
                    cardNum = 0;

                TeamEmployee selectedEmployee;
                if (_keyType == EmployeeKeyType.CardNumber)
                    selectedEmployee = EmployeeList.SingleOrDefault(e => e.nCardNumber == cardNum);
                else
                    selectedEmployee = EmployeeList.SingleOrDefault(e => e.cID.Trim() == pCEMPID);

                if (selectedEmployee != null)
                {
                    selectedEmployee.IsSelected = true;

                    // Skips anyone already in the scan list by key, so a repeated scan neither
                    // duplicates the row nor saves again.
                    if (SelectedEmployeeList.FirstOrDefault(e => _keyType == EmployeeKeyType.CardNumber ? e.nCardNumber == cardNum : e.cID.Trim() == pCEMPID) == null)
                    {
                        // The scanned employee goes to the top of a new list, and the whole
                        // collection is replaced so the binding refreshes.
                        List<TeamEmployee> newList = SelectedEmployeeList.ToList<TeamEmployee>();
                        newList.Insert(0, selectedEmployee);
                        SelectedEmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>(newList);
                        // A new match saves at once, and SaveChanges closes the screen. A single
                        // successful scan therefore ends the session.
                        SaveChanges();
                    }
                }
                else
                {
                    // If scanned employee not found in employee list => Just return a new employee object with only Employee ID or Card Number value.
                    if (_keyType == EmployeeKeyType.CardNumber)
                    {
                        // When nothing matches, the method returns a placeholder that carries only
                        // the scanned key, and neither list changes.
                        selectedEmployee = new TeamEmployee()
                        {
                            nCardNumber = cardNum
                        };
                    }
                    else
                    {
                        selectedEmployee = new TeamEmployee()
                        {
                            cID = pCEMPID
                        };
                    }
                }

                return selectedEmployee;
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
                return null;
            }
        }

        /// <summary>
        /// This is async void, so neither commands nor EnterScannedEmployee wait for it. It first
        /// aligns the flags between the lists, then saves in edit mode, closes the screen and sends
        /// a message.
        /// </summary>
        private async void SaveChanges()
        {
            try
            {
                // On the Input tab, tapped flags in the master list are copied onto scan-list
                // entries with the same display text. Pairing is by display text only, so two
                // employees with equal text both pick up the last match.
                if (ShowInputView)
                {
                    //will update selected under employee list
                    if (SelectedEmployeeList != null && _allEmployeeList != null)
                    {
                        foreach (TeamEmployee emp in _allEmployeeList)
                        {
                            foreach (TeamEmployee scanemp in SelectedEmployeeList)
                            {
                                if (emp.cEmployeeDisplayText != null && scanemp.cEmployeeDisplayText != null)
                                {
                                    if (emp.cEmployeeDisplayText.CompareTo(scanemp.cEmployeeDisplayText) == 0)
                                    {
                                        scanemp.IsSelected = emp.IsSelected;
                                    }
                                }

                            }
                        }
                    }
                }
                else if (IsEditTeam)
                {
                    if (SelectedEmployeeList != null && _allEmployeeList != null)
                    {
                        foreach (TeamEmployee emp in _allEmployeeList)
                        {
                            foreach (TeamEmployee scanemp in SelectedEmployeeList)
                            {
                                if (emp.cEmployeeDisplayText != null && scanemp.cEmployeeDisplayText != null)
                                {
                                    if (emp.cEmployeeDisplayText.CompareTo(scanemp.cEmployeeDisplayText) == 0)
                                    {
                                        //will update selected under employee list
                                        emp.IsSelected = scanemp.IsSelected;
                                    }
                                }

                            }
                        }
                    }
                }
                //will update employee list top 
                else
                {
                    // Scan-only mode removes each row of the owner's list whose matching scan
                    // entry has been deselected.
                    if (SelectedEmployeeList != null && _TeamDetailsViewModel.EmployeeList != null)
                    {
                        // The loop runs backwards so that RemoveAt never shifts an index not yet
                        // visited.
                        for (int i = _TeamDetailsViewModel.EmployeeList.Count - 1; i >= 0; i--)
                        {
                            foreach (TeamEmployee scanemp in SelectedEmployeeList)
                            {
                                if (_TeamDetailsViewModel.EmployeeList[i].cEmployeeDisplayText != null && scanemp.cEmployeeDisplayText != null)
                                {
                                    if (_TeamDetailsViewModel.EmployeeList[i].cEmployeeDisplayText.CompareTo(scanemp.cEmployeeDisplayText) == 0 && !scanemp.IsSelected)
                                    {
                                        _TeamDetailsViewModel.EmployeeList.RemoveAt(i);
                                        // Team 0 is passed to fetch all teams. Only the team whose
                                        // name equals the default-team resource is changed.
                                        var allTeams = await App.Context.GetTeamsFromLocal(0);
                                        foreach (Team Item in allTeams)
                                        {
                                            if (Item.cTeamName.CompareTo(AppResources.DefaultTeam) == 0)
                                            {
                                                var selectedEmployees = await App.Context.GetTeamMembersFromLocal(Item.iTeamSeq, _keyType);
                                                int index = 0;
                                                bool bflag = false;
                                                foreach (TeamEmployee emp in selectedEmployees)
                                                {
                                                    // Finds the first enrolled member (iSeq not above 0)
                                                    // whose display text contains the scanned employee's
                                                    // text. index then points at that member for
                                                    // RemoveAt.
                                                    if (emp.iSeq <= 0 && emp.cEmployeeDisplayText.IndexOf(scanemp.cEmployeeDisplayText) >= 0)
                                                    {
                                                        bflag = true;
                                                        break;
                                                    }
                                                    index++;
                                                }
                                                // If no such member is found, the loop over teams
                                                // ends without a write.
                                                if (!bflag) break;
                                                selectedEmployees.RemoveAt(index);
                                                List<TeamEmployee> selectedEmpList = selectedEmployees.ToList<TeamEmployee>();

                                                await App.Context.UpdateTeamMembersInLocal(Item.iTeamSeq, selectedEmpList);
                                                break;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        // Refreshed after all removals, so the owner's count matches its list.
                        _TeamDetailsViewModel.EmployeeCount = _TeamDetailsViewModel.EmployeeList.Count;
                    }
                }

                if (IsEditTeam)
                {
                    // The saved member set is whatever is flagged in the master list after
                    // reconciliation, and its size becomes iEmpCount.
                    List<TeamEmployee> selectedEmpList = _allEmployeeList.Where(e => e.IsSelected).ToList();
                    _teamRecord.iEmpCount = selectedEmpList.Count;

                    // Sequence 0 marks a team not yet stored, so it is inserted. Otherwise it is
                    // updated, and the members are written under iTeamSeq afterwards in both
                    // cases.
                    if (_teamRecord.iTeamSeq == 0)
                    {
                        await App.Context.InsertTeamInLocal(_teamRecord);
                    }
                    else
                    {
                        await App.Context.UpdateTeamInLocal(_teamRecord);
                    }
                    await App.Context.UpdateTeamMembersInLocal(_teamRecord.iTeamSeq, selectedEmpList);
                }

                // The screen closes before the message is sent. Edit mode reports "SaveSuccess"
                // and scan-only mode reports "UpdateSuccess".
                CloseScreen();
                if (IsEditTeam)
                {
                    MessagingCenter.Send(this, "SaveSuccess");
                }
                else
                {
                    MessagingCenter.Send(this, "UpdateSuccess");
                }

            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// The six colour properties each store the value and raise a change notification for their
        /// own name. SetTabSelected is their only writer here.
        /// </summary>
        public Color InputLineColor
        {
            get
            {
                return _inputLineColor;
            }
            set
            {
                _inputLineColor = value;
                OnPropertyChanged("InputLineColor");
            }
        }

        public Color InputTextColor
        {
            get
            {
                return _inputTextColor;
            }
            set
            {
                _inputTextColor = value;
                OnPropertyChanged("InputTextColor");
            }
        }

        public Color InputBackgroundColor
        {
            get
            {
                return _inputBackgroundColor;
            }
            set
            {
                _inputBackgroundColor = value;
                OnPropertyChanged("InputBackgroundColor");
            }
        }


        public Color ScanLineColor
        {
            get
            {
                return _scanLineColor;
            }
            set
            {
                _scanLineColor = value;
                OnPropertyChanged("ScanLineColor");
            }
        }

        public Color ScanTextColor
        {
            get
            {
                return _scanTextColor;
            }
            set
            {
                _scanTextColor = value;
                OnPropertyChanged("ScanTextColor");
            }
        }

        public Color ScanBackgroundColor
        {
            get
            {
                return _scanBackgroundColor;
            }
            set
            {
                _scanBackgroundColor = value;
                OnPropertyChanged("ScanBackgroundColor");
            }
        }

        /// <summary>
        /// Besides showing or hiding the input view, this flag decides which way SaveChanges copies
        /// selection flags.
        /// </summary>
        public bool ShowInputView
        {
            get
            {
                return _showInputView;
            }
            set
            {
                _showInputView = value;
                OnPropertyChanged("ShowInputView");
            }
        }

        public bool ShowScanView
        {
            get
            {
                return _showScanView;
            }
            set
            {
                _showScanView = value;
                OnPropertyChanged("ShowScanView");
            }
        }
        /// <summary>
        /// Each set rebuilds EmployeeList. Null or empty text restores the full list, and other
        /// text keeps entries whose display text contains it, ignoring case. If no master list is
        /// loaded, an empty list is shown. The change is raised even when the value is the same.
        /// </summary>
        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                try
                {
                    _searchText = value;

                    if (_searchText == "" || _searchText == null)
                    {
                        EmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>(_allEmployeeList);
                    }
                    else
                    {
                        if (_allEmployeeList != null)
                        {
                            EmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>(_allEmployeeList.Where(g => g.cEmployeeDisplayText.ToUpper().Contains(_searchText.ToUpper())));
                        }
                        else
                        {
                            EmployeeList = new System.Collections.ObjectModel.ObservableCollection<TeamEmployee>();
                        }
                    }
                    OnPropertyChanged("SearchText");
                }
                catch (Exception ex)
                {
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }

            }
        }

        /// <summary>
        /// Acts only on a real change. Switching the filter off also clears any search result,
        /// because LoadSelectedEmployees rebuilds from the master list.
        /// </summary>
        public bool ShowSelected
        {
            get
            {
                return _showSelected;
            }
            set
            {
                try
                {
                    if (_showSelected != value)
                    {
                        _showSelected = value;

                        LoadSelectedEmployees(_showSelected);

                        OnPropertyChanged("ShowSelected");
                    }
                }
                catch (Exception ex)
                {
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<TeamEmployee> EmployeeList
        {
            get
            {
                return _employeeList;
            }
            set
            {
                _employeeList = value;
                OnPropertyChanged("EmployeeList");
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<TeamEmployee> SelectedEmployeeList
        {
            get
            {
                return _selectedEmployeeList;
            }
            set
            {
                _selectedEmployeeList = value;
                OnPropertyChanged("SelectedEmployeeList");
            }
        }
        /// <summary>
        /// Works as a toggle for a tapped row: the item's IsSelected flips and the field is reset
        /// to null. Tapping the same row again toggles it again, and the getter returns null
        /// afterwards. Null values and unchanged values are ignored, and no property change is
        /// raised.
        /// </summary>
        public TeamEmployee SelectedEmployee
        {
            get
            {
                return _selectedEmployee;
            }
            set
            {
                try
                {
                    if (_selectedEmployee != value && value != null)
                    {
                        _selectedEmployee = value;
                        if (_selectedEmployee.IsSelected)
                        {
                            _selectedEmployee.IsSelected = false;
                        }
                        else
                        {
                            _selectedEmployee.IsSelected = true;
                        }
                        _selectedEmployee = null;
                    }
                }
                catch (Exception ex)
                {
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }

            }
        }
        /// <summary>
        /// Same toggle as SelectedEmployee, used for rows of the scan list.
        /// </summary>
        public TeamEmployee RemovedEmployee
        {
            get
            {
                return _removedEmployee;
            }
            set
            {
                try
                {
                    if (_removedEmployee != value && value != null)
                    {
                        _removedEmployee = value;
                        if (_removedEmployee.IsSelected)
                        {
                            _removedEmployee.IsSelected = false;
                        }
                        else
                        {
                            _removedEmployee.IsSelected = true;
                        }
                        _removedEmployee = null;
                    }
                }
                catch (Exception ex)
                {
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }

            }
        }
        /// <summary>
        /// SearchAction, SelectAllAction, DeselectAllAction, InputClickAction, ScanClickAction,
        /// NewEmployeeAction and OnEmployeeTapCommand are created only by the edit-mode constructor
        /// and stay null in scan-only mode.
        /// </summary>
        public ICommand SearchAction { protected set; get; }
        public ICommand SelectAllAction { protected set; get; }
        public ICommand DeselectAllAction { protected set; get; }
        public ICommand SaveAction { protected set; get; }
        public ICommand CancelAction { protected set; get; }
        public ICommand InputClickAction { protected set; get; }
        public ICommand ScanClickAction { protected set; get; }
        public ICommand NewEmployeeAction { protected set; get; }
        public Team TeamRecord
        {
            get { return _teamRecord; }
            set { _teamRecord = value; OnPropertyChanged("TeamRecord"); }
        }

        /// <summary>
        /// Raises no change notification, so it is only meant to be set during construction.
        /// </summary>
        public bool IsEditTeam
        {
            get { return _IsEditTeam; }
            set { _IsEditTeam = value; }
        }
        /// <summary>
        /// Like IsEditTeam, this has no change notification, so bindings see only the value set
        /// during construction.
        /// </summary>
        public string DefaultRow
        {
            get { return _DefaultRow; }
            set { _DefaultRow = value; }
        }
        /// <summary>
        /// Set by InitData from the current platform, with a change notification.
        /// </summary>
        public bool isIOS
        {
            get { return _isIOS; }
            set { _isIOS = value; OnPropertyChanged("isIOS"); }
        }
        public string MenuTitle
        {
            get { return _MenuTitle; }
            set { _MenuTitle = value; OnPropertyChanged("MenuTitle"); }
        }


        public string AddEmployee
        {
            get { return _AddEmployee; }
            set { _AddEmployee = value; OnPropertyChanged("AddEmployee"); }
        }

        public ICommand OnTapCommand { protected set; get; }

        public ICommand OnEmployeeTapCommand { protected set; get; }
    }
}
