/*
 * Backs the settings screen. On construction it reads profile, provisioning and access flags and
 * wires the screen's commands. LoadData then builds every picker list from App.Context and selects
 * the saved value in each. After that, any user change to a selection or toggle calls
 * SaveSettings, which builds a Setting, mirrors it into App.Context.Settings, updates the
 * notification token and persists it. Loading also merges the employee, user and GPS group numbers
 * into the local group-value store and, when device location is on, writes geofence regions to
 * platform storage through ITools keys.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;
using CommonUI;
using CommonUI.Controls.RensaLio;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.SettingModel;
using FenteRio.Data.Models.TimesheetModel;
using TimesheetField = FenteRio.Data.Models.TimesheetModel.TimesheetField;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using Tools = CommonUI.Tools;
using FenteRio.Views;
using PortableResources.Resources;

namespace FenteRio.ViewModels
{
	public class SettingsMDViewModel : BaseViewModel
	{
		/// <summary>
		/// Only flags are set here. Every list and selection stays null until LoadData runs, and
		/// the Selected* setters rely on those nulls to skip saving the first assignment.
		/// </summary>
		public SettingsMDViewModel(INavigation navigation)
        {
			// The version shown on the screen is a fixed string in this class, not read from the
			// platform.
			_AppVersion = "23.08.428";
            _navigation = navigation;
            HasUserProfile = App.Context.Profile?.User != null;
			HasEmployeeProfile = App.Context.Profile?.Employee != null;
			// Only the JALVOTRO app type takes HasWFMEnabled from the provisioning flag. Every
			// other app type always has it on.
			if (CommonUI.App.AppType == AppType.JALVOTRO)
				HasWFMEnabled = App.Context.Provisioning.dorneniaEnabled;
			else
				HasWFMEnabled = true;

			// Device.OnPlatform returns its first argument on iOS, its second on Android and its
			// third on the remaining platform. So IsAndroidOriOS is false only on that third
			// platform, and isAndroid is true only on Android.
			IsAndroidOriOS = Device.OnPlatform(true, true, false);
            isAndroid = Device.OnPlatform(false, true, false);
            // A null Access or Employee makes both comparisons false, so GpsRequired is then
            // false.
            GpsRequired = (App.Context.Access?.Employee?.lEnablePunchLocation == true ||
					(App.Context.Access?.Employee?.lEnableGPSLockout == true) ) ? true : false;
                        
            // These lambdas start the async loaders without awaiting them, so the command returns
            // as soon as navigation has begun.
            AccountAction = new Command(() => LoadAccountInfoView());            
            PasscodeAction = new Command(() => LoadPasscodeView());
            RefreshDBAction = new Command(() => RefreshDB());
            
            // The beacon admin command awaits EnableBeaconAdmin, so the tap counter is updated
            // before the command completes.
            EnableBeaconAdminAction = new Command(async () => await EnableBeaconAdmin());
            LegalStatementAction = new Command(() => LoadLegalStatementWebPageView());
            PrivacyStatementAction = new Command(() => LoadPrivacyStatementWebPageView());
            TermsOfUseAction = new Command(() => LoadTermsOfUseWebPageView());
            // The log is sent with the registration client ID. Registration must not be null here.
            SendLogAction= new Command(async () => await DataContext.Logger.SendLogToEmail(App.Context.Registration.cClientID));
        }


		private string _MenuTitle;
		public string MenuTitle
		{
			get { return _MenuTitle; }
			set
			{
				_MenuTitle = value;
				OnPropertyChanged("MenuTitle");
			}
		}


		/// <summary>
		/// The order of the steps matters. LoadGroupData can call SaveSettings, and SaveSettings
		/// reads SelectedPage, SelectedEmployeeDisplay, SelectedGroupDisplay and SelectedLanguage,
		/// so those must be filled first by GetEmployeenGroupValuenPayCycleDescriptions. The GPS
		/// step must come last, once lUseGPS has been loaded from settings.
		/// </summary>
		public async Task LoadData()
		{
			try
			{		
				// GetGroupWait and IsBusy are both raised for the whole load. They are only
				// lowered at the end of the try block.
				GetGroupWait = true;		
				IsBusy = true;

				await GetEmployeenGroupValuenPayCycleDescriptions();

				await LoadGroupData();
				LoadCurrentPasscodeSetting();
                // When the employee's access needs a punch location or GPS lockout, GPS is
                // switched on, and this saves because lUseGPS was already set once.
                if (GpsRequired && !App.Context.Settings.lUseGPS)
                {
                    // If device location is off, the lUseGPS setter still forces the value to
                    // false. Because the backing field was already false and not null, the setter
                    // treats this as a change and calls SaveSettings anyway.
                    lUseGPS = true;
                }

				IsBusy = false;

				GetGroupWait = false;
            }
			catch (Exception)
			{

			}
		}
		/// <summary>
		/// This is a plain public field with no change notification. Other code can poll it to
		/// learn whether LoadData is still running.
		/// </summary>
		public bool GetGroupWait;
		/// <summary>
		/// This method fills every picker except the group picker in one pass. It also stores the
		/// merged group numbers locally and sets up geofences before it builds the pay period, pay
		/// cycle, language, display, reminder and auto-logout lists.
		/// </summary>
		public async Task GetEmployeenGroupValuenPayCycleDescriptions()
		{
			// The label is the Enable and DefaultTeam resource strings joined by a single space,
			// so it follows the current resource culture.
			EnableDefaultTeam = AppResources.Enable + " "+
								AppResources.DefaultTeam;

			if (HasUserProfile)
				App.Context.GetEmployeeList<Employee>();

			//Home, Time, Pay, Benefits, My Company, My Team, Messages

			List<PickerItem> pageList = new List<PickerItem>();
			// Home is always added first, so PageList[0] is Home whatever the other checks decide.
			// Each later page is added only when its provisioning or configuration flags allow it.
			pageList.Add(new PickerItem() { ID = (int)PageIndex.HOME, Description = AppResources.Home });
			// Time needs a non-empty employee function key list, and in addition either dornenia
			// provisioning or the NOVAQUIK app type.
			if (App.Context.Auth.MobileFunctionKey?.Employee != null)
				if (App.Context.Auth.MobileFunctionKey?.Employee.Count > 0)
					if (App.Context.Provisioning.dorneniaEnabled ||
						CommonUI.App.AppType == AppType.NOVAQUIK)
						pageList.Add(new PickerItem() { ID = (int)PageIndex.TIME, Description = AppResources.Time });
			// Pay needs payroll provisioning plus either the pay check or the pay info option.
			if (App.Context.Provisioning?.payrollEnabled == true)
				if (App.Context.PayrollConfig.payCheckEnabled || App.Context.PayrollConfig.payInfoEnabled)
					pageList.Add(new PickerItem() { ID = (int)PageIndex.PAY, Description = AppResources.Pay });
			if (App.Context.Provisioning?.hrEnabled == true)
				if (App.Context.HRConfig?.benefitsSummaryEnabled == true)
					pageList.Add(new PickerItem() { ID = (int)PageIndex.BENEFITS, Description = AppResources.Benefits });
			if (App.Context.Provisioning?.hrEnabled == true)
				if (App.Context.HRConfig?.myCompanyEnabled == true)
					pageList.Add(new PickerItem() { ID = (int)PageIndex.MYCOMPANY, Description = AppResources.MyCompany });
			// My Team depends only on the manager checks in Tools, not on provisioning.
			if (Tools.IsTimeManager() || Tools.IsHRManager())
				pageList.Add(new PickerItem() { ID = (int)PageIndex.MYTEAM, Description = AppResources.MyTeam });
			if (App.Context.Provisioning?.dorneniaEnabled == true || 
				CommonUI.App.AppType == AppType.NOVAQUIK)
				pageList.Add(new PickerItem() { ID = (int)PageIndex.MESSAGES, Description = AppResources.Messages });

            // A new collection is assigned rather than the old one being edited, so the setter
            // raises PageList and the picker rebinds.
            PageList = new ObservableCollection<PickerItem>(pageList);

			// Home page values 1 and 4 come from the v1 layout and are moved to Home (7) before
			// the lookup. Without this they would fall through to the first list entry.
			if (App.Context.Settings.nHomePageEnum == 1)	// MyTime v1
				App.Context.Settings.nHomePageEnum = (int)PageIndex.HOME;	// Home

			if (App.Context.Settings.nHomePageEnum == 4)	// MyTeam v1
				App.Context.Settings.nHomePageEnum = (int)PageIndex.HOME;     // Home

			// If the saved page is not in this user's list, the first entry is chosen, which is
			// always Home (7).
			PickerItem pagePickerItem = pageList.SingleOrDefault(s => s.ID == App.Context.Settings.nHomePageEnum);
            // SingleOrDefault returns null when the saved page is not in the list, and the picker
            // then falls back to Home.
            if (pagePickerItem != null)
                SelectedPage = pagePickerItem;
            else
                SelectedPage = PageList[0];

			// Group numbers from all sources are collected into one comma-separated string, which
			// is split once below.
			string groupNumberList = "";

			if (App.Context.FunctionKeyList.Employee != null)
			{
				// Each function key contributes its whole cGroupNumbers string. For example, keys
				// holding "3,5" and "7" join to "3,5,7".
				List<string> employeeGroupNumberList = App.Context.FunctionKeyList.Employee.Select(a => a.cGroupNumbers).ToList();
				string employeeGroup = String.Join(",", employeeGroupNumberList);
				if (!string.IsNullOrEmpty(groupNumberList))
					groupNumberList += "," + employeeGroup;
				else
                    groupNumberList += employeeGroup;
			}
			if (App.Context.FunctionKeyList.User != null)
			{
				List<string> userGroupNumberList = App.Context.FunctionKeyList.User.Select(a => a.cGroupNumbers).ToList();
				string userGroup = String.Join(",", userGroupNumberList);
				if (!string.IsNullOrEmpty(groupNumberList))
					groupNumberList += "," + userGroup;
				else
					groupNumberList += userGroup;
			}

            // A GPS group number of 0 or less means no GPS group, so nothing is added and the
            // system settings are not saved again.
            if (App.Context.SystemSettings != null)
            {
                if (App.Context.SystemSettings.nGPSGroupNumber > 0)
                {
					// The system settings are persisted before the GPS group number is added to
					// the list.
					App.Context.SaveMobileSystemSettings(App.Context.SystemSettings);
					// The GPS group is appended with a leading comma even when the list is empty.
					// The empty item this creates fails TryParse and is skipped.
					groupNumberList += "," + App.Context.SystemSettings.nGPSGroupNumber.ToString();
                }
            }

			// The employee and user group lists and the GPS group are merged into one string and
			// split. Duplicates and blank or non-numeric entries are then dropped. For example,
			// "3,5" + "5" + ",12" gives 3, 5, 12.
			List<string> groupNumberStringList = groupNumberList.Split(',').ToList().Distinct().ToList();
			// Only values that parse as Int32 reach the local store, so an empty string or a stray
			// comma adds nothing.
			List<int> groupNumberIntList = new List<int>();
			foreach (string groupNumberString in groupNumberStringList)
			{
				Int32 groupNumberInt;
				if (Int32.TryParse(groupNumberString, out groupNumberInt))
				{
					groupNumberIntList.Add(groupNumberInt);
				}

			}

			// The local group values must be in place before SetGenfenceGroup runs, because that
			// method reads them back with GetCurrentGroupValuesFromLocal.
			await App.Context.InsertGroupValuesInLocal(groupNumberIntList);

			// Geofences are only set up when device location is on. On Android, with punch
			// notifications enabled, the view is asked instead to request location access.
			if (DependencyService.Get<ITools>().GetLocationMode())
			{
				// Awaited so that every geofence key is written before the pay pickers are built.
				await SetGenfenceGroup();
			}
			else
			{
				// This is the Android-only slot of Device.OnPlatform. The message is sent only
				// when the employee has punch notifications on.
				if ((Device.OnPlatform(false, true, false)) && (App.Context.Access.Employee != null) &&
					(App.Context.Access.Employee.lEnablePunchNotification))
				{
					MessagingCenter.Send(this, "EnableLocationAccess");
				}

			}


			// The pay period and pay cycle pickers exist only for a user profile. Without one,
			// PayPeriodList and PayCycleList stay null.
			if (HasUserProfile)
			{
				// ID 0 is Previous and ID 1 is Current. The ID is what SaveSettings stores in
				// nPayPeriodEnum and in CommonUI.App.nPeriodSession.
				var payPeriodList = new List<PickerItem>()
				{
					new PickerItem(){ ID = 0, Description = AppResources.Previous },
					new PickerItem(){ ID = 1, Description = AppResources.Current }
				};
				PayPeriodList = new ObservableCollection<PickerItem>(payPeriodList);
				//select Current Pay Period
				PickerItem payPeriodPickerItem = payPeriodList.SingleOrDefault(s => s.ID == App.Context.Settings.nPayPeriodEnum);
				if (payPeriodPickerItem != null)
				{
					SelectedPayPeriod = payPeriodPickerItem;
				}
				else
				{
					// Any saved value other than 0 or 1 selects Current.
					SelectedPayPeriod = PayPeriodList.Where(x => x.ID == 1).FirstOrDefault();
				}

                //Pay Cycle Description
                ObservableCollection<PayCycleDescription> payCycleList = new ObservableCollection<PayCycleDescription>();
			    // If the request fails, payCycleList stays empty. The picker then has no items and
			    // SelectedPayCycle stays null, so SaveSettings stores an empty description.
			    var paycycleProfileResposne =
			        await App.Context.GetPayCycleDescriptions<FenteRio.Data.Models.PayPeriodModel.PayCycleDescription>();
			    if (paycycleProfileResposne._errorCode == ErrorCodes.OK)
			    {
			        payCycleList = paycycleProfileResposne.DataList;
			    }
			    else
			    {
			        DisplayError(paycycleProfileResposne._errorCode);
                }
                // Blank pay cycle descriptions are left out. Pay cycles are matched to the saved
                // setting by description, not by iSeq.
                List<PickerItem> pickerList = payCycleList.
                    Where(p => p.cDescription.Trim() != "").
					Select(p => new PickerItem() { ID = p.iSeq, Description = p.cDescription }).ToList();

				// The picker ID is the pay cycle iSeq, but only the Description is stored when
				// settings are saved.
				PayCycleList = new ObservableCollection<PickerItem>(pickerList);
				//select Current
				PickerItem paycyclePickerItem = pickerList.SingleOrDefault(s => s.Description == App.Context.Settings.cPayCycleDescription);
		        // With a saved description that no longer exists, the first non-blank pay cycle is
		        // chosen.
		        if (paycyclePickerItem != null)
		            SelectedPayCycle = paycyclePickerItem;
		        else if(PayCycleList.Count > 0)
					SelectedPayCycle = PayCycleList[0];
			}

			// The language IDs are fixed, not positional: French is always ID 5 but sits at index
			// 2 or 4 depending on whether the two Chinese entries are added.
			var languageList = new List<PickerItem>()
            {
                new PickerItem(){ ID = 1, Description = "English", Code="en" },
				new PickerItem(){ ID = 2, Description = "Español", Code="es" }
            };
            if(CommonUI.App.AppType == AppType.NOVAQUIK)
            {
                // The Chinese entries are added only for the NOVAQUIK app type, at indexes 2 and
                // 3.
                languageList.Add(new PickerItem() { ID = 3, Description = "简化中文", Code = "zh-hans" });
                languageList.Add(new PickerItem() { ID = 4, Description = "繁體中文", Code = "zh-hant" });
            }
			languageList.Add(new PickerItem(){ ID = 5, Description = "Français Canadien", Code="fr"});

			LanguageList = new ObservableCollection<PickerItem>(languageList);

            // isSelected stays true until some entry is picked, and it then drives the English
            // fallback after the loop.
            bool isSelected = true;
            
            // The device culture is loaded into the resource culture first, because the matching
            // loop compares against AppResources.Culture.Name.
            PortableResources.Resources.AppResources.Culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo(); // set the RESX for resource localization

            // A saved language code wins. When none is saved, the device culture is matched. The
            // first two entries compare only the two-letter prefix, and the Chinese entries
            // compare the full culture name.
            for (int i = 0; i < LanguageList.Count; i++)
            {
                // Once a language code is saved, every pass either matches it or continues, so the
                // device culture is never consulted. A saved code missing from this list, such as
                // zh-hans outside NOVAQUIK, falls through to English.
                if (App.Context.Settings.cLanguage.Length > 0)
                {
                    if (LanguageList[i].Code == App.Context.Settings.cLanguage)
                    {
                        SelectedLanguage = LanguageList[i];
                        isSelected = false;
                        break;
                    }
                    else
                        continue;
                }

                // For the first two entries only the first two letters are compared. For example,
                // a device culture of es-MX gives "es" and selects Spanish.
                if (i < 2)
                {
                    //System language is begin with en or es
                    if (PortableResources.Resources.AppResources.Culture.Name.Substring(0, 2).CompareTo(LanguageList[i].Code) == 0)
                    {
                        SelectedLanguage = LanguageList[i];
                        isSelected = false;
                        break;
                    }
                }
                else
                {
					// From index 2 onward the whole culture name must equal the entry's code.
					if (PortableResources.Resources.AppResources.Culture.Name.CompareTo(LanguageList[i].Code) == 0)
                    {
                        SelectedLanguage = LanguageList[i];
                        isSelected = false;
                        break;
                    }
                    else if (PortableResources.Resources.AppResources.Culture.Name.CompareTo("zh-TW") == 0 &&
                        CommonUI.App.AppType == AppType.NOVAQUIK)
                    {
                        // zh-TW is mapped to Traditional Chinese and zh-CN to Simplified. This
                        // uses fixed indexes 3 and 2, which hold only while the Chinese items
                        // follow English and Spanish.
                        SelectedLanguage = LanguageList[3];
                        isSelected = false;
                        break;
                    }
                    else if (PortableResources.Resources.AppResources.Culture.Name.CompareTo("zh-CN") == 0 &&
                        CommonUI.App.AppType == AppType.NOVAQUIK)
                    {
                        SelectedLanguage = LanguageList[2];
                        isSelected = false;
                        break;
                    }
                }
            }

            // If nothing matched, English is the default.
            if (isSelected)
                SelectedLanguage = LanguageList[0];


            // ID 0 shows the ID before the name and ID 1 the name before the ID. Unknown saved
            // values fall back to ID 0.
            var employeeDisplayList = new List<PickerItem>()
            {
                new PickerItem(){ ID = 0, Description = AppResources.IdName },
                new PickerItem(){ ID = 1, Description = AppResources.NameID }
            };
			EmployeeDisplayList = new ObservableCollection<PickerItem>(employeeDisplayList);
            //select Employee Display List
            PickerItem employeeDisplayPickerItem = employeeDisplayList.SingleOrDefault(s => s.ID == App.Context.Settings.nEmployeeDisplayEnum);
            if (employeeDisplayPickerItem != null)
                SelectedEmployeeDisplay = employeeDisplayPickerItem;
            else
                SelectedEmployeeDisplay = EmployeeDisplayList[0];


            // The group display uses the same pattern: ID 0 is code then description, ID 1 is
            // description then code, and the fallback is index 0.
            var groupDisplayList = new List<PickerItem>()
            {
                new PickerItem(){ ID = 0, Description = AppResources.CodeDescription },
                new PickerItem(){ ID = 1, Description = AppResources.DescriptionCode }
            };
			GroupDisplayList = new ObservableCollection<PickerItem>(groupDisplayList);
            //select Group Display List
            PickerItem groupDisplayPickerItem = groupDisplayList.SingleOrDefault(s => s.ID == App.Context.Settings.nGroupDisplayEnum);
            if (groupDisplayPickerItem != null)
                SelectedGroupDisplay = groupDisplayPickerItem;
            else
                SelectedGroupDisplay = GroupDisplayList[0];

            // The registration text reads as "user @ client". The user part stays empty when there
            // is no registration.
            string userUserName = "";
            if (App.Context.Registration != null)
            {
                userUserName = App.Context.Registration.cRegisterUserID;
            }
            // Registration is dereferenced here with no null check, even though the line above
            // checks it.
            RegisteredAsString = userUserName + " @ " + App.Context.Registration.cClientID;

            // This first assignment finds a null backing field and does not save. It still passes
            // through the location check, so the loaded value can come out false even when the
            // stored setting is true.
            lUseGPS = App.Context.Settings.lUseGPS;

            lEnableNotification = App.Context.Settings.lEnableNotification;
			// The OCR toggle always starts off, whatever is stored, and later saves carry that
			// false value through.
			lEnableOCR = false; // OCR is removing
            lEnableDefaultTeam = App.Context.Settings.lEnableDefaultTeam;
            lEnableAutoBeaconPunchAlert = App.Context.Settings.lEnableAutoBeaconPunchAlert;
			// The beacon alert toggle is shown only on Android and only for an employee with
			// beacons enabled. It is never hidden again here once shown.
			if (App.Context.Access.Employee != null &&
				App.Context.Access.Employee.lBeaconEnabled &&
				isAndroid)
			{
				IsShowEnableAutoBeaconPunchAlert = true;
			}
			
			// Like the other toggles, these first loads find null backing fields and do not
			// trigger a save.
			lEnableLogging = App.Context.Settings.lEnableLogging;
			// With no tab stored, the dashboard shows its first one (DashboardViewModel.DashBoardTap1Checked).
			DashBoardTap1Checked = App.Context.Settings.lDashBoardTap1 || (!App.Context.Settings.lDashBoardTap2 && !App.Context.Settings.lDashBoardTap3);
			DashBoardTap2Checked = App.Context.Settings.lDashBoardTap2;
			DashBoardTap3Checked = App.Context.Settings.lDashBoardTap3;
            //Export Schedule Reminder List populate
            var reminderList = new List<PickerItem>()
            {
                new PickerItem(){ ID = 0, Description = AppResources.Off },
                new PickerItem(){ ID = 1, Description = "0 " + AppResources.minutes+ " " + AppResources.before },
                new PickerItem(){ ID = 2, Description = "1 " + AppResources.minute+ " " + AppResources.before },
                new PickerItem(){ ID = 3, Description = "5 " + AppResources.minutes+ " " + AppResources.before },
                new PickerItem(){ ID = 4, Description = "10 " + AppResources.minutes+ " " + AppResources.before },
                new PickerItem(){ ID = 5, Description = "15 " + AppResources.minutes+ " " + AppResources.before },
                new PickerItem(){ ID = 6, Description = "20 " + AppResources.minutes+ " " + AppResources.before },
                new PickerItem(){ ID = 7, Description = "25 " + AppResources.minutes+ " " + AppResources.before },
                new PickerItem(){ ID = 8, Description = "30 " + AppResources.minutes+ " " + AppResources.before },
                new PickerItem(){ ID = 9, Description = "45 " + AppResources.minutes+ " " + AppResources.before },
                new PickerItem(){ ID = 10, Description = "1 " + AppResources.hour+ " " + AppResources.before },
                new PickerItem(){ ID = 11, Description = "2 " + AppResources.hours+ " " + AppResources.before },
                new PickerItem(){ ID = 12, Description = "3 " + AppResources.hours+ " " + AppResources.before },
                new PickerItem(){ ID = 13, Description = "12 " + AppResources.hours+ " " + AppResources.before },
                new PickerItem(){ ID = 14, Description = "24 " + AppResources.hours+ " " + AppResources.before }
            };
			// Each reminder ID equals its index in the list, so index 8 is ID 8, "30 minutes
			// before", which is the fallback when the saved value matches no ID.
			ExportScheduleReminderList = new ObservableCollection<PickerItem>(reminderList);
            PickerItem reminderPickerItem = reminderList.SingleOrDefault(s => s.ID == App.Context.Settings.nExportScheduleReminder);
            if (reminderPickerItem != null)
                SelectedReminder = reminderPickerItem;
            else
                SelectedReminder = ExportScheduleReminderList[8];


            // The auto-logout IDs are the minute counts themselves (1, 3, 5), so SaveSettings
            // stores the number of minutes directly. The fallback is 1 minute.
            var autoLogOutTimeList = new List<PickerItem>()
            {
                new PickerItem(){ ID = 1, Description = "1 " + AppResources.minute },
                new PickerItem(){ ID = 3, Description = "3 " + AppResources.minutes },
                new PickerItem(){ ID = 5, Description = "5 " + AppResources.minutes },
            };
			AutoLogOutTimeList = new ObservableCollection<PickerItem>(autoLogOutTimeList);
            PickerItem autoLogoutTimePickerItem = autoLogOutTimeList.SingleOrDefault(s => s.ID == App.Context.Settings.nAutoLogOutTime);
            if (autoLogoutTimePickerItem != null)
                SelectedAutoLogOutTime = autoLogoutTimePickerItem;
            else
                SelectedAutoLogOutTime = AutoLogOutTimeList[0];


        }
		/// <summary>
		/// An async void wrapper lets callers that cannot await start a group reload. Because
		/// nothing awaits it, the caller continues before the group list is filled.
		/// </summary>
		public async void GetGroupData()
		{
			await LoadGroupData();
		}
		/// <summary>
		/// Builds the group-by picker. It offers groups named in the timesheet fields that also
		/// exist in the group list, and it stores a default when no group-by has been saved yet.
		/// </summary>
		private async Task LoadGroupData()
		{
            ObservableCollection<Group> groupList = new ObservableCollection<Group>();
            bool loadFromAPI = true;
            // Groups already cached in the context are used, and the API is only called when the
            // cache is empty.
            if (App.Context.Groups != null && App.Context.Groups.Count > 0)
            {
                groupList = App.Context.Groups;
                loadFromAPI = false;
            }
            
            if (loadFromAPI)
            {
                // On an error the group list stays empty, so only the timesheet-field path can
                // still produce no items.
                DataResponseList<Group> groupProfileResponse = await App.Context.GetGroups<Group>();
                if (groupProfileResponse._errorCode == ErrorCodes.OK)
                {
                    groupList = groupProfileResponse.DataList;
                }
                else
                {
                    DisplayError(groupProfileResponse._errorCode);
                }
            }

            ObservableCollection<TimesheetField> timesheetFieldList;
            // The timesheet fields are fetched synchronously with ProfileType.None. If that fails,
            // an empty list leads to the single-group fallback below.
            DataResponseList<TimesheetField> getTimesheetFieldsResponse = App.Context.GetTimesheetFields(ProfileType.None);
            if (getTimesheetFieldsResponse._errorCode == ErrorCodes.OK)
            {
                timesheetFieldList = getTimesheetFieldsResponse.DataList;
            }
            else
            {
                timesheetFieldList = new ObservableCollection<TimesheetField>();
                DisplayError(getTimesheetFieldsResponse._errorCode);
            }

            // The group values come from the timesheet fields by Tool.GetTimesheetGroupValues.
            // Their iGroupNumber values decide which groups are offered.
            List<GroupValue> timesheetGroupValueList = Tool.GetTimesheetGroupValues(timesheetFieldList);

            if (HasUserProfile)
            {
				List<PickerItem> pickerList = new List<PickerItem>();
				// When the timesheet has group fields, only groups that also exist in the group
				// list are offered. Otherwise the first group is the only choice.
				if (timesheetGroupValueList.Count > 0)
				{
					for (int i = 0; i < timesheetGroupValueList.Count; i++)
					{
						// SingleOrDefault expects each group number to appear at most once in
						// groupList.
						Group group = groupList.SingleOrDefault(g => g.iGroupNumber == timesheetGroupValueList[i].iGroupNumber);

						if (group != null)
						{
						    // For example, if the timesheet names groups 3 and 9 and the group
						    // list holds only 3, the picker gets a single item with ID 3 and group
						    // 3's caption.
						    pickerList.Add(new PickerItem() { ID = timesheetGroupValueList[i].iGroupNumber, Description = group.cGroupCaption });
                        }
                    }
                }
                else if(groupList.Count > 0)
				{
					// Without timesheet group values, only the first group in the list is offered.
					pickerList.Add(new PickerItem() { ID = groupList[0].iGroupNumber, Description = groupList[0].cGroupCaption });
				}

				GroupList = new ObservableCollection<PickerItem>(pickerList);
                //select Current
                PickerItem groupPickerItem = pickerList.SingleOrDefault(s => s.ID == App.Context.Settings.nGroupNumberToGroupBy);
                if (groupPickerItem != null)
                    SelectedGroup = groupPickerItem;
                else if (GroupList.Count > 0)
					SelectedGroup = GroupList[0];

				// A group-by of 0 means nothing has been stored yet, so the default group chosen
				// here is saved right away.
				if(App.Context.Settings.nGroupNumberToGroupBy == 0)
					SaveSettings();
            }
        }

		#region Read-Write Property
		/// <summary>
		/// These backing fields start null or false. The setters below depend on the null starting
		/// state to tell the initial load apart from a user change.
		/// </summary>
		bool _IsAndroidOriOS;
		bool _isAndroid;
		string _AppVersion;
		bool _hasEmployeeProfile;
		bool _hasUserProfile;
		bool _hasWFMEnabled;
		string _EnableDefaultTeam;
		bool _gpsRequired;
		string _selectedPasscodeText;
		ObservableCollection<PickerItem> _PageList;
		PickerItem _selectedPage;
		ObservableCollection<PickerItem> _payPeriodList;
		PickerItem _selectedPayPeriod;
		ObservableCollection<PickerItem> _payCycleList;
		PickerItem _selectedPayCycle;
		ObservableCollection<PickerItem> _LanguageList;
		PickerItem _selectedLanguage;
		ObservableCollection<PickerItem> _employeeDisplayList;
		PickerItem _selectedEmployeeDisplay;
		ObservableCollection<PickerItem> _groupDisplayList;
		PickerItem _selectedGroupDisplay;
		ObservableCollection<PickerItem> _ExportScheduleReminderList;
		PickerItem _selectedReminder;
		ObservableCollection<PickerItem> _autoLogOutTimeList;
		PickerItem _selectedAutoLogOutTime;
		ObservableCollection<PickerItem> _GroupList;
		PickerItem _selectedGroup;
		string _registeredAsString;

		/// <summary>
		/// A plain notifying property with no save. The platform, profile, version and label
		/// properties below follow the same pattern.
		/// </summary>
		public bool IsAndroidOriOS
        {
            get { return _IsAndroidOriOS; }
            set
            {
                _IsAndroidOriOS = value;
                OnPropertyChanged("IsAndroidOriOS");
            }
        }
        public bool isAndroid
        {
            get { return _isAndroid; }
            set
            {
                _isAndroid = value;
                OnPropertyChanged("isAndroid");
            }
        }
        public string AppVersion
        {
            get { return _AppVersion; }
            set
            {
                _AppVersion = value;
                OnPropertyChanged("AppVersion");   
            }
        }
		public bool HasEmployeeProfile
        {
            get { return _hasEmployeeProfile; }
            set
            {
                _hasEmployeeProfile = value;
                OnPropertyChanged("HasEmployeeProfile");
            }
        }
        public bool HasUserProfile
        {
            get { return _hasUserProfile; }
            set
            {
                _hasUserProfile = value;
                OnPropertyChanged("HasUserProfile");
            }
        }
        public bool HasWFMEnabled
        {
            get { return _hasWFMEnabled; }
            set
            {
                _hasWFMEnabled = value;
                OnPropertyChanged("HasWFMEnabled");
            }
        }
        public string EnableDefaultTeam
        {
            get { return _EnableDefaultTeam; }
            set
            {
                _EnableDefaultTeam = value;
                OnPropertyChanged("EnableDefaultTeam");
            }
        }

        /// <summary>
        /// Set once in the constructor from the employee's access flags and read again in LoadData
        /// to force GPS on.
        /// </summary>
        public bool GpsRequired
        {
            get { return _gpsRequired; }
            set
            {
                _gpsRequired = value;
                OnPropertyChanged("GpsRequired");
            }
        }


        //Passcode
        public string SelectedPasscodeText
        {
            get { return _selectedPasscodeText; }
            set
            {
                _selectedPasscodeText = value;
                OnPropertyChanged("SelectedPasscodeText");
            }
        }
        /// <summary>
        /// The list properties only replace the collection and notify. They never save on their
        /// own.
        /// </summary>
        public ObservableCollection<PickerItem> PageList
        {
            get { return _PageList; }
            set
            {
                _PageList = value;
                OnPropertyChanged("PageList");
            }
        }
        public PickerItem SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                if (_selectedPage != value)
                {
                    // The first assignment, made while LoadData fills the picker, finds a null
                    // backing field and does not save. Only later changes by the user call
                    // SaveSettings. Every Selected* and l* setter below follows the same rule.
                    bool saveSetting = (_selectedPage == null) ? false : true;
                    _selectedPage = value;
                    OnPropertyChanged("SelectedPage");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public ObservableCollection<PickerItem> PayPeriodList
        {
            get { return _payPeriodList; }
            set
            {
                _payPeriodList = value;
                OnPropertyChanged("PayPeriodList");
            }
        }
        public PickerItem SelectedPayPeriod
        {
            get { return _selectedPayPeriod; }
            set
            {
                if (_selectedPayPeriod != value)
                {
                    bool saveSetting = (_selectedPayPeriod == null) ? false : true;
                    _selectedPayPeriod = value;
                    OnPropertyChanged("SelectedPayPeriod");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public ObservableCollection<PickerItem> PayCycleList
        {
            get { return _payCycleList; }
            set
            {
                _payCycleList = value;
                OnPropertyChanged("PayCycleList");
            }
        }
        public PickerItem SelectedPayCycle
        {
            get { return _selectedPayCycle; }
            set
            {
                if (_selectedPayCycle != value)
                {
                    bool saveSetting = (_selectedPayCycle == null) ? false : true;
                    _selectedPayCycle = value;
                    OnPropertyChanged("SelectedPayCycle");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public ObservableCollection<PickerItem> LanguageList
        {
            get { return _LanguageList; }
            set
            {
                _LanguageList = value;
                OnPropertyChanged("LanguageList");
            }
        }
        /// <summary>
        /// Unlike the other selections, the language setter applies the change immediately to
        /// App.Language and the resource culture, even on the first assignment.
        /// </summary>
        public PickerItem SelectedLanguage
        {
            get { return _selectedLanguage; }
            set
            {
                if (_selectedLanguage != value)
                {
                    // The first language assignment leaves the platform culture as it is and only
                    // reloads the resource culture. Later choices call SetCurrentCultureInfo
                    // before the resource culture is read back.
                    bool setCurCult = (_selectedLanguage == null) ? false : true;
                    bool saveSetting = false;
                    if (_selectedLanguage != null)
                    {
                        saveSetting = true;
                    }


                    _selectedLanguage = value;
                    // This throws if value is null, because the setter reads value.Code without a
                    // check. Callers must always pass a list item.
                    App.Language = value.Code;
                    // The in-memory language setting is updated here on every change, including
                    // the initial one that does not persist.
                    App.Context.Settings.cLanguage = App.Language;
					if (setCurCult)
						DependencyService.Get<ILocalize>().SetCurrentCultureInfo();
					// The resource culture is read back after any change, so AppResources lookups
					// made after this setter use the chosen language.
					PortableResources.Resources.AppResources.Culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
					OnPropertyChanged("SelectedLanguage");

                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public ObservableCollection<PickerItem> EmployeeDisplayList
        {
            get { return _employeeDisplayList; }
            set
            {
                _employeeDisplayList = value;
                OnPropertyChanged("EmployeeDisplayList");
            }
        }
        public PickerItem SelectedEmployeeDisplay
        {
            get { return _selectedEmployeeDisplay; }
            set
            {
                if (_selectedEmployeeDisplay != value)
                {
                    bool saveSetting = (_selectedEmployeeDisplay == null) ? false : true;
                    _selectedEmployeeDisplay = value;
                    OnPropertyChanged("SelectedEmployeeDisplay");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public ObservableCollection<PickerItem> GroupDisplayList
        {
            get { return _groupDisplayList; }
            set
            {
                _groupDisplayList = value;
                OnPropertyChanged("GroupDisplayList");
            }
        }
        public PickerItem SelectedGroupDisplay
        {
            get { return _selectedGroupDisplay; }
            set
            {
                if (_selectedGroupDisplay != value)
                {
                    bool saveSetting = (_selectedGroupDisplay == null) ? false : true;
                    _selectedGroupDisplay = value;
                    OnPropertyChanged("SelectedGroupDisplay");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public ObservableCollection<PickerItem> ExportScheduleReminderList
        {
            get { return _ExportScheduleReminderList; }
            set
            {
                _ExportScheduleReminderList = value;
                OnPropertyChanged("ExportScheduleReminderList");
            }
        }
        public PickerItem SelectedReminder
        {
            get { return _selectedReminder; }
            set
            {
                if (_selectedReminder != value)
                {
                    bool saveSetting = (_selectedReminder == null) ? false : true;
                    _selectedReminder = value;
                    OnPropertyChanged("SelectedReminder");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public ObservableCollection<PickerItem> AutoLogOutTimeList
        {
            get { return _autoLogOutTimeList; }
            set
            {
                _autoLogOutTimeList = value;
                OnPropertyChanged("AutoLogOutTimeList");
            }
        }
        public PickerItem SelectedAutoLogOutTime
        {
            get { return _selectedAutoLogOutTime; }
            set
            {
                if (_selectedAutoLogOutTime != value)
                {
                    bool saveSetting = (_selectedAutoLogOutTime == null) ? false : true;
                    _selectedAutoLogOutTime = value;
                    OnPropertyChanged("SelectedAutoLogOutTime");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
		public ObservableCollection<PickerItem> GroupList
		{
			get { return _GroupList; }
			set
			{
				_GroupList = value;
				OnPropertyChanged("GroupList");
			}
		}
        public PickerItem SelectedGroup
        {
            get { return _selectedGroup; }
            set
            {
                if (_selectedGroup != value)
                {
                    bool saveSetting = (_selectedGroup == null) ? false : true;
                    _selectedGroup = value;
                    OnPropertyChanged("SelectedGroup");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }



        public string RegisteredAsString
        {
            get { return _registeredAsString; }
            set
            {
                _registeredAsString = value;
                OnPropertyChanged("RegisteredAsString");
            }
        }


        bool? _lUseGPS;
        /// <summary>
        /// An unset value reads as false.
        /// </summary>
        public bool lUseGPS
        {
            get { if (!_lUseGPS.HasValue)
                    return false;
                else
                    return _lUseGPS.Value; }
            set
            {
                // Enabling GPS has no effect while device location services are off. Both the flag
                // and lUseGPSInDevice are then forced to false, whatever value was passed in.
                if (_lUseGPS != value)
                {
                    bool saveSetting = (_lUseGPS == null) ? false : true;
                    if (!DependencyService.Get<ITools>().GetLocationMode())
                    {
                        value = false;
                        lUseGPSInDevice = false;
                        _lUseGPS = false;
                    }
                    else
                    {
                        // While location services are on, lUseGPSInDevice becomes true even if GPS
                        // itself is being turned off.
                        lUseGPSInDevice = true;
                        _lUseGPS = value;
                    }
                    OnPropertyChanged("lUseGPS");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        bool? _lUseGPSInDevice;
        /// <summary>
        /// This tracks only whether device location was on at the last lUseGPS change. It never
        /// saves and is not part of Setting.
        /// </summary>
        public bool lUseGPSInDevice
        {
            get
            {
                if (!_lUseGPSInDevice.HasValue)
                    return false;
                else
                    return _lUseGPSInDevice.Value;
            }
            set
            {
                if (_lUseGPSInDevice != value)
                {
                    _lUseGPSInDevice = value;
                    OnPropertyChanged("lUseGPSInDevice");
                }
            }
        }
        bool? _lEnableNotification;
        public bool lEnableNotification
        {
            get { if (!_lEnableNotification.HasValue)
                    return false;
                else
                    return _lEnableNotification.Value; }
            set
            {
                if (_lEnableNotification != value)
                {
                    bool saveSetting = (_lEnableNotification == null) ? false : true;
                    _lEnableNotification = value;
                    OnPropertyChanged("lEnableNotification");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        bool? _lEnableOCR;
        public bool lEnableOCR
        {
            get { if (!_lEnableOCR.HasValue)
                    return false;
                else
                    return _lEnableOCR.Value; }
            set
            {
                if (_lEnableOCR != value)
                {
                    bool saveSetting = (_lEnableOCR == null) ? false : true;
                    _lEnableOCR = value;
                    OnPropertyChanged("lEnableOCR");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        /// <summary>
        /// An unset default-team flag reads as true. The same holds for the auto beacon punch alert
        /// below, while logging reads false when unset.
        /// </summary>
        bool? _lEnableDefaultTeam;
        public bool lEnableDefaultTeam
        {
            get
            {
                if (!_lEnableDefaultTeam.HasValue)
                    return true;
                else
                    return _lEnableDefaultTeam.Value;
            }
            set
            {
                if (_lEnableDefaultTeam != value)
                {
                    bool saveSetting = (_lEnableDefaultTeam == null) ? false : true;
                    _lEnableDefaultTeam = value;
                    OnPropertyChanged("lEnableDefaultTeam");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
		bool _IsShowEnableAutoBeaconPunchAlert;
		public bool IsShowEnableAutoBeaconPunchAlert
		{
			get { return _IsShowEnableAutoBeaconPunchAlert; }
			set
			{
				_IsShowEnableAutoBeaconPunchAlert = value;
				OnPropertyChanged("IsShowEnableAutoBeaconPunchAlert");
			}
		}
		bool? _lEnableAutoBeaconPunchAlert;
        public bool lEnableAutoBeaconPunchAlert
        {
            get
            {
                if (!_lEnableAutoBeaconPunchAlert.HasValue)
                    return true;
                else
                    return _lEnableAutoBeaconPunchAlert.Value;
            }
            set
            {
                if (_lEnableAutoBeaconPunchAlert != value)
                {
                    bool saveSetting = (_lEnableAutoBeaconPunchAlert == null) ? false : true;
                    _lEnableAutoBeaconPunchAlert = value;
                    OnPropertyChanged("lEnableAutoBeaconPunchAlert");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }

        bool? _lEnableLogging;
        public bool lEnableLogging
        {
            get
            {
                return _lEnableLogging.GetValueOrDefault();
            }
            set
            {
                if (_lEnableLogging != value)
                {
                    bool saveSetting = (_lEnableLogging == null) ? false : true;
                    _lEnableLogging = value;
                    OnPropertyChanged("lEnableLogging");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }

        // The dashboard's tabs (attendance, time off, schedule) the dashboard shows; the first
        // load from the settings is not saved back, as above.
        bool? _DashBoardTap1Checked;
        public bool DashBoardTap1Checked
        {
            get { return _DashBoardTap1Checked.GetValueOrDefault(); }
            set { if (SetDashBoardTap(ref _DashBoardTap1Checked, value)) OnPropertyChanged("DashBoardTap1Checked"); }
        }

        bool? _DashBoardTap2Checked;
        public bool DashBoardTap2Checked
        {
            get { return _DashBoardTap2Checked.GetValueOrDefault(); }
            set { if (SetDashBoardTap(ref _DashBoardTap2Checked, value)) OnPropertyChanged("DashBoardTap2Checked"); }
        }

        bool? _DashBoardTap3Checked;
        public bool DashBoardTap3Checked
        {
            get { return _DashBoardTap3Checked.GetValueOrDefault(); }
            set { if (SetDashBoardTap(ref _DashBoardTap3Checked, value)) OnPropertyChanged("DashBoardTap3Checked"); }
        }

        /// <summary>
        /// Shared by the three dashboard tab setters. It saves only when the old value was not
        /// null, and returns whether anything changed so the caller raises the notification after
        /// the save. It does not clear the other two tabs.
        /// </summary>
        private bool SetDashBoardTap(ref bool? pTap, bool pValue)
        {
            if (pTap == pValue)
                return false;
            bool saveSetting = pTap != null;
            pTap = pValue;
            if (saveSetting)
                SaveSettings();
            return true;
        }
        #endregion
        #region Read-Only Property
        /// <summary>
        /// Assigned in the constructor and bound by the view.
        /// </summary>
        public ICommand AccountAction { get; set; }
        public ICommand PasscodeAction { get; set; }
        public ICommand RefreshDBAction { get; set; }
        public ICommand EnableBeaconAdminAction { get; set; }
        public ICommand LegalStatementAction { get; set; }
        public ICommand PrivacyStatementAction { get; set; }
        public ICommand TermsOfUseAction { get; set; }
        public ICommand SendLogAction { get; set; }

        #endregion
        #region public function
        /// <summary>
        /// Only the passcode login method counts as On. Every other login method shows Off.
        /// </summary>
        public void LoadCurrentPasscodeSetting()
        {
            if(App.Context.Settings.nLoginMethod == (int)LoginMethod.PASSCODE)
            {
                SelectedPasscodeText = AppResources.On;
            }
            else
            {
                SelectedPasscodeText = AppResources.Off;
            }
        }

        /// <summary>
        /// EntryFromMenu is set before the push. On Android the back and title texts are set after
        /// the push and applied with ChangeActionBarTitle.
        /// </summary>
        public async Task LoadAccountInfoView()
        {
			CommonUI.App.EntryFromMenu = true;
			await _navigation.PushAsync(new AccountInfoView());
            if (isAndroid)
            {
                CommonUI.App.BackTitleText = AppResources.Back;
                CommonUI.App.FunctionNameTitleText = AppResources.AccountInformation;
                DependencyService.Get<ITools>().ChangeActionBarTitle(false);
            }
        }
        /// <summary>
        /// With passcode login on, the current passcode must first be checked through PasscodeView
        /// in its settings mode. Otherwise the screen goes straight to managing the passcode.
        /// </summary>
        public async Task LoadPasscodeView()
        {
            if (App.Context.Settings.nLoginMethod == (int)LoginMethod.PASSCODE)
            {
				await _navigation.PushAsync(new PasscodeView(null, PasscodeViewModel.PageType.CheckPasscode_Settings, false));
                
            }
            else
            {
				await _navigation.PushAsync(new ManagePasscodeView());
                
            }
            if (isAndroid)
            {
                CommonUI.App.BackTitleText = AppResources.Back;
                CommonUI.App.FunctionNameTitleText = AppResources.SetupPasscode;
                DependencyService.Get<ITools>().ChangeActionBarTitle(false);
            }
        }
        /// <summary>
        /// IsBusy covers the whole refresh. The view receives the result text through the
        /// RefreshDBMessage subscription.
        /// </summary>
        public async Task RefreshDB()
        {
            IsBusy = true;
            if (await App.Context.RefreshDB(""))
            {
                MessagingCenter.Send<SettingsMDViewModel, string>(this, "RefreshDBMessage", AppResources.MsgDataIntegrityCheck);
            }
            else
            {
                MessagingCenter.Send<SettingsMDViewModel, string>(this, "RefreshDBMessage", AppResources.MsgDataIntegrityCheck);
            }
            IsBusy = false;
        }
        /// <summary>
        /// Shared by EnableBeaconAdmin and its timer callback. It counts taps inside the current
        /// 2-second window.
        /// </summary>
        int EnableBeaconScanCounter;
        /// <summary>
        /// Three calls within 2 seconds of the first one send BeaconAdminEnable. The timer returns
        /// false, so it runs once and then resets the counter.
        /// </summary>
        public async Task EnableBeaconAdmin()
        {
            // The timer is started only on the first tap of a window. For example, taps at 0 s,
            // 0.6 s and 1.4 s reach 3 and send the message. The timer still fires at 2 s and sets
            // the counter to 0 again.
            if (EnableBeaconScanCounter == 0)
            {
                Device.StartTimer(new TimeSpan(0, 0, 0, 0, 2000), EnableBeaconAdminCount);
            }
            EnableBeaconScanCounter++;
            if (EnableBeaconScanCounter >= 3)
            {
                MessagingCenter.Send<SettingsMDViewModel>(this, "BeaconAdminEnable");
                EnableBeaconScanCounter = 0;
            }
        }
        /// <summary>
        /// Returning false tells Device.StartTimer not to run again, so each window has exactly one
        /// reset.
        /// </summary>
        private bool EnableBeaconAdminCount()
        {
            EnableBeaconScanCounter = 0;
            return false;                
        }
        /// <summary>
        /// Each legal page opens in a WebPageView with a fixed address. The resource string is used
        /// both as the view's argument and as its page title.
        /// </summary>
        public async Task LoadTermsOfUseWebPageView()
        {
			await _navigation.PushAsync(new WebPageView("https://services.vendor.example/static/TOS.html", AppResources.TermsOfUse)
            {
                Title = AppResources.TermsOfUse
            });
        }
        public async Task LoadLegalStatementWebPageView()
        {
			await _navigation.PushAsync(new WebPageView("https://online.portal.example/app/legalstatement.aspx", AppResources.LegalStatement)
            {
                Title = AppResources.LegalStatement
            });
        }
        public async Task LoadPrivacyStatementWebPageView()
        {
            string Url = "https://online.portal.example/app/privacystatement.aspx";
            // The JALVOTRO app type opens a different privacy page. Every other app type uses the
            // portal page.
            if (CommonUI.App.AppType == AppType.JALVOTRO)
                Url = "https://www.vendor.example/privacy-policy/";

            await _navigation.PushAsync(new WebPageView(Url, AppResources.PrivacyStatement)
            {
                Title = AppResources.PrivacyStatement
            });
        }
        /// <summary>
        /// Rebuilds a whole Setting from the view model's current state rather than from the
        /// changed field alone, so every selection used here must already be loaded. LoadData makes
        /// sure of this before any setter can save.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                IsBusy = true;
                Setting setting = new Setting();

				// This reads the backing field directly, so SelectedPage must have been set.
				// LoadData always sets it.
				setting.nHomePageEnum = _selectedPage.ID;

				setting.lUseGPS = lUseGPS;
                // With GPS off, the cached last location is cleared so no stale fix is reused
                // later.
                if (!lUseGPS)
                {
                    App.Context.Session.GPSLastLocation = "";
                    App.Context.Session.GPSLastUpdated = DateTime.MinValue;
                }
                // Notifications are copied here and again into App.Context.Settings, then used
                // below for the notification token.
                setting.lEnableNotification = lEnableNotification;
                if (HasUserProfile)
                {
                    // With a user profile the pay period must already be chosen, or this line
                    // throws. Without one, the pay period is always Current (1).
                    setting.nPayPeriodEnum = _selectedPayPeriod.ID;
                    if (_selectedPayCycle != null)
                        setting.cPayCycleDescription = _selectedPayCycle.Description;
                    else
                        setting.cPayCycleDescription = "";

					// With no group selected, the group-by stored so far is kept unchanged.
					if (SelectedGroup != null)
						setting.nGroupNumberToGroupBy = SelectedGroup.ID;
					else
						setting.nGroupNumberToGroupBy = App.Context.Settings.nGroupNumberToGroupBy;
                }
                else
                {
                    setting.nPayPeriodEnum = 1;
                }
                // The display choices and the language are required. Each is set during LoadData
                // before any save can happen.
                setting.nEmployeeDisplayEnum = _selectedEmployeeDisplay.ID;
                setting.nGroupDisplayEnum = _selectedGroupDisplay.ID;
                setting.cLanguage = SelectedLanguage.Code;

                // Login method and Touch ID are copied unchanged, because this screen does not
                // edit them.
                setting.nLoginMethod = App.Context.Settings.nLoginMethod;
                setting.lUseTouchID = App.Context.Settings.lUseTouchID;

                if (SelectedReminder != null)
                {
                    // The stored reminder is the picker ID plus one. After the save, the in-memory
                    // setting is put back to the raw picker ID. For example, "30 minutes before"
                    // has ID 8, so 9 is persisted while 8 stays in memory. Both sides of this
                    // offset must change together.
                    setting.nExportScheduleReminder = SelectedReminder.ID + 1;
                }
                // The auto-logout value is the number of minutes, because the picker IDs are 1, 3
                // and 5.
                if (SelectedAutoLogOutTime != null)
                {
                    setting.nAutoLogOutTime = SelectedAutoLogOutTime.ID;
                }

                // These three flags are written into App.Context.Settings first and then copied
                // into setting. The other fields go the opposite way, in the block below.
                App.Context.Settings.lEnableOCR = lEnableOCR;
                App.Context.Settings.lEnableDefaultTeam = lEnableDefaultTeam;
                App.Context.Settings.lEnableAutoBeaconPunchAlert = lEnableAutoBeaconPunchAlert;
                if (lEnableAutoBeaconPunchAlert)
                {
                    // The auto beacon alert flag is also passed to platform code as "1" or "0".
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("EnableAutoBeaconPunchAlert", "1");
                }
                else
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("EnableAutoBeaconPunchAlert", "0");
                }
                setting.lEnableOCR = App.Context.Settings.lEnableOCR;
				setting.lEnableDefaultTeam = App.Context.Settings.lEnableDefaultTeam;
                setting.lEnableAutoBeaconPunchAlert = App.Context.Settings.lEnableAutoBeaconPunchAlert;
                
                setting.lEnableLogging = lEnableLogging;                
                setting.lDashBoardTap1 = DashBoardTap1Checked;
                setting.lDashBoardTap2 = DashBoardTap2Checked;
                setting.lDashBoardTap3 = DashBoardTap3Checked;
                
                // The logging time stays unchanged across saves while logging remains on, so
                // repeated saves do not move it forward.
                if(lEnableLogging)
                {
                    // The time logging was turned on is kept from the first time it was enabled.
                    // Turning logging off deletes the log file and clears that time.
                    if (App.Context.Settings.tLogEnabledTime == null)
                        setting.tLogEnabledTime = DateTime.Now;
                    else
                        setting.tLogEnabledTime = App.Context.Settings.tLogEnabledTime;
                }
                else
                {
                    // The previous log file is deleted only when a logging time was stored.
                    if (App.Context.Settings.tLogEnabledTime != null)
                        DataContext.Logger.DeletePreviousLogFile();

                    setting.tLogEnabledTime = null;
                }

				// A failure while copying into App.Context.Settings is reported but does not stop
				// the token update and the persist that follow.
				try{
					App.Context.Settings.nHomePageEnum = setting.nHomePageEnum;
					
	                // GPS is copied from the property rather than from setting, though both hold
	                // the same value.
	                App.Context.Settings.lUseGPS = lUseGPS;
	                App.Context.Settings.lEnableNotification = setting.lEnableNotification;
	                App.Context.Settings.nPayPeriodEnum = setting.nPayPeriodEnum;
	                App.Context.Settings.cPayCycleDescription = setting.cPayCycleDescription;

	                App.Context.Settings.nGroupNumberToGroupBy = setting.nGroupNumberToGroupBy;

	                App.Context.Settings.nEmployeeDisplayEnum = setting.nEmployeeDisplayEnum;
	                App.Context.Settings.nGroupDisplayEnum = setting.nGroupDisplayEnum;
	                App.Context.Settings.cLanguage = setting.cLanguage;

	                App.Context.Settings.nExportScheduleReminder = setting.nExportScheduleReminder;
	                App.Context.Settings.nAutoLogOutTime = setting.nAutoLogOutTime;

	                App.Context.Settings.lEnableLogging = setting.lEnableLogging;
					App.Context.Settings.tLogEnabledTime = setting.tLogEnabledTime;
					App.Context.Settings.lDashBoardTap1 = setting.lDashBoardTap1;
					App.Context.Settings.lDashBoardTap2 = setting.lDashBoardTap2;
					App.Context.Settings.lDashBoardTap3 = setting.lDashBoardTap3;
				}
				catch(Exception ex){
					DisplayError(AppResources.UnexpectedErrorMsg);
					this.PostError(ex);
				}
                // The token is updated with the inverse of the notification flag, so turning
                // notifications off passes true.
                App.Context.UpdateNotificationToken(GetNotificationToken(), !lEnableNotification, CommonUI.App.AppType);
                // Persists the Setting built above. Any field not assigned here keeps the Setting
                // type's default.
                App.Context.SaveMobileSettings(setting);

                // This overwrites the ID+1 value copied into App.Context.Settings above, so
                // in-memory code sees the picker ID and not the persisted value.
                if (SelectedReminder != null)
                {
                    App.Context.Settings.nExportScheduleReminder = SelectedReminder.ID;
                }

                // The session period follows the pay period picker: 0 for Previous, 1 for Current.
                if (SelectedPayPeriod != null)
                {
                    CommonUI.App.nPeriodSession = SelectedPayPeriod.ID;
                }
                
                // IsBusy is lowered only when the whole save gets this far.
                IsBusy = false;

            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                this.PostError(ex);
            }
        }

		/// <summary>
		/// Writes geofence regions for the GPS group's values into platform storage. The values
		/// must already be in the local store, which GetEmployeenGroupValuenPayCycleDescriptions
		/// sees to before calling this.
		/// </summary>
		private async Task SetGenfenceGroup()
		{
			try
			{
				var SystemSetting = await App.Context.GetSystemSetting();
				// Counter numbers the regions written so far and becomes the final
				// GeofenceRegionCounter value.
				int Counter = 0;
				double radius = 0;
				bool Enable = false;
				String GeofenceSetting = "";
				// With no system setting, nothing is written at all, not even the counter.
				if (SystemSetting != null)
				{

					if (App.Context.Access.Employee == null)
					{
						// Without an employee the count is reset to 0, which turns off every
						// region stored earlier.
						DependencyService.Get<ITools>().SetAutoPostPunchInformation("GeofenceRegionCounter", "0");
						return;
					}
					// The zeros are passed through unchanged to GetCurrentGroupValuesFromLocal
					// along with the GPS group number.
					var GroupValues = await App.Context.GetCurrentGroupValuesFromLocal(SystemSetting.nGPSGroupNumber, 0, 0);
					// If there are no group values, or the employee does not use punch
					// notifications, Counter stays 0. Writing that 0 below turns off the stored
					// regions.
					if (GroupValues != null && GroupValues.DataList != null)
					{
						if ((App.Context.Access.Employee != null) &&
							(App.Context.Access.Employee.lEnablePunchNotification == true))
						{
							// The radius setting is multiplied by 1600 before use. For example,
							// 0.5 becomes 800.
							radius = Convert.ToDouble(App.Context.Access.Employee.nGPSGroupRadius) *
												  1600;

							Enable = true;

						}

						if (Enable){
							// The third platform gets the whole group list and radius in a single
							// call. The other platforms store each region as a numbered key read
							// elsewhere.
							if (Device.OnPlatform(false, false, true) == true)
							{
								DependencyService.Get<ITools>().SetGeofence(GroupValues.DataList, radius);

							}
							else
							{
								// Each group value needs both coordinates, an employee profile and
								// an auth token before a region key is written.
								foreach (GroupValue GroupValue in GroupValues.DataList)
								{
									if (GroupValue.nGPSLatitude != null)
									{
										if (GroupValue.nGPSLongitude != null)
										{
											if (App.Context.Profile.Employee != null && App.Context.Auth != null)
											{
												if (App.Context.Auth.uAuthToken != null)
												{
													// Each region string holds these fields separated by
													// semicolons, in this order: index, auth token,
													// employee seq, CID, punch notification URI,
													// latitude, longitude, radius. The reader depends on
													// this order.
													GeofenceSetting = Counter.ToString() + ";" + App.Context.Auth.uAuthToken.ToString() + ";" + App.Context.Profile.Employee.iSeq + ";" + App.Context.Registration.cCID + ";" + App.Context.WebApiUriForSendPunchNotification;
													// Keys are numbered from 1 ("GeofenceRegion1" and
													// up), but the index inside the string starts at 0.
													// Groups that have no coordinates are skipped and
													// take no number.
													DependencyService.Get<ITools>().SetAutoPostPunchInformation("GeofenceRegion" + (Counter+1).ToString(), GeofenceSetting + ";" + GroupValue.nGPSLatitude.Value.ToString() + ";" + GroupValue.nGPSLongitude.Value.ToString() + ";" + radius.ToString());
													// Counter rises only after a key is written. For
													// example, with three groups where the second has no
													// longitude, GeofenceRegion1 holds index 0,
													// GeofenceRegion2 holds index 1 for the third group,
													// and the counter is 2.
													Counter++;
												}
											}
										}
									}
								}
							}
						}
					}
					// The final count tells the reader how many GeofenceRegionN keys are valid.
					// Keys left from an earlier, larger run are not cleared.
					DependencyService.Get<ITools>().SetAutoPostPunchInformation("GeofenceRegionCounter",Counter.ToString());

				}
			}
			catch (Exception ex)
			{
				// Any failure while loading or writing regions is shown to the user and posted.
				// The counter may then not be updated.
				DisplayError(AppResources.UnexpectedErrorMsg);
				this.PostError(ex);
			}
		}
        #endregion
    }
}
