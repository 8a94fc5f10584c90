/*
 * Backs the team list screen. InitData loads teams from local storage, creates or refreshes a
 * default team of eligible employees, then numbers and colours each row for display. Commands push
 * the add-team page or a manual punch page, or run a QR scan whose text goes through ProcessQRCode
 * to validate one employee and open a punch page for them. Selecting a row through SelectedRecord
 * pushes that team's details page. App.Context carries the scanning flag, the captured employee
 * identifier and the QR group value between these steps and the pages they open.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommonUI;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.DataAccess;
using Tools = FenteRio.DataAccess.Tools;
using PortableResources;
using ZXing.Mobile;
using Xamarin.Forms;
using FenteRio.Data;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Views;
using System.Windows.Input;
using FenteRio.Data.Models.TeamModel;
using CommonUI.Interface;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.QRCodeModel;
using Resources = PortableResources.Resources;

namespace FenteRio.ViewModels
{
	public class TeamListViewModel : BaseViewModel
	{
		private ObservableCollection<Team> _teamList;
		private Team _selectedRecord;
		private bool _isIOS;
		private string _MenuTitle;
		public ICommand OnTapCommand { protected set; get; }
        public ICommand AddTeamAction { protected set; get; }
        public ICommand ScanPuncAction { protected set; get; }
        public ICommand ScanQRCodeAction { protected set; get; }

        public TeamListViewModel(INavigation navigation, FunctionKey pFunctionKeyObj)
		{
			try
			{
				// OnPlatform takes the iOS, Android and Windows Phone values in that order, so
				// isIOS is true on iOS and also on Windows Phone.
				if (Device.OnPlatform<Boolean>(true, false, true)) { isIOS = true; } else { isIOS = false; }
				// The network check runs only for function keys with a nonzero template type.
				if (pFunctionKeyObj.nTemplateType != 0)
				{
					CheckNetworkStatus();
				}
				this._navigation = navigation;
				this._functionKeyObj = pFunctionKeyObj;
                // A team with sequence 0 and an empty name marks the edit page as creating a new
                // team.
                AddTeamAction = new Command(() =>
                {
                    this._navigation.PushAsync(new TeamEditView(new Team { iTeamSeq = 0, cTeamName = "" }, _functionKeyObj) { Title = Resources.AppResources.Add_New_Team });
                });
                ScanPuncAction = new Command(() =>
                {
                    // No team, no preselected employees and an empty group value open the details
                    // page for a manual scan punch.
                    this._navigation.PushAsync(new TeamDetailsView(null, _functionKeyObj, null, "") { Title = Resources.AppResources.ScanPunch });
                });
                ScanQRCodeAction = new Command(async () =>
                {
                    // A scan starts only while the shared flag is false, and the flag is reset
                    // after the attempt whether it succeeded, was cancelled or threw.
                    if (App.Context.IsQRCodeScanning == false) {
                        try
                        {
                            // The platform QR service is initialised before the ZXing scanner is
                            // created.
                            var epd = DependencyService.Get<CommonUI.Interface.IProcessQRCode>();
                            epd.InitializingScanner();
                            var scanner = new MobileBarcodeScanner();
                            scanner.TopText = Resources.AppResources.QRCodeScannerTopText;
                            scanner.BottomText = Resources.AppResources.QRCodeScannerBottomText;
                            scanner.CancelButtonText = "Cancel scan";
                            var result = await scanner.Scan();
                            // The ZXing scanner returns null when the user cancels, so nothing is
                            // processed then.
                            if (result != null)
                            {
                                var resultJson = result.Text;
                                ProcessQRCode(resultJson, _functionKeyObj);
                            }
                        }
                        catch (Exception ex)
                        {
                            DisplayError(Resources.AppResources.UnexpectedErrorMsg);
                            PostError(ex);
                        }
                        App.Context.IsQRCodeScanning = false;
                    }
                });

                OnTapCommand = new Command(() =>
				{
					// The view model itself is the sender, so subscribers listen for "Hamburger"
					// from TeamListViewModel.
					MessagingCenter.Send(this, "Hamburger");
				});
            }
            catch (Exception ex)
			{
				DisplayError(Resources.AppResources.UnexpectedErrorMsg);
				PostError(ex);
			}
		}

        /// <summary>
        /// Decodes scanned QR text, checks the employee it names and, on success, opens a punch
        /// page for that one employee with the code's group value. Invalid or expired codes and
        /// unknown employees are reported through an "ErrorMessage" message instead.
        /// </summary>
        public async void ProcessQRCode(string EmployeeID, FunctionKey pFunctionKeyObj)
        {
            try
            {
                var qrCode = new QRCode();
                // EmployeeID is passed by ref together with the QRCode object, so
                // Tools.ProcessQRCode can rewrite the identifier and fill the code's fields before
                // the validation result is checked.
                var QRCodeValid = Tools.ProcessQRCode(ref EmployeeID,ref qrCode, App.Cryptography);
                // The group value is cleared first, so a failed scan leaves no group from an
                // earlier scan in shared state.
                App.Context.QRCodeGroupValue = "";
                if (QRCodeValid == QRCode_Validation.Valid)
                {
                    App.Context.ScanningCapturedData = EmployeeID;
                    EmployeeKeyType _keyType = EmployeeKeyType.EmployeeID;
                    // The function key decides whether the identifier is looked up as a card
                    // number; any other setting falls back to the employee ID.
                    if (pFunctionKeyObj.nEmployeeKeyType == (int)Data.Enumerations.EmployeeKeyType.EmployeeCardNumber)
                    {
                        _keyType = Data.Enumerations.EmployeeKeyType.EmployeeCardNumber;
                    }
                    var epd = await Tools.ValidateEmployee(App.Context, EmployeeID, _keyType);
                    // An employee result with iSeq -1 counts as not found.
                    if (epd != null && epd.iSeq != -1)
                    {
                        var te = new ObservableCollection<TeamEmployee>();
                        var senderEmployee = new TeamEmployee
                        {
                            iSeq = epd.iSeq,
                            iAdditionalEmployeeSeq = 0,
                            cID = epd.cID,
                            cFirstName = epd.cFirstName,
                            cLastName = epd.cLastName,
                            cEmployeeDisplayText = epd.cEmployeeDisplayText,
                            nCardNumber = epd.nCardNumber,
                        };

                        te.Add(senderEmployee);
                        // Semicolons in the group input become commas before being stored and
                        // passed on, e.g. "1;2;3" becomes "1,2,3".
                        App.Context.QRCodeGroupValue = qrCode.GroupInput.Replace(";", ",");
                        await this._navigation.PushAsync(new TeamDetailsView(null, pFunctionKeyObj, te, App.Context.QRCodeGroupValue) { Title = Resources.AppResources.QRCodePunch });
                    }
                    else
                    {
                        MessagingCenter.Send<BaseViewModel, string>(this, "ErrorMessage", Resources.AppResources.msgInvalidemployeeID);
                    }

                }
                else if (QRCodeValid == QRCode_Validation.Expired)
                {
                    MessagingCenter.Send<BaseViewModel, string>(this, "ErrorMessage", Resources.AppResources.QRCodeExpired);
                }
                else if (QRCodeValid == QRCode_Validation.invalid)
                {
                    MessagingCenter.Send<BaseViewModel, string>(this, "ErrorMessage", Resources.AppResources.QRCodeInvalid);
                }
                qrCode = null;
            }
            catch (Exception ex)
            {
                DisplayError(Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Returns false only when the lookup finds no employee (null result or null cID) and the
        /// clock profile enforces lockout validation; it returns true when an employee is found,
        /// when lockout validation is off, or when an exception is caught.
        /// </summary>
        private async Task<bool> ValidateEmployee(FunctionKey pFunctionKeyObj, string EmployeeID = "")
        {
            bool retVal = true;
            try
            {
                ValidatedEmployee vd = await FenteRio.DataAccess.Tools.ValidateEmployee(App.Context, EmployeeID, (EmployeeKeyType)pFunctionKeyObj.nEmployeeKeyType);
                if (vd != null)
                {
                    if (vd.cID == null)
                    {
                        if (App.Context.ClockProfile.lEmployeeLockoutValidate == false)
                        {
                            vd = new ValidatedEmployee();
                            vd.cID = EmployeeID;
                            vd.iSeq = -1;
                            vd.cFirstName = "";
                            vd.cLastName = "";
                            return retVal;
                        }
                        retVal = false;
                    }
                }
                else
                {
                    if (App.Context.ClockProfile.lEmployeeLockoutValidate == false)
                    {
                        vd = new ValidatedEmployee();
                        vd.cID = EmployeeID;
                        vd.iSeq = -1;
                        vd.cFirstName = "";
                        vd.cLastName = "";
                        return retVal;
                    }
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                DisplayError(Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Builds TeamList from local teams. When the default team is enabled or does not exist
        /// yet, it first waits for the employee download and rebuilds that team's membership. Then
        /// it orders the teams, prefixes each name with an index and sets alternating row colours.
        /// </summary>
        public async Task InitData()
		{
			try
			{
				ObservableCollection<Team> TeamListLocal = await App.Context.GetTeamsFromLocal(0);
				List<Team> _tlList = new List<Team>();
				bool IsFind = false;
				Team DefaultTeam = new Team();
				List<TeamEmployee> selectedEmpList = null;
				foreach (Team team in TeamListLocal)
				{
					// The default team is recognised only by its localised display name.
					if (team.cTeamName.CompareTo(Resources.AppResources.DefaultTeam) == 0)
					{
						IsFind = true;
						DefaultTeam = team;
						break;
					}
				}
				int i = 0;
				if (App.Context.Settings.lEnableDefaultTeam || !IsFind)
				{
					this.IsBusy = true;
					// Polls once a second for up to HttpClientTimeout iterations, e.g. a timeout
					// of 30 waits at most about 30 seconds for the employee list download to
					// finish.
					for (var time = 0; time < App.Context.HttpClientTimeout; time++)
					{
						if (!App.Context.GetEmployeeListWait)
						{
							break;
						}
						await Task.Delay(1000);
					}
					EmployeeKeyType _keyType = EmployeeKeyType.EmployeeID;
					if (this._functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.EmployeeCardNumber)
					{
						_keyType = EmployeeKeyType.EmployeeCardNumber;
					}
					var _emplList = await App.Context.GetEmployeeListFromLocal(_keyType);
					// Only employees with a hire date and an access sequence above zero can join
					// the default team.
					var _allEmployeeList = _emplList.Where(a => a.dHireDate != null && a.iAccessSeq > 0).Select(a => new TeamEmployee
					{
						iSeq = a.iSeq,
						iAdditionalEmployeeSeq = 0,
						cID = a.cID,
						cFirstName = a.cFirstName,
						cLastName = a.cLastName,
						cEmployeeDisplayText = a.cEmployeeDisplayText,
						nCardNumber = a.nCardNumber,
						nPayPolicy = a.nPayPolicy,
						dHireDate = a.dHireDate,
						iAccessSeq = a.iAccessSeq
					}).ToList();
					if (_keyType == EmployeeKeyType.EmployeeID)
					{
						// With employee ID lookup, employees without a card number above zero are
						// also dropped. Both branches sort by display text.
						_allEmployeeList = _allEmployeeList.Where(e => e.nCardNumber > 0).OrderBy(e => e.cEmployeeDisplayText).ToList();
					}
					else
					{
						_allEmployeeList = _allEmployeeList.OrderBy(e => e.cEmployeeDisplayText).ToList();
					}

					if (_allEmployeeList != null)
					{
						selectedEmpList = _allEmployeeList.ToList();
					};
					// A missing default team is created with red name text and stored only if it
					// would have at least one member.
					if (!IsFind)
					{
						DefaultTeam.cTeamName = Resources.AppResources.DefaultTeam;
						DefaultTeam.iTeamSeq = 0;
						DefaultTeam.iEmpCount = 0;
						DefaultTeam.cTeamNameTextColor = "#FF0000";
						if (_emplList != null)
						{
							DefaultTeam.iEmpCount = _allEmployeeList.Count();
						}
						if (DefaultTeam.iEmpCount > 0)
						{
							await App.Context.InsertTeamInLocal(DefaultTeam);
							TeamListLocal = await App.Context.GetTeamsFromLocal(0);
						}
					}
					else
					{
						var teamMemberList = await App.Context.GetTeamMembersFromLocal(DefaultTeam.iTeamSeq, _keyType);
						// Existing members no longer in the eligible list are kept by appending
						// them, so membership is the eligible employees plus earlier members that
						// dropped out.
						foreach (TeamEmployee item in teamMemberList)
						{
							var _list = _allEmployeeList.Where(e => e.iSeq == item.iSeq).ToList();
							if (_list != null && _list.Count <= 0)
							{
								selectedEmpList.Add(item);
							}
						}
						if (selectedEmpList != null)
						{
							DefaultTeam.iEmpCount = selectedEmpList.Count;
						}
						else
						{
							DefaultTeam.iEmpCount = 0;
						}
					}
					if (selectedEmpList != null)
					{
						await App.Context.UpdateTeamInLocal(DefaultTeam);
						await App.Context.UpdateTeamMembersInLocal(DefaultTeam.iTeamSeq, selectedEmpList);
					}
					this.IsBusy = false;
				}
                // Iterator is the number shown in brackets. With the default team enabled it comes
                // first as [0] and the other teams follow sorted by name as [1], [2]… Otherwise
                // the default team is left out and numbering starts at [1] in stored order.
                var Iterator = 0;
                if (App.Context.Settings.lEnableDefaultTeam)
                {
                    _tlList.Add(DefaultTeam);
                    foreach (Team te in TeamListLocal.OrderBy(e => e.cTeamName).Where(g => g.cTeamName.CompareTo(Resources.AppResources.DefaultTeam) != 0).ToList())
                    {
                        _tlList.Add(te);
                    }
                }
                else
                {
                    Iterator = 1;
                    _tlList = TeamListLocal.Where(e => e.cTeamName.CompareTo(Resources.AppResources.DefaultTeam) != 0).ToList();
                }
				// Assigning the property raises the change notification for the bound list.
				TeamList = new ObservableCollection<Team>(new ObservableCollection<Team>(_tlList));
				foreach(var te in TeamList)
				{
					i++;
					// i counts rows from 1, so odd rows (1st, 3rd, …) take the regular colour and
					// even rows the alternate one.
					if (i%2 == 1)
					{
						te.cRowColor = ((Color)CommonUI.App.MergedDictionary["RegularRowColor"]).ToHex();
					}
					else
					{
						te.cRowColor = ((Color)CommonUI.App.MergedDictionary["AlternateRowColor"]).ToHex();
					}
					if (te.cTeamName.CompareTo(Resources.AppResources.DefaultTeam) != 0)
					{
						// Teams other than the default get black name text; the default keeps its
						// stored colour.
						te.cTeamNameTextColor = "#000000";
						te.cTeamName = "[" + Iterator.ToString() + "]" + te.cTeamName;
					}
					else
					{
						te.cTeamName = "[0]" + te.cTeamName;
					}
					Iterator++;
				}
			}
			catch (Exception ex)
			{
				// On any failure the screen is closed before the error is shown and posted.
				CloseScreen();
				DisplayError(Resources.AppResources.UnexpectedErrorMsg);
				PostError(ex);
			}
		}
		public async void LoadData()
		{
			// LoadData is fire-and-forget (async void), so callers cannot await the load or catch
			// its errors.
			this.IsBusy = true;
			await InitData();
			this.IsBusy = false;
		}

		public ObservableCollection<Team> TeamList
		{
			get { return _teamList; }
			set
			{
				_teamList = value;
				OnPropertyChanged("TeamList");
			}
		}

		/// <summary>
		/// Setting a non-null, different team navigates to its details. Null and repeated values
		/// are ignored, and no change notification is raised.
		/// </summary>
		public Team SelectedRecord
		{
			get { return _selectedRecord; }
			set
			{
				try
				{
					if (_selectedRecord != value)
					{
						if (value != null)
						{
							_selectedRecord = value;
							this.NavigateToDetail(_selectedRecord);
						}
					}
				}
				catch (Exception ex)
				{
					DisplayError(Resources.AppResources.UnexpectedErrorMsg);
					PostError(ex);
				}
			}
		}

		async void NavigateToDetail(Team pSelectedRecord)
		{
			try
			{
				await this._navigation.PushAsync(new TeamDetailsView(pSelectedRecord, this._functionKeyObj, null, "") { Title = pSelectedRecord.cTeamName });
				// Clearing the stored selection after the push lets the same team be selected
				// again later and still count as a change.
				this._selectedRecord = null;
			}
			catch (Exception ex)
			{
				DisplayError(Resources.AppResources.UnexpectedErrorMsg);
				PostError(ex);
			}
		}
		public bool isIOS
		{
			get { return this._isIOS; }
			set
			{
				this._isIOS = value;
				OnPropertyChanged("isIOS");
			}
		}
		public string MenuTitle
		{
			get { return this._MenuTitle; }
			set
			{
				this._MenuTitle = value;
				OnPropertyChanged("MenuTitle");
			}
		}
	}
}
