using System;
using System.Threading.Tasks;
using System.Windows.Input;
using CommonUI.ViewModels;
using FenteRio.Data.Models.BeaconModel;
using PortableResources.Resources;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    /// <summary>
    /// Beacon admin page for one beacon picked on BeaconNearView: it shows the beacon's serial
    /// number and major ID while the page is open (IsContinue). Activating or saving a beacon is
    /// confirmed on the page ("BeaconActivateConfirm", "BeaconSaveConfirm") and answered with the
    /// success or failure message naming the beacon's serial number.
    /// </summary>
    public class BeaconSettingViewModel : BaseViewModel
    {
        #region Fields
        private BeaconNearBy _selectedRecord;
        private string _SerialNumber;
        private string _MajorID;
        #endregion

        #region Constructor
        public BeaconSettingViewModel(INavigation navigation)
        {
            _navigation = navigation;
            isIOS = Device.OnPlatform(true, false, true);

            OnTapCommand = new Command(() =>
            {
                MessagingCenter.Send(this, "Hamburger");
            });
        }
        #endregion

        #region Properties
        /// <summary>
        /// True while the page is shown; the page clears it when it disappears.
        /// </summary>
        public bool IsContinue { get; set; }

        public BeaconNearBy SelectedRecord
        {
            get { return _selectedRecord; }
            set { _selectedRecord = value; OnPropertyChanged("SelectedRecord"); }
        }

        public string SerialNumber { get { return _SerialNumber; } set { _SerialNumber = value; OnPropertyChanged("SerialNumber"); } }
        public string MajorID { get { return _MajorID; } set { _MajorID = value; OnPropertyChanged("MajorID"); } }

        public ICommand OnTapCommand { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the picked beacon.
        /// </summary>
        public async Task InitData()
        {
            try
            {
                IsContinue = true;
                if (SelectedRecord != null)
                {
                    SerialNumber = SelectedRecord.SerialNUmber;
                    MajorID = SelectedRecord.Major;
                }
                await Task.FromResult(0);
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// The user confirmed the activation. No interface of the app reaches the beacon SDK of
        /// the heads, so the beacon cannot be activated from here: the failure is told.
        /// </summary>
        public void ActivateConfirmed()
        {
            IsBusy = false;
            MessagingCenter.Send(this, "BeaconActivateFailed", SerialNumber ?? "");
        }

        /// <summary>
        /// The user confirmed the save. As for the activation, the settings cannot reach the
        /// beacon from here: the failure is told.
        /// </summary>
        public void SaveConfirmed()
        {
            IsBusy = false;
            MessagingCenter.Send(this, "BeaconSaveFailed", SerialNumber ?? "");
        }
        #endregion
    }
}
