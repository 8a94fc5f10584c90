using System;
using System.Threading.Tasks;
using System.Windows.Input;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Data.Models.BeaconModel;
using PortableResources.Resources;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    /// <summary>
    /// Beacon admin page for one beacon picked on BeaconNearView: it shows the beacon's serial
    /// number and major ID while the page is open (IsContinue). Activating or saving a beacon is
    /// confirmed on the page ("BeaconActivateConfirm", "BeaconSaveConfirm"), handed to the head
    /// (ITools.UpdateBeaconsSetting) and answered with the success or failure message naming the
    /// beacon's serial number, or the head's status ("ShowStatus") when it has none yet.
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
            // The page asks for the confirmation; its answer runs ActivateConfirmed or SaveConfirmed.
            ActivateCommand = new Command(() =>
            {
                IsBusy = true;
                MessagingCenter.Send(this, "BeaconActivateConfirm");
            });
            SaveCommand = new Command(() =>
            {
                IsBusy = true;
                MessagingCenter.Send(this, "BeaconSaveConfirm");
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
        public ICommand ActivateCommand { get; set; }
        public ICommand SaveCommand { get; set; }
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
        /// The user confirmed the activation: the beacon's settings are written with shuffling on.
        /// </summary>
        public async void ActivateConfirmed()
        {
            await UpdateBeacon(true, "BeaconActivateSuccessfully", "BeaconActivateFailed");
        }

        /// <summary>
        /// The user confirmed the save: the beacon's settings are written as shown.
        /// </summary>
        public async void SaveConfirmed()
        {
            await UpdateBeacon(false, "BeaconSaveSuccessfully", "BeaconSaveFailed");
        }

        /// <summary>
        /// Hands the beacon's settings to the head, which writes them the next time it sees the
        /// beacon, and waits (while the page is shown, at most HttpClientTimeout seconds) for the
        /// head's status: 3 or 4 written and synced, below 0 failed. A status still in progress
        /// is shown as it is.
        /// </summary>
        private async Task UpdateBeacon(bool pShuffled, string pSuccessMessage, string pFailedMessage)
        {
            try
            {
                ITools oTools = DependencyService.Get<ITools>();
                oTools.AccessBeaconsStatus(true);
                oTools.UpdateBeaconsSetting(pShuffled, SerialNumber, SelectedRecord.UUID, MajorID, false, SelectedRecord.TransmissionPower);
                int nStatus = 0;
                for (int i = 0; i < (int)App.Context.HttpClientTimeout && IsContinue && nStatus < 3 && nStatus >= 0; i++)
                {
                    await Task.Delay(1000);
                    nStatus = oTools.AccessBeaconsStatus(false);
                }
                IsBusy = false;
                if (nStatus >= 3)
                {
                    MessagingCenter.Send(this, pSuccessMessage, SerialNumber);
                }
                else if (nStatus < 0)
                {
                    MessagingCenter.Send(this, pFailedMessage, SerialNumber);
                }
                else
                {
                    MessagingCenter.Send(this, "ShowStatus", nStatus);
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        #endregion
    }
}
