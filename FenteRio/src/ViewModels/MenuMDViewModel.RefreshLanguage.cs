/*
 * Rebuilds every language-dependent part of this view model after a language change: the side
 * menu, the menu title, the settings-screen labels and pickers, and the labels of an existing
 * configuration list. The menu is cleared and refilled by profile type, the user/employee switch
 * and the HR and beacon flags, and only one fact carries over from the old list: whether it held a
 * BeaconAdmin entry. Each picker gets fresh localized descriptions, and its selection is restored
 * by matching a stored setting ID or falling back to a default item. MessagingCenter messages are
 * sent at the end, and any exception is shown and posted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Acr.UserDialogs;
using CommonUI;
using CommonUI.Controls.RensaLio;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Models.HomeModel;
using Xamarin.Forms;
using PortableResources.Resources;
using MenuItem = FenteRio.Models.HomeModel.MenuItem;

namespace FenteRio.ViewModels
{
    public partial class MenuMDViewModel: DashboardViewModel
    {
        /// <summary>
        /// Declared async void, so callers can neither await it nor catch its exceptions; the catch
        /// block at the end is the only error handling. It reads App and App.Context and writes
        /// many label and list properties of this class.
        /// </summary>
        public async void RefreshLanguage()
	    {
            try
            {
                //NOVAmobile BUG#1524 要修改位址，故先加入try
                if (MenuItems1 != null)
                {
                    foreach (var item in MenuItems1)
                    {
                        // The BeaconAdmin entry is found by its PageView value, which does not
                        // change with language, so this scan must run before the list is cleared.
                        if (item.PageView == (int)PageEnum.BeaconAdmin)
                        {
                            // Records that the old list held BeaconAdmin; the BeaconAdmin block
                            // below reads this flag and resets it, so the entry survives the
                            // Clear.
                            App.IsBeaconAdminEnable = true;
                        }
                    }
                }
                
                // NOVAmobile-NOVA-2579 Start：For path adjustment of icons on different platform
                string strFolderPath = Device.OnPlatform<string>("", @"Drawable/", @"Assets/");

                // Icon paths start with strFolderPath, which Device.OnPlatform sets to "" on iOS,
                // "Drawable/" on Android and "Assets/" on Windows Phone; the same prefix is used
                // later to recognize icons in ConfigListViewMenuItem. Entries are added in display
                // order, starting with Dashboard and Messages.
                menuItems1.Clear();
                menuItems1.Add(new MenuItem
                {
                    DeviceTemplate = "M",
                    PageView = (int)PageEnum.DashBoard,
                    Icon = strFolderPath + "dashboard.png",
                    PageLabel = AppResources.DashBoard
                });
                menuItems1.Add(new MenuItem
                {
                    DeviceTemplate = "M",
                    PageView = (int)PageEnum.Message,
                    Icon = strFolderPath + "message.png",
                    PageLabel = AppResources.Messages
                });

                // A null lIsUser counts as false, so an unknown profile type takes the supervisor
                // branch.
                if (App.Context.Registration.lIsUser ?? false)
                {
                    // This is an Employee/User profile so the user navigation options here
                    // should be dependent on the employee/User Switch value.
                	if (App.Context.Access.User.lUserEmployeeSwitch && App.Context.Access.Employee != null)
	                {
    	                // For a user profile, Myself appears only when the switch is on and an
    	                // employee record exists, while MyTeam is always added.
    	                menuItems1.Add(new MenuItem
        	            {
            	            DeviceTemplate = "M",
                	        PageView = (int)PageEnum.MyProfile,
                    	    Icon = strFolderPath + "myself.png",
                        	PageLabel = AppResources.Myself
	                    });
    	                // This method sets AddedMyself only to true and never clears it, so a true
    	                // value from an earlier call still adds the badge entry below.
    	                AddedMyself = true;
	                }
    	            menuItems1.Add(new MenuItem
        	        {
            	        DeviceTemplate = "M",
                	    PageView = (int)PageEnum.MyTeam,
                    	Icon = strFolderPath + "myteam.png",
                        PageLabel = AppResources.MyTeam
	                });
				}
    	        else
        	    {
                    // This is an Supervisor profile so the user navigation options here
                    // should be dependent on the employee/User Switch value.
            	    menuItems1.Add(new MenuItem
                	{
                    	DeviceTemplate = "M",
                    	PageView = (int)PageEnum.MyProfile,
                    	Icon = strFolderPath + "myself.png",
                    	PageLabel = AppResources.Myself
                	});
                    AddedMyself = true;
                	// For a supervisor, Myself is always added, and MyTeam only when the employee
                	// record's switch is on and a user record exists.
                	if (App.Context.Access.Employee.lUserEmployeeSwitch && App.Context.Access.User != null)
                	{
                    	menuItems1.Add(new MenuItem
                    	{
                        	DeviceTemplate = "M",
                        	PageView = (int)PageEnum.MyTeam,
                        	Icon = strFolderPath + "myteam.png",
                        	PageLabel = AppResources.MyTeam
                    	});
                	}
				}
                
                // HR adds two entries: MyCompany here, after the profile entries, and HRSettings
                // at the very end, after Logout.
                if (App.isHREnabled)
                {
                    menuItems1.Add(new MenuItem
                    {
                        DeviceTemplate = "M",
                        PageView = (int)PageEnum.MyCompany,
                        Icon = strFolderPath + "CompanyDirectory.png",
                        PageLabel = AppResources.MyCompany
                    });
                }

                // The badge entry and its three labels depend on Myself having been added in this
                // call or an earlier one; the two ID labels get a trailing colon.
                if (AddedMyself)
                {
                    menuItems1.Add(new MenuItem
                    {
                        DeviceTemplate = "M",
                        PageView = (int)PageEnum.MyBadge,
                        Icon = strFolderPath + "mybadge.png",
                        PageLabel = AppResources.Mybadge
                    });
                    GenerateMyBadge = AppResources.GenerateMyBadge;
                    Employee_ID = AppResources.Employee_ID + ":";
                    CardNumber = AppResources.CardNumber + ":";
                }

                // Needs a non-null employee with beacons enabled, so a user profile without an
                // employee record gets no beacon entry.
                if (App.Context.Access.Employee != null && App.Context.Access.Employee.lBeaconEnabled)
                {
                    menuItems1.Add(new MenuItem
                    {
                        DeviceTemplate = "M",
                        PageView = (int)PageEnum.PunchWithBeacons,
                        Icon = strFolderPath + "dialog_beacon_banned_white66.png",
                        PageLabel = AppResources.PunchWithBeacons
                    });
                }

                if (App.IsBeaconAdminEnable)
                {
                    // The flag is reset before the entry is added, so the next call shows
                    // BeaconAdmin again only if its scan finds this entry or something else sets
                    // the flag.
                    App.IsBeaconAdminEnable = false;
                    menuItems1.Add(new MenuItem
                    {
                        DeviceTemplate = "M",
                        PageView = (int)PageEnum.BeaconAdmin,
                        Icon = strFolderPath + "beaconAdmin.png",
                        PageLabel = AppResources.BeaconAdmin
                    });
                }

                // Settings and Logout are added unconditionally.
                menuItems1.Add(new MenuItem
                {
                    DeviceTemplate = "M",
                    PageView = (int)PageEnum.Settings,
                    Icon = strFolderPath + "setting.png",
                    PageLabel = AppResources.Settings
                });
                menuItems1.Add(new MenuItem
                {
                    DeviceTemplate = "M",
                    PageView = (int)PageEnum.Logout,
                    Icon = strFolderPath + "logout.png",
                    PageLabel = AppResources.Logout
                });
                if (App.isHREnabled)
                {
                    menuItems1.Add(new MenuItem
                    {
                        DeviceTemplate = "M",
                        PageView = (int)PageEnum.HRSettings,
                        Icon = strFolderPath + "setting.png",
                        PageLabel = AppResources.HRSettings
                    });
                }
                // NOVAmobile-NOVA-2579 End：For path adjustment of icons on different platform
                MenuItems1 = new ObservableCollection<MenuItem>(menuItems1);

                // NOVAmobile-NOVA-2332
                int nHomePage = App.Context.Session.nHomePageEnum ?? App.Context.Settings.nHomePageEnum;
                // nHomePage comes from the session value when one is set, otherwise from saved
                // settings. For example, with session null and settings MyTeam, the title is
                // MyTeam. Any other value, including Message, falls back to MyTeam for users and
                // Myself for everyone else.
                if (nHomePage == (int) HomePageEnum.MyTeam) // 2 = TEAM
                    MenuTitle = AppResources.MyTeam;
                else if (nHomePage == (int) HomePageEnum.MyProfile) // 1 = PROFILE
                    MenuTitle = AppResources.Myself;
                else if (nHomePage == (int) HomePageEnum.DashBoard)// NOVAmobile-NOVA-2689 Start
                    MenuTitle = AppResources.DashBoard;
                else if (App.Context.Registration.lIsUser ?? false)
                    MenuTitle = AppResources.MyTeam;
                else
                    MenuTitle = AppResources.Myself;
                // NOVAmobile-NOVA-2689 End

                if (isAndroid)
                {
                    // On Android the title chosen above is overwritten with Settings, and the back
                    // and function titles are set before ChangeActionBarTitle is called.
                    MenuTitle = AppResources.Settings;
                    App.BackTitleText = " ";
                    App.FunctionNameTitleText = AppResources.Settings;
                    DependencyService.Get<ITools>().ChangeActionBarTitle(true);
                }

                // Then load the settings view.
                Account = AppResources.Account;
                DefaultSelections = AppResources.DefaultSelections;

                //NOVAmobile-NOVA-2955 Start
                HomePage = AppResources.HomePage;
                DashboardTapSettingsStr = AppResources.DashBoardTapSettings;
                DashboardTap1TitleStr = AppResources.Attendance;
                DashboardTap2TitleStr = AppResources.PTO;
                DashboardTap3TitleStr = AppResources.Schedule;
                // The home page picker follows the menu rules, but its null checks read
                // App.Context.Profile.Employee and Profile.User where the menu checked
                // App.Context.Access, so the two lists differ whenever those references disagree.
                var pageList = new List<PickerItem>();
                pageList.Add(new PickerItem { ID = (int)HomePageEnum.DashBoard, Description = AppResources.DashBoard });
                pageList.Add(new PickerItem { ID = (int)HomePageEnum.Message, Description = AppResources.Messages });

                if (App.Context.Registration.lIsUser ?? false)
                {
                    // This is an Employee/User profile so the user navigation options here
                    // should be dependent on the employee/User Switch value.
                    if (App.Context.Access.User.lUserEmployeeSwitch && App.Context.Profile.Employee != null)
                    {
                        pageList.Add(new PickerItem { ID = (int)HomePageEnum.MyProfile, Description = AppResources.Myself });
                    }
                    pageList.Add(new PickerItem { ID = (int)HomePageEnum.MyTeam, Description = AppResources.MyTeam });
                }
                else
                {
                    // This is an Supervisor profile so the user navigation options here
                    // should be dependent on the employee/User Switch value.
                    pageList.Add(new PickerItem { ID = (int)HomePageEnum.MyProfile, Description = AppResources.Myself });
                    if (App.Context.Access.Employee.lUserEmployeeSwitch && App.Context.Profile.User != null)
                    {
                        pageList.Add(new PickerItem { ID = (int)HomePageEnum.MyTeam, Description = AppResources.MyTeam });
                    }
                }

                // The old collection is emptied before the property gets a new one, so anything
                // still holding the old instance sees it empty.
                PageList.Clear();
                PageList = new ObservableCollection<PickerItem>(pageList);
                // Selection uses the saved settings value, not the session value used for the
                // title. IDs here are distinct, so SingleOrDefault returns at most one item.
                // Example: a supervisor whose setting is MyTeam but whose switch is off gets no
                // MyTeam item, so selection falls back to index 0, Dashboard.
                PickerItem pageSelected = pageList.SingleOrDefault(s => s.ID == App.Context.Settings.nHomePageEnum);
                if (pageSelected != null)
                    SelectedPage = pageSelected;
                else
                    SelectedPage = PageList[0];
                //NOVAmobile-NOVA-2955 End

                //NOVAmobile - BUG 1174 Start
                if(HasUserProfile)
                {
                    // Pay period labels and picker are rebuilt only when HasUserProfile is true;
                    // ID 0 is Previous, ID 1 is Current, and an unmatched nPayPeriodEnum selects
                    // Previous.
                    Pay_Period = AppResources.Pay_Period;
                    PayPeriodList.Clear();
                    var periodList = new List<PickerItem>
                        {
                            new PickerItem { ID = 0, Description = AppResources.Previous },
                            new PickerItem { ID = 1, Description = AppResources.Current }
                        };
                    PayPeriodList = new ObservableCollection<PickerItem>(periodList);
                    PickerItem periodSelected = periodList.SingleOrDefault(s => s.ID == App.Context.Settings.nPayPeriodEnum);
                    if (periodSelected != null)
                        SelectedPayPeriod = periodSelected;
                    else
                        SelectedPayPeriod = PayPeriodList[0];

                    PayCycle = AppResources.PayCycle;
                    GroupTransfer = AppResources.Group;
                }
                //NOVAmobile - BUG 1174 End

                DisplayFormats = AppResources.DisplayFormats;
                Employee = AppResources.Employee;
                var employeeList = new List<PickerItem>
                {
                    new PickerItem { ID = 0, Description = AppResources.IdName },
                    new PickerItem { ID = 1, Description = AppResources.NameID }
                };
                EmployeeDisplayList.Clear();
                EmployeeDisplayList = new ObservableCollection<PickerItem>(employeeList);
                // Same rebuild pattern: ID 0 shows ID then name, ID 1 shows name then ID, and an
                // unmatched saved value selects index 0.
                PickerItem employeeSelected = employeeList.SingleOrDefault(s => s.ID == App.Context.Settings.nEmployeeDisplayEnum);
                if (employeeSelected != null)
                    SelectedEmployeeDisplay = employeeSelected;
                else
                    SelectedEmployeeDisplay = EmployeeDisplayList[0];
                Group = AppResources.Group;
                var groupList = new List<PickerItem>
                                    {
                                        new PickerItem {ID = 0, Description = AppResources.CodeDescription},
                                        new PickerItem {ID = 1, Description = AppResources.DescriptionCode}
                                    };
                GroupDisplayList.Clear();
                GroupDisplayList = new ObservableCollection<PickerItem>(groupList);
                // Group display works the same way: ID 0 puts the code first, ID 1 the description
                // first, and an unmatched value selects index 0.
                PickerItem selectedGroup = groupList.SingleOrDefault(s => s.ID == App.Context.Settings.nGroupDisplayEnum);
                if (selectedGroup != null)
                    SelectedGroupDisplay = selectedGroup;
                else
                    SelectedGroupDisplay = GroupDisplayList[0];

                Options = AppResources.Options;
                Language = AppResources.Language;
                //NOVAmobile-NOVA-2204 Start
                ExportScheduleReminderList.Clear();
                // Fifteen reminder options with IDs 0 to 14, so each ID equals its list index;
                // descriptions join a number, the localized unit and the localized word, for
                // example ID 10 gives "1 " + hour + " " + before.
                var ExportScheduleReminderlist = new List<PickerItem>
                {
                    new PickerItem { ID = 0, Description = AppResources.Off },
                    new PickerItem { ID = 1, Description = "0 " + AppResources.minutes + " " + AppResources.before },
                    new PickerItem { ID = 2, Description = "1 " + AppResources.minute + " " + AppResources.before },
                    new PickerItem { ID = 3, Description = "5 " + AppResources.minutes + " " + AppResources.before },
                    new PickerItem { ID = 4, Description = "10 " + AppResources.minutes + " " + AppResources.before },
                    new PickerItem { ID = 5, Description = "15 " + AppResources.minutes + " " + AppResources.before },
                    new PickerItem { ID = 6, Description = "20 " + AppResources.minutes + " " + AppResources.before },
                    new PickerItem { ID = 7, Description = "25 " + AppResources.minutes + " " + AppResources.before },
                    new PickerItem { ID = 8, Description = "30 " + AppResources.minutes + " " + AppResources.before },
                    new PickerItem { ID = 9, Description = "45 " + AppResources.minutes + " " + AppResources.before },
                    new PickerItem { ID = 10, Description = "1 " + AppResources.hour + " " + AppResources.before },
                    new PickerItem { ID = 11, Description = "2 " + AppResources.hours + " " + AppResources.before },
                    new PickerItem { ID = 12, Description = "3 " + AppResources.hours + " " + AppResources.before },
                    new PickerItem { ID = 13, Description = "12 " + AppResources.hours + " " + AppResources.before },
                    new PickerItem { ID = 14, Description = "24 " + AppResources.hours + " " + AppResources.before }
                };
                ExportScheduleReminderList = new ObservableCollection<PickerItem>(ExportScheduleReminderlist);
                // An unmatched nExportScheduleReminder selects index 8, the 30 minutes option, not
                // Off; for example, a stored 99 yields "30 minutes before".
                PickerItem selectedReminder = ExportScheduleReminderlist.SingleOrDefault(s => s.ID == App.Context.Settings.nExportScheduleReminder);
                if (selectedReminder != null)
                    SelectedReminder = selectedReminder;
                else
                    SelectedReminder = ExportScheduleReminderList[8];
                //NOVAmobile-NOVA-2204 End
                UseGpsTracking = AppResources.UseGpsTracking;
                EnableNotification = AppResources.EnableNotification;
                EnablePasscode = AppResources.EnablePasscode;
                DataIntegrityCheck = AppResources.DataIntegrityCheck;
                //NOVAmobile-NOVA-2204 Start
                Reminder = AppResources.Reminder;
                //NOVAmobile-NOVA-2204 End
                LoadCurrentPasscodeSetting();

                About = AppResources.About;
                Version = AppResources.Version;
                LegalStatement = AppResources.LegalStatement;
                PrivacyStatement = AppResources.PrivacyStatement;
                ConfirmLogout = AppResources.ConfirmLogout;
                // NOVAmobile-NOVA-2579 Start：For path adjustment of icons on different platform
                if (ConfigListViewMenuItem != null)
                {
                    foreach(var item in ConfigListViewMenuItem)
                    {
                        // Items are matched by full icon path because icons, unlike labels, do not
                        // change with language. CompareTo compares culture-sensitively. Only these
                        // four icons are relabeled, and any other item keeps its old label; each
                        // continue skips the remaining checks after a match.
                        if (item.Icon.CompareTo(strFolderPath + "message.png") == 0)
                        {
                            item.PageLabel = AppResources.Messages;
                            continue;
                        }
                        if (item.Icon.CompareTo(strFolderPath + "myteam.png") == 0)
                        {
                            item.PageLabel = AppResources.MyTeam;
                            continue;
                        }
                        if (item.Icon.CompareTo(strFolderPath + "myself.png") == 0)
                        {
                            item.PageLabel = AppResources.Myself;
                            continue;
                        }
                        if (item.Icon.CompareTo(strFolderPath + "setting.png") == 0)
                        {
                            item.PageLabel = AppResources.Settings;
                            continue;
                        }
                    }
                    // Sent only when the configuration list exists, after its labels have been
                    // changed in place.
                    MessagingCenter.Send(this, "RefreshListview");
                }
                // NOVAmobile-NOVA-2579 End：For path adjustment of icons on different platform
                LoadMenuList();
                //NOVAmobile-NOVA-2955 Start
                MessagingCenter.Send(this, "RefreshMenuEmp");
                // Both refresh messages are sent on every run that reaches this point, after
                // LoadMenuList.
                MessagingCenter.Send(this, "RefreshMenuUser");
                //NOVAmobile-NOVA-2955 End
            }
            catch (Exception ex)
            {
                // An exception midway leaves state partly rebuilt, for example menuItems1 cleared
                // and only partly refilled; the full exception text is shown and the exception is
                // posted.
                DisplayError(ex.ToString());
                PostError(ex);
            }
        }
        }

    }
