/*
 * Backs an employee picker: InitData loads the full employee list from local storage, and
 * searching builds EmployeeList as a filtered copy, leaving the full list untouched. Filtering
 * runs on every change of SearchText and again through SearchAction; both match the search text
 * anywhere in cEmployeeDisplayText, ignoring case. Choosing an employee raises
 * SelectedEmployeeClicked with that employee as sender and then closes the screen, so a handler
 * should be attached before a selection is made.
 */
using System;
using System.Linq;
using System.Windows.Input;
using FenteRio.Data.Models;
using FenteRio.Data.Models.EmployeeModel;
using Acr.UserDialogs;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using CommonUI.ViewModels;
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;

namespace FenteRio.ViewModels
{
    public class EmployeeSearchViewModel : BaseViewModel
    {
        #region "Private Variables"
        private string _searchText;
        /// <summary>
        /// Unfiltered list from local storage; every search filters from this list.
        /// </summary>
        private ObservableCollection<Employee> _allEmployeeList;
        private ObservableCollection<Employee> _employeeList;
        private Employee _selectedEmployee;
        #endregion
		public event EventHandler SelectedEmployeeClicked;
		public bool IsBackFromEmployeeSearch = false;
		#region "Constructor"
		public EmployeeSearchViewModel(INavigation navigation)
        {
            try
            {
                _navigation = navigation;
                isIOS = Device.OnPlatform(true, false, true);

                OnTapCommand = new Command(() => 
                {
                    MessagingCenter.Send<EmployeeSearchViewModel>(this, "Hamburger");
                });

                
                // Runs the same filter as the SearchText setter on demand; with text "jo" both
                // sides are upper-cased, so "John" and "Major" both match.
                SearchAction = new Command(() => 
                {
                    // Does nothing before InitData has filled _allEmployeeList. Empty text shows
                    // the full list.
                    if (_allEmployeeList == null)
                        return;
                    if (string.IsNullOrEmpty(_searchText))
                        EmployeeList = new ObservableCollection<Employee>(_allEmployeeList);
                    else
                        EmployeeList = new ObservableCollection<Employee>(_allEmployeeList.Where(g => g.cEmployeeDisplayText.ToUpper().Contains(_searchText.ToUpper())));
                });
            }
            catch (Exception ex)
            {
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        public async Task InitData()
        {
            try
            {
                if (_terminatePage)
                    return;

                IsBusy = true;

				// Loads by the NAME key; EmployeeList starts as a full copy, so the view lists
				// everyone before any search.
				_allEmployeeList = await App.Context.GetEmployeeListFromLocal(EmployeeKeyType.NAME);
				EmployeeList = new ObservableCollection<Employee>(_allEmployeeList);

                IsBusy = false;

				// Device.OS is checked here, and only Android sets the flag.
				if (Device.OS == TargetPlatform.Android)
				{
					IsBackFromEmployeeSearch = true;
				}
			}
			catch (Exception ex)
            {
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        public async void LoadData()
        {
            await InitData();
        }

        #endregion

        #region "Public Method"
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                try
                {
                    _searchText = value;
                    // Null or empty text shows the whole list again.
                    if (_searchText == "" || _searchText == null)
                    {
                        EmployeeList = new ObservableCollection<Employee>(_allEmployeeList);
                    }
                    else
                    {
                        if (_allEmployeeList != null)
                        {
                            EmployeeList = new ObservableCollection<Employee>(_allEmployeeList.Where(g => g.cEmployeeDisplayText.ToUpper().Contains(_searchText.ToUpper())));
                        }
                        else
                        {
                            // Before the list has loaded, a non-empty search shows no rows.
                            EmployeeList = new ObservableCollection<Employee>();
                        }
                    }
                    OnPropertyChanged("SearchText");
                }
                catch (Exception ex)
                {
                    DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        }
        public ObservableCollection<Employee> EmployeeList
        {
            get { return _employeeList; }
            set
            {
                _employeeList = value;
                OnPropertyChanged("EmployeeList");
            }
        }
        public Employee SelectedEmployee
        {
            get { return _selectedEmployee; }
            set
            {
                try
                {
                    // Ignores null and the employee that is already selected, so neither raises
                    // the event again.
                    if (_selectedEmployee != value && value != null)
                    {
                        _selectedEmployee = value;
                        OnPropertyChanged("SelectedEmployee");
                        // The employee is passed as the sender, with null event args.
                        SelectedEmployeeClicked(_selectedEmployee, null);

                        // The handler is notified before CloseScreen is called.
                        CloseScreen();
                    }
                }
                catch (Exception ex)
                {
                    DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        }

        #endregion

        #region "Commands"
        #region SearchCommand
        public ICommand SearchAction { get; protected set; }
        #endregion

        #region HamburgerCommand
        public ICommand OnTapCommand { get; protected set; }
        #endregion

        #endregion

        private bool _isIOS;
        public bool isIOS
        {
            get { return _isIOS; }
            set
            {
                _isIOS = value;
                OnPropertyChanged("isIOS");
            }
        }

        private string _MenuTitle;
        public string MenuTitle
        {
            get { return _MenuTitle; }
            set
            {
                _MenuTitle = value;
                OnPropertyChanged("MenuTitle");
            }
        }
    }
}
