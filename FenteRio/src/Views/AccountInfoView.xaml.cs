/*
 * Code-behind for the account page, which also drives unregistering the device. The constructor
 * binds the page to an AccountInfoViewModel and loads its data once. On every Appearing, the page
 * subscribes to the view model's messages, and on Disappearing it removes them, so handlers run
 * only while the page is shown. Unregistering goes from the "UnregisterConfirm" message to a
 * yes/no prompt, then to CheckOfflinePunchCount, which counts employees in stored offline punches
 * and asks again if any exist, and finally to UnregisterDevice, which calls the server and, on
 * success, rebuilds the app context and returns to registration.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using CommonUI.Interface;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.RegistrationModel;
using PortableResources.Resources;
using FenteRio.ViewModels;
using Xamarin.Forms;
using FenteRio.DataAccess;
using Microsoft.AppCenter.Analytics;
using FenteRio.Data.Models.WebApiModel;

namespace FenteRio.Views
{
    public partial class AccountInfoView : ContentPage
    {
        private AccountInfoViewModel _viewModel;

        #region Constructors

        public AccountInfoView()
        {
            InitializeComponent();
            _viewModel = new AccountInfoViewModel(Navigation);
            if (_viewModel.isIOS)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
            BindingContext = _viewModel;
            NavigationPage.SetBackButtonTitle(this, AppResources.Back);
            // Runs only at construction, so returning to the page does not reload data.
            _viewModel.LoadData();

            //Subscribe Messages
            this.Appearing += (sender, e) =>
            {
                _viewModel.MenuTitle = this.Title;
                SubscribeMessages();
                // This prevents clicking hamburger on other pages from updating the title.
                if (!CommonUI.App.EntryFromMenu)
                {
                    CommonUI.App.LoadTitle(this.Title);
                }
                else
                {
                    // Clearing the flag means the next appearance that doesn't come from the menu
                    // loads the title again.
                    CommonUI.App.EntryFromMenu = false;
                }
            };

            this.Disappearing += (sender, e) =>
            {
                this.UnsubscribeMessages();
            };
        }

        #endregion

        #region Private methods

        private void SubscribeMessages()
        {
            // Subscriptions are made on each appearance and removed in Disappearing, so repeated
            // visits do not stack handlers.
            MessagingCenter.Subscribe<AccountInfoViewModel>(this, "UnregisterConfirm", async (sender) =>
            {
                if (await DisplayAlert(AppResources.Messages, AppResources.Confirm + " " + AppResources.UnregisterDevice, AppResources.Yes, AppResources.No))
                {
                    CheckOfflinePunchCount();
                }
            });

            MessagingCenter.Subscribe<AccountInfoViewModel>(this, "WaitForGetEmployee", (sender) =>
            {
                DisplayAlert(AppResources.Error, AppResources.WaitForDownloading, AppResources.OK);
            });

            MessagingCenter.Subscribe<AccountInfoViewModel>(this, "Hamburger", async (sender) => { await Navigation.PopAsync(); });
        }

        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<AccountInfoViewModel>(this, "UnregisterConfirm");
            MessagingCenter.Unsubscribe<AccountInfoViewModel>(this, "WaitForGetEmployee");
            MessagingCenter.Unsubscribe<AccountInfoViewModel>(this, "Hamburger");
        }

		/// <summary>
		/// Async void, so all failures must be caught here; if reading offline punches fails, an
		/// error is shown and unregistering stops.
		/// </summary>
		async void CheckOfflinePunchCount()
		{
			try
			{
				ObservableCollection<MobilePunch> punchList = new ObservableCollection<MobilePunch>();
				var response = await App.Context.GetOfflinePunches();

				if (response._errorCode == ErrorCodes.Success)
				{
					punchList = response.DataList;
				}
				else
				{
					DisplayAlert(AppResources.Messages, AppResources.UnexpectedErrorMsg, AppResources.OK);
					return;
				}
				int count = 0;
				foreach (var item in punchList)
				{
					// Sums the comma-separated items of cEmployeeSeqs over all punches and skips
					// nulls; for example, "12,15" and "7" give 3, and an empty string still counts
					// 1 because Split returns one element.
					if (item.cEmployeeSeqs != null)
					{
						count = count + item.cEmployeeSeqs.Split(',').Count();
					}
				}

				// With pending punches the user must confirm a second time with the count shown;
				// with none, unregistering starts without another prompt.
				if (count > 0)
				{
					string str = string.Format(AppResources.Culture, AppResources.UnregisterCheckUploadPunchString, count.ToString());
					if (await DisplayAlert(AppResources.Messages, str + ",  " + AppResources.Confirm + " " + AppResources.UnregisterDevice, AppResources.Yes, AppResources.No))
					{
						UnregisterDevice();
					}
				}
				else
				{
					UnregisterDevice();
				}
			}
			catch (Exception ex)
			{
				_viewModel.PostError(ex);
				DisplayAlert(AppResources.Messages, AppResources.UnexpectedErrorMsg, AppResources.OK);
			}
		}

		private async void UnregisterDevice()
        {
            try
            {
                _viewModel.isLoading = true;
                DataResponse<string> response;
                // HCM apps unregister by device ID, while other apps use the verify token.
                if (CommonUI.App.AppType == AppType.HCM)
                {
                    response = await App.Context.UnRegisterHCMDevice(App.Context.Registration.cDeviceID);
                }
                else
                {
                    response = await App.Context.UnRegisterDevice(App.Context.Registration.cVerifyToken);
                }

                if (response._errorCode == ErrorCodes.Success)
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("UnregisterConfirm", "");             
                    // The context is replaced with a fresh one on the SQLite connection before
                    // anything else is reset, so the registration checked below belongs to the new
                    // context.
                    App.Context = new DataContext(DependencyService.Get<ISQLite>().GetConnection(), "", DeviceType.Unknown);
                    // The new CommonUI.App instance is not stored; only the constructor's effects
                    // with the new context are used.
                    new CommonUI.App(App.Context, App.ShowTitle);
                    // Read the language again as default.
                    App.Language = "";
                    // Both period-session counters are set to -1, and the session is replaced with
                    // an empty one, so no previous login state remains.
                    App.nPeriodSession = -1;
                    CommonUI.App.nPeriodSession = -1;
                    App.Context.Session = new Data.Models.SessionModel.Session();
                    if (Xamarin.Forms.Device.OS != Xamarin.Forms.TargetPlatform.WinPhone)
                    {
                        AppResources.Culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
                    }
                    // When SSO is on, it is switched off, the token is cleared and the
                    // registration is saved before the register page appears.
                    if (App.Context.Registration.IsSSOEnable)
                    {
                        App.Context.Registration.IsSSOEnable = false;
                        App.Context.Registration.cVerifyToken = "";
                        App.Context.UpdateRegistration();
                    }
                    App.loginManager.ShowRegisterPage();
                }
                else
                {
                    DisplayAlert(AppResources.Messages, AppResources.UnexpectedErrorMsg, AppResources.OK);
                }
                _viewModel.isLoading = false;
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Messages, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
        #endregion

    }
}
