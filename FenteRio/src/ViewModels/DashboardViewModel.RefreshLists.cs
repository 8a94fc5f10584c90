/*
 * Rebuilds the dashboard's navigation menu, its title, the settings-page labels and the settings
 * pickers from localized resources and the app context. Because every label is reassigned on each
 * call, the displayed text follows the current resources. The menu entries depend on whether the
 * registration is a user or an employee and on the switch, badge, beacon and beacon-admin
 * conditions, and the home-page picker repeats the same user/employee rules. Each picker is
 * rebuilt as a fresh collection, and its selection is matched by ID against the saved setting,
 * with a fixed entry used when nothing matches. At the end, MessagingCenter messages are sent so
 * subscribers can redraw their menus and lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommonUI.Controls.RensaLio;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : CommonUI.ViewModels.BaseViewModel
    {
        /// <summary>
        /// Declared async void with no await in its body, so it runs to completion on the calling
        /// thread. The caller can neither await it nor observe its exceptions, which leaves the
        /// outer catch as the only place failures are handled.
        /// </summary>
        public async void RefreshLists()
        {
            try
            {
                // Scans the collection published by the previous call, before menuItems1 is
                // cleared, for an entry labelled with the current BeaconAdmin text. A hit raises
                // App.IsBeaconAdminEnable, so the beacon admin entry is added again further down.
                // The match is on label text, not on PageView.
                if (MenuItems1 != null)
                {
                    foreach (Models.HomeModel.MenuItem item in MenuItems1)
                    {
                        if (item.PageLabel != null && string.Compare(item.PageLabel, FenteRio.PortableResources.Resources.AppResources.BeaconAdmin) == 0)
                        {
                            App.IsBeaconAdminEnable = true;
                        }
                    }
                }

                //menuItem,foot
                var assetIconPathMenu = Device.OnPlatform("", "Drawable/", "Assets/");
                // Items are gathered in menuItems1 and published to MenuItems1 only after the
                // whole list is built. If an exception occurs part way through, MenuItems1 keeps
                // the previous list.
                menuItems1.Clear();
                // Add a Dashboard to the main menu items   MenuItem Text  
                menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                {
                    DeviceTemplate = "M",
                    PageView = (int)PageViewEnum.DashboardPage,
                    Icon = assetIconPathMenu + "dashboard.png",
                    PageLabel = FenteRio.PortableResources.Resources.AppResources.DashBoard
                });
                // Add a messages item to the main menu items 
                menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                {
                    DeviceTemplate = "M",
                    PageView = (int)PageViewEnum.Messages,
                    Icon = assetIconPathMenu + "message.png",
                    PageLabel = FenteRio.PortableResources.Resources.AppResources.Messages
                });
                // For a user registration, MyTeam is always added, and Myself only when the user
                // may switch to an employee and an employee record is loaded. The employee branch
                // reverses this: Myself is always added, and MyTeam only when switching is allowed
                // and a user record is loaded.
                if (App.Context.Registration.lIsUser == true)
                {
                    if (App.Context.Access.User.lUserEmployeeSwitch && App.Context.Access.Employee != null)  //user admin
                    {
                        menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                        {
                            DeviceTemplate = "M",
                            PageView = (int)PageViewEnum.Myself,
                            Icon = assetIconPathMenu + "myself.png",
                            PageLabel = FenteRio.PortableResources.Resources.AppResources.Myself
                        });
                        // AddedMyself controls the badge entry below. This method only ever sets
                        // it to true and never clears it, so a true value from an earlier call
                        // carries over.
                        AddedMyself = true;
                    }

                    // MyTeam is added for every user registration, even when Myself was skipped.
                    menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                    {
                        DeviceTemplate = "M",
                        PageView = (int)PageViewEnum.MyTeam,
                        Icon = assetIconPathMenu + "myteam.png",
                        PageLabel = FenteRio.PortableResources.Resources.AppResources.MyTeam
                    });
                }
                else   //emp admin
                {
                    // For employee registrations Myself is always added, so the badge entry always
                    // follows for them.
                    menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                    {
                        DeviceTemplate = "M",
                        PageView = (int)PageViewEnum.Myself,
                        Icon = assetIconPathMenu + "myself.png",
                        PageLabel = FenteRio.PortableResources.Resources.AppResources.Myself
                    });
                    AddedMyself = true;
                    if (App.Context.Access.Employee.lUserEmployeeSwitch && App.Context.Access.User != null)  //emp admin
                    {
                        menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                        {
                            DeviceTemplate = "M",
                            PageView = (int)PageViewEnum.MyTeam,
                            Icon = assetIconPathMenu + "myteam.png",
                            PageLabel = FenteRio.PortableResources.Resources.AppResources.MyTeam
                        });
                    }
                }

                //my stuffs
                if (AddedMyself)
                {
                    //add barcode
                    menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                    {
                        DeviceTemplate = "M",
                        PageView = (int)PageViewEnum.MyBadge,
                        Icon = assetIconPathMenu + "mybadge.png",
                        PageLabel = FenteRio.PortableResources.Resources.AppResources.Mybadge
                    });

                    // Each badge label is the resource text with ":" appended, ready to be
                    // followed by the value it names.
                    GenerateMyBadge = FenteRio.PortableResources.Resources.AppResources.GenerateMyBadge;
                    Employee_ID = FenteRio.PortableResources.Resources.AppResources.Employee_ID + ":";
                    CardNumber = FenteRio.PortableResources.Resources.AppResources.CardNumber + ":";
                }

                //Punch with beacon
                if (App.Context.Access.Employee != null && App.Context.Access.Employee.lBeaconEnabled)
                {
                    // Added only when an employee record exists and beacon punching is enabled on
                    // it, whichever registration branch ran above.
                    menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                    {
                        DeviceTemplate = "M",
                        PageView = (int)PageViewEnum.Beacons,
                        Icon = assetIconPathMenu + "dialog_beacon_banned_white66.png",
                        PageLabel = FenteRio.PortableResources.Resources.AppResources.PunchWithBeacons
                    });
                }

                //Beacons
                if (App.IsBeaconAdminEnable)
                {
                    // The flag is consumed and reset here. The entry therefore reappears on the
                    // next refresh only because the scan at the top finds its label in the list
                    // published below.
                    App.IsBeaconAdminEnable = false;
                    menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                    {
                        DeviceTemplate = "M",
                        PageView = (int)PageViewEnum.BeaconsAdmin,
                        Icon = assetIconPathMenu + "beaconAdmin.png",
                        PageLabel = FenteRio.PortableResources.Resources.AppResources.BeaconAdmin
                    });
                }

                //setting
                menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                {
                    DeviceTemplate = "M",
                    PageView = (int)PageViewEnum.Settings,
                    Icon = assetIconPathMenu + "setting.png",
                    PageLabel = FenteRio.PortableResources.Resources.AppResources.Settings
                });

                //logout
                menuItems1.Add(new FenteRio.Models.HomeModel.MenuItem
                {
                    DeviceTemplate = "M",
                    PageView = (int)PageViewEnum.EmployeeSwitch,
                    Icon = assetIconPathMenu + "logout.png",
                    PageLabel = FenteRio.PortableResources.Resources.AppResources.Logout
                });

                // A new ObservableCollection is built from the gathered items instead of the
                // existing collection being changed, so the property receives a new instance.
                MenuItems1 = new ObservableCollection<Models.HomeModel.MenuItem>(menuItems1);   //new add

                // A session-level home page, when set, overrides the saved setting. For example,
                // with no session value and a saved MYTEAM, the title becomes MyTeam. A page
                // without its own case, such as MESSAGES, falls back to MyTeam for user
                // registrations and to Myself otherwise.
                var homePage = App.Context.Session.nHomePageEnum == null ? App.Context.Settings.nHomePageEnum : App.Context.Session.nHomePageEnum.Value;
                if (homePage == (int)Data.Enumerations.PageIndex.MYTEAM)
                {
                    MenuTitle = FenteRio.PortableResources.Resources.AppResources.MyTeam;
                }
                else if (homePage == (int)Data.Enumerations.PageIndex.MYSELF)
                {
                    MenuTitle = FenteRio.PortableResources.Resources.AppResources.Myself;
                }
                else if (homePage == (int)Data.Enumerations.PageIndex.DASHBOARD)
                {
                    MenuTitle = FenteRio.PortableResources.Resources.AppResources.DashBoard;
                }
                else
                {
                    if (App.Context.Registration.lIsUser == true)
                        MenuTitle = FenteRio.PortableResources.Resources.AppResources.MyTeam;
                    else
                        MenuTitle = FenteRio.PortableResources.Resources.AppResources.Myself;
                }

                //settings
                if (isAndroid)
                {
                    // On Android the title is replaced by Settings, whatever home page was chosen
                    // above. The shared CommonUI title texts are set before the platform ITools
                    // service is asked to redraw the action bar, and the back title is a single
                    // space rather than empty.
                    MenuTitle = FenteRio.PortableResources.Resources.AppResources.Settings;
                    CommonUI.App.BackTitleText = " ";
                    CommonUI.App.FunctionNameTitleText = FenteRio.PortableResources.Resources.AppResources.Settings;
                    DependencyService.Get<CommonUI.Interface.ITools>().ChangeActionBarTitle(true);  //change the action bar 
                }

                //setting page header
                Account = FenteRio.PortableResources.Resources.AppResources.Account;
                // Every label from here on is reassigned from AppResources on each call, so
                // calling this method again refreshes all the text.
                DefaultSelections = FenteRio.PortableResources.Resources.AppResources.DefaultSelections;

                //setting default selection
                HomePage = FenteRio.PortableResources.Resources.AppResources.HomePage;

                //DashboardTapSettings
                DashboardTapSettingsStr = FenteRio.PortableResources.Resources.AppResources.DashBoardTapSettings;
                // The tab titles reuse the same resources as the TS and Sch strings below, so
                // Attendance and Schedule each appear twice.
                DashboardTap1TitleStr = FenteRio.PortableResources.Resources.AppResources.Attendance;
                DashboardTap2TitleStr = FenteRio.PortableResources.Resources.AppResources.PTO;
                DashboardTap3TitleStr = FenteRio.PortableResources.Resources.AppResources.Schedule;
                DashboardMeStr = FenteRio.PortableResources.Resources.AppResources.Myself;
                DashboardTeamStr = FenteRio.PortableResources.Resources.AppResources.MyTeam;
                DashboardPTOStr = FenteRio.PortableResources.Resources.AppResources.PTO;
                DashboardFMLAStr = FenteRio.PortableResources.Resources.AppResources.FMLA;
                DashboardTSStr = FenteRio.PortableResources.Resources.AppResources.Attendance;
                DashboardSchStr = FenteRio.PortableResources.Resources.AppResources.Schedule;
                DashboardEmptyMsgStr = FenteRio.PortableResources.Resources.AppResources.DashboardEmptyMsg;
                DashboardManagerStr = FenteRio.PortableResources.Resources.AppResources.Manager;

                DashboardApproachBreakTimeStr = FenteRio.PortableResources.Resources.AppResources.ApproachBreakTime;
                DashboardScheduleWorkHoursStr = FenteRio.PortableResources.Resources.AppResources.ScheduleWorkHours;
                DashboardApproachWeeklyOTStr = FenteRio.PortableResources.Resources.AppResources.ApproachWeeklyOT;
                DashboardHrsStr = FenteRio.PortableResources.Resources.AppResources.Hrs;
                DashboardGoToTSStr = FenteRio.PortableResources.Resources.AppResources.GoToTimesheet;

                DashboardSubmitStr = FenteRio.PortableResources.Resources.AppResources.Submit;
                DashboardSummaryStr = FenteRio.PortableResources.Resources.AppResources.Summary;
                DashboardRegStr = FenteRio.PortableResources.Resources.AppResources.Reg;
                DashboardOTStr = FenteRio.PortableResources.Resources.AppResources.OT;
                DashboardPayStr = FenteRio.PortableResources.Resources.AppResources.Pay;
                DashboardRequestLeaveStr = FenteRio.PortableResources.Resources.AppResources.RequestLeave;

                DashboardNoScheduleFoundStr = FenteRio.PortableResources.Resources.AppResources.NoScheduleFound;
                DashboardWeeklyPeriodStr = FenteRio.PortableResources.Resources.AppResources.WeeklyPeriod;
                DashboardTotalHoursStr = FenteRio.PortableResources.Resources.AppResources.TotalHours;
                DashboardINStr = FenteRio.PortableResources.Resources.AppResources.In;
                DashboardOUTStr = FenteRio.PortableResources.Resources.AppResources.Out;

                DashboardNextStr = FenteRio.PortableResources.Resources.AppResources.Next;
                DashboardBackStr = FenteRio.PortableResources.Resources.AppResources.Back;


                // The home-page picker follows the menu's user/employee rules. However, it checks
                // App.Context.Profile for the other record, where the menu checks
                // App.Context.Access, so the two lists can differ. Dashboard and Messages are
                // always the first two entries.
                List<PickerItem> picker = new List<PickerItem>();
                picker.Add(new PickerItem { ID = (int)Data.Enumerations.PageIndex.DASHBOARD, Description = FenteRio.PortableResources.Resources.AppResources.DashBoard });  //new add for dashboard
                picker.Add(new PickerItem { ID = (int)Data.Enumerations.PageIndex.MESSAGES, Description = FenteRio.PortableResources.Resources.AppResources.Messages });
                if (App.Context.Registration.lIsUser == true)
                {
                    if (App.Context.Access.User.lUserEmployeeSwitch && App.Context.Profile.Employee != null)  //user admin
                    {
                        picker.Add(new PickerItem { ID = (int)Data.Enumerations.PageIndex.MYSELF, Description = FenteRio.PortableResources.Resources.AppResources.Myself });
                    }
                    // Same order as the menu: Myself comes before MyTeam when both are present.
                    picker.Add(new PickerItem { ID = (int)Data.Enumerations.PageIndex.MYTEAM, Description = FenteRio.PortableResources.Resources.AppResources.MyTeam });

                }
                else  //emp admin
                {
                    picker.Add(new PickerItem { ID = (int)Data.Enumerations.PageIndex.MYSELF, Description = FenteRio.PortableResources.Resources.AppResources.Myself });
                    if (App.Context.Access.Employee.lUserEmployeeSwitch && App.Context.Profile.User != null) //emp admin
                    {
                        picker.Add(new PickerItem { ID = (int)Data.Enumerations.PageIndex.MYTEAM, Description = FenteRio.PortableResources.Resources.AppResources.MyTeam });
                    }
                }

                // The old collection is emptied before the property is given a new one, so
                // anything still holding the old instance sees no entries.
                PageList.Clear();   //need to clear 
                PageList = new ObservableCollection<PickerItem>(picker);
                // IDs in this list are distinct, so SingleOrDefault finds at most one match. The
                // selection uses only the saved setting, not the session override used for the
                // title. With no match, the first entry, Dashboard, is selected.
                PickerItem selectPage = picker.SingleOrDefault(s => s.ID == App.Context.Settings.nHomePageEnum);
                if (selectPage != null)
                {
                    SelectedPage = selectPage;
                }
                else
                {
                    SelectedPage = PageList[0];
                }

                // The pay period, pay cycle and group transfer labels and list are set up only
                // when HasUserProfile is true. Otherwise they keep whatever values they already
                // had.
                if (HasUserProfile)  //only admin can see
                {
                    //for pay cycle
                    Pay_Period = FenteRio.PortableResources.Resources.AppResources.Pay_Period;
                    PayPeriodList.Clear();   //need to clear 
                    List<PickerItem> pay = new List<PickerItem> { 
                        new PickerItem { ID = (int)Data.Enumerations.PayPeriod.PREVIOUS, Description = FenteRio.PortableResources.Resources.AppResources.Previous },
                        new PickerItem { ID = (int)Data.Enumerations.PayPeriod.CURRENT, Description = FenteRio.PortableResources.Resources.AppResources.Current }
                    };
                    PayPeriodList = new ObservableCollection<PickerItem>(pay);
                    // A saved value that matches neither entry falls back to index 0, which is
                    // PREVIOUS.
                    PickerItem selectPayPeriod = pay.SingleOrDefault(s => s.ID == App.Context.Settings.nPayPeriodEnum);
                    if (selectPayPeriod != null)
                    {
                        SelectedPayPeriod = selectPayPeriod;
                    }
                    else
                    {
                        SelectedPayPeriod = PayPeriodList[0];
                    }

                    PayCycle = FenteRio.PortableResources.Resources.AppResources.PayCycle;
                    // GroupTransfer and Group below both take the Group resource text.
                    GroupTransfer = FenteRio.PortableResources.Resources.AppResources.Group;
                }

                //for picker
                DisplayFormats = FenteRio.PortableResources.Resources.AppResources.DisplayFormats;
                Employee = FenteRio.PortableResources.Resources.AppResources.Employee;
                // IDs 0 and 1 map to the IdName and NameID labels and are compared with the saved
                // nEmployeeDisplayEnum.
                List<PickerItem> emp = new List<PickerItem> {
                   new PickerItem { ID = 0, Description = FenteRio.PortableResources.Resources.AppResources.IdName },
                   new PickerItem { ID = 1, Description = FenteRio.PortableResources.Resources.AppResources.NameID }
                };
                EmployeeDisplayList.Clear();   //need to clear 
                EmployeeDisplayList = new ObservableCollection<PickerItem>(emp);
                // A saved value other than 0 or 1 finds no match and selects the IdName entry.
                PickerItem selectEmpDisplay = emp.SingleOrDefault(s => s.ID == App.Context.Settings.nEmployeeDisplayEnum);
                if (selectEmpDisplay != null)
                {
                    SelectedEmployeeDisplay = selectEmpDisplay;
                }
                else
                {
                    SelectedEmployeeDisplay = EmployeeDisplayList[0];
                }

                Group = FenteRio.PortableResources.Resources.AppResources.Group;
                // Same scheme as the employee display: IDs 0 and 1 map to CodeDescription and
                // DescriptionCode.
                List<PickerItem> group = new List<PickerItem> {
                   new PickerItem { ID = 0, Description = FenteRio.PortableResources.Resources.AppResources.CodeDescription },
                   new PickerItem { ID = 1, Description = FenteRio.PortableResources.Resources.AppResources.DescriptionCode }
                };
                GroupDisplayList.Clear();   //need to clear 
                GroupDisplayList = new ObservableCollection<PickerItem>(group);
                // Any saved value other than 0 or 1 selects the CodeDescription entry.
                PickerItem selectGroupDisplay = group.SingleOrDefault(s => s.ID == App.Context.Settings.nGroupDisplayEnum);
                if (selectGroupDisplay != null)
                {
                    SelectedGroupDisplay = selectGroupDisplay;
                }
                else
                {
                    SelectedGroupDisplay = GroupDisplayList[0];
                }

                //for options
                Options = FenteRio.PortableResources.Resources.AppResources.Options;
                Language = FenteRio.PortableResources.Resources.AppResources.Language;
                // Unlike the other lists, this one is cleared before its source items are built;
                // the result is the same because it is replaced right after.
                ExportScheduleReminderList.Clear();
                // Reminder IDs are positions in this list, not minutes. For example, ID 4 is the
                // "10 … before" entry and ID 13 the "12 … before" entry. Each description joins
                // the number, the localized unit and the localized "before" word with spaces.
                List<PickerItem> reminder = new List<PickerItem> {
                   new PickerItem { ID = 0, Description = FenteRio.PortableResources.Resources.AppResources.Off },
                   new PickerItem { ID = 1, Description = "0 " + FenteRio.PortableResources.Resources.AppResources.minutes + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 2, Description = "1 " + FenteRio.PortableResources.Resources.AppResources.minute + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 3, Description = "5 " + FenteRio.PortableResources.Resources.AppResources.minutes + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 4, Description = "10 " + FenteRio.PortableResources.Resources.AppResources.minutes + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 5, Description = "15 " + FenteRio.PortableResources.Resources.AppResources.minutes + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 6, Description = "20 " + FenteRio.PortableResources.Resources.AppResources.minutes + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 7, Description = "25 " + FenteRio.PortableResources.Resources.AppResources.minutes + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 8, Description = "30 " + FenteRio.PortableResources.Resources.AppResources.minutes + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 9, Description = "45 " + FenteRio.PortableResources.Resources.AppResources.minutes + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 10, Description = "1 " + FenteRio.PortableResources.Resources.AppResources.hour + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 11, Description = "2 " + FenteRio.PortableResources.Resources.AppResources.hours + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 12, Description = "3 " + FenteRio.PortableResources.Resources.AppResources.hours + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 13, Description = "12 " + FenteRio.PortableResources.Resources.AppResources.hours + " " + FenteRio.PortableResources.Resources.AppResources.before },
                   new PickerItem { ID = 14, Description = "24 " + FenteRio.PortableResources.Resources.AppResources.hours + " " + FenteRio.PortableResources.Resources.AppResources.before }
                };
                ExportScheduleReminderList = new ObservableCollection<PickerItem>(reminder);
                PickerItem selectReminder = reminder.SingleOrDefault(s => s.ID == App.Context.Settings.nExportScheduleReminder);
                if (selectReminder != null)
                {
                    SelectedReminder = selectReminder;
                }
                else
                {
                    // Index 8 is also ID 8, the 30-minute entry, because IDs equal positions.
                    // Inserting an entry earlier in the list would change both what saved IDs mean
                    // and which entry this default picks.
                    SelectedReminder = ExportScheduleReminderList[8];  //30min default
                }

                UseGpsTracking = FenteRio.PortableResources.Resources.AppResources.UseGpsTracking;
                EnableNotification = FenteRio.PortableResources.Resources.AppResources.EnableNotification;
                EnablePasscode = FenteRio.PortableResources.Resources.AppResources.EnablePasscode;
                DataIntegrityCheck = FenteRio.PortableResources.Resources.AppResources.DataIntegrityCheck;
                Reminder = FenteRio.PortableResources.Resources.AppResources.Reminder;
                LoadCurrentPasscodeSetting();

                //for about
                About = FenteRio.PortableResources.Resources.AppResources.About;
                Version = FenteRio.PortableResources.Resources.AppResources.Version;
                LegalStatement = FenteRio.PortableResources.Resources.AppResources.LegalStatement;
                PrivacyStatement = FenteRio.PortableResources.Resources.AppResources.PrivacyStatement;
                //for logout
                ConfirmLogout = FenteRio.PortableResources.Resources.AppResources.ConfirmLogout;


                //to update the setting page menu
                if (ConfigListViewMenuItem != null)
                {
                    // Relabels existing settings-list entries by matching their Icon against the
                    // same prefixed file names the menu uses, so their text follows the current
                    // resources. Entries with any other icon keep their labels.
                    foreach (var item in ConfigListViewMenuItem)
                    {
                        if (item.Icon.CompareTo(assetIconPathMenu + "message.png") == 0)
                        {
                            item.PageLabel = FenteRio.PortableResources.Resources.AppResources.Messages;
                        }
                        else if (item.Icon.CompareTo(assetIconPathMenu + "myteam.png") == 0)
                        {
                            item.PageLabel = FenteRio.PortableResources.Resources.AppResources.MyTeam;
                        }
                        else if (item.Icon.CompareTo(assetIconPathMenu + "myself.png") == 0)
                        {
                            item.PageLabel = FenteRio.PortableResources.Resources.AppResources.Myself;
                        }
                        else if (item.Icon.CompareTo(assetIconPathMenu + "setting.png") == 0)
                        {
                            item.PageLabel = FenteRio.PortableResources.Resources.AppResources.Settings;
                        }
                    }

                    // Sent only when there is a settings list to relabel.
                    MessagingCenter.Send(this, "RefreshListview");
                }

                // Both menu refresh messages are sent on every run that reaches this point,
                // whichever registration type applies.
                MessagingCenter.Send(this, "RefreshMenuEmp");
                MessagingCenter.Send(this, "RefreshMenuUser");
            }

            catch (Exception ex)
            {
                // Any failure stops the rest of the refresh, for example a null App.Context member
                // or an empty list at a fallback index. The error text is shown and the exception
                // is posted, while assignments already made stay in place.
                DisplayError(ex.ToString());
                PostError(ex);
            }

        }

    }
}
