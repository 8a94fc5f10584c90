/*
 * Code-behind for a page that edits a team's employee list. Either constructor builds a
 * TeamEditViewModel, binds to it and wires a scan entry whose loss of focus sends the typed code
 * to the view model. If no employee matches, the page offers to open AddEmployeeView for
 * enrolment. MessagingCenter handlers that turn view-model messages into alerts or navigation are
 * subscribed on each Appearing and removed on each Disappearing, so they are active only while the
 * page is shown.
 */
using System;
using Xamarin.Forms;
using FenteRio.ViewModels;
using FenteRio.Data.Models.EmployeeModel;
using System.Collections.ObjectModel;
using System.Linq;using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Enumerations;

namespace FenteRio.Views
{
    public partial class TeamEditView : ContentPage
    {
        TeamEditViewModel _viewModel;
        ObservableCollection<TeamEmployee> _EmployeeList;
        Data.Models.TeamModel.Team _teamRecord;
        FunctionKey _functionKeyObj;

        /// <summary>
        /// Opens the page for an existing team record and adds a toolbar item bound to the view
        /// model's NewEmployeeAction.
        /// </summary>
        public TeamEditView(Data.Models.TeamModel.Team pTeamRecord, FunctionKey pFunctionKeyObj)
        {
            try
            {
                InitializeComponent();
                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);
                _viewModel = new TeamEditViewModel(Navigation, pTeamRecord, pFunctionKeyObj);
                _teamRecord = pTeamRecord;
                _functionKeyObj = pFunctionKeyObj;
                BindingContext = _viewModel;
                // Device.OnPlatform takes iOS, Android and Windows Phone values in that order, so
                // the navigation bar is hidden on iOS and Windows Phone but kept on Android.
                if (Device.OnPlatform(true, false, true))
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }
                EmployeeScanEntry.Unfocused += EmployeeScanEntry_Unfocused;
             _viewModel.ScanTabSelected += _viewModel_ScanTabSelected;
             string path = Device.OnPlatform("", "Drawable/", "Assets/");
             ToolbarItems.Add(new ToolbarItem { Text = " + Employee", Command = _viewModel.NewEmployeeAction });
                _viewModel.AddEmployee = "+" + PortableResources.Resources.AppResources.Employee.ToUpper();
                // Runs on every appearance, so the data is reloaded each time the user comes back
                // to the page. It also publishes the first toolbar item's text through
                // App.Context, which Disappearing clears again.
                this.Appearing += (object sender, EventArgs e) =>
                {
                    _viewModel.LoadData();
                    App.Context.ToolbarRightItemText = ToolbarItems[0].Text;
                    _viewModel.MenuTitle = this.Title;
                    CommonUI.App.LoadTitle(this.Title);
                    SubscribeMessages();
                };
                this.Disappearing += (object sender, EventArgs e) =>
                {
                    App.Context.ToolbarRightItemText = "";
                    UnsubscribeMessages();
                };
            }
            catch (Exception ex)
            {
                // _viewModel is still null if InitializeComponent or the view model constructor
                // threw, hence the null-conditional call.
                _viewModel?.PostError(ex);
                // The alert waits for Appearing because the page is not yet on screen while it is
                // being constructed.
                this.Appearing += (object sender, EventArgs e) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
                };
            }
        }

        /// <summary>
        /// Opens the page from a team details view model and an existing employee collection.
        /// Unlike the other constructor, it loads data once here rather than on every Appearing,
        /// adds no toolbar item and leaves App.Context untouched.
        /// </summary>
        public TeamEditView(TeamDetailsViewModel teamDetailsViewModel, ObservableCollection<TeamEmployee> EmployeeList, FunctionKey pFunctionKeyObj)
        {
            try
            {
                InitializeComponent();
                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);
                _viewModel = new TeamEditViewModel(teamDetailsViewModel,Navigation,EmployeeList,pFunctionKeyObj);
                _EmployeeList = EmployeeList;
                _functionKeyObj = pFunctionKeyObj;
                BindingContext = _viewModel;
                _viewModel.LoadData();
                // Uses the view model's isIOS flag, so only iOS hides the bar here, while the
                // other constructor also hides it on Windows Phone.
                if (_viewModel.isIOS)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }
                EmployeeScanEntry.Unfocused += EmployeeScanEntry_Unfocused;
                _viewModel.ScanTabSelected += _viewModel_ScanTabSelected;
               string path = Device.OnPlatform("", "Drawable/", "Assets/");
                this.Appearing += (object sender, EventArgs e) =>
                {
                    CommonUI.App.LoadTitle(this.Title);
                    SubscribeMessages();
                };
                this.Disappearing += (object sender, EventArgs e) =>
                {
                    UnsubscribeMessages();
                };
            }
            catch (Exception ex)
            {
                _viewModel?.PostError(ex);
                this.Appearing += (object sender, EventArgs e) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
                };
            }
        }

        /// <summary>
        /// Loss of focus acts as the submit step for a scan. Null or empty text is ignored, but
        /// whitespace-only text passes the check and is sent as an empty string after Trim.
        /// </summary>
        void EmployeeScanEntry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                if (EmployeeScanEntry.Text != null && EmployeeScanEntry.Text != "")
                {
                    var empRecord = _viewModel.EnterScannedEmployee(EmployeeScanEntry.Text.Trim());
                    // Clearing and refocusing readies the entry for the next scan before any
                    // not-found prompt appears.
                    EmployeeScanEntry.Text = "";
                    EmployeeScanEntry.Focus();
                    // A record whose iSeq and iAdditionalEmployeeSeq are both 0 is treated as not
                    // found. The user is then asked whether to enrol it.
                    if (empRecord.iSeq == 0 && empRecord.iAdditionalEmployeeSeq == 0)
                    {
                        DisplayNotFoundAlert(empRecord);
                    }
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
            }
        }

        /// <summary>
        /// async void, so exceptions are caught here and cannot reach the caller.
        /// </summary>
        async void DisplayNotFoundAlert(TeamEmployee pEmp)
        {
            try
            {
                var answer = await DisplayAlert(PortableResources.Resources.AppResources.Create_New, PortableResources.Resources.AppResources.EnrollEmployeeMsg, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No);
                if (answer)
                {
                    // Picks which identifier to prefill. If the function key's nEmployeeKeyType
                    // equals DisplayCode, the scanned record's cID is passed; any other value uses
                    // PrimaryKey and nCardNumber as text.
                    EmployeeKeyType keyType = EmployeeKeyType.PrimaryKey;
                    if (_functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.DisplayCode)
                    {
                        keyType = EmployeeKeyType.DisplayCode;
                    }
                    await Navigation.PushAsync(new AddEmployeeView(keyType, keyType == EmployeeKeyType.DisplayCode ? pEmp.cID : pEmp.nCardNumber.ToString(), _viewModel, null, null) { Title = PortableResources.Resources.AppResources.Enroll_Employee });
                }
                else
                {
                    // On "No", the entry is cleared and refocused so scanning can continue.
                    EmployeeScanEntry.Text = "";
                    EmployeeScanEntry.Focus();
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
            }
        }
        /// <summary>
        /// Lets the view model move focus to the scan entry when its scan tab is chosen.
        /// </summary>
        void _viewModel_ScanTabSelected(object sender, EventArgs e)
        {
            EmployeeScanEntry.Focus();
        }
        /// <summary>
        /// Must be paired with UnsubscribeMessages, which Disappearing calls, so the handlers stay
        /// bound only while the page is visible.
        /// </summary>
        private void SubscribeMessages()
        {
            MessagingCenter.Subscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "ErrorMessage", (sender, arg) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamEditViewModel>(this, "SaveSuccess", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Success, PortableResources.Resources.AppResources.TeamSavedMsg, PortableResources.Resources.AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamEditViewModel>(this, "UpdateSuccess", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Success, PortableResources.Resources.AppResources.Update + " " + PortableResources.Resources.AppResources.Employees + " " + PortableResources.Resources.AppResources.Success, PortableResources.Resources.AppResources.OK);
            });

            // A "Hamburger" message from TeamEditViewModel pops this page off the navigation
            // stack.
            MessagingCenter.Subscribe<TeamEditViewModel>(this, "Hamburger", async (sender) =>
            {
                await Navigation.PopAsync();
            });
            
        }

        /// <summary>
        /// Each key and sender type must match the Subscribe call exactly, or that subscription
        /// stays in place.
        /// </summary>
        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<TeamEditViewModel>(this, "SaveSuccess");
            MessagingCenter.Unsubscribe<TeamDetailsViewModel>(this, "DeleteSuccess");
            MessagingCenter.Unsubscribe<TeamEditViewModel>(this, "UpdateSuccess");
            MessagingCenter.Unsubscribe<TeamEditViewModel>(this, "Hamburger");
        }
    }
}
