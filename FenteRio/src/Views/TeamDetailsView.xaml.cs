namespace FenteRio.Views
{
    using CommonUI;
    using CommonUI.ViewModels;
    using Data.Enumerations;
    using Data.Models;
    using PortableResources.Resources;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
using TeamModel = FenteRio.Data.Models.TeamModel;
using FunctionKeyModel = FenteRio.Data.Models.FunctionKeyModel;
using EmployeeModel = FenteRio.Data.Models.EmployeeModel;

    /// <summary>
    /// Team punch detail view
    /// </summary>
    public partial class TeamDetailsView : ContentPage
    {
        /// <summary>
        /// View model for team punch detail view
        /// </summary>
        private TeamDetailsViewModel _viewModel;

        /// <summary>
        /// Function key for team punch detail
        /// </summary>
        private FunctionKeyModel.FunctionKey _functionKeyObj;

        /// <summary>
        /// Initializes a new instance of the <see cref="TeamDetailsView"/> class. 
        /// Constructor class view
        /// </summary>
        /// <param name="pTeamRecord">Team data record used to intitalize view in edit mode
        /// pass null to initialize view in new mode</param>
        /// <param name="pFunctionKeyObj">function key model object</param>
        /// <param name="ConfiguredGroupValues">function key setting horizontal groups with value</param>
        public TeamDetailsView(TeamModel.Team pTeamRecord, FunctionKeyModel.FunctionKey pFunctionKeyObj, ObservableCollection<EmployeeModel.TeamEmployee> TeamEmployeeList = null, string ConfiguredGroupValues = "")
        {
            // Initializes the view in "new" mode with the pTeamRecord object null
            try
            {
                this.InitializeComponent();
                _viewModel = new TeamDetailsViewModel(Navigation, pTeamRecord, pFunctionKeyObj, TeamEmployeeList, ConfiguredGroupValues);
                _functionKeyObj = pFunctionKeyObj;
                NavigationPage.SetBackButtonTitle(this, AppResources.Back);

                // Hide top Bar on iOS
                if (Device.OnPlatform<bool>(iOS: true, Android: false, WinPhone: true))
                {
                    // This platform check is true for iOS and WinPhone. It shortens list rows and
                    // hides the navigation bar.
                    vwEmployeeList.RowHeight = 25;
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                this.BindingContext = _viewModel;
                // Scanned input is handled when the entry loses focus, which a scanner's enter or
                // a tap away triggers, rather than on each keystroke.
                this.EmployeeScanEntry.Unfocused += EmployeeScanEntry_Unfocused;

                this.Appearing += (object sender, EventArgs e) =>
                {
                    App.LoadTitle(this.Title);

                    // Only a brand-new team with no preset employees starts with the scan field
                    // focused.
                    if (pTeamRecord == null && TeamEmployeeList == null)
                    {
                        this.EmployeeScanEntry.Focus();
                    }

                    // When an employee list is passed in, scanning is turned off and the team is
                    // built from that list only.
                    if (TeamEmployeeList != null)
                    {
                        this.EmployeeScanEntry.IsVisible = false;
                        this.EmployeeScanEntry.IsEnabled = false;
                    }

                    _viewModel.LoadData();
                    _viewModel.MenuTitle = this.Title;
                    this.SubscribeMessages();
                };

                this.Disappearing += (object sender, EventArgs e) =>
                {
                    this.UnsubscribeMessages();
                };

                this.DeleteButton.Clicked += async (object sender, EventArgs e) =>
                {
                    var result = await this.DisplayAlert(
                        AppResources.DeleteConfirm,
                        AppResources.DeleteConfirmMsg,
                        AppResources.Yes,
                        AppResources.No);

                    if (result)
                    {
                        _viewModel.DeleteClicked();
                    }
                };
            }
            catch (Exception ex)
            {
                _viewModel?.PostError(ex);
                this.Appearing += (sender, e) =>
                {
                    this.DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                };
            }
        }

        /// <summary>
        /// Puts the task delay.
        /// </summary>
        private async void PutTaskDelay()
        {
            await Task.Delay(500);
            this.EmployeeScanEntry.Focus();
        }

        /// <summary>
        /// Employee scan entry field loses focus
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void EmployeeScanEntry_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                if (EmployeeScanEntry.Text != null && EmployeeScanEntry.Text != "")
                {
                    var result = _viewModel.EnterScannedEmployee(EmployeeScanEntry.Text.Trim());
                    // The text is cleared before refocusing, so the next scan starts empty and
                    // this handler does not resubmit the same value.
                    EmployeeScanEntry.Text = "";//so it is clear for next selection
                    // Not awaited. Focus comes back after 500 ms so that it can take hold once the
                    // current unfocus has finished.
                    PutTaskDelay();
                    // Both sequence numbers are zero only when the scan matched no known employee.
                    if (result.iSeq == 0 && result.iAdditionalEmployeeSeq == 0)
                    {
                        //didn't find the employee so go to enroll page
                        this.DisplayNotFoundAlert(result);
                    }
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                this.DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }

        /// <summary>
        /// Show alert if the scanned employee is not found
        /// </summary>
        /// <param name="pEmp">employee </param>
        private async void DisplayNotFoundAlert(EmployeeModel.TeamEmployee pEmp)
        {
            try
            {
                var result = await this.DisplayAlert(AppResources.Create_New, AppResources.EnrollEmployeeMsg, AppResources.Yes, AppResources.No);

                if (result)
                {
                    EmployeeKeyType type = EmployeeKeyType.ID;
                    // Key type 3 enrols by the scanned ID text. Any other type enrols by the card
                    // number.
                    if (_functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.ID)
                    {
                        type = EmployeeKeyType.Other;
                    }

                    await Navigation.PushAsync(new AddEmployeeView(
                        type,
                        type == EmployeeKeyType.Other ? pEmp.cID : pEmp.nCardNumber.ToString(),
                        null,
                        null,
                        _viewModel)
                    {
                        Title = AppResources.Enroll_Employee //"Enroll New Employee"
                    });
                }
                else
                {
                    // The scan field is cleared and refocused after the user declines enrolment,
                    // ready for the next scan.
                    this.EmployeeScanEntry.Text = "";
                    this.EmployeeScanEntry.Focus();
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                this.DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }

        /// <summary>
        /// Subscribe to Messages for Team Punch Detail View
        /// </summary>
        private void SubscribeMessages()
        {
            // Register message center calls from the ViewModel
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (sender, arg) =>
            {
                this.DisplayAlert(AppResources.Error, arg, AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamDetailsViewModel, string>(this, "TeamPunchSuccess", (sender, arg) =>
            {
                this.DisplayAlert(AppResources.Messages, arg, AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamDetailsViewModel, string>(this, "TeamPunchError", (sender, arg) =>
            {
                this.DisplayAlert(AppResources.Error, arg, AppResources.OK);
            });

            // Two handlers share the "TeamPunchError" name. The string overload shows the given
            // text, and this one shows a fixed message. Each is unsubscribed by its own signature.
            MessagingCenter.Subscribe<TeamDetailsViewModel>(this, "TeamPunchError", (sender) =>
            {
                this.DisplayAlert(
                    AppResources.Error,
                    AppResources.TeamPunchError, //"The Team Punch was not successfull! See the Messages in the Team for more information.",
                    AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamDetailsViewModel>(this, "DeleteSuccess", (sender) =>
            {
                this.DisplayAlert(
                    AppResources.Success, //"Success!",
                    AppResources.TeamDeletedMsg, //"Team data has been deleted",
                    AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamDetailsViewModel>(this, "GPSLockoutError", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.PunchLockedOutMsg, AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamDetailsViewModel, string>(this, "GPSTrackingError", (sender, arg) =>
            {
                this.DisplayAlert(AppResources.Error, arg, AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamDetailsViewModel>(this, "Hamburger", async (sender) =>
            {
                await this.Navigation.PopAsync();
            });

            MessagingCenter.Subscribe<TeamDetailsViewModel, string>(this, "Confirm", async (sender, arg) =>
            {
                var Msg1 = _viewModel.cMessage1;
                var Msg2 = _viewModel.cMessage2;

                var result = await this.DisplayAlert(Msg1, Msg2, AppResources.Yes, AppResources.No);
                if (result && arg != null)
                {
                    //arg is values we need to punch with in ; delimited format
                    var punchValues = arg.Split(';').ToList();
                    // arg must hold at least five ';'-separated values, for example "a;b;c;d;e",
                    // passed in order to RealPunch. A shorter arg is ignored, and values after the
                    // fifth are dropped.
                    if (punchValues.Count > 4)
                    {
                        // IsBusy is left true if RealPunch throws.
                        this.IsBusy = true;
                        await _viewModel.RealPunch(punchValues[0], punchValues[1], punchValues[2], punchValues[3], punchValues[4]);
                        this.IsBusy = false;
                    }
                }
            });

            // Subscribe alert to punch without location in android
            MessagingCenter.Subscribe<TeamDetailsViewModel>(this, "PunchWithoutLocation", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.PunchWithoutLocation, AppResources.OK);
            });

            // Subscribe message for mocked gps alert
            MessagingCenter.Subscribe<TeamDetailsViewModel>(this, "MockedLocation", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.MockedLocation, AppResources.OK);
            });
        }

        /// <summary>
        /// Unsubscribe from Messages for Team Punch Detailed view
        /// </summary>
        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<TeamDetailsViewModel, string>(this, "TeamPunchSuccess");
            MessagingCenter.Unsubscribe<TeamDetailsViewModel, string>(this, "TeamPunchError");
            MessagingCenter.Unsubscribe<TeamDetailsViewModel>(this, "TeamPunchError");
            MessagingCenter.Unsubscribe<TeamDetailsViewModel>(this, "DeleteSuccess");
            MessagingCenter.Unsubscribe<TeamDetailsViewModel>(this, "GPSLockoutError");
            MessagingCenter.Unsubscribe<TeamDetailsViewModel, string>(this, "GPSTrackingError");
            MessagingCenter.Unsubscribe<TeamDetailsViewModel>(this, "Hamburger"); // a remnant poorly named historically, but this subscribes the Page back button
            MessagingCenter.Unsubscribe<TeamDetailsViewModel, string>(this, "Confirm");
            MessagingCenter.Unsubscribe<TeamDetailsViewModel>(this, "PunchWithoutLocation");
            MessagingCenter.Unsubscribe<TeamDetailsViewModel>(this, "MockedLocation");
        }
    }
}
