/*
 * Backs a page that unregisters this device. The constructor stores the navigation and wires
 * UnregisterDeviceAction to UnregisterDevice. That method calls the HCM or the password-based
 * unregister service. On success it resets the app's context, language, period sessions, session
 * and culture, then shows the register page. Password is bound from the view and used only on the
 * non-HCM path. A failed call shows its error code, and an exception shows a generic message.
 */
using System;
using System.Windows.Input;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using PortableResources;
using PortableResources.Resources;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    public class UnregisterDeviceViewModel : BaseViewModel
    {
        string _password;

        public UnregisterDeviceViewModel(INavigation navigation) : base()
        {
            try
            {
                _navigation = navigation;
                // The lambda starts the async void method without awaiting it, so errors must be
                // handled inside UnregisterDevice.
                UnregisterDeviceAction = new Command(() => UnregisterDevice());
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        private async void UnregisterDevice()
        {
            try
            {
                IsBusy = true;

                DataResponse<string> oResponse;
                // HCM apps unregister by the stored device ID read from the current context; other
                // apps send the entered password.
                if (CommonUI.App.AppType == AppType.HCM)
                {
                    oResponse = await App.Context.UnRegisterHCMDevice(App.Context.Registration.cDeviceID);
                }
                else
                {
                    oResponse = await App.Context.UnRegisterDevice(_password);
                }




                if (oResponse._errorCode == Data.Enumerations.ErrorCodes.NoError)
                {
                    DependencyService.Get<CommonUI.Interface.ITools>().SetAutoPostPunchInformation("UnregisterConfirm", "");
                    // Replaces the shared context with a fresh one on the SQLite connection, so
                    // every later App.Context read in this block, including Registration, comes
                    // from the new instance.
                    App.Context = new FenteRio.DataAccess.DataContext(DependencyService.Get<ISQLite>().GetConnection(), "");
                    new CommonUI.App(App.Context, App.ShowTitle);
                    App.Language = "";
                    // App and CommonUI.App each keep their own period session, so both are reset
                    // to -1.
                    App.nPeriodSession = -1;
                    CommonUI.App.nPeriodSession = -1;
                    App.Context.Session = new Data.Models.SessionModel.Session();
                    AppResources.Culture = DependencyService.Get<CommonUI.Interface.ILocalize>().GetCurrentCultureInfo();
                    if (App.Context.Registration.IsSSOEnable)
                    {
                        App.Context.Registration.cVerifyToken = "";
                    }
                    App.loginManager.ShowRegisterPage("", 1);
                }
                else
                    DisplayError(oResponse._errorCode);



                IsBusy = false;
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        public ICommand UnregisterDeviceAction
        {
            get; protected set;
        }

        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                // Raises the notification on every set, with no equality check.
                OnPropertyChanged("Password");
            }
        }
    }
}
