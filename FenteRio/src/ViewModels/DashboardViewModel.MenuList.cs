/*
 * Builds the dashboard's menus from the function keys held in App.Context. LoadMenuList turns the
 * employee key list into MenuItems2 and the user key list into MenuItems3, then creates the fixed
 * my-team, messages and settings entries. Each key list is first sorted by cOrder and narrowed to
 * one language by FilterFunckeyWithLanguage, which uses FunckeyLangConvert to turn App.Language
 * into a culture code. For employee keys, a schedule and paycode step runs first, and entries in
 * App.AllFunctionKeyEnableStatus then decide whether the punch-type keys are listed at all. Each
 * item gets a page type, an enabled flag that is usually false while offline, and a
 * platform-prefixed icon, and the first twelve items of each collection are also copied into
 * numbered icon and text properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUI.ViewModels;
using FenteRio.Models.HomeModel;
using FenteRio.Data.Models.Base;
using FenteRio.Views;
using System.Collections.ObjectModel;
using CommonUI.Views;
using PortableResources;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {
        /// <summary>
        /// Runs as async void, so callers get no task back and IsBusy is the only sign that a load
        /// is in progress. Both the outer and the inner catch blocks show a generic message and
        /// post the exception instead of rethrowing, so IsBusy is cleared on both paths. Employee
        /// and user keys are handled independently: a null list skips its own block while the other
        /// block still runs.
        /// </summary>
        public async void LoadMenuList()
        {
            try
            {
                IsBusy = true;
                // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order.
                // Icons are therefore bare file names on iOS, under Drawable/ on Android and under
                // Assets/ on Windows Phone. Every icon path below is this prefix plus a file name.
                var ImagePath = Xamarin.Forms.Device.OnPlatform<string>("", "Drawable/", "Assets/");
                if (App.Context.FunctionKeyList.Employee != null)
                {
                    // Keys are ordered by cOrder before language filtering, and each MenuItem
                    // takes its key's description as its label. The filter keeps this order within
                    // each language group but may append fallback keys at the end, after the
                    // sorted ones.
                    List<MenuItem> MenuItems = App.Context.FunctionKeyList.Employee.OrderBy(a => a.cOrder).Select(a =>
                    new MenuItem
                    {
                        FunctionKeyObject = a,
                        PageLabel = a.cDescription
                    }).ToList();

                    // Filtering runs before the schedule check and the switch below, so only keys
                    // that survive it can be checked, enabled, disabled or shown.
                    MenuItems = FilterFunckeyWithLanguage(MenuItems);

                    // The shared status list is emptied on each load, so entries left from an
                    // earlier run are not read by the switch below.
                    App.AllFunctionKeyEnableStatus.Clear();
                    // Without employee access data the whole schedule and paycode step is skipped.
                    // In that case no status entry is read from this list, and punch-type keys
                    // keep their offline-based enabled flag and are listed.
                    if (App.Context.Access.Employee != null)
                    {
                        // Errors in the schedule step are caught here so the menu is still built
                        // afterwards. The user sees the generic error message and the exception is
                        // posted.
                        try
                        {
                            if (App.AllFunctionKeyEnableStatus.Count == 0)
                            {
                                // Schedules are fetched only when beacon, beacon employee tracking
                                // or GPS employee tracking is enabled for the employee. Otherwise
                                // the fetch is skipped, but the per-key paycode loop below still
                                // runs.
                                if (App.Context.Access.Employee.lBeaconEnabled || App.Context.Access.Employee.lEnabledBeaconEmpTracking || App.Context.Access.Employee.lEnabledGPSEmpTracking)
                                {
                                    // The fetch covers yesterday through five days ahead. The four
                                    // beacon minute offsets around shift start and end are passed
                                    // as strings. When _terminatePage is true the call is skipped.
                                    if (_terminatePage==false)
                                    await GetEmployeeSchedule(
                                        DateTime.Today.AddDays(-1),
                                        DateTime.Today.AddDays(5),
                                        App.Context.Access.Employee.nBeaconSchBeforeStartMins.ToString(),
                                        App.Context.Access.Employee.nBeaconSchAfterStartMins.ToString(),
                                        App.Context.Access.Employee.nBeaconSchBeforeEndMins.ToString(),
                                        App.Context.Access.Employee.nBeaconSchAfterEndMins.ToString());
                                }


                                // This is the time against which the paycode check is made, shared
                                // by all matching keys in this loop. It stays null until a device
                                // or network time is taken.
                                DateTime? CurrentDateTime = null;
                                // Ensures the network time is requested at most once per load,
                                // even when several keys need it. Later keys reuse the value
                                // already stored in CurrentDateTime.
                                bool IsGetNetworkTime = false;
                                // Only SWIPE_N_GO, PUNCH_IN, PUNCH_OUT and GROUP_TRANSFER keys
                                // flagged IsBaseOnPayCodeSchedule get the schedule and paycode
                                // check; every other key passes through untouched.
                                foreach (MenuItem curMenu in MenuItems)
                                {
                                    //For function keys which enable baseonpayCodeSchedule property - Punch screen, Swipe and Go screen
                                    if ((curMenu.FunctionKeyObject.nCode == (int)Data.Enumerations.FunctionKeyCode.SWIPE_N_GO || curMenu.FunctionKeyObject.nCode == (int)Data.Enumerations.FunctionKeyCode.PUNCH_IN || curMenu.FunctionKeyObject.nCode == (int)Data.Enumerations.FunctionKeyCode.PUNCH_OUT || curMenu.FunctionKeyObject.nCode == (int)Data.Enumerations.FunctionKeyCode.GROUP_TRANSFER) && curMenu.FunctionKeyObject.IsBaseOnPayCodeSchedule)
                                    {
                                        //Check override access, if so get network time instead of device time
                                        if (App.Context.Access.Employee.lOverrideAccessTime)
                                        {
                                            // The flag is set before the await, so the network
                                            // time is not requested again in this load even if
                                            // this call throws. If _terminatePage is already true
                                            // when the first such key is reached, no network time
                                            // is taken, and CurrentDateTime can still be null when
                                            // it is passed to the check below.
                                            if (!IsGetNetworkTime && _terminatePage == false)
                                            {
                                                IsGetNetworkTime = true;
                                                CurrentDateTime = await App.Context.GetNetworkTime();
                                            }
                                        }
                                        else
                                        {
                                            // Without override access the device clock is used
                                            // instead, and it is read again for each matching key.
                                            CurrentDateTime = DateTime.Now;
                                        }


                                        // Runs once per matching key, in menu order, each call
                                        // awaited before the next. A throw here ends the loop and
                                        // jumps to the catch below, so later keys are left
                                        // unchecked.
                                        await GetEmployeeScheduleAndVerifyPaycode(curMenu, CurrentDateTime);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                            // After this the method continues with the switch, so the menu is
                            // still built from the keys as they stand.
                            PostError(ex);
                        }
                    }
                    // Only keys handled by the switch below reach MenuItemList; employee keys with
                    // any other code are left out of MenuItems2.
                    List<MenuItem> MenuItemList = new List<MenuItem>();
                    // Set for an item when a status entry with the same code is found. The item is
                    // then included or dropped through that match, and the fallback add after the
                    // icon is skipped.
                    var IsExists = false;
                    foreach (var item in MenuItems)
                    {
                        IsExists = false;
                        // The four punch-type cases share one pattern: enabled offline only when
                        // nTemplateType is 0, with a matching status entry overriding that flag
                        // and deciding inclusion. The remaining cases are disabled offline and
                        // always added.
                        switch (item.FunctionKeyObject.nCode)
                        {
                            // The offline and status logic is written out separately in each of
                            // the four punch-type cases, so a change to that logic has to be
                            // repeated in all four to keep them consistent.
                            case (int)Data.Enumerations.FunctionKeyCode.SWIPE_N_GO:
                                item.PageType = typeof(SwipenGoView);
                                // Offline, only keys with nTemplateType 0 stay enabled; online,
                                // every key starts enabled before the status lookup below can
                                // change it.
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;

                                if (App.AllFunctionKeyEnableStatus != null)
                                {
                                    // The first status entry with this key's code wins. Its
                                    // IsEnable becomes the item's flag, and the item is added only
                                    // if that flag is true, so a disabled status hides the key
                                    // rather than graying it. Example: online, a matching status
                                    // with IsEnable false sets IsExists and the item is not added.
                                    // With no matching status, the item is added after the icon
                                    // with its offline-based flag.
                                    foreach (App.FunctionKeyEnableStatus functionKeyEnableStatus in App.AllFunctionKeyEnableStatus)
                                    {
                                        if (functionKeyEnableStatus.nCode == item.FunctionKeyObject.nCode)
                                        {
                                            IsExists = true;
                                            // IsChange is cleared once this status is consumed
                                            // here. Its value has no effect on whether the item is
                                            // shown.
                                            if (functionKeyEnableStatus.IsChange)
                                            {
                                                functionKeyEnableStatus.IsChange = false;
                                            }
                                            item.IsEnabled = functionKeyEnableStatus.IsEnable;
                                            if (item.IsEnabled)
                                            {
                                                MenuItemList.Add(item);
                                            }
                                            break;
                                        }
                                    }
                                }

                                // The icon is set after the add above, but the list holds the same
                                // object, so the added item still shows the chosen icon.
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i1.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i1_gray.png";
                                }
                                // Items with no matching status entry are always shown, grayed
                                // when the offline rule disabled them.
                                if (!IsExists)
                                {

                                    MenuItemList.Add(item);
                                }
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.PUNCH_IN:
                                // In the employee list, PUNCH_IN opens SwipenGoView like
                                // SWIPE_N_GO and PUNCH_OUT, and it follows the same status rule;
                                // only the icon files differ.
                                item.PageType = typeof(SwipenGoView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (App.AllFunctionKeyEnableStatus != null)
                                {
                                    foreach (App.FunctionKeyEnableStatus functionKeyEnableStatus in App.AllFunctionKeyEnableStatus)
                                    {
                                        if (functionKeyEnableStatus.nCode == item.FunctionKeyObject.nCode)
                                        {
                                            IsExists = true;
                                            if (functionKeyEnableStatus.IsChange)
                                            {
                                                functionKeyEnableStatus.IsChange = false;
                                            }
                                            item.IsEnabled = functionKeyEnableStatus.IsEnable;
                                            if (item.IsEnabled)
                                            {
                                                MenuItemList.Add(item);
                                            }
                                            break;
                                        }
                                    }
                                }

                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i2.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i2_gray.png";
                                }
                                if (!IsExists)
                                {

                                    MenuItemList.Add(item);
                                }
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.PUNCH_OUT:
                                item.PageType = typeof(SwipenGoView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (App.AllFunctionKeyEnableStatus != null)
                                {
                                    foreach (App.FunctionKeyEnableStatus functionKeyEnableStatus in App.AllFunctionKeyEnableStatus)
                                    {
                                        if (functionKeyEnableStatus.nCode == item.FunctionKeyObject.nCode)
                                        {
                                            IsExists = true;
                                            if (functionKeyEnableStatus.IsChange)
                                            {
                                                functionKeyEnableStatus.IsChange = false;
                                            }
                                            item.IsEnabled = functionKeyEnableStatus.IsEnable;
                                            if (item.IsEnabled)
                                            {
                                                MenuItemList.Add(item);
                                            }
                                            break;
                                        }
                                    }
                                }

                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i3.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i3_gray.png";
                                }
                                if (!IsExists)
                                {

                                    MenuItemList.Add(item);
                                }
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.GROUP_TRANSFER:
                                // GROUP_TRANSFER opens its own view but uses the same offline and
                                // status rule as the punch keys.
                                item.PageType = typeof(GroupTransferView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (App.AllFunctionKeyEnableStatus != null)
                                {
                                    foreach (App.FunctionKeyEnableStatus functionKeyEnableStatus in App.AllFunctionKeyEnableStatus)
                                    {
                                        if (functionKeyEnableStatus.nCode == item.FunctionKeyObject.nCode)
                                        {
                                            IsExists = true;
                                            if (functionKeyEnableStatus.IsChange)
                                            {
                                                functionKeyEnableStatus.IsChange = false;
                                            }
                                            item.IsEnabled = functionKeyEnableStatus.IsEnable;
                                            if (item.IsEnabled)
                                            {
                                                MenuItemList.Add(item);
                                            }
                                            break;
                                        }
                                    }
                                }

                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i4.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i4_gray.png";
                                }
                                if (!IsExists)
                                {

                                    MenuItemList.Add(item);
                                }
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.REQUEST_TIMEOFF:
                                item.PageType = typeof(RequestTimeOffView);
                                // From here on, each key is disabled whenever IsOffline is true
                                // and is listed in every case, using the grayed icon when
                                // disabled.
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i5.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i5_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.SUBMIT_TIMESHEET:
                                item.PageType = typeof(TimesheetView);
                                item.IsEnabled =IsOffline?false:true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i6.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i6_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.VIEW_ACCRUAL:
                                item.PageType = typeof(ViewAccrualView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i7.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i7_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.VIEW_SCHEDULE:
                                item.PageType = typeof(ViewSchedulesView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i8.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i8_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.VIEW_REQUEST_STATUS:
                                item.PageType = typeof(ViewTimeOffRequestView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i9.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i9_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.EXPENSE:
                                item.PageType = typeof(ExpenseView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i12.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i12_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.VIEW_PROFILE:
                                item.PageType = typeof(EmployeeProfileView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i13.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i13_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.VIEW_POINT:
                                item.PageType = typeof(ViewPointView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i16.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i16_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case (int)Data.Enumerations.FunctionKeyCode.SUBMIT_RULE:
                                item.PageType = typeof(SubmitRuleView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    // SUBMIT_RULE uses the same i8 icon files as VIEW_SCHEDULE.
                                    item.Icon = ImagePath + "i8.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i8_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;
                        }
                        // Every item, whether it was added to MenuItemList or not, is marked as a
                        // top-level entry.
                        item.IsSubMenu = false;
                    }

                    // MenuItems2 is replaced by a new collection on each load rather than changed
                    // in place.
                    MenuItems2 = new ObservableCollection<MenuItem>(MenuItemList);

                    // Copies the first twelve items, in order, into the numbered Menu2 slot
                    // properties; items past the twelfth get no slot. Slots beyond the item count
                    // are not cleared here and keep whatever they held before this load.
                    int i = 0;
                    foreach (MenuItem item in MenuItems2)
                    {
                        switch (i)
                        {
                            // The first item also fills slots 9 to 12 as a default, and each of
                            // those is overwritten only if an item reaches that position. Example:
                            // with 10 items, slots 9 and 10 hold items 9 and 10, while slots 11
                            // and 12 still show item 1.
                            case 0:
                                this.Menu2Icon1 = item.Icon;
                                this.Menu2Text1 = item.PageLabel;
                                this.Menu2Icon9 = item.Icon;
                                this.Menu2Text9 = item.PageLabel;
                                this.Menu2Icon10 = item.Icon;
                                this.Menu2Text10 = item.PageLabel;
                                this.Menu2Icon11 = item.Icon;
                                this.Menu2Text11 = item.PageLabel;
                                this.Menu2Icon12 = item.Icon;
                                this.Menu2Text12 = item.PageLabel;
                                break;
                            case 1:
                                this.Menu2Icon2 = item.Icon;
                                this.Menu2Text2 = item.PageLabel;
                                break;
                            case 2:
                                this.Menu2Icon3 = item.Icon;
                                this.Menu2Text3 = item.PageLabel;
                                break;
                            case 3:
                                this.Menu2Icon4 = item.Icon;
                                this.Menu2Text4 = item.PageLabel;
                                break;
                            case 4:
                                this.Menu2Icon5 = item.Icon;
                                this.Menu2Text5 = item.PageLabel;
                                break;
                            case 5:
                                this.Menu2Icon6 = item.Icon;
                                this.Menu2Text6 = item.PageLabel;
                                break;
                            case 6:
                                this.Menu2Icon7 = item.Icon;
                                this.Menu2Text7 = item.PageLabel;
                                break;
                            case 7:
                                this.Menu2Icon8 = item.Icon;
                                this.Menu2Text8 = item.PageLabel;
                                break;
                            case 8:
                                this.Menu2Icon9 = item.Icon;
                                this.Menu2Text9 = item.PageLabel;
                                break;
                            case 9:
                                this.Menu2Icon10 = item.Icon;
                                this.Menu2Text10 = item.PageLabel;
                                break;
                            case 10:
                                this.Menu2Icon11 = item.Icon;
                                this.Menu2Text11 = item.PageLabel;
                                break;
                            case 11:
                                this.Menu2Icon12 = item.Icon;
                                this.Menu2Text12 = item.PageLabel;
                                break;
                        }
                        i = i + 1;
                    }

                    // More than nine items shows the down arrow, and the up arrow always starts
                    // hidden on load. Example: 10 items gives down true, while 9 items leaves both
                    // arrows hidden.
                    if (MenuItems2.Count > 9)
                    {
                        ShowMenu2ArrowUp = false;
                        ShowMenu2ArrowDown = true;
                    }
                    else
                    {
                        ShowMenu2ArrowUp = false;
                        ShowMenu2ArrowDown = false;
                    }
                }

                // User keys are built after the employee keys and go into a separate collection. A
                // null list leaves MenuItems3, the Menu3 slots and myteamItem as they were.
                if (App.Context.FunctionKeyList.User != null)
                {
                    // This local list hides the MenuItems2 property within this block; the
                    // property set above is not touched here.
                    List<MenuItem> MenuItems2 = App.Context.FunctionKeyList.User.OrderBy(a => a.cOrder).Select(a =>
                    new MenuItem
                    {
                        FunctionKeyObject = a,
                        PageLabel = a.cDescription
                    }).ToList();

                    // The same language filter and fallback rules apply to user keys.
                    MenuItems2 = FilterFunckeyWithLanguage(MenuItems2);

                    // Unlike the employee list, no key is dropped here and no status entries are
                    // consulted: every filtered user key ends up in MenuItems3.
                    foreach (var item in MenuItems2)
                    {
                        switch (item.FunctionKeyObject.nCode)
                        {
                            case (int)Data.Enumerations.FunctionKeyCode.SWIPE_N_GO:
                                // In the user list, SWIPE_N_GO opens PunchScanView instead of
                                // SwipenGoView.
                                item.PageType = typeof(PunchScanView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i1.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i1_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.PUNCH_IN:
                                item.PageType = typeof(SwipenGoView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i2.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i2_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.PUNCH_OUT:
                                item.PageType = typeof(SwipenGoView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i3.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i3_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.GROUP_TRANSFER:
                                item.PageType = typeof(GroupTransferView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i4.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i4_gray.png";
                                }
                                break;
                            // TEAM_PUNCH is handled only in the user list and follows the same
                            // nTemplateType offline rule as the punch keys.
                            case (int)Data.Enumerations.FunctionKeyCode.TEAM_PUNCH:
                                item.PageType = typeof(TeamListView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i11.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i11_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.APPROVE_TIMESHEET:
                                item.PageType = typeof(ManageTimeSheetView);
                                // Approval and view keys in this list are disabled whenever the
                                // app is offline.
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i6.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i6_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.DAILY_TIMESHEET_APPROVAL:
                                item.PageType = typeof(TimesheetDailyApprovalView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i14.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i14_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.APPROVE_REQUEST_TIMEOFF:
                                item.PageType = typeof(ManageTimeOffRequestsView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i5.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i5_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.VIEW_SCHEDULE:
                                item.PageType = typeof(ViewSchedulesView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i8.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i8_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.VIEW_ACCRUAL:
                                item.PageType = typeof(ViewAccrualView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i7.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i7_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.EXPENSE:
                                item.PageType = typeof(ExpenseView);
                                item.IsEnabled =IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i12.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i12_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.FMLA_SUMMARY:
                                item.PageType = typeof(FmlaView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i15.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i15_gray.png";
                                }
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.VIEW_POINT:
                                item.PageType = typeof(ViewPointView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i16.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i16_gray.png";
                                }
                                break;
                            // These codes stay in the list, but this switch sets no page type,
                            // icon or enabled flag for them. The same holds for codes that have no
                            // case at all.
                            case 72:
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.SUBMIT_RULE:
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.ENROLL_EMPLOYEE:
                                break;
                            case (int)Data.Enumerations.FunctionKeyCode.VIEW_PROFILE:
                                break;
                        }
                        item.IsSubMenu = false;
                    }

                    // MenuItems3 is replaced by a new collection on each load, and it holds every
                    // filtered user key.
                    MenuItems3 = new ObservableCollection<MenuItem>(MenuItems2);

                    // The same numbered-slot copy as for Menu2, but without the first item
                    // defaulting slots 9 to 12. Items past the twelfth get no slot, and unreached
                    // slots keep their earlier values.
                    int i = 0;
                    foreach (MenuItem item in MenuItems3)
                    {
                        switch (i)
                        {
                            case 0:
                                this.Menu3Icon1 = item.Icon;
                                this.Menu3Text1 = item.PageLabel;
                                break;
                            case 1:
                                this.Menu3Icon2 = item.Icon;
                                this.Menu3Text2 = item.PageLabel;
                                break;
                            case 2:
                                this.Menu3Icon3 = item.Icon;
                                this.Menu3Text3 = item.PageLabel;
                                break;
                            case 3:
                                this.Menu3Icon4 = item.Icon;
                                this.Menu3Text4 = item.PageLabel;
                                break;
                            case 4:
                                this.Menu3Icon5 = item.Icon;
                                this.Menu3Text5 = item.PageLabel;
                                break;
                            case 5:
                                this.Menu3Icon6 = item.Icon;
                                this.Menu3Text6 = item.PageLabel;
                                break;
                            case 6:
                                this.Menu3Icon7 = item.Icon;
                                this.Menu3Text7 = item.PageLabel;
                                break;
                            case 7:
                                this.Menu3Icon8 = item.Icon;
                                this.Menu3Text8 = item.PageLabel;
                                break;
                            case 8:
                                this.Menu3Icon9 = item.Icon;
                                this.Menu3Text9 = item.PageLabel;
                                break;
                            case 9:
                                this.Menu3Icon10 = item.Icon;
                                this.Menu3Text10 = item.PageLabel;
                                break;
                            case 10:
                                this.Menu3Icon11 = item.Icon;
                                this.Menu3Text11 = item.PageLabel;
                                break;
                            case 11:
                                this.Menu3Icon12 = item.Icon;
                                this.Menu3Text12 = item.PageLabel;
                                break;
                        }
                        i = i + 1;
                    }

                    // The same arrow rule as for Menu2: more than nine items shows the down arrow.
                    if (MenuItems3.Count > 9)
                    {
                        ShowMenu3ArrowUp = false;
                        ShowMenu3ArrowDown = true;
                    }
                    else
                    {
                        ShowMenu3ArrowUp = false;
                        ShowMenu3ArrowDown = false;
                    }


                    // The count is taken from the raw, unfiltered user key list. When it is zero,
                    // myteamItem is not rebuilt and keeps any earlier value.
                    if (App.Context.FunctionKeyList.User.Count > 0)
                    {
                        myteamItem = new MenuItem();
                        myteamItem.PageLabel = PortableResources.Resources.AppResources.MyTeam;
                        myteamItem.Icon = ImagePath + "myteam.png";
                        // Built disabled and with no page type, and carrying DeviceTemplate "M"
                        // like the messages and settings entries.
                        myteamItem.IsEnabled = false;
                        myteamItem.IsSubMenu = false;
                        myteamItem.DeviceTemplate = "M";
                    }
                }

                // The messages and settings entries depend on no function key. They are rebuilt,
                // enabled, on every load that reaches this point without an exception escaping to
                // the outer catch.
                messageItem = new MenuItem();
                messageItem.PageLabel = PortableResources.Resources.AppResources.Messages;
                messageItem.Icon = ImagePath + "message.png";
                messageItem.IsEnabled = true;
                messageItem.IsSubMenu = false;
                messageItem.DeviceTemplate = "M";

                settingItem = new MenuItem();
                settingItem.PageLabel = PortableResources.Resources.AppResources.Settings;
                settingItem.Icon = ImagePath + "setting.png";
                settingItem.IsEnabled = true;
                settingItem.IsSubMenu = false;
                settingItem.DeviceTemplate = "M";
            }
            catch (Exception ex)
            {
                // A failure outside the inner catch skips the rest of the build. Later menus and
                // the fixed entries may then keep values from an earlier load.
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            // Runs after both normal completion and a caught error, so the busy flag is cleared on
            // both paths.
            IsBusy = false;
        }

        /// <summary>
        /// Narrows a key list to the app language, falling back to en-US, by comparing each key's
        /// trimmed FunckeyLanguage with the trimmed culture code from FunckeyLangConvert. An empty
        /// list, or any key with a null language, returns the list unchanged. If some keys match
        /// the app language and their count differs from the en-US count, the result is the
        /// app-language keys followed by the en-US keys whose iFunctionKeySeq has no app-language
        /// match. If the counts are equal, only the app-language keys are kept; if no key matches,
        /// only the en-US keys are kept.
        /// </summary>
        private List<MenuItem> FilterFunckeyWithLanguage(List<MenuItem> FunckeyList)
        {
            if (FunckeyList.Count > 0)
            {
                foreach (MenuItem funckey in FunckeyList)
                {
                    if (funckey.FunctionKeyObject.FunckeyLanguage == null)
                        return FunckeyList;
                }

                if (FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert(App.Language).Trim()).ToList().Count > 0)
                {
                    // Example: with App.Language "es", en-US keys with seq 1 to 5 and es-MX keys
                    // with seq 1, 2 and 4 give counts 3 and 5. The result is es-MX 1, 2 and 4,
                    // then en-US 3 and 5. With equal counts no fallback is merged, even if the
                    // sequence numbers differ.
                    if (FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert(App.Language).Trim()).ToList().Count != FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert("en-US").Trim()).ToList().Count)
                    {
                        List<MenuItem> FunckeyList_DefaultLanguage2 = FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert("en-US").Trim()).ToList();

                        List<MenuItem> FunckeyList_Language = new List<MenuItem>();
                        // ToList makes a new list, so adding fallback keys to it leaves the
                        // caller's list unchanged; the empty list created on the line above is
                        // replaced at once.
                        FunckeyList_Language = FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert(App.Language).Trim()).ToList();
                        // This query is lazy and checks against FunckeyList_Language, the same
                        // list the loop below adds to. ToList in the loop takes a snapshot of the
                        // missing keys before any are added.
                        var NotExist = FunckeyList_DefaultLanguage2.Where(p => !FunckeyList_Language.Any(p2 => p2.FunctionKeyObject.iFunctionKeySeq == p.FunctionKeyObject.iFunctionKeySeq));
                        FunckeyList = FunckeyList_Language;
                        foreach (var item in NotExist.ToList())
                        {
                            FunckeyList.Add(item);
                        }
                    }
                    else
                    {
                        FunckeyList = FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert(App.Language).Trim()).ToList();
                    }
                }
                else
                {
                    // No key matches the app language, so only the en-US keys remain; if none are
                    // en-US either, the result is empty.
                    FunckeyList = FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert("en-US").Trim()).ToList();
                }
            }
            return FunckeyList;
        }
        /// <summary>
        /// Maps the app's short language codes to the culture codes stored on function keys. Any
        /// other value, including null or a regional code, falls back to en-US. The "en-US" literal
        /// passed by the filter also goes through the default branch and comes out unchanged.
        /// </summary>
        private string FunckeyLangConvert(string SelectedLanguage)
        {
            string LanguageCode = "";

            switch (SelectedLanguage)
            {
                case "en":
                    LanguageCode = "en-US";
                    break;
                case "es":
                    LanguageCode = "es-MX";
                    break;
                case "zh-hans":
                    LanguageCode = "zh-CN";
                    break;
                case "zh-hant":
                    LanguageCode = "zh-TW";
                    break;
                case "fr":
                    LanguageCode = "fr-CA";
                    break;
                default:
                    LanguageCode = "en-US";
                    break;
            }
            return LanguageCode;
        }
    }
}
