/*
 * Runs the dashboard page. The constructor builds a DashboardViewModel, binds it and starts its
 * data load without waiting, then hooks Appearing and Disappearing. On each Appearing the page
 * subscribes a long set of MessagingCenter handlers, sends the tab list again, restarts the clock
 * timer and sets the title and orientation; Disappearing unsubscribes them and sets the clock's
 * stop flag. The view model reaches the page only through those messages, which show alerts, size
 * header tabs and list spacers, swap employee photos and redraw a 42-cell time-off calendar. Pans,
 * taps and cell actions pass page numbers, schedule sequences and calendar cell names back to the
 * view model.
 */
using CommonUI;
using CommonUI.Controls;
using CommonUI.Views;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.DataAccess.Helpers;
using FenteRio.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace FenteRio.Views
{
    public partial class DashboardView : ContentPage
    {
        /// <summary>
        /// Created once in the constructor and used as the BindingContext. Almost every handler
        /// below reads or writes it, and most catch blocks report through its PostError.
        /// </summary>
        private DashboardViewModel _viewModel;
        private ToolbarItem DashboardToolbarItem;

        /// <summary>
        /// Public, but this file only writes it: true on Android when the page appears, false on
        /// Android when it disappears.
        /// </summary>
        public bool MenuMDViewHome = true;

        public Position _MyPosition;
        private bool FirstEntry = true;

        public int _ActiveGroup = 0;

        //Calendar
        private DateTime? startDate = null;
        private DateTime? endDate = null;

        //Receiving status Loading
        private bool isLoadingStatusList = false;

        //Tap Feature
        public int TapPage1Count = 3;

        /// <summary>
        /// Index 0 holds the pan total at Started and index 1 the latest total from Running.
        /// ListPanUpdated subtracts the two on Completed, so a pan with no Running update compares
        /// against whatever the previous pan left in index 1.
        /// </summary>
        public double[] gestureDetectX = new double[2];
        public double[] gestureDetectY = new double[2];

        //Calendar
        public Color NormalDateTextColor = Color.Black;
        /// <summary>
        /// NormalDateTextColor and NormalDateBackgroundColor are the plain cell look that
        /// SetDateLabel, SetPTORecordLabel and LoadCalendar fall back to when a date has no
        /// requests and is not selected.
        /// </summary>
        public Color NormalDateBackgroundColor = Color.White;
        /// <summary>
        /// Grey text for day numbers before the shown month's first day or from the next month's
        /// first day on; SetDateLabel picks it when its isOutofMonth argument is true.
        /// </summary>
        public Color OutofMonthTextColor = Color.FromHex("#cccccc");
        /// <summary>
        /// Background of a calendar cell whose date is toggled on in SelectedDateDict. DateSelect
        /// sets it on tap and LoadCalendar sets it again on each redraw, so a selection survives
        /// moving to another month and back.
        /// </summary>
        public Color DateGridSelectedColor = Color.FromHex("#f24343");

        /// <summary>
        /// Starts as true and is replaced once in the constructor by the platform check. It decides
        /// the Android-only title icon, action bar title and MenuMDViewHome handling in Appearing
        /// and Disappearing.
        /// </summary>
        private bool isAndroid = true;
        /// <summary>
        /// Kept per page instance, so a new DashboardView built with pIsInitalLogin true runs the
        /// missed-punch check again.
        /// </summary>
        private bool PromptDisplayed = false;

        /// <summary>
        /// Header tabs with a WidthRequest of 0 are hidden, so only the visible ones share the
        /// stack width. If all three are 0, counter stays 0 but every division is skipped, so there
        /// is no divide by zero.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);  //must be called

            // Nothing is resized until the constructor has assigned the view model. Only the first
            // header stack and its three tabs are handled here; the second stack's tab widths keep
            // what the RefreshDashBoardTaps handler set.
            if (_viewModel != null)
            {
                // Width equal to height falls to the portrait branch. Example: ScreenHeight 640
                // gives a 685 wide stack, and three visible tabs get about 228.3 each.
                if (width > height)  //landscape
                {
                    // Landscape takes its width from ScreenHeight, not ScreenWidth.
                    TapHeaderFirstStack.WidthRequest = CommonUI.App.ScreenHeight + 45;

                    // An unset WidthRequest in Xamarin.Forms is -1, which is nonzero, so a tab
                    // that the tab handler has not sized yet still counts as visible and gets a
                    // share.
                    int counter = 0;
                    if (Tap1HeaderWidth1.WidthRequest != 0)
                        counter = counter + 1;
                    if (Tap1HeaderWidth2.WidthRequest != 0)
                        counter = counter + 1;
                    if (Tap1HeaderWidth3.WidthRequest != 0)
                        counter = counter + 1;

                    // Example: with a 360 wide stack and two visible tabs, each visible tab gets
                    // 180.
                    if (Tap1HeaderWidth1.WidthRequest != 0)
                        Tap1HeaderWidth1.WidthRequest = TapHeaderFirstStack.WidthRequest / counter;
                    if (Tap1HeaderWidth2.WidthRequest != 0)
                        Tap1HeaderWidth2.WidthRequest = TapHeaderFirstStack.WidthRequest / counter;
                    if (Tap1HeaderWidth3.WidthRequest != 0)
                        Tap1HeaderWidth3.WidthRequest = TapHeaderFirstStack.WidthRequest / counter;
                }
                else  //Portrait
                {
                    // Portrait uses ScreenWidth with no extra 45. Example: ScreenWidth 360 with
                    // three visible tabs gives 120 each; with one visible tab it gets the full
                    // 360.
                    TapHeaderFirstStack.WidthRequest = CommonUI.App.ScreenWidth;

                    // Counted the same way as in the landscape branch; the two branches must be
                    // changed together if the number of first-page tabs changes.
                    int counter = 0;
                    if (Tap1HeaderWidth1.WidthRequest != 0)
                        counter = counter + 1;
                    if (Tap1HeaderWidth2.WidthRequest != 0)
                        counter = counter + 1;
                    if (Tap1HeaderWidth3.WidthRequest != 0)
                        counter = counter + 1;

                    // A tab hidden with width 0 keeps 0 because it is skipped, so rotating never
                    // brings back a tab the tab handler hid.
                    if (Tap1HeaderWidth1.WidthRequest != 0)
                        Tap1HeaderWidth1.WidthRequest = TapHeaderFirstStack.WidthRequest / counter;
                    if (Tap1HeaderWidth2.WidthRequest != 0)
                        Tap1HeaderWidth2.WidthRequest = TapHeaderFirstStack.WidthRequest / counter;
                    if (Tap1HeaderWidth3.WidthRequest != 0)
                        Tap1HeaderWidth3.WidthRequest = TapHeaderFirstStack.WidthRequest / counter;
                }
            }
        }

        /// <summary>
        /// pIsInitalLogin makes the first Appearing run the missed-punch check once for this page
        /// instance.
        /// </summary>
        public DashboardView(bool pIsInitalLogin = false)
        {
            // One try covers the whole setup. If anything throws before the Appearing and
            // Disappearing handlers are attached, they are never attached and the catch below adds
            // only the error alert.
            try
            {
                // Must run first: the named elements used below and in the handlers, such as
                // TapHeaderFirstStack and the DashboardViewEmpImg images, exist only after it.
                InitializeComponent();

                // The view model gets this page's Navigation, so pages it pushes land on this
                // page's stack.
                _viewModel = new DashboardViewModel(Navigation);
                // Set before BindingContext so the first binding pass already reads the page as
                // busy. Disappearing sets it back to false.
                _viewModel.IsBusy = true;
                // From here on, XAML bindings read the view model's properties, including the tab
                // texts and commands that the RefreshDashBoardTaps handler writes.
                BindingContext = _viewModel;

                // LoadData is async void and is not awaited. The constructor goes on while the
                // data is still loading.
                LoadData();

                // OnPlatform takes (iOS, Android, WinPhone), so (true, false, true) means every
                // platform except Android.
                if (Device.OnPlatform<bool>(true, false, true) == true)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                    NavigationPage.SetHasBackButton(this, false);
                }
                else
                {
                    // Android keeps the navigation bar, because the title icon set in Appearing is
                    // drawn in it.
                    NavigationPage.SetHasNavigationBar(this, true);
                }

                // This is the back button text that pages pushed from the dashboard show, taken
                // from the localized resources.
                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

                // Android is the second OnPlatform argument, so only Android yields true.
                isAndroid = Device.OnPlatform<bool>(false, true, false);

                // This handler runs on every Appearing, not just the first, so everything in it
                // must be safe to repeat.
                Appearing += (sender, e) =>
                {
                    // The source is cleared before it is set again. Setting the same source object
                    // twice raises no change, so the photo would not reload.
                    if (_viewModel.EmpImageTemp != null)
                    {
                        DashboardViewEmpImg1.Source = null;
                        DashboardViewEmpImg1.Source = _viewModel.EmpImageTemp;

                        DashboardViewEmpImg2.Source = null;
                        DashboardViewEmpImg2.Source = _viewModel.EmpImageTemp;

                        DashboardViewEmpImg3.Source = null;
                        DashboardViewEmpImg3.Source = _viewModel.EmpImageTemp;
                    }

                    // Handlers are added on Appearing and removed on Disappearing. Adding them
                    // only in the constructor would leave the page deaf after the first
                    // Disappearing, and adding without removing would show each alert twice.
                    SubscribeMessages();

                    // LoadData runs from the constructor: a tab list it sent before the page
                    // subscribed is shown now (showing it again changes nothing).
                    if (_viewModel.DashBoardTapList != null)
                        MessagingCenter.Send(_viewModel, "RefreshDashBoardTaps", _viewModel.DashBoardTapList);

                    // The constructor's bar settings are applied again on every Appearing, so the
                    // non-Android platforms keep the hidden bar and back button after returning
                    // from another page.
                    if (Device.OnPlatform<bool>(true, false, true) == true)
                    {
                        NavigationPage.SetHasNavigationBar(this, false);
                        NavigationPage.SetHasBackButton(this, false);
                    }

                    // An app-wide flag that is true only while this page is showing; Disappearing
                    // clears it.
                    App.Context.IsMainPage = true;

                    if (isAndroid)
                    {
                        // Disappearing swaps this for a transparent image, which is why each
                        // Appearing sets the hamburger again.
                        NavigationPage.SetTitleIcon(this, "drawable/hamburger1.png");
                    }
                    else if (Device.OnPlatform<bool>(false, false, true) == true)
                    {
                        // The third OnPlatform argument is WinPhone, so this branch runs only
                        // there, and the icon comes from the Assets folder instead of drawable.
                        NavigationPage.SetTitleIcon(this, "Assets/hamburger1.png");
                    }

                    // Reloaded on every Appearing, so the view model holds the passcode setting as
                    // it is when the page comes back into view.
                    _viewModel.LoadCurrentPasscodeSetting();

                    // With no auth token the page counts as offline. This also covers a logout in
                    // progress.
                    if (_viewModel.IsOffline == false)
                    {
                        if (App.Context.Auth.uAuthToken == null) //Re-Validate to see if offline or not, if no AuthToken then it is in offline mode
                        {
                            _viewModel.IsOffline = (App.Context.Auth.uAuthToken == null ? true : false);  //in case this is in logout process
                        }
                    }

                    if (isAndroid)
                    {
                        // Set before the title logic, so it is already true while the title is
                        // still loading.
                        MenuMDViewHome = true;

                        // Garbage in action bar
                        CommonUI.App.BackTitleText = " ";

                        // A ready, non-empty title is used at once. A null or empty one goes to
                        // LoadTitle, which waits for it.
                        if (_viewModel.MenuTitle != null)
                        {
                            if (_viewModel.MenuTitle.Length > 0)
                            {
                                // The title is trimmed, and the back title and right toolbar text
                                // are blanked before the action bar is refreshed, so no text from
                                // another page stays visible.
                                CommonUI.App.FunctionNameTitleText = _viewModel.MenuTitle.Trim();
                                CommonUI.App.BackTitleText = " ";
                                App.Context.ToolbarRightItemText = "";

                                // Called after the App title texts are assigned, so the action bar
                                // refresh picks up the new values.
                                DependencyService.Get<CommonUI.Interface.ITools>().ChangeActionBarTitle(true);
                            }
                            else
                            {
                                // LoadTitle is async void and is not awaited, so Appearing goes on
                                // while the title is still being waited for.
                                LoadTitle();
                            }
                        }
                        else
                        {
                            LoadTitle();
                        }
                    }

                    // The orientation is set again on every Appearing, because a page shown on top
                    // of this one may have changed it.
                    DependencyService.Get<CommonUI.Interface.ITools>().SetOrientation(2);

                    // The dashboard clock restarts only when it was stopped by Disappearing, the
                    // panel is shown, and the app is online. Argument 1 means self is selected, 0
                    // means it is not.
                    if (_viewModel.View6 == true && _viewModel.isStopDashboardTimeClock && _viewModel.IsOffline == false)
                    {
                        //Enable DashBoard Timer
                        _viewModel.isStopDashboardTimeClock = false;
                        // The right-side dashboard buttons come back together with the clock, only
                        // in the same case where the clock restarts.
                        _viewModel.IsShowDashBoardRightButtons = true;

                        if (_viewModel.IsDashBoardSelfSelected == true)
                        {
                            // DashBoardPageValue is passed unchanged, so the dashboard reloads on
                            // the page that was showing when this page disappeared.
                            _viewModel.LoadDashBoard(1, _viewModel.DashBoardPageValue);
                        }
                        else
                        {
                            _viewModel.LoadDashBoard(0, _viewModel.DashBoardPageValue);
                        }
                    }

                    // A new timer starts on every Appearing. The earlier timers keep running until
                    // OnTimerTick returns false, which depends on isStopDashboardTimeClock.
                    Device.StartTimer(TimeSpan.FromSeconds(1), new Func<bool>(_viewModel.OnTimerTick));

                    // App.MenuNavigation now points at this page's stack, so menu navigation done
                    // elsewhere through it pushes onto the dashboard's stack.
                    App.MenuNavigation = this.Navigation;

                    // The view model receives the page itself to decide whether the hamburger or
                    // the back control is shown.
                    _viewModel.SetHamburgerOrBackVisibility(this);

                    // PromptDisplayed keeps the missed-punch check to one run, even though
                    // Appearing fires again each time the user comes back.
                    if (pIsInitalLogin && !PromptDisplayed)
                    {
                        PromptDisplayed = true;
                        // PromptDisplayed is set before the call, so even if the check is still
                        // running when Appearing fires again, it does not start a second time.
                        DisplayMissingPunchPrompt();
                    }
                };

                Disappearing += (sender, e) =>
                {
                    // Cleared first, so the app-wide flag is already false while the rest of the
                    // teardown runs.
                    App.Context.IsMainPage = false;

                    // After this, messages from the view model reach no handler on this page until
                    // the next Appearing subscribes them again.
                    UnsubscribeMessages();

                    if (isAndroid)
                    {
                        MenuMDViewHome = false;

                        // Android only; the hamburger icon is replaced while the page is hidden
                        // and restored by the next Appearing.
                        NavigationPage.SetTitleIcon(this, "drawable/transparent.png");
                    }

                    //Stop DashBoard Timer
                    _viewModel.isStopDashboardTimeClock = true;
                    // Cleared here so a busy state left by a load still running does not carry
                    // over when the page comes back.
                    _viewModel.IsBusy = false;
                };
            }
            catch (Exception ex)
            {
                // Construction failed, but the page is not shown yet. The alert waits for
                // Appearing, when DisplayAlert has a visible page to draw on.
                _viewModel.PostError(ex);

                // This handler is added and never removed, so the error alert shows on every
                // Appearing of this page, not only the first.
                Appearing += (sender, e) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
                };
            }

        }

        /// <summary>
        /// async void so the Appearing handler can start the awaited check without waiting for it;
        /// this method adds no error handling of its own.
        /// </summary>
        private async void DisplayMissingPunchPrompt()
        {
            await _viewModel.CheckMissedPunch();
        }

        /// <summary>
        /// This handler is for list cells. sender must be a ViewCell, or the cast throws.
        /// </summary>
        void OnBindingContextChanged(object sender, EventArgs e)
        {
            // This calls the page's own BindingContextChanged logic, not the cell's; the cell's
            // binding is read below through sender.
            base.OnBindingContextChanged();

            // Checks the page's BindingContext. The cell's own BindingContext is checked
            // separately in the iOS branch.
            if (BindingContext == null)
                return;

            var cell = (ViewCell)sender;

            // Android gets no swipe context actions on these cells.
            if (Device.OnPlatform<bool>(false, true, false) == true)
            {
                //If Android
                cell.ContextActions.Clear();
            }
            else if (Device.OnPlatform<bool>(true, false, false) == true)
            {
                // On iOS, the cell's BindingContext must be a SingleDateSchedule for the cast to
                // work.
                if (cell.BindingContext != null)
                {
                    //If iOS
                    DashboardViewModel.SingleDateSchedule selectedRecord = (DashboardViewModel.SingleDateSchedule)cell.BindingContext;

                    if (selectedRecord != null)
                    {
                        // A recycled cell that earlier held Approve and Decline loses them here
                        // when its new item may not be selected.
                        if (selectedRecord.IsShowSelect == false)
                        {
                            cell.ContextActions.Clear();
                            return;
                        }
                        else
                        {
                            // Cells get recycled, so the actions are only added to a cell that has
                            // none. Without this check each rebind would add another Approve and
                            // Decline pair.
                            if (cell.ContextActions == null || cell.ContextActions.Count == 0)
                            {
                                // Approve and Decline both take their text from the localized
                                // resources and both bind to the same iScheduleSeq of the cell's
                                // item.
                                var approveAction = new MenuItem { Text = PortableResources.Resources.AppResources.Approve };
                                // The schedule sequence goes through CommandParameter, and
                                // OnApprove and OnDecline cast it back to int.
                                approveAction.SetBinding(MenuItem.CommandParameterProperty, new Binding("iScheduleSeq"));
                                // OnApprove reads the bound schedule sequence back from the
                                // MenuItem that raised Clicked.
                                approveAction.Clicked += OnApprove;
                                approveAction.IsDestructive = true; // red background
                                cell.ContextActions.Add(approveAction);

                                var declineAction = new MenuItem { Text = PortableResources.Resources.AppResources.Decline };
                                declineAction.SetBinding(MenuItem.CommandParameterProperty, new Binding("iScheduleSeq"));
                                // OnDecline follows the same path as OnApprove, with DeclineOnTap
                                // as the final call.
                                declineAction.Clicked += OnDecline;
                                declineAction.IsDestructive = true; // red background
                                cell.ContextActions.Add(declineAction);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the long-press highlight on every row and drops the selected item. Then the list
        /// source is reset so the rows draw again.
        /// </summary>
        public void RemoveLongPressHighlight()
        {
            // SelectedScheduleGrouped is walked group by group; a null collection throws here, and
            // the RemoveHighlight handler posts the error.
            foreach (Grouping<string, DashboardViewModel.SingleDateSchedule> g in _viewModel.SelectedScheduleGrouped)
            {
                foreach (DashboardViewModel.SingleDateSchedule c in g.GroupItems)
                {
                    c.IsHighLight = false;
                }
            }

            // With no item left selected, the next long press starts with nothing held over from
            // the last one.
            _viewModel.selectedLongPressItem = null;

            // The source is set to null and then back. Assigning the same collection again would
            // not make the ListView refresh.
            PTOScheduleList.ItemsSource = null;
            PTOScheduleList.ItemsSource = _viewModel.SelectedScheduleGrouped;
        }

        /// <summary>
        /// Handles the Approve context action. Only a positive schedule sequence is passed to the
        /// view model, and a null or non-positive one is ignored.
        /// </summary>
        public void OnApprove(object sender, EventArgs e)
        {
            try
            {
                // sender must be a MenuItem, which holds for the Approve actions built in
                // OnBindingContextChanged.
                var item = (MenuItem)sender;

                if (item.CommandParameter != null)
                {
                    // The cast assumes the bound iScheduleSeq is a boxed int. Any other type
                    // throws, and the catch below posts the error.
                    int selectedSchSeq = (int)item.CommandParameter;

                    // Example: a bound sequence of 57 calls ApproveOnTap(57); 0 or -1 does nothing
                    // and shows no message.
                    if (selectedSchSeq > 0)
                    {
                        _viewModel.ApproveOnTap(selectedSchSeq);
                    }
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// Handles the Decline context action, with the same rules as OnApprove.
        /// </summary>
        public void OnDecline(object sender, EventArgs e)
        {
            try
            {
                // Same cast and rules as OnApprove: the sequence must be a boxed int above 0 or
                // nothing reaches the view model.
                var item = (MenuItem)sender;

                if (item.CommandParameter != null)
                {
                    int selectedSchSeq = (int)item.CommandParameter;

                    // Example: a sequence of 12 calls DeclineOnTap(12); a non-positive value is
                    // dropped without any alert.
                    if (selectedSchSeq > 0)
                    {
                        _viewModel.DeclineOnTap(selectedSchSeq);
                    }
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        private void PTOScheduleList_IsSelected(object sender, ItemTappedEventArgs e)
        {
        }

        /// <summary>
        /// Shows the legend for the exception letters when the exception label is tapped. A pan
        /// that just ended on that label sets DashboardItem1_isSwiped, which stops the tap from
        /// also showing the alert.
        /// </summary>
        void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            try
            {
                // The runtime type name must be exactly Label; a subclass of Label has another
                // type name and is skipped without error.
                if (sender.GetType().Name == "Label")
                {
                    Label actionObj = (Label)sender;

                    // The label's Text itself is the key, so the XAML label must carry the exact
                    // text DashboardTS_Exception for the legend to show.
                    if (actionObj.Text == "DashboardTS_Exception")
                    {
                        if (_viewModel.DashboardItem1_isSwiped == false)
                        {
                            DisplayAlert(PortableResources.Resources.AppResources.Exceptions,
                                "M - Missing Punch \r\n\r\nA - Absent \r\n\r\nT - Tardy \r\n\r\nEO - Early Out \r\n\r\nO - Overtime",
                                PortableResources.Resources.AppResources.OK);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }
        /// <summary>
        /// Turns a horizontal pan into a move between dashboard pages 1 to 3. Pages whose Tap flag
        /// is off are skipped, for example going 3 to 1 when page 2 is off.
        /// </summary>
        async void ListPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            try
            {
                // Only Started, Running and Completed are handled. Started and Running just record
                // totals; every page change happens in Completed.
                switch (e.StatusType)
                {
                    case GestureStatus.Started:
                        // TotalX and TotalY are measured from the start of the pan. The decision
                        // uses the values from the last Running update.
                        gestureDetectX[0] = e.TotalX;
                        gestureDetectY[0] = e.TotalY;
                        break;

                    case GestureStatus.Running:
                        gestureDetectX[1] = e.TotalX;
                        gestureDetectY[1] = e.TotalY;
                        break;

                    // Reset here so that a tap after a pan that did not change page still shows
                    // the legend.
                    case GestureStatus.Completed:
                        _viewModel.DashboardItem1_isSwiped = false;

                        // A swipe must go more than 30 to the right and stay under 100 vertically.
                        // Example: +45 across and 20 down counts. +45 across and 120 down does
                        // not.
                        if ((gestureDetectX[1] - gestureDetectX[0] > 30) && (Math.Abs(gestureDetectY[1] - gestureDetectY[0]) < 100))  //To Right
                        {
                            // A right swipe moves to a lower page number, so page 1 has nowhere to
                            // go and the swipe does nothing.
                            if (_viewModel.DashBoardPageValue > 1)
                            {
                                // From page 3 the target is page 2 when it is on, otherwise page 1
                                // when that is on; when both are off the page stays at 3.
                                if (_viewModel.DashBoardPageValue == 3)
                                {
                                    if (_viewModel.DashBoardTap2Checked == true)
                                    {
                                        // Example: on page 3 with Tap2 on, a right swipe of +45
                                        // across and 20 down sets the page to 2 and reloads panel
                                        // 2.
                                        _viewModel.DashBoardPageValue = _viewModel.DashBoardPageValue - 1;

                                        // The swiped-flag is set for the label the pan started on,
                                        // so the tap on that same label is ignored.
                                        if (sender.GetType().Name == "Label")
                                        {
                                            Label actionObj = (Label)sender;

                                            if (actionObj.Text == "DashboardTS_Exception")
                                            {
                                                _viewModel.DashboardItem1_isSwiped = true;
                                            }
                                            if (actionObj.Text == "DashboardTS_ClockIn")
                                            {
                                                _viewModel.DashboardItem2_isSwiped = true;
                                            }
                                            if (actionObj.Text == "DashboardTS_ClockOut")
                                            {
                                                _viewModel.DashboardItem3_isSwiped = true;
                                            }
                                        }

                                        // The new page number is set before the reload, and the
                                        // reload is awaited, so a failure in it is caught below
                                        // and posted.
                                        await _viewModel.ReloadDashboardPanel(_viewModel.DashBoardPageValue);
                                    }
                                    else if (_viewModel.DashBoardTap1Checked == true)
                                    {
                                        // Page 2 is off, so the swipe goes from 3 straight to 1.
                                        _viewModel.DashBoardPageValue = _viewModel.DashBoardPageValue - 2;

                                        if (sender.GetType().Name == "Label")
                                        {
                                            Label actionObj = (Label)sender;

                                            if (actionObj.Text == "DashboardTS_Exception")
                                            {
                                                _viewModel.DashboardItem1_isSwiped = true;
                                            }
                                            if (actionObj.Text == "DashboardTS_ClockIn")
                                            {
                                                _viewModel.DashboardItem2_isSwiped = true;
                                            }
                                            if (actionObj.Text == "DashboardTS_ClockOut")
                                            {
                                                _viewModel.DashboardItem3_isSwiped = true;
                                            }
                                        }

                                        await _viewModel.ReloadDashboardPanel(_viewModel.DashBoardPageValue);
                                    }
                                }
                                else if ((_viewModel.DashBoardPageValue == 2) && _viewModel.DashBoardTap1Checked == true)
                                {
                                    // From page 2 a right swipe goes to page 1 only when Tap1 is
                                    // on; otherwise nothing changes.
                                    _viewModel.DashBoardPageValue = _viewModel.DashBoardPageValue - 1;

                                    if (sender.GetType().Name == "Label")
                                    {
                                        Label actionObj = (Label)sender;

                                        if (actionObj.Text == "DashboardTS_Exception")
                                        {
                                            _viewModel.DashboardItem1_isSwiped = true;
                                        }
                                        if (actionObj.Text == "DashboardTS_ClockIn")
                                        {
                                            _viewModel.DashboardItem2_isSwiped = true;
                                        }
                                        if (actionObj.Text == "DashboardTS_ClockOut")
                                        {
                                            _viewModel.DashboardItem3_isSwiped = true;
                                        }
                                    }

                                    await _viewModel.ReloadDashboardPanel(_viewModel.DashBoardPageValue);
                                }
                            }
                        }
                        else if (((gestureDetectX[1] - gestureDetectX[0]) < -30) && (Math.Abs(gestureDetectY[1] - gestureDetectY[0]) < 100))  //To Left
                        {
                            // A left swipe moves to a higher page number, so page 3 has nowhere to
                            // go.
                            if (_viewModel.DashBoardPageValue < 3)
                            {
                                if (_viewModel.DashBoardPageValue == 1)
                                {
                                    if (_viewModel.DashBoardTap2Checked == true)
                                    {
                                        // Example: on page 1 with Tap2 on, a left swipe of -50
                                        // across and 10 down sets page 2 and reloads it.
                                        _viewModel.DashBoardPageValue = _viewModel.DashBoardPageValue + 1;

                                        if (sender.GetType().Name == "Label")
                                        {
                                            Label actionObj = (Label)sender;

                                            if (actionObj.Text == "DashboardTS_Exception")
                                            {
                                                _viewModel.DashboardItem1_isSwiped = true;
                                            }
                                            if (actionObj.Text == "DashboardTS_ClockIn")
                                            {
                                                _viewModel.DashboardItem2_isSwiped = true;
                                            }
                                            if (actionObj.Text == "DashboardTS_ClockOut")
                                            {
                                                _viewModel.DashboardItem3_isSwiped = true;
                                            }
                                        }

                                        await _viewModel.ReloadDashboardPanel(_viewModel.DashBoardPageValue);
                                    }
                                    else if (_viewModel.DashBoardTap3Checked == true)
                                    {
                                        // Page 2 is off, so the swipe goes from 1 straight to 3.
                                        _viewModel.DashBoardPageValue = _viewModel.DashBoardPageValue + 2;

                                        if (sender.GetType().Name == "Label")
                                        {
                                            Label actionObj = (Label)sender;

                                            if (actionObj.Text == "DashboardTS_Exception")
                                            {
                                                _viewModel.DashboardItem1_isSwiped = true;
                                            }
                                            if (actionObj.Text == "DashboardTS_ClockIn")
                                            {
                                                _viewModel.DashboardItem2_isSwiped = true;
                                            }
                                            if (actionObj.Text == "DashboardTS_ClockOut")
                                            {
                                                _viewModel.DashboardItem3_isSwiped = true;
                                            }
                                        }

                                        await _viewModel.ReloadDashboardPanel(_viewModel.DashBoardPageValue);
                                    }
                                }
                                else if ((_viewModel.DashBoardPageValue == 2) && _viewModel.DashBoardTap3Checked == true)
                                {
                                    // From page 2 a left swipe goes to page 3 only when Tap3 is
                                    // on; there is no jump past page 3.
                                    _viewModel.DashBoardPageValue = _viewModel.DashBoardPageValue + 1;

                                    if (sender.GetType().Name == "Label")
                                    {
                                        Label actionObj = (Label)sender;

                                        if (actionObj.Text == "DashboardTS_Exception")
                                        {
                                            _viewModel.DashboardItem1_isSwiped = true;
                                        }
                                        if (actionObj.Text == "DashboardTS_ClockIn")
                                        {
                                            _viewModel.DashboardItem2_isSwiped = true;
                                        }
                                        if (actionObj.Text == "DashboardTS_ClockOut")
                                        {
                                            _viewModel.DashboardItem3_isSwiped = true;
                                        }
                                    }
                                    
                                    await _viewModel.ReloadDashboardPanel(_viewModel.DashBoardPageValue);
                                }
                            }
                        }

                        // A Completed pan that is too short or too steep still leaves
                        // DashboardItem1_isSwiped false, so the tap that follows can show the
                        // legend.
                        break;

                    // Canceled and any other status change nothing, including the swiped flags.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// Waits for the menu title, checking at most 10 times with 500 ms between checks, which is
        /// about 5 seconds. The action bar is blank until then, and stays blank if no title comes.
        /// </summary>
        private async void LoadTitle()
        {
            try
            {
                // The action bar is blanked first, so the title of an earlier page is not shown
                // while waiting.
                CommonUI.App.FunctionNameTitleText = " ";
                CommonUI.App.BackTitleText = " ";

                // This first refresh shows the blank title right away; the second one after the
                // loop shows whatever was found.
                DependencyService.Get<CommonUI.Interface.ITools>().ChangeActionBarTitle(true);

                // A non-null but empty title does not wait and does not break, so those passes
                // finish at once.
                for (int i = 1; i <= 10; i++)
                {
                    // Each pass reads MenuTitle again, so a title that the view model sets during
                    // a wait is picked up on the next pass.
                    if (_viewModel.MenuTitle != null)
                    {
                        if (_viewModel.MenuTitle.Length > 0)
                        {
                            CommonUI.App.FunctionNameTitleText = _viewModel.MenuTitle.Trim();
                            break;
                        }
                    }
                    else
                    {
                        // Example: a title that arrives after 1.2 seconds is found on the fourth
                        // pass, after three waits of 500 ms.
                        await System.Threading.Tasks.Task.Delay(500);
                    }
                }

                // The back title is blanked again after the wait, in case it was changed while
                // this method was waiting.
                CommonUI.App.BackTitleText = " ";

                // Runs even when no title came, which leaves the action bar with the blank text
                // set at the start.
                DependencyService.Get<CommonUI.Interface.ITools>().ChangeActionBarTitle(true);
            }
            catch (Exception ex)
            {
                // Unlike most handlers here, a failure in this method is both posted and shown to
                // the user as an alert.
                _viewModel.PostError(ex);

                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
            }
        }

        /// <summary>
        /// Toggles whether the date under the tapped calendar cell is selected. SelectedButton is
        /// the cell name, such as "CalendarButton2_3". A name that is unknown, or a date not yet in
        /// SelectedDateDict, is ignored.
        /// </summary>
        public void DateSelect(string SelectedButton)
        {
            try
            {
                //check the LS is selected or not
                NOVAGrid LeaveRecordGrid = this.FindByName<NOVAGrid>(SelectedButton);

                // The first child's type must be exactly NOVALabel; a derived label type fails
                // this test and the tap is ignored.
                if (LeaveRecordGrid != null && LeaveRecordGrid.Children.Count > 0 && LeaveRecordGrid.Children[0].GetType() == typeof(NOVALabel))
                {
                    NOVALabel DateLabel = (NOVALabel)LeaveRecordGrid.Children[0];

                    if (DateLabel != null)
                    {
                        //collect right info
                        if (_viewModel.CalendarDate.ContainsKey(SelectedButton))
                        {
                            // CalendarDate maps a cell name to an MM/dd/yy string and is filled
                            // only by LoadCalendar, so taps before the first calendar load find
                            // nothing.
                            string selectedDate = _viewModel.CalendarDate[SelectedButton];

                            // LoadCalendar adds every drawn date to SelectedDateDict, so this
                            // check fails only for a cell name that has not been drawn yet.
                            if (_viewModel.SelectedDateDict.ContainsKey(selectedDate))
                            {
                                // Example: a date stored as false becomes true and turns the cell
                                // red; tapping again makes it false and restores the label's
                                // background.
                                _viewModel.SelectedDateDict[selectedDate] = !_viewModel.SelectedDateDict[selectedDate];

                                if (_viewModel.SelectedDateDict[selectedDate] == true)
                                {
                                    // Only the grid is painted; the date label keeps its own
                                    // background, which the deselect branch reads back.
                                    LeaveRecordGrid.BackgroundColor = DateGridSelectedColor;
                                }
                                else
                                {
                                    // Deselecting puts back the label's own background, which
                                    // SetDateLabel set to light blue for dates that have requests.
                                    LeaveRecordGrid.BackgroundColor = DateLabel.BackgroundColor;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// Fills a 6 by 7 grid starting on the Sunday on or before the first of startDate's month.
        /// Example: startDate 15 Mar 2023, a Wednesday, goes back to 1 Mar, also a Wednesday, and
        /// then to Sunday 26 Feb. The 42 cells run to 8 Apr.
        /// </summary>
        private void LoadCalendar()
        {
            try
            {
                // startDate must have a value, or the cast below throws and the catch only posts
                // the error.
                _viewModel.isLoadingCalendar = true;

                // Recreated on every load because cell names point to different dates in each
                // month.
                _viewModel.CalendarDate = new Dictionary<string, string>();

                // Weeks start on Sunday; changing this also changes how far back the grid starts.
                DayOfWeek startDayWeek = DayOfWeek.Sunday;

                // startDate is the nullable field set by the RefreshCalendar handler; calStart is
                // then moved and walked across all 42 cells.
                DateTime calStart = (DateTime)startDate;

                NOVALabel CenterLabelCal = this.FindByName<NOVALabel>("CenterLabel");
                if (CenterLabelCal != null)
                {
                    // The header uses the abbreviated month name and four-digit year of the
                    // current culture.
                    CenterLabelCal.Text = startDate.Value.ToString("MMM yyyy");
                }
                //Decide to the Sun/Mon according to first day 
                bool firstTripLooped = calStart.Day == 1;  //for the initial tap where may contains out of month
                // The loop only stops after it has passed day 1. Without that check, a startDate
                // that already falls on a Sunday mid-month would start the grid in the middle of
                // the month.
                while (firstTripLooped != true || calStart.DayOfWeek != startDayWeek)
                {
                    // Example: a startDate that is the 1st and a Sunday starts with
                    // firstTripLooped true and the loop never runs, so the grid starts on that
                    // day.
                    calStart = calStart.AddDays(-1);
                    // Once day 1 has been seen it stays true; after that the loop only goes on
                    // back to the nearest Sunday.
                    firstTripLooped = firstTripLooped || calStart.Day == 1;
                }

                // Both flags start false because the grid always begins on or before the shown
                // month's 1st.
                bool isOutofMonth = false;
                // Becomes true at the next month's 1st and stays true to the end of the grid.
                bool isSecondTripLooped = false;
                for (int weeks = 1; weeks <= 6; weeks++)
                {
                    for (int days = 1; days <= 7; days++)
                    {
                        // The first day 1 seen starts the shown month, and the second day 1 starts
                        // the next month. The cells before the first and from the second on are
                        // drawn grey.
                        isSecondTripLooped = isSecondTripLooped || (isOutofMonth == true && calStart.Day == 1);
                        // Example: a grid starting on the 26th of the previous month keeps
                        // isOutofMonth false until the 1st, so those first cells are drawn grey.
                        isOutofMonth = isOutofMonth || calStart.Day == 1;

                        //display the Days number
                        NOVAGrid LeaveRecordGrid = this.FindByName<NOVAGrid>("CalendarButton" + weeks.ToString() + "_" + days.ToString());

                        // A missing cell is not drawn and not added to CalendarDate, but calStart
                        // still moves on, so the following cells keep their dates.
                        if (LeaveRecordGrid != null)
                        {
                            int colorCode = 0;

                            List<TimeOffRequest> ComparedDateRecord = new List<TimeOffRequest>();

                            // This is exact DateTime equality, so dWorkDate must have no time of
                            // day to match a cell.
                            ComparedDateRecord = _viewModel.FilteredReqList.Where(x => x.dWorkDate == calStart).ToList();

                            // colorCode is the number of requests on this date. It is shown in
                            // red, and any value above 0 tints the cell light blue.
                            colorCode = ComparedDateRecord.Count;

                            // The cell must hold a date label at index 0 and a count label at
                            // index 1. Any other layout is left undrawn.
                            if (LeaveRecordGrid.Children.Count == 2)
                            {
                                if (LeaveRecordGrid.Children[0].GetType() == typeof(NOVALabel))
                                {
                                    NOVALabel DateLabel = (NOVALabel)LeaveRecordGrid.Children[0];
                                    // SetDateLabel's third argument means out of month. The
                                    // expression is false inside the month and true before or
                                    // after it.
                                    SetDateLabel(DateLabel, calStart.Day.ToString(), (isOutofMonth == false ? true : isSecondTripLooped), colorCode > 0);

                                }

                                if (LeaveRecordGrid.Children[1].GetType() == typeof(NOVALabel))
                                {
                                    NOVALabel LabelOfPTO = (NOVALabel)LeaveRecordGrid.Children[1];
                                    // A date with no requests shows an empty count, not 0;
                                    // example: three requests show a red 3 on a light blue cell.
                                    SetPTORecordLabel(LabelOfPTO, colorCode == 0 ? "" : colorCode.ToString(), colorCode > 0);
                                }
                            }

                            // Add throws on a duplicate key. Each cell name appears once per load
                            // only because the dictionary is recreated above.
                            _viewModel.CalendarDate.Add("CalendarButton" + weeks.ToString() + "_" + days.ToString(), calStart.ToString("MM/dd/yy"));

                            //To check the dictionary has this key value or not after Every time Initial
                            if (!_viewModel.SelectedDateDict.ContainsKey(calStart.ToString("MM/dd/yy")))
                            {
                                // A date seen for the first time starts unselected.
                                // SelectedDateDict is not recreated here, so selections from
                                // earlier loads stay.
                                _viewModel.SelectedDateDict.Add(calStart.ToString("MM/dd/yy"), false);
                                // This light blue matches the one SetDateLabel and
                                // SetPTORecordLabel use, so the cell and its labels share one
                                // tint.
                                LeaveRecordGrid.BackgroundColor = (colorCode > 0 ? Color.FromHex("#9bc1ff") : NormalDateBackgroundColor);
                            }
                            else
                            {
                                // A selected date shows red even when it has requests; the blue
                                // tint shows only when it is not selected.
                                LeaveRecordGrid.BackgroundColor = _viewModel.SelectedDateDict[calStart.ToString("MM/dd/yy")] == true ? DateGridSelectedColor : (colorCode > 0 ? Color.FromHex("#9bc1ff") : NormalDateBackgroundColor);
                            }
                        }

                        // Runs for every one of the 42 cells, drawn or not, so calStart ends 42
                        // days after the grid start.
                        calStart = calStart.AddDays(1);
                    }
                }

                // Reached only when the whole grid drew; if an exception goes to the catch,
                // isLoadingCalendar stays true.
                _viewModel.isLoadingCalendar = false;
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }
        /// <summary>
        /// Copies the note text being edited onto the record before saving it. Nothing happens if
        /// no record is chosen.
        /// </summary>
        void OnNoteSaveTapped(object sender, EventArgs args)
        {
            try
            {
                if (_viewModel.PTORecordForNote != null)
                {
                    // The edited note text lives in SupervisorCommentNote and is copied onto the
                    // record here, so UpdateNote receives it inside the record.
                    _viewModel.PTORecordForNote.cSupervisorComment = _viewModel.SupervisorCommentNote;

                    // UpdateNote gets the same record object that was just changed.
                    _viewModel.UpdateNote(_viewModel.PTORecordForNote);
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
            }
        }

        void OnNoteCloseTapped(object sender, EventArgs args)
        {
            try
            {
                //close popup windows
                _viewModel.isShowPopUp = false;
                _viewModel.isShowPopUp_PTONote = false;
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
            }
        }

        void OnCalendarNoteTapped(object sender, EventArgs args)
        {
            try
            {
                //open popup windows
                _viewModel.isShowPopUp = true;
                _viewModel.isShowPopUp_PTONote = true;
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
            }
        }

        /// <summary>
        /// isOutofMonth greys the day number. HasRecords tints the background light blue.
        /// </summary>
        protected void SetDateLabel(NOVALabel label, string DateText, bool isOutofMonth, bool HasRecords)  //Lable Tap (Date)
        {
            try
            {
                // DateText is the day number only, such as 7, not a full date.
                label.Text = DateText;
                // Example: the 28th of the previous month gets the grey out-of-month color; the
                // 3rd of the shown month gets black.
                label.TextColor = isOutofMonth == false ? NormalDateTextColor : OutofMonthTextColor;
                // Deselecting a cell in DateSelect copies this background back onto the grid, so
                // it decides the colour that a deselected cell returns to.
                label.BackgroundColor = (HasRecords == false ? NormalDateBackgroundColor : Color.FromHex("#9bc1ff"));
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// Sets the request count label: red text, empty when zero, and the same light blue as the
        /// date label when there are requests.
        /// </summary>
        protected void SetPTORecordLabel(NOVALabel label, string RecordText, bool HasRecords)  //Lable Tap(PTO Records)
        {
            try
            {
                label.Text = RecordText;
                label.TextColor = Color.Red;
                label.BackgroundColor = (HasRecords == false ? NormalDateBackgroundColor : Color.FromHex("#9bc1ff"));
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// Every subscription here must have a matching Unsubscribe with the same sender type,
        /// argument type and message name, or Disappearing leaves it in place.
        /// </summary>
        private void SubscribeMessages()
        {
            // Subscribed with BaseViewModel as the sender type, so only sends made with that exact
            // sender type reach it, not sends typed as DashboardViewModel.
            MessagingCenter.Subscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "ErrorMessage",
                (sender, arg) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);
                });

            // The Hamburger message pops the page on top of this page's navigation stack.
            MessagingCenter.Subscribe<DashboardViewModel>(this, "Hamburger",
                async (sender) =>
                {
                    await Navigation.PopAsync();
                });

            // The alert text here is fixed English, not a localized resource.
            MessagingCenter.Subscribe<DashboardViewModel>(this, "AccessDenied",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, "View My Profile is disabled for this Access", PortableResources.Resources.AppResources.OK);
                });

            // arg is a comma-separated list of "text;command" entries, one per tab. An entry
            // without a ';' makes the Split index throw, and the catch posts the error.
            MessagingCenter.Subscribe<DashboardViewModel, string>(this, "RefreshDashBoardTaps",
                (sender, arg) =>
                {
                    try
                    {
                        // A null tab list changes nothing; the tab headers keep their last layout.
                        if (arg != null)
                        {
                            // A comma means two or more tabs; a string without one is a single tab
                            // or, when blank, no tabs.
                            if (arg.Contains(","))
                            {
                                // Any tab list that arrives hides DashBoardView0, which is shown
                                // only when the list is blank.
                                _viewModel.DashBoardView0 = false;

                                // Example: "A;1,B;2,C;3" splits into three entries, and each is
                                // split again on ';' for its text and command.
                                string[] aTapNamess = arg.Split(',');

                                int aTapHeader = aTapNamess.Length;

                                // A string that contains a comma always splits into at least two
                                // parts, so from here the count is 2 or more.
                                if (aTapHeader > 0)
                                {
                                    //1st page
                                    if (aTapHeader <= 3)
                                    {
                                        // Two or three tabs fit on the first stack at full screen
                                        // width, and the second stack is hidden with width 0.
                                        TapHeaderFirstStack.WidthRequest = CommonUI.App.ScreenWidth;
                                        TapHeaderSecondStack.WidthRequest = 0;

                                        if (aTapHeader == 3)
                                        {
                                            Tap1HeaderWidth1.WidthRequest = TapHeaderFirstStack.WidthRequest / (aTapHeader);
                                            _viewModel.DashBoardTapText1 = aTapNamess[0].Split(';')[0];
                                            // Example: the entry "Hours;7" gives the text Hours
                                            // and the command DashBoardView1;7. Only the first two
                                            // parts are read, so anything after a second ';' is
                                            // dropped.
                                            _viewModel.DashBoardView1Command = "DashBoardView1;" + aTapNamess[0].Split(';')[1];

                                            Tap1HeaderWidth2.WidthRequest = TapHeaderFirstStack.WidthRequest / (aTapHeader);
                                            _viewModel.DashBoardTapText2 = aTapNamess[1].Split(';')[0];

                                            _viewModel.DashBoardView2Command = "DashBoardView2;" + aTapNamess[1].Split(';')[1];

                                            Tap1HeaderWidth3.WidthRequest = TapHeaderFirstStack.WidthRequest / (aTapHeader);
                                            _viewModel.DashBoardTapText3 = aTapNamess[2].Split(';')[0];
                                            _viewModel.DashBoardView3Command = "DashBoardView3;" + aTapNamess[2].Split(';')[1];
                                        }
                                        else if (aTapHeader == 2)
                                        {
                                            Tap1HeaderWidth1.WidthRequest = TapHeaderFirstStack.WidthRequest / (aTapHeader);
                                            _viewModel.DashBoardTapText1 = aTapNamess[0].Split(';')[0];
                                            _viewModel.DashBoardView1Command = "DashBoardView1;" + aTapNamess[0].Split(';')[1];

                                            Tap1HeaderWidth2.WidthRequest = TapHeaderFirstStack.WidthRequest / (aTapHeader);
                                            _viewModel.DashBoardTapText2 = aTapNamess[1].Split(';')[0];
                                            _viewModel.DashBoardView2Command = "DashBoardView2;" + aTapNamess[1].Split(';')[1];

                                            // The third tab is hidden with width 0, and
                                            // OnSizeAllocated then skips it when it shares out the
                                            // width.
                                            Tap1HeaderWidth3.WidthRequest = 0;
                                        }
                                    }
                                    else if (aTapHeader >= 4 && aTapHeader <= 6)
                                    {
                                        //1st page
                                        TapHeaderFirstStack.WidthRequest = CommonUI.App.ScreenWidth;

                                        // TapPage1Count is 3, so the first page always splits its
                                        // width in thirds once there are 4 to 6 tabs.
                                        Tap1HeaderWidth1.WidthRequest = TapHeaderFirstStack.WidthRequest / TapPage1Count;
                                        _viewModel.DashBoardTapText1 = aTapNamess[0].Split(';')[0];
                                        _viewModel.DashBoardView1Command = "DashBoardView1;" + aTapNamess[0].Split(';')[1];

                                        Tap1HeaderWidth2.WidthRequest = TapHeaderFirstStack.WidthRequest / TapPage1Count;
                                        _viewModel.DashBoardTapText2 = aTapNamess[1].Split(';')[0];
                                        _viewModel.DashBoardView2Command = "DashBoardView2;" + aTapNamess[1].Split(';')[1];

                                        Tap1HeaderWidth3.WidthRequest = TapHeaderFirstStack.WidthRequest / TapPage1Count;
                                        _viewModel.DashBoardTapText3 = aTapNamess[2].Split(';')[0];
                                        _viewModel.DashBoardView3Command = "DashBoardView3;" + aTapNamess[2].Split(';')[1];

                                        //2nd page
                                        TapHeaderSecondStack.WidthRequest = CommonUI.App.ScreenWidth * (aTapHeader - 3) / 3;

                                        if (aTapHeader == 6)
                                        {
                                            // With six tabs the second stack is the full 360 and
                                            // each of its three tabs gets 120.
                                            Tap2HeaderWidth1.WidthRequest = TapHeaderSecondStack.WidthRequest / (aTapHeader - 3);
                                            _viewModel.DashBoardTapText4 = aTapNamess[3].Split(';')[0];
                                            _viewModel.DashBoardView4Command = "DashBoardView4;" + aTapNamess[3].Split(';')[1];

                                            Tap2HeaderWidth2.WidthRequest = TapHeaderSecondStack.WidthRequest / (aTapHeader - 3);
                                            _viewModel.DashBoardTapText5 = aTapNamess[4].Split(';')[0];
                                            _viewModel.DashBoardView5Command = "DashBoardView5;" + aTapNamess[4].Split(';')[1];

                                            Tap2HeaderWidth3.WidthRequest = TapHeaderSecondStack.WidthRequest / (aTapHeader - 3);
                                            _viewModel.DashBoardTapText6 = aTapNamess[5].Split(';')[0];
                                            _viewModel.DashBoardView6Command = "DashBoardView6;" + aTapNamess[5].Split(';')[1];
                                        }
                                        else if (aTapHeader == 5)
                                        {
                                            Tap2HeaderWidth1.WidthRequest = TapHeaderSecondStack.WidthRequest / (aTapHeader - 3);
                                            _viewModel.DashBoardTapText4 = aTapNamess[3].Split(';')[0];
                                            _viewModel.DashBoardView4Command = "DashBoardView4;" + aTapNamess[3].Split(';')[1];

                                            Tap2HeaderWidth2.WidthRequest = TapHeaderSecondStack.WidthRequest / (aTapHeader - 3);
                                            _viewModel.DashBoardTapText5 = aTapNamess[4].Split(';')[0];
                                            _viewModel.DashBoardView5Command = "DashBoardView5;" + aTapNamess[4].Split(';')[1];

                                            // With five tabs only the last second-page tab is
                                            // hidden; with four, the last two are hidden below.
                                            Tap2HeaderWidth3.WidthRequest = 0;
                                        }
                                        else if (aTapHeader == 4)
                                        {
                                            Tap2HeaderWidth1.WidthRequest = TapHeaderSecondStack.WidthRequest / (aTapHeader - 3);
                                            _viewModel.DashBoardTapText4 = aTapNamess[3].Split(';')[0];
                                            _viewModel.DashBoardView4Command = "DashBoardView4;" + aTapNamess[3].Split(';')[1];

                                            Tap2HeaderWidth2.WidthRequest = 0;
                                            Tap2HeaderWidth3.WidthRequest = 0;
                                        }
                                    }
                                    else  //Exceed 6
                                    {
                                        // More than six tabs hides both stacks and sets no tab
                                        // texts or commands, so the earlier values stay on the
                                        // view model.
                                        TapHeaderFirstStack.WidthRequest = 0;
                                        TapHeaderSecondStack.WidthRequest = 0;
                                    }
                                }
                            }
                            else
                            {
                                // A single tab without a comma takes the whole first stack width.
                                _viewModel.DashBoardView0 = false;

                                TapHeaderFirstStack.WidthRequest = CommonUI.App.ScreenWidth;
                                TapHeaderSecondStack.WidthRequest = 0;

                                // A blank or whitespace-only string is treated as no tabs at all.
                                if (arg.Trim() != "")
                                {
                                    Tap1HeaderWidth1.WidthRequest = TapHeaderFirstStack.WidthRequest;
                                    // A single tab needs a ';' too; without one the index [1]
                                    // throws and the catch posts the error.
                                    _viewModel.DashBoardTapText1 = arg.Split(';')[0];
                                    _viewModel.DashBoardView1Command = "DashBoardView1;" + arg.Split(';')[1];

                                    Tap1HeaderWidth2.WidthRequest = 0;

                                    Tap1HeaderWidth3.WidthRequest = 0;
                                }
                                else
                                {
                                    // With no tabs only DashBoardView0 stays visible and all six
                                    // tab views are hidden.
                                    _viewModel.DashBoardView0 = true;
                                    _viewModel.DashBoardView1 = false;
                                    _viewModel.DashBoardView2 = false;
                                    _viewModel.DashBoardView3 = false;
                                    _viewModel.DashBoardView4 = false;
                                    _viewModel.DashBoardView5 = false;
                                    _viewModel.DashBoardView6 = false;

                                    // All three page-count flags go false, so no dashboard page
                                    // count is chosen.
                                    _viewModel.IsDashboardOnePage = false;
                                    _viewModel.IsDashboardTwoPages = false;
                                    _viewModel.IsDashboardThreePages = false;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            // RefreshDBMessage and TSSubmitMsg show the text they carry under the localized
            // Message title.
            MessagingCenter.Subscribe<DashboardViewModel, string>(this, "RefreshDBMessage",
                (sender, arg) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Message, arg, PortableResources.Resources.AppResources.OK);
                });
            MessagingCenter.Subscribe<DashboardViewModel>(this, "EnableLocationAccess",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.LocationAccessOffTitle, PortableResources.Resources.AppResources.EnableLocationAccess, PortableResources.Resources.AppResources.OK);
                });

            MessagingCenter.Subscribe<DashboardViewModel, string>(this, "TSSubmitMsg",
                (sender, arg) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Message, arg, PortableResources.Resources.AppResources.OK);
                });

            // The same legend text is in OnTapGestureRecognizerTapped; both must be edited
            // together to keep them alike.
            MessagingCenter.Subscribe<DashboardViewModel>(this, "DashboardExceptionInfoAction",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Exceptions,
                            "M - Missing Punch \r\n\r\nA - Absent \r\n\r\nT - Tardy \r\n\r\nEO - Early Out \r\n\r\nO - Overtime",
                            PortableResources.Resources.AppResources.OK);
                });

            MessagingCenter.Subscribe<DashboardViewModel>(this, "TSSubmitConfirmMsg",
                async (sender) =>
                {
                    try
                    {
                        // The question is the localized Submit_Timesheet text with a question mark
                        // added; No closes the alert and submits nothing.
                        if (await DisplayAlert(PortableResources.Resources.AppResources.Message, PortableResources.Resources.AppResources.Submit_Timesheet + "?", PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No))
                        {
                            // Awaited inside the try, so a failed submit is posted instead of
                            // being lost.
                            await _viewModel.SubmitTimesheet();
                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            // The text sent with the message is shown inside double quotes after the localized
            // update error message.
            MessagingCenter.Subscribe<DashboardViewModel, string>(this, "UpdateError",
                (sender, arg) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.TimeOffRequestUpdateErrorMessage + "\"" + arg + "\"", PortableResources.Resources.AppResources.OK);
                });

            // The text comes from ReturnErrorStr at the time the alert shows, not from the
            // message, which carries nothing.
            MessagingCenter.Subscribe<DashboardViewModel>(this, "UpdateReturnError",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, _viewModel.ReturnErrorStr, PortableResources.Resources.AppResources.OK);
                });

            MessagingCenter.Subscribe<DashboardViewModel>(this, "UpdateSuccess",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Success, PortableResources.Resources.AppResources.msgManagePTO7, PortableResources.Resources.AppResources.OK);
                });

            // arg is the height of the list. The spacer below it takes the rest of the container,
            // and never less than 0.
            MessagingCenter.Subscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView1",
                (sender, arg) =>
                {
                    try
                    {
                        double NoteHeight = DashboardPTOList1Height.Height;
                        // Example: a container 400 high with arg 150 gives a 250 spacer; arg 450
                        // gives a spacer of 0.
                        DashboardPTOList1Height1.HeightRequest = arg;
                        if ((DashboardPTOList1Height.Height - DashboardPTOList1Height1.HeightRequest) > 0)
                            DashboardPTOList1Height2.HeightRequest = DashboardPTOList1Height.Height - DashboardPTOList1Height1.HeightRequest;
                        else
                            DashboardPTOList1Height2.HeightRequest = 0;
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });
            // The second list uses the same rule as the first with its own container and spacer.
            MessagingCenter.Subscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView2",
                (sender, arg) =>
                {
                    try
                    {
                        double NoteHeight = DashboardPTOList2Height.Height;
                        DashboardPTOList2Height1.HeightRequest = arg;
                        if ((DashboardPTOList2Height.Height - DashboardPTOList2Height1.HeightRequest) > 0)
                            DashboardPTOList2Height2.HeightRequest = DashboardPTOList2Height.Height - DashboardPTOList2Height1.HeightRequest;
                        else
                            DashboardPTOList2Height2.HeightRequest = 0;
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });
            // The third list follows the same rule again, with its own container and spacer.
            MessagingCenter.Subscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView3",
                (sender, arg) =>
                {
                    try
                    {
                        double NoteHeight = DashboardPTOList3Height.Height;
                        DashboardPTOList3Height1.HeightRequest = arg;
                        if ((DashboardPTOList3Height.Height - DashboardPTOList3Height1.HeightRequest) > 0)
                        {
                            DashboardPTOList3Height2.HeightRequest = DashboardPTOList3Height.Height - DashboardPTOList3Height1.HeightRequest;
                        }
                        else
                            DashboardPTOList3Height2.HeightRequest = 0;
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            // Messages for lists 4 to 6 are received and do nothing.
            MessagingCenter.Subscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView4",
                (sender, arg) =>
                {

                });

            MessagingCenter.Subscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView5",
                (sender, arg) =>
                {

                });

            MessagingCenter.Subscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView6",
                (sender, arg) =>
                {

                });

            // Before layout, Height is 0 or negative. A 500 spacer is used then instead of a
            // negative remainder.
            MessagingCenter.Subscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView7",
                (sender, arg) =>
                {
                    try
                    {
                        double NoteHeight = DashboardPTOList7Height.Height;

                        // Example: a laid-out container 600 high and arg 200 give a 400 spacer;
                        // before layout, arg 200 gives a 200 list and a 500 spacer.
                        if (NoteHeight > 0)
                        {
                            DashboardPTOList7Height1.HeightRequest = arg;

                            if ((NoteHeight - DashboardPTOList7Height1.HeightRequest) > 0)
                            {
                                DashboardPTOList7Height2.HeightRequest = NoteHeight - DashboardPTOList7Height1.HeightRequest;
                            }
                            else
                                DashboardPTOList7Height2.HeightRequest = 0;
                        }
                        else
                        {

                            // Used only when the container has no positive height yet; the next
                            // message after layout works out the real remainder.
                            NoteHeight = 500;

                            DashboardPTOList7Height1.HeightRequest = arg;
                            DashboardPTOList7Height2.HeightRequest = NoteHeight;

                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            // Sets the source to null and then back to the new one, so a reused source still
            // reloads.
            MessagingCenter.Subscribe<DashboardViewModel, ImageSource>(this, "LoadEmpImage1",
                (sender, arg) =>
                {
                    try
                    {
                        // A null image is ignored and the photo already shown stays.
                        if (arg != null)
                        {
                            // An image with no source gets the new one straight away; otherwise
                            // the source is cleared first, as in the Appearing handler.
                            if (DashboardViewEmpImg1.Source == null)
                            {
                                DashboardViewEmpImg1.Source = arg;
                            }
                            else
                            {
                                DashboardViewEmpImg1.Source = null;
                                DashboardViewEmpImg1.Source = arg;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            MessagingCenter.Subscribe<DashboardViewModel, ImageSource>(this, "LoadEmpImage2",
                (sender, arg) =>
                {
                    try
                    {
                        if (arg != null)
                        {
                            if (DashboardViewEmpImg2.Source == null)
                            {
                                DashboardViewEmpImg2.Source = arg;
                            }
                            else
                            {
                                DashboardViewEmpImg2.Source = null;
                                DashboardViewEmpImg2.Source = arg;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            MessagingCenter.Subscribe<DashboardViewModel, ImageSource>(this, "LoadEmpImage3",
                (sender, arg) =>
                {
                    try
                    {
                        if (arg != null)
                        {
                            if (DashboardViewEmpImg3.Source == null)
                            {
                                DashboardViewEmpImg3.Source = arg;
                            }
                            else
                            {
                                DashboardViewEmpImg3.Source = null;
                                DashboardViewEmpImg3.Source = arg;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            // Shown when the view model finds no employee to load, using the localized
            // NoEmployeeAssigned text.
            MessagingCenter.Subscribe<DashboardViewModel>(this, "noEmployeeLoad",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Message, PortableResources.Resources.AppResources.NoEmployeeAssigned, PortableResources.Resources.AppResources.OK);
                });


            // The calendar always covers 42 days, 6 weeks of 7, from startDateCal, or from today
            // when that is unset. LoadCalendar needs startDate to be set.
            MessagingCenter.Subscribe<DashboardViewModel, ObservableCollection<TimeOffRequest>>(this, "RefreshCalendar",
                (sender, arg) =>
                {
                    try
                    {

                        // DateTime.MinValue means no start date was chosen, so the calendar falls
                        // back to today.
                        if (_viewModel.startDateCal != DateTime.MinValue)
                        {
                            startDate = _viewModel.startDateCal;
                            // endDate is kept 41 days after startDate here; LoadCalendar itself
                            // reads only startDate.
                            endDate = _viewModel.startDateCal.AddDays(41);
                        }
                        else
                        {
                            startDate = DateTime.Today;
                            endDate = DateTime.Today.AddDays(41);
                        }

                        arg.ToList<TimeOffRequest>();

                        // Every redraw resets the list to regular mode, so a select, approve,
                        // decline or undo mode in progress is dropped.
                        _viewModel.IsSelectMode = false;
                        _viewModel.IsRegularMode = true;
                        _viewModel.IsApproveMode = false;
                        _viewModel.IsDeclineMode = false;
                        _viewModel.IsUndoSelectedMode = false;

                        // Undo is offered only when going back on a status is allowed and the
                        // approval type is 1.
                        if (_viewModel.IsEnablePayCodeReqStatusChangeBack == true && _viewModel.PayCodeRequestApprovalType == 1)
                        {
                            _viewModel.IsUndoMode = true;
                            // The row is set as the string "2"; when undo is off this row is left
                            // as it was.
                            _viewModel.UndoButtonGridRow = "2";
                        }
                        else
                        {
                            _viewModel.IsUndoMode = false;
                        }

                        // Must follow the startDate assignment above, since LoadCalendar builds
                        // the grid from it.
                        LoadCalendar();
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            // arg is a calendar cell name, passed on to DateSelect.
            MessagingCenter.Subscribe<DashboardViewModel, string>(this, "TestClick",
                (sender, arg) =>
                {
                    try
                    {
                        // Errors inside DateSelect are caught there; this catch handles anything
                        // that escapes.
                        DateSelect(arg);
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            //ApproveSuccess
            MessagingCenter.Subscribe<DashboardViewModel>(this, "ApproveSuccess",
                (sender) =>
                {
                    // Approve, decline and undo results each show a fixed localized message and
                    // carry no data of their own.
                    DisplayAlert(PortableResources.Resources.AppResources.Success, PortableResources.Resources.AppResources.msgManagePTO1, PortableResources.Resources.AppResources.OK);
                });

            //ApproveError
            MessagingCenter.Subscribe<DashboardViewModel>(this, "ApproveError",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.msgManagePTO2, PortableResources.Resources.AppResources.OK);
                });

            //SelectApproveError
            MessagingCenter.Subscribe<DashboardViewModel>(this, "SelectApproveError",
               (sender) =>
               {
                   DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.msgManagePTO3, PortableResources.Resources.AppResources.OK);
               });

            //UndoSuccess
            MessagingCenter.Subscribe<DashboardViewModel>(this, "UndoSuccess",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Success, PortableResources.Resources.AppResources.UndoSuccess, PortableResources.Resources.AppResources.OK);
                });

            //UndoError
            MessagingCenter.Subscribe<DashboardViewModel>(this, "UndoError",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UndoError, PortableResources.Resources.AppResources.OK);
                });

            //SelectUndoError
            MessagingCenter.Subscribe<DashboardViewModel>(this, "SelectUndoError",
               (sender) =>
               {
                   DisplayAlert(PortableResources.Resources.AppResources.Success, PortableResources.Resources.AppResources.SelectUndoError, PortableResources.Resources.AppResources.OK);
               });

            //DeclineSuccess
            MessagingCenter.Subscribe<DashboardViewModel>(this, "DeclineSuccess",
              (sender) =>
              {
                  DisplayAlert(PortableResources.Resources.AppResources.Success, PortableResources.Resources.AppResources.msgManagePTO4, PortableResources.Resources.AppResources.OK);
              });

            //DeclineError
            MessagingCenter.Subscribe<DashboardViewModel>(this, "DeclineError",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.msgManagePTO5, PortableResources.Resources.AppResources.OK);
                });

            //SelectDeclineError
            MessagingCenter.Subscribe<DashboardViewModel>(this, "SelectDeclineError",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Success, PortableResources.Resources.AppResources.msgManagePTO6, PortableResources.Resources.AppResources.OK);
                });

            //ConfirmApprove
            MessagingCenter.Subscribe<DashboardViewModel, int>(this, "ConfirmApprove",
                async (sender, counter) =>
                {
                    // counter is only used in the confirm text. The view model decides which
                    // requests are saved.
                    try
                    {
                        // Example: a counter of 4 builds a message with the localized Approved
                        // text, 4 and the localized requests text; only Yes calls
                        // SaveSelectedRequests.
                        if (await DisplayAlert(PortableResources.Resources.AppResources.Confirm + " " + PortableResources.Resources.AppResources.ApproveSelected,
                            PortableResources.Resources.AppResources.Approved + " " + counter.ToString() + " " + PortableResources.Resources.AppResources.requests, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No))
                        {
                            // SaveSelectedRequests takes no arguments, so approve, decline and
                            // undo all save through the same call.
                            _viewModel.SaveSelectedRequests();
                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            //ConfirmDecline
            MessagingCenter.Subscribe<DashboardViewModel, int>(this, "ConfirmDecline",
                async (sender, counter) =>
                {
                    try
                    {
                        // The decline confirmation is built the same way, with the localized
                        // Declined text and the count.
                        if (await DisplayAlert(PortableResources.Resources.AppResources.Confirm + " " + PortableResources.Resources.AppResources.DeclineSelected,
                            PortableResources.Resources.AppResources.Declined + " " + counter.ToString() + " " + PortableResources.Resources.AppResources.requests, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No))
                        {
                            _viewModel.SaveSelectedRequests();
                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            //ConfirmUndo
            MessagingCenter.Subscribe<DashboardViewModel, int>(this, "ConfirmUndo",
                async (sender, counter) =>
                {
                    try
                    {
                        // The undo confirmation is built the same way, with the localized Undo
                        // text and the count.
                        if (await DisplayAlert(PortableResources.Resources.AppResources.Confirm + " " + PortableResources.Resources.AppResources.UndoSelected,
                            PortableResources.Resources.AppResources.Undo + " " + counter.ToString() + " " + PortableResources.Resources.AppResources.requests, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No))
                        {
                            _viewModel.SaveSelectedRequests();
                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            //GetTimeOffRequestsError
            MessagingCenter.Subscribe<DashboardViewModel, string>(this, "GetTimeOffRequestsError",
                (sender, arg) =>
                {
                    // Shows the text sent by the view model under the localized Error title.
                    DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);
                });

            //RefreshScheduleList
            MessagingCenter.Subscribe<DashboardViewModel>(this, "RefreshScheduleList",
                (sender) =>
                {
                    // The source is set to null and then back so the same grouped collection draws
                    // again.
                    try
                    {
                        //load the PTO Records for a Date,refresh the View
                        PTOScheduleList.ItemsSource = null;
                        // Assigned from the view model's current grouped collection, which may be
                        // a new object or the same one.
                        PTOScheduleList.ItemsSource = _viewModel.SelectedScheduleGrouped;
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            //RemoveHighlight
            MessagingCenter.Subscribe<DashboardViewModel>(this, "RemoveHighlight",
                (sender) =>
                {
                    try
                    {
                        // Runs the same reset that RemoveLongPressHighlight does when it is called
                        // directly.
                        RemoveLongPressHighlight();
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            //ApproveCheckFailed
            MessagingCenter.Subscribe<DashboardViewModel, string>(this, "ApproveCheckFailed",
                (sender, arg) =>
                {
                    // Shows the text sent with the message under the Error title.
                    DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);
                });

            //DashboardSchChangeAction
            MessagingCenter.Subscribe<DashboardViewModel, TimeOffRequest>(this, "DashboardSchChangeAction",
                async (sender, arg) =>
                {
                    try
                    {
                        // While a status sheet is open or loading, further messages of this kind
                        // are dropped, so a second tap opens no second sheet.
                        if (!isLoadingStatusList)
                        {
                            isLoadingStatusList = true;

                            TimeOffRequest SelectedRequest = arg;

                            //get the status List
                            var statusList = await _viewModel.GetStatusList(SelectedRequest);

                            // DisplayActionSheet returns "Close", or null when the sheet is
                            // dismissed. Neither matches a status description, so nothing is
                            // saved.
                            var SettingResult = await DisplayActionSheet(SelectedRequest.cEmployeeFullName + " " + SelectedRequest.dWorkDate.ToString("MM/dd/yy"), "Close", null, statusList);

                            if (SettingResult != null && _viewModel.statusPickerSelectList != null)  //return "Close" also means user do nothing
                            {
                                // Choosing the status the request already has finds no item, so
                                // nothing is saved.
                                CommonUI.Controls.RensaLio.PickerItem selectedItem = _viewModel.statusPickerSelectList.Find(x => x.Description == SettingResult && x.ID != SelectedRequest.iStatus);

                                //Save Selected Change
                                if (selectedItem != null)
                                {
                                    // A second confirmation is asked even after the status is
                                    // chosen; No leaves the request unchanged.
                                    if (await DisplayAlert(PortableResources.Resources.AppResources.Messages, PortableResources.Resources.AppResources.Confirm + " " + selectedItem.Description, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No))
                                    {
                                        // The sequence is read from the request before the save
                                        // call, which also gets the whole request and the chosen
                                        // item.
                                        int scheduleSeq = SelectedRequest.iScheduleSeq;

                                        // SaveClickedConfirm is not awaited here, so
                                        // isLoadingStatusList is cleared below without waiting for
                                        // the save.
                                        _viewModel.SaveClickedConfirm(scheduleSeq, selectedItem, SelectedRequest);
                                    }
                                }
                            }

                            // This is not in a finally block. The catch below clears the flag as
                            // well, so a failure does not lock the sheet.
                            isLoadingStatusList = false;
                        }
                    }
                    catch (Exception)
                    {
                        // This catch posts nothing; it only clears the busy state and the gate so
                        // a later message can open the sheet again.
                        _viewModel.IsBusy = false;
                        isLoadingStatusList = false;
                    }
                });

            //UpdateCommentSuccess
            MessagingCenter.Subscribe<DashboardViewModel, string>(this, "UpdateCommentSuccess",
                (sender, arg) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Success, arg, PortableResources.Resources.AppResources.OK);
                });

            //UnConfirmPunchPage
            MessagingCenter.Subscribe<DashboardViewModel>(this, "UnConfirmPunchPage",
                async (sender) =>
                {
                    try
                    {
                        // The alert title is the literal Message, while the question comes from
                        // the localized resources.
                        if (await DisplayAlert("Message", PortableResources.Resources.AppResources.MissedPunchOpen, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No))
                        {
                            // MissPunchView receives this page's Title, and the pushed page gets
                            // the localized MissedPunch title.
                            this.Navigation.PushAsync(new MissPunchView(this.Title) { Title = PortableResources.Resources.AppResources.MissedPunch });
                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            //CloseNotePopUp
            MessagingCenter.Subscribe<DashboardViewModel>(this, "CloseNotePopUp",
                (sender) =>
                {
                    // Closes the popup pair from the view model side, the same as
                    // OnNoteCloseTapped.
                    _viewModel.isShowPopUp = false;
                    _viewModel.isShowPopUp_PTONote = false;
                });

            //PostOfflinePunchSuccess
            MessagingCenter.Subscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "PostOfflinePunchSuccess",
                (sender, arg) =>
                {
                    // Offline punch results and access errors arrive with BaseViewModel as the
                    // sender type, like ErrorMessage.
                    DisplayAlert(PortableResources.Resources.AppResources.Success, arg, PortableResources.Resources.AppResources.OK);
                });

            //PostOfflinePunchError
            MessagingCenter.Subscribe<CommonUI.ViewModels.BaseViewModel>(this, "PostOfflinePunchError",
                (sender) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.PunchesUploadedErrorAlert, PortableResources.Resources.AppResources.OK);
                });

            //UnConfirmPunchPage
            MessagingCenter.Subscribe<CommonUI.ViewModels.BaseViewModel>(this, "UnConfirmPunchPage",
                async (sender) =>
                {
                    try
                    {
                        if (await DisplayAlert("Message", PortableResources.Resources.AppResources.MissedPunchOpen, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No))
                        {
                            this.Navigation.PushAsync(new MissPunchView(this.Title) { Title = PortableResources.Resources.AppResources.MissedPunch });
                        }
                    }
                    catch (Exception ex)
                    {
                        _viewModel.PostError(ex);
                    }
                });

            // Shown with the localized msgAccessNotConfigured text under the Error title.
            MessagingCenter.Subscribe<CommonUI.ViewModels.BaseViewModel>(this, "AccessNotConfigured",
               (sender) =>
               {
                   DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.msgAccessNotConfigured, PortableResources.Resources.AppResources.OK);
               });
        }

        /// <summary>
        /// Runs on Disappearing and undoes SubscribeMessages. The type parameters must match the
        /// Subscribe calls, or the subscription stays.
        /// </summary>
        private void UnsubscribeMessages()
        {
            // ErrorMessage was subscribed with BaseViewModel and string, so it is unsubscribed
            // with the same two types.
            MessagingCenter.Unsubscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "ErrorMessage");

            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "Hamburger");

            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "AccessDenied");

            MessagingCenter.Unsubscribe<DashboardViewModel, string>(this, "RefreshDBMessage");

            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "EnableLocationAccess");

            MessagingCenter.Unsubscribe<DashboardViewModel, string>(this, "RefreshDashBoardTaps");

            MessagingCenter.Unsubscribe<DashboardViewModel, string>(this, "TSSubmitMsg");

            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "DashboardExceptionInfoAction");

            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "TSSubmitConfirmMsg");

            MessagingCenter.Unsubscribe<DashboardViewModel, string>(this, "UpdateError");

            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "UpdateReturnError");

            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "UpdateSuccess");

            // The list height messages carry an int, so they must be removed with int as the
            // argument type.
            MessagingCenter.Unsubscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView1");

            MessagingCenter.Unsubscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView2");

            MessagingCenter.Unsubscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView3");

            MessagingCenter.Unsubscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView4");

            MessagingCenter.Unsubscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView5");

            MessagingCenter.Unsubscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView6");

            MessagingCenter.Unsubscribe<DashboardViewModel, int>(this, "UpdateDashBoardListView7");

            // The image messages carry an ImageSource and are removed with that type.
            MessagingCenter.Unsubscribe<DashboardViewModel, ImageSource>(this, "LoadEmpImage1");

            MessagingCenter.Unsubscribe<DashboardViewModel, ImageSource>(this, "LoadEmpImage2");

            MessagingCenter.Unsubscribe<DashboardViewModel, ImageSource>(this, "LoadEmpImage3");

            MessagingCenter.Unsubscribe<DashboardViewModel, ImageSource>(this, "LoadBadgeEmpImage");

            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "noEmployeeLoad");

            // Subscribed with ObservableCollection<TimeOffRequest> as the argument type, so the
            // same type is needed here.
            MessagingCenter.Unsubscribe<DashboardViewModel, ObservableCollection<TimeOffRequest>>(this, "RefreshCalendar");

            // TestClick carries the calendar cell name as a string.
            MessagingCenter.Unsubscribe<DashboardViewModel, string>(this, "TestClick");

            //ApproveSuccess
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "ApproveSuccess");

            //ApproveError
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "ApproveError");

            //SelectApproveError
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "SelectApproveError");

            //DeclineSuccess
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "DeclineSuccess");

            //DeclineError
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "DeclineError");

            //SelectDeclineError
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "SelectDeclineError");

            //Confirm
            MessagingCenter.Unsubscribe<DashboardViewModel, int>(this, "ConfirmApprove");

            //ConfirmDecline
            MessagingCenter.Unsubscribe<DashboardViewModel, int>(this, "ConfirmDecline");

            //ConfirmUndo
            MessagingCenter.Unsubscribe<DashboardViewModel, int>(this, "ConfirmUndo");

            //GetTimeOffRequestsError
            MessagingCenter.Unsubscribe<DashboardViewModel, string>(this, "GetTimeOffRequestsError");

            //UndoSuccess
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "UndoSuccess");

            //UndoError
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "UndoError");

            //SelectUndoError
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "SelectUndoError");

            //RefreshScheduleList
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "RefreshScheduleList");

            //RemoveHighlight
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "RemoveHighlight");

            //ApproveCheckFailed
            MessagingCenter.Unsubscribe<DashboardViewModel, string>(this, "ApproveCheckFailed");

            //DashboardSchChangeAction
            MessagingCenter.Unsubscribe<DashboardViewModel, TimeOffRequest>(this, "DashboardSchChangeAction");

            //UpdateCommentSuccess
            MessagingCenter.Unsubscribe<DashboardViewModel, string>(this, "UpdateCommentSuccess");

            //UnConfirmPunchPage
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "UnConfirmPunchPage");

            //CloseNotePopUp
            MessagingCenter.Unsubscribe<DashboardViewModel>(this, "CloseNotePopUp");

            //PostOfflinePunchSuccess
            MessagingCenter.Unsubscribe<CommonUI.ViewModels.BaseViewModel, string>(this, "PostOfflinePunchSuccess");

            //PostOfflinePunchError
            MessagingCenter.Unsubscribe<CommonUI.ViewModels.BaseViewModel>(this, "PostOfflinePunchError");

            //UnConfirmPunchPage
            MessagingCenter.Unsubscribe<CommonUI.ViewModels.BaseViewModel>(this, "UnConfirmPunchPage");

            //AccessNotConfigured
            MessagingCenter.Unsubscribe<CommonUI.ViewModels.BaseViewModel>(this, "AccessNotConfigured");
        }

        /// <summary>
        /// Sets the group header height. "Upcoming" and "Previous" headers are taller than date
        /// headers or other headers. Tablets are a little taller in each case.
        /// </summary>
        private void OnGroupHeaderCellBindingContextChanged(object sender, EventArgs a)
        {
            try
            {
                // sender must be a ViewCell or the cast throws and the catch posts the error.
                ViewCell vc = (ViewCell)sender;
                if (vc != null)
                {
                    View view = vc.View;
                    if (view != null)
                    {
                        // The header view must contain an element named upcomingStatus; if it is
                        // not found, the short height is used.
                        var upcomingStatusText = view.FindByName<NOVALabel>("upcomingStatus");

                        if (upcomingStatusText != null && upcomingStatusText.Text != null)
                        {
                            DateTime parsedTime = DateTime.MinValue;

                            // Text that parses as a date gets the short header height.
                            if (!DateTime.TryParse(upcomingStatusText.Text, out parsedTime))
                            {
                                // Compared after Trim with the localized Upcoming and Previous
                                // texts, so the header text must match the resource exactly.
                                if (upcomingStatusText.Text.Trim() == PortableResources.Resources.AppResources.Upcoming || upcomingStatusText.Text.Trim() == PortableResources.Resources.AppResources.Previous)
                                {
                                    // Example: Upcoming on a phone gives 60 and on a tablet 70.
                                    if (Device.Idiom == TargetIdiom.Tablet)
                                    {
                                        vc.Height = 70;
                                    }
                                    else
                                    {
                                        vc.Height = 60;
                                    }
                                }
                                else
                                {
                                    // Any other text that is not a date, such as a name, gets 33
                                    // on a phone and 38 on a tablet.
                                    if (Device.Idiom == TargetIdiom.Tablet)
                                    {
                                        vc.Height = 38;
                                    }
                                    else
                                    {
                                        vc.Height = 33;
                                    }
                                }
                            }
                            else
                            {
                                // A header that parses as a date, such as 03/15, gets the same
                                // short height as other text.
                                if (Device.Idiom == TargetIdiom.Tablet)
                                {
                                    vc.Height = 38;
                                }
                                else
                                {
                                    vc.Height = 33;
                                }
                            }
                        }
                        else
                        {
                            // An empty header, or one with no upcomingStatus label, also gets the
                            // short height.
                            if (Device.Idiom == TargetIdiom.Tablet)
                            {
                                vc.Height = 38;
                            }
                            else
                            {
                                vc.Height = 33;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// A function key tapped in the employee or manager menu list runs through the view model.
        /// </summary>
        void OnMenuItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            // The first argument is true only for taps from Menu2List. e.Item must be a
            // HomeModel.MenuItem or the cast throws. The selected item is cleared before this, so
            // no row stays highlighted.
            _viewModel.MenuItemTapped(sender == Menu2List, (FenteRio.Models.HomeModel.MenuItem)e.Item);
        }

        /// <summary>
        /// async void, so a failure in the view model is caught and posted here, not thrown to the
        /// constructor.
        /// </summary>
        async void LoadData()
        {
            // Called from the constructor without await, so the page can appear before this
            // finishes.
            try
            {
                await _viewModel.LoadData();

                // Runs after the data has loaded, so the picker has items to select from. An empty
                // list would make index 0 invalid.
                EmployeePicker.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // A failure here leaves the picker without a selection.
                _viewModel.PostError(ex);
            }
        }
    }
}
