/*
 * Exposes a bindable logout command and a menu title for a logout confirmation page. While
 * App.Context.GetEmployeeListWait is true, the command sends the WaitForDownloadingError message
 * and stops. Otherwise, when SSO is enabled, it blanks and saves the registration's cVerifyToken
 * and awaits ITools.ClearSSOCookie before calling App.Logout. Any exception goes to PostError.
 */
using CommonUI.ViewModels;
using FenteRio.Data.Models;
using FenteRio.Views;
using PortableResources.Resources;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using CommonUI.Interface;

namespace FenteRio.ViewModels
{
    public class LogoutConfirmMDViewModel : BaseViewModel
    {
        public LogoutConfirmMDViewModel(INavigation navigation)
		{
			_navigation = navigation;
			LogoutCommand = new Command(async () =>
			{
				try
				{
                    if (App.Context.GetEmployeeListWait == true)
                    {
                        MessagingCenter.Send<LogoutConfirmMDViewModel>(this, "WaitForDownloadingError");
                        return;
                    }
                    if (App.Context.Registration.IsSSOEnable == true)
                    {
                        // The token is emptied and saved before the cookie call is awaited. If
                        // ClearSSOCookie throws, App.Logout is skipped, but the blank token is
                        // already stored.
                        App.Context.Registration.cVerifyToken = "";
                        App.Context.UpdateRegistration();
                        //Remove cookie from memory after Client click on Logout link
                        await DependencyService.Get<ITools>().ClearSSOCookie();
                    }
                    App.Logout();
				}
				catch (Exception ex)
				{
					PostError(ex);
				}
			});
		}
        string _MenuTitle;
        public string MenuTitle
        {
            get { return _MenuTitle; }
            set
            {
                _MenuTitle = value;
                OnPropertyChanged("MenuTitle");
            }
        }

        public ICommand LogoutCommand { get; protected set; }
    }
}
