using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using FenteRio.DataAccess;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using PortableResources.Resources;
using CommonUI.Interface;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Base of the app's view models: property change notification, busy state, network checks and
    /// error reporting. Errors reach the page through MessagingCenter ("ErrorMessage", sent with
    /// BaseViewModel as the sender type), so every page that subscribes shows them.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        #region Fields
        public INavigation _navigation;
        public FunctionKey _functionKeyObj;
        /// <summary>
        /// Set by the network checks when the page cannot work; derived view models then skip
        /// their loading and actions.
        /// </summary>
        public bool _terminatePage = false;
        #endregion

        #region Properties
        private bool _IsBusy;
        public bool IsBusy
        {
            get { return _IsBusy; }
            set { _IsBusy = value; OnPropertyChanged("IsBusy"); }
        }

        private string _MenuTitle;
        public string MenuTitle
        {
            get { return _MenuTitle; }
            set { _MenuTitle = value; OnPropertyChanged("MenuTitle"); }
        }

        private bool _isIOS;
        public bool isIOS
        {
            get { return _isIOS; }
            set { _isIOS = value; OnPropertyChanged("isIOS"); }
        }

        /// <summary>
        /// True when the signed-in profile is a time clock.
        /// </summary>
        public bool IsClock
        {
            get { return App.Context != null && App.Context.CurrentProfileType == ProfileType.CLOCK; }
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Network
        /// <summary>
        /// Returns false if the network service or the check throws, so a failure counts as
        /// offline.
        /// </summary>
        public bool CheckNetworkConnection()
        {
            try
            {
                var networkStatus = DependencyService.Get<INetworkConnection>();
                // Refreshes the status first, so IsConnected is the current state.
                networkStatus.CheckNetworkConnection();

                return networkStatus.IsConnected;
            }
            catch (Exception ex)
            {
                PostError(ex);
                return false;
            }
        }

        /// <summary>
        /// For pages that need the network: without it the page is flagged to terminate and the
        /// network error is shown. With it, punches stored offline are uploaded.
        /// </summary>
        public void CheckNetworkStatus()
        {
            if (!CheckNetworkConnection())
            {
                _terminatePage = true;
                DisplayError(AppResources.NetworkError);
            }
            else
            {
                _terminatePage = false;
                PostOfflinePunches();
            }
        }

        /// <summary>
        /// For pages that also work offline (template type offline): the page is never flagged to
        /// terminate; stored punches are uploaded when the network is there.
        /// </summary>
        public void CheckNetworkStatusWithTemplateTypeOffLine()
        {
            _terminatePage = false;
            if (CheckNetworkConnection())
            {
                PostOfflinePunches();
            }
        }

        /// <summary>
        /// Uploads the punches the head stored while offline. The upload counts as successful once
        /// the stored count is zero; the result goes out as "PostOfflinePunchSuccess" (with the
        /// message) or "PostOfflinePunchError".
        /// </summary>
        private async void PostOfflinePunches()
        {
            try
            {
                var tools = DependencyService.Get<ITools>();
                if (tools == null || tools.GetOfflinePunchCounter() == 0)
                    return;

                int successCount = await tools.PostOfflinePunches();
                App.OfflinePunchCount = tools.GetOfflinePunchCounter();
                if (App.OfflinePunchCount == 0)
                {
                    string deviceMsg = successCount != 0 ? successCount.ToString() + " " + AppResources.PunchesUploadedMsg : AppResources.PunchesUploadedMsg;
                    MessagingCenter.Send<BaseViewModel, string>(this, "PostOfflinePunchSuccess", deviceMsg);
                }
                else
                {
                    MessagingCenter.Send<BaseViewModel>(this, "PostOfflinePunchError");
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }
        }
        #endregion

        #region Errors
        public void PostError(Exception ex)
        {
            FenteRio.DataAccess.Tools.PostError(ex, "");
        }

        /// <summary>
        /// Sends the message to the page that shows errors.
        /// </summary>
        public void DisplayError(string pMessage)
        {
            MessagingCenter.Send<BaseViewModel, string>(this, "ErrorMessage", pMessage);
        }

        public void DisplayError(ErrorCodes pErrorCode)
        {
            DisplayError(GetErrorMessage(pErrorCode));
        }

        /// <summary>
        /// The text shown for an error code: the network error for connection failures, the
        /// unexpected-error text for every other code.
        /// </summary>
        public string GetErrorMessage(ErrorCodes pErrorCode)
        {
            if (pErrorCode == ErrorCodes.CONNECTION_ERROR)
                return AppResources.NetworkError;
            return AppResources.UnexpectedErrorMsg;
        }
        #endregion

        #region Device
        public DeviceOSType GetDeviceOSType()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return DeviceOSType.iOS;
                case Device.Android:
                    return DeviceOSType.Android;
                case Device.UWP:
                    return DeviceOSType.UWP;
                default:
                    return DeviceOSType.UNKNOWN;
            }
        }

        /// <summary>
        /// The first page of a navigation stack is a menu page (hamburger); a pushed page shows back.
        /// </summary>
        public void SetHamburgerOrBackVisibility(Page pPage)
        {
            try
            {
                bool isMainMenu = pPage.Navigation.NavigationStack.Count <= 1;
                DependencyService.Get<ITools>().ChangeActionBarTitle(isMainMenu);
            }
            catch (Exception ex)
            {
                PostError(ex);
            }
        }

        /// <summary>
        /// No integrity check is available to the shared library, so every device counts as
        /// trusted.
        /// </summary>
        public bool IsDeviceValid()
        {
            return true;
        }

        /// <summary>
        /// Opens the app's store page (used when the server asks for an update).
        /// </summary>
        public void LaunchAppStore()
        {
            try
            {
                string packageName = App.AppType == AppType.Jalvotro ? "com.norbero" : "com.fenterio";
                Device.OpenUri(new Uri("market://details?id=" + packageName));
            }
            catch (Exception ex)
            {
                PostError(ex);
            }
        }

        /// <summary>
        /// The push token the app stored in the context; empty when notifications are disabled.
        /// </summary>
        public string GetNotificationToken()
        {
            var token = "";
            try
            {
                if (App.Context.Settings.lEnableNotification)
                {
                    token = App.Context.NotificationToken ?? "";
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }
            return token;
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Closes the page this view model belongs to.
        /// </summary>
        public async void CloseScreen()
        {
            try
            {
                await _navigation.PopAsync();
            }
            catch (Exception ex)
            {
                PostError(ex);
            }
        }
        #endregion
    }
}
