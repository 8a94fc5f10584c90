/*
 * Backs a screen with a map option and an employee option. The constructor sets a platform flag,
 * gives the map line the highlight color, and builds three commands. Either option command swaps
 * the two line colors and reloads through LoadData, which awaits InitData. InitData fetches
 * employees through App.Context with the Created key, copies them into the bound list, and
 * rebuilds a two-entry floor picker with the first entry selected. The constructor and InitData
 * catch exceptions, then show a generic message and post the exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using CommonUI.Controls.RensaLio;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.EmployeeModel;
using PortableResources.Resources;
using Xamarin.Forms;
namespace FenteRio.ViewModels
{
    public class FindMyEmployeeViewModel : BaseViewModel
    {
        /// <summary>
        /// Keeps the fetched list. EmployeeList is a new collection built from it, so adding to or
        /// removing from the bound list leaves this one unchanged.
        /// </summary>
        private ObservableCollection<Employee> _allEmployeeList;
        private ObservableCollection<Employee> _employeeList;
        string _MenuTitle;
        bool _isIOS;
        Color _mapLineColor;
        Color _employeeLineColor;
        ObservableCollection<PickerItem> _MapList;
        PickerItem _selectedMap;
        /// <summary>
        /// Highlight color for the active option. Each command gives one line this color and the
        /// other line the unselected color.
        /// </summary>
        Color _selectedColor = Color.FromHex("#FAAC02");
        Color _unSelectedColor = Color.FromHex("#C3C3C3");


        /// <summary> 
        /// Constructor
        /// </summary>
        public FindMyEmployeeViewModel(INavigation navigation)
        {
            try
            {
                _navigation = navigation;

                //check platform
                isIOS = Device.OnPlatform(true, false, true);
                MapLineColor = _selectedColor;
                EmployeeLineColor = _unSelectedColor;
                OnTapCommand = new Command(() =>
                {
                    // Sends "Hamburger" with this view model as sender and no payload, so only
                    // subscribers registered for this sender type receive it.
                    MessagingCenter.Send(this, "Hamburger");
                });

                MapClickAction = new Command(() =>
                {
                    MapLineColor = _selectedColor;
                    EmployeeLineColor = _unSelectedColor;
                    // LoadData is async void, so the command returns before the reload finishes.
                    // Exceptions are handled inside InitData, not by the caller.
                    LoadData();
                });

                EmployeeClickAction = new Command(() =>
                {
                    MapLineColor = _unSelectedColor;
                    EmployeeLineColor = _selectedColor;
                    LoadData();
                });

               
            }
            catch (Exception exception)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(exception);
            }
        }

        public async Task InitData()
        {
            try
            {
                // _terminatePage comes from the base class. Once it is set, reloads exit at once
                // and leave IsBusy and every list unchanged.
                if (_terminatePage)
                    return;
                IsBusy = true;

                _allEmployeeList = await App.Context.GetEmployeeListFromLocal(Data.Enumerations.EmployeeKeyType.Created);
                // Replacing the whole collection raises a single EmployeeList change notification,
                // instead of one per added item.
                EmployeeList = new ObservableCollection<Employee>(_allEmployeeList);

                var List = new List<PickerItem>();
                List.Add(new PickerItem() { ID = 1, Description = "1st Floor" });
                List.Add(new PickerItem() { ID = 2, Description = "2nd Floor" });
                MapList = new ObservableCollection<PickerItem>(List);
                // Every reload builds new PickerItem objects and selects the first one (ID 1, "1st
                // Floor").
                SelectedMap = MapList[0];

                IsBusy = false;
            }
            catch (Exception e)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(e);
            }
        }

        /// <summary>
        /// Fire-and-forget wrapper that lets the parameterless command lambdas start the async
        /// InitData.
        /// </summary>
        public async void LoadData()
        {
            await InitData();
        }

        public ICommand OnTapCommand
        {
            protected set;
            get;
        }

        public ICommand MapClickAction
        {
            protected set;
            get;
        }

        public ICommand EmployeeClickAction
        {
            protected set;
            get;
        }

        public ObservableCollection<Employee> EmployeeList
        {
            set
            {
                _employeeList = value;
                // The notification name is a literal string, so it must be updated by hand if the
                // property is renamed.
                OnPropertyChanged("EmployeeList");
            }
            get
            {
                return _employeeList;
            }
        }

        public string MenuTitle
        {
            set
            {
                _MenuTitle = value;
                OnPropertyChanged("MenuTitle");
            }
            get
            {
                return _MenuTitle;
            }
        }

        public bool isIOS
        {
            set
            {
                _isIOS = value;
                OnPropertyChanged("isIOS");
            }
            get
            {
                return _isIOS;
            }
        }

        public Color MapLineColor
        {
            set
            {
                _mapLineColor = value;
                OnPropertyChanged("MapLineColor");
            }
            get
            {
                return _mapLineColor;
            }
        }

        public Color EmployeeLineColor
        {
            set
            {
                _employeeLineColor = value;
                OnPropertyChanged("EmployeeLineColor");
            }
            get
            {
                return _employeeLineColor;
            }
        }

        public ObservableCollection<PickerItem> MapList
        {
            set
            {
                _MapList = value;
                OnPropertyChanged("MapList");
            }
            get
            {
                return _MapList;
            }
        }

        public PickerItem SelectedMap
        {
            set
            {
                // Setting the same item again raises no notification. The check uses PickerItem's
                // == operator.
                if (_selectedMap == value)
                    return;
                _selectedMap = value;
                OnPropertyChanged("SelectedMap");
            }
            get
            {
                return _selectedMap;
            }
        }

    }
}
