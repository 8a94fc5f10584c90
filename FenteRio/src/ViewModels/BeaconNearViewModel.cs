/*
 * Lists nearby beacons with the strongest signal first, alternating row colours and each UUID
 * split over two display fields. LoadData clears the list and runs InitData, which waits, asks the
 * platform tools service to change beacon regions unless the page has already navigated to a
 * detail page, and waits again. It then either polls on a 5 second timer on Android and Windows
 * Phone or runs one RefreshData pass on iOS. Each read calls the platform service, then rebuilds
 * the list from App.BeaconNearBy and sets HasRecords. Selecting a row pushes a BeaconSettingView
 * for that beacon.
 */
namespace FenteRio.ViewModels
{
    #region ====== Using Directives ======
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Forms;
    using FenteRio.Data.Models;
    using CommonUI.ViewModels;
    using CommonUI.Interface;
    using PortableResources.Resources;
    using FenteRio.Data.Models.BeaconModel;
    using FenteRio.Views;
    #endregion

    public class BeaconNearViewModel : BaseViewModel
    {
        #region ====== Member variables  ======
        private ObservableCollection<BeaconNearBy> _beaconList;
        /// <summary>
        /// BeaconList is what the page binds to; GetBeaconNearBy fills beaconList and then assigns
        /// it to BeaconList, so after a read with beacons both refer to the same collection.
        /// </summary>
        private ObservableCollection<BeaconNearBy> _BeaconList;
        private bool _isIOS;
        private string _MenuTitle;
        private bool _isRefreshing;
        /// <summary>
        /// Starts true until the first read sets it from the list count.
        /// </summary>
        private bool _hasRecords = true;
        private BeaconNearBy _selectedRecord;

        /// <summary>
        /// Returned by GetBeaconNearBy, which is also the timer callback; Device.StartTimer repeats
        /// only while the callback returns true, so with the default false the timer stops after
        /// its first tick unless another caller sets this.
        /// </summary>
        public bool IsGetBeaconNearBy = false;
        /// <summary>
        /// Set by NavigateToDetail; once true, InitData skips the ChangeBeaconRegions call on later
        /// loads.
        /// </summary>
        public bool IsGotoNextPage = false;
        #endregion

        #region ====== Constructors ======
        public BeaconNearViewModel(INavigation navigation)
        {
            try
            {
                CheckNetworkStatus();
                _navigation = navigation;
                // OnPlatform takes iOS, Android and Windows Phone values in order, so this is true
                // on iOS and Windows Phone.
                isIOS = Device.OnPlatform<bool>(true, false, true);
                OnTapCommand = new Command(() => MessagingCenter.Send<BeaconNearViewModel>(this, "Hamburger"));
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        #endregion

        #region ====== Methods ======
        private async Task InitData()
        {
            try
            {
                if (_terminatePage == true)
                {
                    return;
                }
                IsBusy = true;
                // Together with the 5 second wait below, the first read happens about 7 seconds
                // after the call, the same span RefreshData waits.
                await Task.Delay(2000);
                if (!IsGotoNextPage)
                {
                    Xamarin.Forms.DependencyService.Get<ITools>().ChangeBeaconRegions(true);
                }
                await Task.Delay(5000);
                IsBusy = false;
                // OnPlatform(false, true, true) is false only on iOS, so Android and Windows Phone
                // poll while iOS does a single refresh and later relies on RefreshCommand.
                if(Device.OnPlatform<bool>(false, true, true))
                {
                    GetBeaconNearBy();
                    // One read runs at once, then the timer fires every 5000 ms while the callback
                    // returns true.
                    Device.StartTimer(new TimeSpan(0, 0, 0, 0, 5000), GetBeaconNearBy);   
                }
                else
                {
                    await RefreshData();
                }

            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        private bool GetBeaconNearBy()
        {
            try
            {
                // A fresh collection is built on each call; the previous one, still held by
                // BeaconList, is cleared below.
                beaconList = new ObservableCollection<BeaconNearBy>();

                // Asks the platform service for a status update; the list itself is then read from
                // App.BeaconNearBy.
                Xamarin.Forms.DependencyService.Get<ITools>().BeaconNearByStatus();

                if(App.BeaconNearBy != null)
                {
                    if (BeaconList != null)
                    {
                        BeaconList.Clear();
                    }
                    beaconList.Clear();
                    if (App.BeaconNearBy.Count > 0)
                    {
                        // Strongest first, so RSSI values of -50, -70 and -90 are listed in that
                        // order.
                        var array = from b in App.BeaconNearBy
                                    orderby b.RSSI descending
                                    select b;
                        int i = 0;
                        foreach (var it in array)
                        {
                            // Even positions get white and odd positions the tinted colour, so
                            // rows 0, 1 and 2 are white, tinted and white.
                            if (i % 2 == 1)
                            {
                                it.cRowColor = "#E1E1FE";
                            }
                            else
                            {
                                it.cRowColor = "#FFFFFF";
                            }
                            // A UUID such as 11111111-2222-3333-4444-555555555555 gives UUID_1
                            // 11111111-2222-3333 and UUID_2 4444-555555555555; UUIDs with fewer
                            // than five groups leave both fields unchanged.
                            string[] temp = it.UUID.Split('-');
                            if (temp != null && temp.Count() > 4)
                            {
                                it.UUID_1 = temp[0] + "-" + temp[1] + "-" + temp[2];
                                it.UUID_2 = temp[3] + "-" + temp[4];
                            }
                            beaconList.Add(it);
                            i++;
                        }
                        BeaconList = beaconList;
                    }
                    else
                    {
                        // With no beacons the old list is emptied rather than replaced, so
                        // BeaconList keeps its current instance.
                        if (BeaconList != null)
                        {
                            BeaconList.Clear();
                        }
                    }
                }
                else
                {
                    if (BeaconList != null)
                    {
                        BeaconList.Clear();
                    }
                }
                // HasRecords is true only when BeaconList exists and holds at least one beacon.
                if (BeaconList != null)
                {
                    if (BeaconList.Count > 0)
                    {
                        HasRecords = true;
                    }
                    else
                    {
                        HasRecords = false;
                    }
                }
                else
                {
                    HasRecords = false;
                }  
            }
            catch (Exception ex)
            {
                // Errors here are posted without a message to the user; the busy and refreshing
                // flags below are reset either way.
                PostError(ex);
            }

            IsBusy = false;
            IsRefreshing = false;
            return IsGetBeaconNearBy;
        }

        /// <summary>
        /// Declared async void as the page's entry point; clears what is shown before the delayed
        /// load starts.
        /// </summary>
        public async void LoadData()
        {
            if (BeaconList != null)
            {
                BeaconList.Clear();
            }
            await InitData(); 
        }

        public async Task RefreshData()
        { 
            // Skipped while IsBusy is set, e.g. during InitData's waits; GetBeaconNearBy clears
            // IsBusy at the end of this pass.
            if (!IsBusy)
            {
                IsBusy = true;
                if (BeaconList != null)
                {
                    BeaconList.Clear();
                }
                // Turns the platform scan status off, waits 7 seconds, then turns it on again
                // before reading the list.
                Xamarin.Forms.DependencyService.Get<ITools>().RefreshBeaconNearByStatus(false);
                await Task.Delay(7000);
                Xamarin.Forms.DependencyService.Get<ITools>().RefreshBeaconNearByStatus(true);  
                GetBeaconNearBy();
            }    
        }

        private async void NavigateToDetail(BeaconNearBy pSelectedRecord)
        {
            try
            { 
                IsGotoNextPage = true;
                await _navigation.PushAsync(new BeaconSettingView(pSelectedRecord));
                // Reset without a change notification after the push, so choosing the same beacon
                // again later still passes the setter's inequality check.
                _selectedRecord = null;
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        #endregion

        #region ====== Public properties ======
        public ObservableCollection<BeaconNearBy> beaconList
        {
            get
            {
                return _beaconList;
            }
            set
            {
                _beaconList = value;
                OnPropertyChanged("beaconList");
            }
        }
        public ObservableCollection<BeaconNearBy> BeaconList
        {
            get
            {
                return _BeaconList;
            }
            set
            {
                _BeaconList = value;
                OnPropertyChanged("BeaconList");
            }
        }
        public bool HasRecords
        {
            get { return _hasRecords; }
            set
            {
                _hasRecords = value;
                OnPropertyChanged("HasRecords");
            }
        }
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
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { _isRefreshing = value; OnPropertyChanged("IsRefreshing"); }
        }
        #endregion

        #region ====== Commands  ======
        public ICommand OnTapCommand { get; protected set; }

        public ICommand RefreshCommand
        {
            get
            {
                // A new Command is built on each read of this property. IsRefreshing is cleared at
                // once, and only iOS, the first OnPlatform value, runs a refresh.
                return new Command(async () =>
                {
                    IsRefreshing = false;
                    if (Device.OnPlatform<bool>(true, false, false))
                    {
                        await RefreshData();
                    }
                });
            }
        }
        public BeaconNearBy SelectedRecord
        {
            get
            {
                return _selectedRecord;
            }
            set
            {
                try
                {
                    // Null and repeated selections are ignored; only a new selection navigates.
                    if (_selectedRecord != value && value != null)
                    {
                        _selectedRecord = value;
                        NavigateToDetail(_selectedRecord);
                    }
                }
                catch (Exception ex)
                {
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        }
        #endregion
    }
}
