/*
 * Records punches from scanned employee keys: the constructor builds a PunchScanViewModel from
 * navigation, a function key and the selected group values, binds it and loads its data once.
 * Focus leaving the employee entry submits a scan, and the trimmed text is resolved to an employee
 * by the view model. A result with no sequence numbers offers enrollment through AddEmployeeView,
 * and any other result is punched. View model messages are subscribed on Appearing and removed on
 * Disappearing, becoming alerts, a navigation pop or a confirmed RealPunch.
 */
using FenteRio.Data.Enumerations;
using CommonUI.ViewModels;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using PortableResources.Resources;

namespace FenteRio.Views
{
    
    public partial class PunchScanView : ContentPage
    {
        /// <summary>
        /// Serves as the binding context and is the sender of the messages handled here.
        /// </summary>
        private PunchScanViewModel _viewModel;
        /// <summary>
        /// Kept so that its employee key type decides whether enrollment uses the ID or the card
        /// number.
        /// </summary>
        private FunctionKey _functionKeyObj;

        public PunchScanView(FunctionKey pFunctionKeyObj, List<GroupValue> pSelectedGroupValueList=null)
        {
            this.InitializeComponent();
            // A null group list is replaced by an empty one, so the view model always receives a
            // list.
            if (pSelectedGroupValueList == null)
                pSelectedGroupValueList = new List<GroupValue>();
            _viewModel = new PunchScanViewModel(Navigation, pFunctionKeyObj, pSelectedGroupValueList);
            if(_viewModel.isIOS)
                NavigationPage.SetHasNavigationBar(this, false);
            _functionKeyObj = pFunctionKeyObj;
            this.BindingContext = _viewModel;
            // Data is loaded once at construction, not again on later appearances.
            _viewModel.LoadData();
            NavigationPage.SetBackButtonTitle(this, AppResources.Back);
            EmployeeScanEntry.Unfocused += EmployeeScanEntry_Unfocused;

            this.Appearing += delegate
            {
                _viewModel.MenuTitle = this.Title;
                // EntryFromMenu is consumed here: when it is set, the title load is skipped for
                // this appearance and the flag is reset so the next appearance loads the title.
                if (!CommonUI.App.EntryFromMenu)
                    CommonUI.App.LoadTitle(this.Title);
                else
                    CommonUI.App.EntryFromMenu = false;
                // Focusing the entry on each appearance makes it ready for the next scan.
                EmployeeScanEntry.Focus();
                SubscribeMessages();
            };
            this.Disappearing += delegate
            {
                UnsubscribeMessages();
            };

        }



        private void EmployeeScanEntry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                // Null or empty text is ignored. Whitespace-only text passes this check and is
                // trimmed to an empty string before the lookup.
                if (EmployeeScanEntry.Text != null && EmployeeScanEntry.Text != "")
                {
                    TeamEmployee Emp = _viewModel.EnterScannedEmployee(EmployeeScanEntry.Text.Trim());
                    // The entry is cleared and refocused before the result is handled, so the next
                    // scan can start while an alert or a punch is in progress.
                    EmployeeScanEntry.Text = "";
                    EmployeeScanEntry.Focus();
                    // An employee whose iSeq and iAdditionalEmployeeSeq are both zero is treated
                    // as not found.
                    if (Emp.iSeq == 0 && Emp.iAdditionalEmployeeSeq == 0)
                    {
                        DisplayNotFoundAlert(Emp);
                    }
                    else
                    {
                        _viewModel.ProcessPunch(Emp);
                    }                    
                }

            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }

        /// <summary>
        /// Yes pushes an enrollment page whose key type defaults to Card. If the function key's
        /// type equals ID, the employee's cID is passed instead of the card number as text. No
        /// clears and refocuses the entry.
        /// </summary>
        private async void DisplayNotFoundAlert(TeamEmployee pEmp)
        {
            try
            {
                if (await DisplayAlert(AppResources.Create_New, AppResources.EnrollEmployeeMsg, AppResources.Yes, AppResources.No))
                {
                    EmployeeKeyType pEmpKeyType = EmployeeKeyType.Card; //Setting Default Card
                    if (_functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.ID)
                        pEmpKeyType = EmployeeKeyType.ID;
                    await Navigation.PushAsync(new AddEmployeeView(pEmpKeyType, pEmpKeyType == EmployeeKeyType.ID ? pEmp.cID : pEmp.nCardNumber.ToString(), null, _viewModel, null)
                    {
                        Title = AppResources.Enroll_Employee
                    });
                }
                else
                {
                    EmployeeScanEntry.Text = "";
                    EmployeeScanEntry.Focus();
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }           
        }
        /// <summary>
        /// Shows the lockout alert and pops this page only after the alert is dismissed.
        /// </summary>
        private async void LockedOutAction()
        {
            await DisplayAlert(AppResources.Error, AppResources.PunchLockedOutMsg, AppResources.OK);
            await Navigation.PopAsync();
        }

        private void SubscribeMessages()
        {
            MessagingCenter.Subscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "ErrorMessage", (sender, arg) =>
            {
                DisplayAlert(AppResources.Error, arg, AppResources.OK);
            });

            MessagingCenter.Subscribe<PunchScanViewModel, string>(this, "PunchError", (sender, args) =>
            {
                DisplayAlert(AppResources.Error, args, AppResources.OK);
            });

            MessagingCenter.Subscribe<PunchScanViewModel>(this, "GPSLockoutError", (sender) =>
            {
                DisplayAlert(AppResources.Error, AppResources.PunchLockedOutMsg, AppResources.OK);
            });

            MessagingCenter.Subscribe<PunchScanViewModel>(this, "Hamburger", async (sender) =>
            {
                await Navigation.PopAsync();
            });

            // The title and message come from the view model's cMessage1 and cMessage2. After Yes,
            // "A;B" becomes RealPunch("A", "B"), text with fewer than two parts does nothing, and
            // extra parts are ignored.
            MessagingCenter.Subscribe<PunchScanViewModel, string>(this, "Confirm", async (sender, arg) =>
            {
                string title = _viewModel.cMessage1;
                string message = _viewModel.cMessage2;
                if (await DisplayAlert(title, message, AppResources.Yes, AppResources.No))
                {
                    if (arg != null)
                    {
                        List<string> args = arg.Split(';').ToList();
                        if (args.Count > 1)
                        {
                            await _viewModel.RealPunch(args[0], args[1]);
                        }
                    }
                }
            });
            MessagingCenter.Subscribe<PunchScanViewModel>(this, "PunchWithoutLocation", (sender) =>
            {
                DisplayAlert(AppResources.Error, AppResources.PunchWithoutLocation, AppResources.OK);
            });
            MessagingCenter.Subscribe<PunchScanViewModel>(this, "MockedLocation", (sender) =>
            {
                DisplayAlert(AppResources.Error, AppResources.MockedLocation, AppResources.OK);
            });
        }

        /// <summary>
        /// Keys and generic signatures mirror SubscribeMessages one for one, so no handler stays
        /// registered after the page disappears.
        /// </summary>
        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<PunchScanViewModel, string>(this, "PunchError");
            MessagingCenter.Unsubscribe<PunchScanViewModel>(this, "GPSLockoutError");
            MessagingCenter.Unsubscribe<PunchScanViewModel>(this, "Hamburger");
            MessagingCenter.Unsubscribe<PunchScanViewModel, string>(this, "Confirm");
            MessagingCenter.Unsubscribe<PunchScanViewModel>(this, "PunchWithoutLocation");
            MessagingCenter.Unsubscribe<PunchScanViewModel>(this, "MockedLocation");
        }
    }
}
