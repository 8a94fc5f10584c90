/*
 * Fills the settings menu of this view model: localized labels, picker lists with their current
 * selections, the group values gathered from function keys, and the lockout and auto-post data.
 * GetEmployeenGroupValuenPayCycleDescriptions reads App.Context settings, access and profile to
 * build each picker as an ObservableCollection and pick its selected item, falling back to a fixed
 * entry when the stored value matches nothing. GetAllLockoutData syncs global and employee
 * lockout, loads lockout schedules for the listed employees, then fetches pay policies and hands
 * punch auto-post values to the platform ITools service. FunckeyLangConvert turns a picker
 * language code into a regional culture name.
 */
using CommonUI.ViewModels;
using CommonUI.Views;
using CommonUI.Interface;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.ScheduleModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

using CommonUI.Controls.RensaLio;
namespace FenteRio.ViewModels
{
    public partial class MenuMDViewModel : DashboardViewModel
    {
        /// <summary>
        /// Maps the five short codes used by the language picker below to a culture name with a
        /// region; any other input, null included, reaches the default and yields "en-US".
        /// </summary>
        private string FunckeyLangConvert(string SelectedLanguage)
        {
            string LangCode = "";
            switch (SelectedLanguage)
            {
                case "en":
                    LangCode = "en-US";
                    break;
                case "es":
                    LangCode = "es-MX";
                    break;
                // The script-tagged Chinese codes map to "zh-CN" and "zh-TW", the same pairing the
                // language setup below uses when it matches the device culture to list entries 2
                // and 3.
                case "zh-hans":
                    LangCode = "zh-CN";
                    break;
                case "zh-hant":
                    LangCode = "zh-TW";
                    break;
                case "fr":
                    LangCode = "fr-CA";
                    break;
                default:
                    LangCode = "en-US";
                    break;
            }
            return LangCode;
        }
        /// <summary>
        /// Runs top to bottom in a fixed order: labels, home page picker, group values, geofence,
        /// pay pickers (user profile only), language, display formats, reminder and dashboard tabs.
        /// It awaits the group insert, geofence setup and pay cycle fetch, so callers should await
        /// it before reading the pickers.
        /// </summary>
        public async Task GetEmployeenGroupValuenPayCycleDescriptions()
        {
            // These labels are read from AppResources before AppResources.Culture is reset further
            // down, so they use the culture in effect when the method starts.
            Account = PortableResources.Resources.AppResources.Account;
            DefaultSelections = PortableResources.Resources.AppResources.DefaultSelections;
            HomePage = PortableResources.Resources.AppResources.HomePage;
            Pay_Period = PortableResources.Resources.AppResources.Pay_Period;
            PayCycle = PortableResources.Resources.AppResources.PayCycle;
            // GroupTransfer and Group both take the same Group resource string.
            GroupTransfer = PortableResources.Resources.AppResources.Group;
            DisplayFormats = PortableResources.Resources.AppResources.DisplayFormats;
            Employee = PortableResources.Resources.AppResources.Employee;
            Group = PortableResources.Resources.AppResources.Group;
            Options = PortableResources.Resources.AppResources.Options;
            Language = PortableResources.Resources.AppResources.Language;
            UseGpsTracking = PortableResources.Resources.AppResources.UseGpsTracking;
            EnableNotification = PortableResources.Resources.AppResources.EnableNotification;
            EnableOCR = PortableResources.Resources.AppResources.EnableOCR;
            // Built from two resources joined by a single space rather than read from one
            // resource.
            EnableDefaultTeam = PortableResources.Resources.AppResources.Enable + " " + PortableResources.Resources.AppResources.DefaultTeam;
            EnableAutoBeaconPunchAlert = PortableResources.Resources.AppResources.EnableAutoBeaconPunchAlert;
            EnablePasscode = PortableResources.Resources.AppResources.EnablePasscode;
            DataIntegrityCheck = PortableResources.Resources.AppResources.DataIntegrityCheck;
            Reminder = PortableResources.Resources.AppResources.Reminder;
            About = PortableResources.Resources.AppResources.About;
            Version = PortableResources.Resources.AppResources.Version;
            LegalStatement = PortableResources.Resources.AppResources.LegalStatement;
            PrivacyStatement = PortableResources.Resources.AppResources.PrivacyStatement;
            ConfirmLogout = PortableResources.Resources.AppResources.ConfirmLogout;
            GenerateMyBadge = PortableResources.Resources.AppResources.GenerateMyBadge;
            // A colon is appended here so the view shows the label directly before the value.
            Employee_ID = PortableResources.Resources.AppResources.Employee_ID + ":";
            CardNumber = PortableResources.Resources.AppResources.CardNumber + ":";
            this.DashboardTapSettingsStr = PortableResources.Resources.AppResources.DashBoardTapSettings;
            this.DashboardTap1TitleStr = PortableResources.Resources.AppResources.Attendance;
            this.DashboardTap2TitleStr = PortableResources.Resources.AppResources.PTO;
            this.DashboardTap3TitleStr = PortableResources.Resources.AppResources.Schedule;
            //////check Is Registered can get all employees
            if (HasUserProfile)
            {
                // Runs only when HasUserProfile is true; its return value is not kept in this
                // method.
                App.Context.GetEmployeeList<Employee>();
            }

            #region Setup Page List

            // The home page picker always starts with DashBoard and Messages; the remaining
            // entries depend on whether the registration is a user or an employee.
            var _List = new List<PickerItem>();
            _List.Add(new PickerItem() { ID = (int)EnumHomePageTemplate.DashBoard, Description = PortableResources.Resources.AppResources.DashBoard });
            _List.Add(new PickerItem() { ID = (int)EnumHomePageTemplate.Messages, Description = PortableResources.Resources.AppResources.Messages });


            // For a user, Myself is added only when user access allows switching to employee and
            // an employee profile exists, and MyTeam is always added. For an employee it is
            // mirrored: Myself always, MyTeam only with the switch and a user profile. The list
            // ends with three or four entries.
            if (App.Context.Registration.lIsUser == true)
            {
                if (App.Context.Access.User.lUserEmployeeSwitch && App.Context.Profile.Employee != null)
                {
                    _List.Add(new PickerItem() { ID = (int)EnumHomePageTemplate.View_Myself, Description = PortableResources.Resources.AppResources.Myself });
                }

                _List.Add(new PickerItem() { ID = (int)EnumHomePageTemplate.View_MyTeam, Description = PortableResources.Resources.AppResources.MyTeam });
            }
            else
            {
                _List.Add(new PickerItem() { ID = (int)EnumHomePageTemplate.View_Myself, Description = PortableResources.Resources.AppResources.Myself });

                if (App.Context.Access.Employee.lUserEmployeeSwitch && App.Context.Profile.User != null)
                {
                    _List.Add(new PickerItem() { ID = (int)EnumHomePageTemplate.View_MyTeam, Description = PortableResources.Resources.AppResources.MyTeam });
                }
            }
            PageList = new ObservableCollection<PickerItem>(_List);

            // IDs are distinct enum values, so at most one entry matches. A stored home page not
            // offered here, such as MyTeam for an employee without the switch, falls back to the
            // first entry, DashBoard.
            var selectedPage = _List.SingleOrDefault(s => s.ID == App.Context.Settings.nHomePageEnum);
            if (selectedPage != null)
                SelectedPage = selectedPage;
            else
                SelectedPage = PageList[0];
            #endregion
            #region Set function group setting
            ////since all the function key group value will be save in same table, need to join them together to sync in once

            var GroupString = "";
            // Each key's cGroupNumbers is joined with commas, and the later Split breaks any comma
            // lists inside them apart as well. Example: employee keys "1,2" and "3", user key "2"
            // and GPS group 7 give "1,2,3,2,7", which becomes 1, 2, 3, 7.
            if (App.Context.FunctionKeyList.Employee != null)
            {
                List<string> lstr = App.Context.FunctionKeyList.Employee.Select(a => a.cGroupNumbers).ToList();

                string combineString = string.Join(",", lstr);
                GroupString += combineString;
            }
            // When the employee list is null the string starts with a comma; the empty piece that
            // produces fails TryParse below and is dropped.
            if (App.Context.FunctionKeyList.User != null)
            {
                List<string> lstr = App.Context.FunctionKeyList.User.Select(a => a.cGroupNumbers).ToList();

                string combineString = string.Join(",", lstr);
                GroupString = GroupString + "," + combineString;
            }
            if (App.Context.SystemSettings != null && App.Context.SystemSettings.nGPSGroupNumber > 0)
            {
                // The system settings are saved locally only in this branch, when a positive GPS
                // group number is set, before that number is appended.
                App.Context.SaveMobileSystemSettings(App.Context.SystemSettings);
                GroupString = GroupString + "," + App.Context.SystemSettings.nGPSGroupNumber.ToString();
            }


            // Duplicates are removed by text before parsing, then empty or non-numeric pieces are
            // skipped by TryParse.
            List<string> resultList = GroupString.Split(',').ToList().Distinct().ToList();

            List<int> groupIntList = new List<int>();
            foreach (string groupstr in resultList)
            {
                int group;
                if (int.TryParse(groupstr, out group))
                {
                    groupIntList.Add(group);
                }
            }

            // All collected group numbers go to local storage in one call.
            await App.Context.InsertGroupValuesInLocal(groupIntList);
            #endregion
            #region setup genfence

            // With location mode on, geofence groups are set up. Otherwise the message is sent
            // only when Device.OnPlatform picks its second (Android) argument and employee access
            // enables punch notifications.
            if (DependencyService.Get<ITools>().GetLocationMode() == true)
            {
                await SetGenfenceGroup();
            }
            else
            {
                if (Device.OnPlatform(false, true, false) && App.Context.Access.Employee != null && App.Context.Access.Employee.lEnablePunchNotification)
                {
                    // Sent with this view model as sender; subscribers to "EnableLocationAccess"
                    // decide how to ask for location access.
                    MessagingCenter.Send<MenuMDViewModel>(this, "EnableLocationAccess");
                }
            }
            #endregion
            // Pay period and pay cycle pickers are built only when a user profile exists;
            // otherwise they keep their previous contents.
            if (HasUserProfile)
            {
                #region Setup Previous payperiod List
                // Previous is ID 0 and Current is ID 1. A stored nPayPeriodEnum outside 0..1 falls
                // back to Current, unlike most pickers here, which fall back to their first entry.
                var _PPL = new List<PickerItem>
                {
                    new PickerItem() { ID = 0, Description = PortableResources.Resources.AppResources.Previous },
                    new PickerItem() { ID = 1, Description = PortableResources.Resources.AppResources.Current }
                };
                PayPeriodList = new ObservableCollection<PickerItem>(_PPL);
                var selectPPItem = _PPL.SingleOrDefault(s => s.ID == App.Context.Settings.nPayPeriodEnum);
                if (selectPPItem != null)
                    SelectedPayPeriod = selectPPItem;
                else
                {
                    SelectedPayPeriod = PayPeriodList.Where(x => x.ID == 1).FirstOrDefault();
                }
                #endregion

                #region Setup Paycycle List           
                var payCycleList = new ObservableCollection<PayCycleDescription>();

                // On failure the error is shown and payCycleList stays empty, so PayCycleList
                // becomes empty and SelectedPayCycle is left as it was.
                var response = await App.Context.GetPayCycleDescriptions<PayCycleDescription>();
                if (response._errorCode == ErrorCodes.Successful)
                {
                    payCycleList = response.DataList;
                }
                else
                {
                    base.DisplayError(response._errorCode);
                }
                // Entries with blank descriptions are dropped, and each remaining iSeq becomes the
                // picker ID.
                var _PayCycleList = payCycleList
                    .Where(p => p.cDescription.Trim() != "")
                    .Select(p => new PickerItem()
                    {
                        ID = p.iSeq,
                        Description = p.cDescription
                    }).ToList();
                PayCycleList = new ObservableCollection<PickerItem>(_PayCycleList);
                // The saved choice is matched by description text, not by ID.
                var selectpayCycleItem = _PayCycleList.SingleOrDefault(s => s.Description == App.Context.Settings.cPayCycleDescription);
                if (selectpayCycleItem != null)
                {
                    SelectedPayCycle = selectpayCycleItem;
                }
                else
                {
                    // With no match and an empty list, no pay cycle is selected here.
                    if (PayCycleList.Count > 0)
                    {
                        SelectedPayCycle = PayCycleList[0];
                    }
                }

                #endregion
            }
            #region setup language
            // Order matters: the loop below compares the first two entries by two-letter prefix
            // and jumps straight to indexes 2 and 3 for Chinese cultures.
            var _LanguageList = new List<PickerItem>
            {
                new PickerItem() { ID = 1, Description = "English", Code = "en" },
                new PickerItem() { ID = 2, Description = "Español", Code = "es" },
                new PickerItem() { ID = 3, Description = "简化中文", Code = "zh-hans" }, ////Chinese simplified
                new PickerItem() { ID = 4, Description = "繁體中文", Code = "zh-hant" }, ////Chinese traditional
                new PickerItem() { ID = 5, Description = "Français Canadien", Code = "fr" }
            };
            LanguageList = new ObservableCollection<PickerItem>(_LanguageList);

            var selectedLangItem = _LanguageList.SingleOrDefault(s => s.Code == App.Context.Settings.cLanguage);

            // Stays true until the loop picks a language; if it is still true afterwards, English
            // is used.
            var SelectedLangIndex = true;
            // The device culture from the platform ILocalize service becomes the resource culture
            // before the picker selection is matched.
            PortableResources.Resources.AppResources.Culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
            // With a stored cLanguage, only an exact Code match counts. Without one, the device
            // culture decides: "es-MX" matches Español by its first two letters at index 1, while
            // from index 2 on the full culture name is compared to the code, with "zh-TW" and
            // "zh-CN" mapped directly. A culture named "fr-CA" matches none of these and ends up
            // as English.
            for (int iLanguageSetup = 0; iLanguageSetup < LanguageList.Count(); iLanguageSetup++)
            {
                if (App.Context.Settings.cLanguage.Length > 0)
                {
                    if (LanguageList[iLanguageSetup].Code == App.Context.Settings.cLanguage)
                    {
                        SelectedLanguage = LanguageList[iLanguageSetup];
                        SelectedLangIndex = false;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    // Only the first two entries (English, Spanish) are compared by two-letter
                    // prefix.
                    if (iLanguageSetup < 2)
                    {

                        if (PortableResources.Resources.AppResources.Culture.Name.Substring(0, 2).CompareTo(LanguageList[iLanguageSetup].Code) == 0)
                        {
                            SelectedLanguage = LanguageList[iLanguageSetup];
                            SelectedLangIndex = false;
                            break;

                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {

                        if (PortableResources.Resources.AppResources.Culture.Name.CompareTo(LanguageList[iLanguageSetup].Code) == 0)
                        {
                            SelectedLanguage = LanguageList[iLanguageSetup];
                            SelectedLangIndex = false;
                            break;

                        }
                        else
                        {
                            // This check runs on the first pass at index 2, so for "zh-TW" or
                            // "zh-CN" the choice is made there and the loop ends.
                            if (PortableResources.Resources.AppResources.Culture.Name.CompareTo("zh-TW") == 0)
                            {
                                SelectedLanguage = LanguageList[3];
                                SelectedLangIndex = false;
                                break;

                            }
                            else if (PortableResources.Resources.AppResources.Culture.Name.CompareTo("zh-CN") == 0)
                            {
                                SelectedLanguage = LanguageList[2];
                                SelectedLangIndex = false;
                                break;

                            }
                        }
                    }
                }
            }
            // No match at all, including a stored code not in the list, falls back to English.
            if (SelectedLangIndex)
                SelectedLanguage = LanguageList[0];
            #endregion
            #region setup Employee display
            // ID 0 shows ID then name and ID 1 shows name then ID; a stored value outside 0..1
            // falls back to the first.
            var _EDL = new List<PickerItem>
            {
                new PickerItem() { ID = 0, Description = PortableResources.Resources.AppResources.IdName },
                new PickerItem() { ID = 1, Description = PortableResources.Resources.AppResources.NameID }
            };
            EmployeeDisplayList = new ObservableCollection<PickerItem>(_EDL);
            var selectEDItem = _EDL.SingleOrDefault(s => s.ID == App.Context.Settings.nEmployeeDisplayEnum);
            if (selectEDItem != null)
                SelectedEmployeeDisplay = selectEDItem;
            else
                SelectedEmployeeDisplay = EmployeeDisplayList[0];
            #endregion
            #region setup Group display
            // Same pattern as the employee display: ID 0 code first, ID 1 description first, first
            // entry as fallback.
            var _GDL = new List<PickerItem>
            {
                new PickerItem() { ID = 0, Description = PortableResources.Resources.AppResources.CodeDescription },
                new PickerItem() { ID = 1, Description = PortableResources.Resources.AppResources.DescriptionCode }
            };
            GroupDisplayList = new ObservableCollection<PickerItem>(_GDL);
            var selectGDItem = _GDL.SingleOrDefault(s => s.ID == App.Context.Settings.nGroupDisplayEnum);
            if (selectGDItem != null)
                SelectedGroupDisplay = selectGDItem;
            else
                SelectedGroupDisplay = GroupDisplayList[0];
            #endregion

            // The login comes from the user profile for a user registration and from the employee
            // profile otherwise.
            var loginDisplay = "";
            if (App.Context.Registration != null)
            {
                if (App.Context.Registration.lIsUser == true)
                    loginDisplay = App.Context.Profile.User.cLogin;
                else
                    loginDisplay = App.Context.Profile.Employee.cLogin;
            }
            // Gives text of the form "login @ clientID"; the login part stays empty when
            // Registration is null.
            RegisteredAsString = loginDisplay + " @ " + App.Context.Registration.cClientID;
            
            lUseGPS = App.Context.Settings.lUseGPS;
            lEnableNotification = App.Context.Settings.lEnableNotification;
            // OCR is always shown switched off here, whatever the stored settings hold.
            lEnableOCR = false;
            lEnableDefaultTeam = App.Context.Settings.lEnableDefaultTeam;
            lEnableAutoBeaconPunchAlert = App.Context.Settings.lEnableAutoBeaconPunchAlert;
            // The auto beacon alert option is shown only on Android when employee access has
            // beacons enabled; this method only ever sets it to true.
            if (App.Context.Access.Employee != null && App.Context.Access.Employee.lBeaconEnabled && isAndroid)
            {
                IsShowEnableAutoBeaconPunchAlert = true;
            }
            // IDs 0 to 14 run from Off through offsets up to 24 hours; ID 1 is "0 minutes before",
            // which is separate from Off at ID 0.
            var _EERL = new List<PickerItem>
            {
                new PickerItem() { ID = 0, Description = PortableResources.Resources.AppResources.Off },
                new PickerItem() { ID = 1, Description = "0 " + PortableResources.Resources.AppResources.minutes + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 2, Description = "1 " + PortableResources.Resources.AppResources.minute + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 3, Description = "5 " + PortableResources.Resources.AppResources.minutes + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 4, Description = "10 " + PortableResources.Resources.AppResources.minutes + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 5, Description = "15 " + PortableResources.Resources.AppResources.minutes + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 6, Description = "20 " + PortableResources.Resources.AppResources.minutes + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 7, Description = "25 " + PortableResources.Resources.AppResources.minutes + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 8, Description = "30 " + PortableResources.Resources.AppResources.minutes + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 9, Description = "45 " + PortableResources.Resources.AppResources.minutes + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 10, Description = "1 " + PortableResources.Resources.AppResources.hour + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 11, Description = "2 " + PortableResources.Resources.AppResources.hours + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 12, Description = "3 " + PortableResources.Resources.AppResources.hours + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 13, Description = "12 " + PortableResources.Resources.AppResources.hours + " " + PortableResources.Resources.AppResources.before },
                new PickerItem() { ID = 14, Description = "24 " + PortableResources.Resources.AppResources.hours + " " + PortableResources.Resources.AppResources.before }
            };
            ExportScheduleReminderList = new ObservableCollection<PickerItem>(_EERL);
            var selectEERItem = _EERL.SingleOrDefault(s => s.ID == App.Context.Settings.nExportScheduleReminder);
            if (selectEERItem != null)
                SelectedReminder = selectEERItem;
            else
                SelectedReminder = ExportScheduleReminderList[8];
            
            // Dashboard tab switches are copied straight from the stored settings.
            DashBoardTap1Checked = App.Context.Settings.lDashBoardTap1;
            DashBoardTap2Checked = App.Context.Settings.lDashBoardTap2;
            DashBoardTap3Checked = App.Context.Settings.lDashBoardTap3;

      
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or see its exceptions; every failure is
        /// caught below and reported. Steps run in order: lockout sync, pay policies, then the
        /// auto-post values.
        /// </summary>
        public async void GetAllLockoutData()
        {
            try
            {
                var responseGlobal = await App.Context.SyncGlobalLockout();
                // Employee lockout is synced only when the global lockout type is
                // Specified_Employees; for other types lockout schedules are neither fetched nor
                // cleared here.
                if (responseGlobal._errorCode == ErrorCodes.Successful && responseGlobal != null && responseGlobal.Data != null && responseGlobal.Data.nLockoutType == (int)EnumScheduleLockoutType.Specified_Employees)
                {
                    var empLockoutData = new ObservableCollection<EmployeeLockout>();
                    var responseEmp = await App.Context.SyncEmployeeLockout();
                    if (responseEmp._errorCode == ErrorCodes.Successful && responseEmp != null && responseEmp.DataList != null)
                    {
                        empLockoutData = responseEmp.DataList;
                        string empString = "";
                        int EmpCount = 0;
                        // Entries of the GPS eligibility type are skipped; every other entry adds
                        // its employee sequence. Example: sequences 12 and 40 build "12,40,",
                        // which the trim below turns into "12,40".
                        foreach (var empLockout in empLockoutData)
                        {
                            if (empLockout.nLockoutType != (int)EnumScheduleLockoutType.Employees_with_GPS_eligibility)
                            {
                                EmpCount += 1;
                                empString += empLockout.iEmployeeSeq.ToString() + ",";
                            }
                        }
                        if (EmpCount > 0)
                        {
                            // Drops the trailing comma; EmpCount above zero guarantees the string
                            // is not empty.
                            empString = empString.Substring(0, empString.Length - 1);///remove last ,
                            await App.Context.GetSchedulesForLockout<LockoutSchedule>(empString);
                        }
                        else
                        {
                            // When no employee is left to fetch schedules for, previously stored
                            // lockout schedules are removed locally.
                            await App.Context.ClearSchedulesForLockoutFromLocal();
                        }
                    }
                }
                // Pay policies are fetched whatever the lockout sync returned.
                await App.Context.GetPayPolicies();

                var autoPostUriList = App.Context.WebApiUriForSendPunchNotification.Split(':').ToList();
                if (autoPostUriList != null && autoPostUriList.Count > 1)
                {
                    App.WebApiUriHeader = autoPostUriList[0];
                    App.WebApiUriSubHeader = autoPostUriList[1];
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("WebApiUriHeader", autoPostUriList[0]);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("WebApiUriSubHeader", autoPostUriList[1]);
                }
                // Values are handed to the platform service by key name; the same keys are written
                // on every call, replacing earlier values.
                DependencyService.Get<ITools>().SetAutoPostPunchInformation("cCID", App.Context.Registration.cCID);
                // With no profile, EmployeeSeq is not written at all; with a profile but no
                // employee, an empty string is written.
                if (App.Context.Profile != null)
                {
                    if (App.Context.Profile.Employee != null)
                    {
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmployeeSeq", App.Context.Profile.Employee.iSeq.ToString());
                    }
                    else
                    {
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmployeeSeq", "");
                    }

                }

                // The site code is a fixed prefix chosen by app type followed by the device setup
                // sequence number.
                if (CommonUI.App.AppType == AppType.Teamworks)
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("SiteCode", "AMD" + App.Context.Registration.iDeviceNTLSetupSeq.ToString());
                }
                else
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("SiteCode", "NMD" + App.Context.Registration.iDeviceNTLSetupSeq.ToString());
                }
                // The key type is always written as the integer value of Employee_Login, as a
                // string.
                DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmployeeKeyType", ((int)EnumEmployeeKeyType.Employee_Login).ToString());


            }
            catch (Exception ex)
            {
                // An exception from any step ends the method, so the later steps are skipped; the
                // user sees a generic message while the exception is posted separately.
                base.DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                base.PostError(ex);
            }
        }
    }
}
