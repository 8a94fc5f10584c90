using System;
using CommonUI.ViewModels;
using PortableResources.Resources;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    /// <summary>
    /// The plain settings page: it shows the device settings kept in the context. The full
    /// settings screen is SettingsMDView with SettingsMDViewModel.
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
        private Data.Models.Base.SettingModel.Setting _Settings;

        public SettingsViewModel(INavigation navigation)
        {
            _navigation = navigation;
        }

        public Data.Models.Base.SettingModel.Setting Settings
        {
            get { return _Settings; }
            set { _Settings = value; OnPropertyChanged("Settings"); }
        }

        /// <summary>
        /// Reads the settings again each time the page appears.
        /// </summary>
        public void LoadData()
        {
            try
            {
                Settings = App.Context.Settings;
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
    }
}
