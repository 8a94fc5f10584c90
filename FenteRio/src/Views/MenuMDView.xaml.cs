/*
 * Runs the app's main menu as a master-detail page and drives a time-off calendar and request list
 * on that page. The constructor creates MenuMDViewModel, stores it and the page in static App
 * fields, and loads data. It also hooks an Appearing handler that subscribes the page to
 * MessagingCenter messages from the view model, and a Disappearing handler that unsubscribes them.
 * Most behaviour arrives through those messages: alerts, opening and closing the menu, reloading
 * the calendar through RefreshCalendar and LoadCalendar, and confirmations that end in
 * SaveSelectedRequests. The calendar shares two view model dictionaries. CalendarDate maps a cell
 * name to its "MM/dd/yy" date and is rebuilt on every load. SelectedDateDict maps that date to a
 * selection flag and persists, and DateSelect reads both.
 */
using FenteRio.Data.Enumerations;
using FenteRio.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using System.Threading.Tasks;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.PunchModel;
using System.Collections.ObjectModel;
using Xamarin.Forms.Maps;
using ZXing;
using CommonUI;
using CommonUI.Controls;
using CommonUI.ViewModels;
using CommonUI.Views;
using CommonUI.Interface;
using FenteRio.DataAccess.Helpers;
using FenteRio.Data;
using PortableResources.Resources;

namespace FenteRio.Views
{
    public partial class MenuMDView : MasterDetailPage
    {
        /// <summary>
        /// On Android this tracks whether this page is the one on screen: Appearing sets it to true
        /// and Disappearing sets it to false.
        /// </summary>
        public bool MenuMDViewHome = true;

        bool FirstEntry = true;
        /// <summary>
        /// Created once in the constructor and used as the binding context, and also published as
        /// App.MenuMDViewModelHandel. Nearly every handler below dereferences it without a null
        /// check.
        /// </summary>
        MenuMDViewModel _viewModel;
        ToolbarItem DashboardToolbarItem;
        public Position _MyPosition;
        public int _ActiveGroup;

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (_viewModel != null)
            {

            }
        }

        /// <summary>
        /// Starts true but is set from the real platform in the constructor, before any Appearing
        /// or Disappearing handler reads it.
        /// </summary>
        bool isAndroid = true;
        public int TapPage1Count = 3;
        /// <summary>
        /// Index 0 holds the pan totals at the start of a gesture and index 1 the latest running
        /// totals, both written by ListPanUpdated.
        /// </summary>
        public double[] gestureDetectX = new double[2];
        public double[] gestureDetectY = new double[2];

        /// <summary>
        /// The order of steps matters. Named XAML elements exist only after InitializeComponent,
        /// and LoadData and RefreshLanguage need the view model created just before them.
        /// </summary>
        public MenuMDView()
        {
            try
            {
                // Must run first, because LoadHamburgImage and the message handlers reach
                // XAML-named elements such as Hamburg, listView2 and BadgeEmpImage.
                InitializeComponent();

                // The leading spaces push the title clear of the hamburger icon.
                Master.Title = "          " + AppResources.MainMeu;

                LoadHamburgImage();

                // The view model gets this page's Navigation, so pushes it makes land on the same
                // navigation stack as the pushes made here.
                _viewModel = new MenuMDViewModel(this.Navigation);
                BindingContext = _viewModel;

                // These static fields are overwritten each time a MenuMDView is constructed, so
                // they point at the most recent instance.
                App.MenuMDViewModelHandel = _viewModel;
                App.MenuMDViewPage = this;

                // LoadData also starts CheckOfflinePunches. That method is async void and not
                // awaited, so the constructor carries on while the offline punch check and its
                // prompts run.
                LoadData();
                _viewModel.RefreshLanguage();

                // iOS and Windows hide the navigation bar and back button. Android keeps the bar,
                // which later carries the title icon and the action bar title set in Appearing.
                if (Device.OnPlatform(iOS: true, Android: false, WinPhone: true))
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                    NavigationPage.SetHasBackButton(this, false);
                }
                else
                {
                    NavigationPage.SetHasNavigationBar(this, true);
                }

                // Split keeps the menu and the detail side by side where the device allows it.
                this.MasterBehavior = MasterBehavior.Split;

                // This sets the text of the back button shown on pages pushed on top of this one.
                NavigationPage.SetBackButtonTitle(this, AppResources.Back);

                // Computed once here. Every later Android-only branch in this class reads this
                // field instead of asking the platform again.
                isAndroid = Device.OnPlatform(iOS: false, Android: true, WinPhone: false);

                //Hook up for menu changed event
                this.IsPresentedChanged += MenuMDView_IsPresentedChanged;

                // On each Appearing, the steps run in this order: reopen the menu after the
                // dashboard, refresh the badge image, subscribe to messages, apply the bar
                // settings, check offline mode, set the Android title, check the passcode, lock
                // portrait orientation, start a one-second timer and publish App.MenuNavigation.
                this.Appearing += (sender, e) =>
                {
                    // Returning from the dashboard reopens the side menu. The flag is cleared so
                    // this happens only once.
                    if (_viewModel.LeftToDashboardPage)
                    {
                        _viewModel.LeftToDashboardPage = false;
                        this.IsPresented = true;
                        // These flags are set after IsPresented, so the explicit values replace
                        // whatever the IsPresentedChanged handler just toggled. The flags then end
                        // up matching an open menu.
                        _viewModel.isMaster = true;
                        _viewModel.isDetail = false;
                    }

                    // When EmpImageTemp is null, the badge keeps whatever image it already shows.
                    if (_viewModel.EmpImageTemp != null)
                    {
                        // Clearing the source first makes the image reload even when the same
                        // source object is assigned again.
                        BadgeEmpImage.Source = null;
                        BadgeEmpImage.Source = _viewModel.EmpImageTemp;
                    }

                    // Subscriptions are added on each Appearing and removed on each Disappearing.
                    // The handlers therefore run only while this page is shown, and each visit
                    // gets one fresh set.
                    SubscribeMessages();

                    if (Device.OnPlatform(iOS: true, Android: false, WinPhone: true))
                    {
                        NavigationPage.SetHasNavigationBar(this, false);
                        NavigationPage.SetHasBackButton(this, false);
                    }

                    // IsMainPage is true only between this page's Appearing and Disappearing.
                    App.Context.IsMainPage = true;
                    // Android takes its hamburger icon from drawable resources and Windows from
                    // Assets. iOS gets no title icon here, and Disappearing swaps the Android icon
                    // for a transparent one.
                    if (isAndroid)
                    {
                        NavigationPage.SetTitleIcon(this, "drawable/hamburger1.png");
                    }
                    else if (Device.OnPlatform(iOS: false, Android: false, WinPhone: true))
                    {
                        NavigationPage.SetTitleIcon(this, "Assets/hamburger1.png");
                    }

                    // The passcode setting is reloaded on every Appearing, before
                    // CheckPasscodeSetting(false) runs near the end of this handler.
                    _viewModel.LoadCurrentPasscodeSetting();

                    // Only an online session is examined. Once IsOffline is true, this handler
                    // never switches it back.
                    if (!_viewModel.IsOffline)
                    {
                        // A missing auth token switches the menu to offline mode and rebuilds it
                        // for that mode.
                        if (!App.Context.Auth.uAuthToken.HasValue)
                        {
                            // This branch runs only when the token is missing, so the assignment
                            // always sets IsOffline to true before the menu list is rebuilt.
                            _viewModel.IsOffline = !App.Context.Auth.uAuthToken.HasValue;

                            _viewModel.LoadMenuList();
                        }
                    }

                    if (isAndroid)
                    {
                        // A blank BackTitleText leaves no back label on the main page. A non-empty
                        // trimmed MenuTitle becomes the action bar title at once.
                        MenuMDViewHome = true;
                        CommonUI.App.BackTitleText = " ";
                        // Android shows MenuTitle when it is ready. Otherwise LoadTitle polls for
                        // it.
                        if (_viewModel.MenuTitle != null)
                        {
                            if (_viewModel.MenuTitle.Length > 0)
                            {
                                CommonUI.App.FunctionNameTitleText = _viewModel.MenuTitle.Trim();
                                CommonUI.App.BackTitleText = " ";
                                App.Context.ToolbarRightItemText = "";
                                // The argument true is also what LoadTitle passes, while
                                // OnMainMenuItemTapped passes false after it sets a Back label.
                                DependencyService.Get<ITools>().ChangeActionBarTitle(true);
                            }
                            else
                            {
                                // LoadTitle is async void and not awaited, so the rest of
                                // Appearing runs while the title is still being polled.
                                LoadTitle();
                            }
                        }
                        else
                        {
                            LoadTitle();
                        }
                    }

                    // Runs after the Android title work on every Appearing, with false as its
                    // argument.
                    _viewModel.CheckPasscodeSetting(false);

                    // Portrait orientation is requested again on every Appearing.
                    DependencyService.Get<ITools>().SetOrientation(OrientationMode.Portrait);

                    // This starts one more timer on every Appearing. Each timer keeps firing every
                    // second for as long as OnTimerTick returns true.
                    Device.StartTimer(TimeSpan.FromSeconds(1), _viewModel.OnTimerTick);

                    // Each Appearing publishes this page's Navigation, so App.MenuNavigation
                    // follows the most recently shown MenuMDView.
                    App.MenuNavigation = this.Navigation;
                };

                // Disappearing undoes the per-visit state: it clears IsMainPage, removes the
                // message handlers, hides the Android icon, asks the clock to stop and clears the
                // busy flag.
                this.Disappearing += (sender, e) =>
                {
                    App.Context.IsMainPage = false;
                    // Must stay paired with SubscribeMessages in Appearing, or handlers would stay
                    // registered on a page that is no longer shown.
                    UnsubscribeMessages();
                    if (isAndroid)
                    {
                        MenuMDViewHome = false;
                        // The transparent image stands in for the hamburger icon while another
                        // page covers this one.
                        NavigationPage.SetTitleIcon(this, "drawable/transparent.png");
                    }

                    // Asks the view model's timer tick to stop the dashboard clock while this page
                    // is hidden.
                    _viewModel.isStopDashboardTimeClock = true;

                    // Clears any busy indicator on the view model as the page leaves.
                    _viewModel.IsBusy = false;
                };
            }
            catch (Exception ex)
            {
                // The null-conditional call covers a failure before the view model existed, such
                // as one thrown by InitializeComponent.
                _viewModel?.PostError(ex);

                // The page is not yet on screen while the constructor runs, so the error alert is
                // deferred to its first Appearing.
                this.Appearing += (sender, e) =>
                {
                    this.DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                };
            }
        }
        /// <summary>
        /// Handles a long press on a time-off request row. The event arguments must be
        /// ItemTappedEventArgs whose Item is a TimeOffRequest. Otherwise a cast throws, and the
        /// catch posts the error and shows the generic alert.
        /// </summary>
        private void PTOScheduleList_LongClicked(object sender, EventArgs e)
        {
            try
            {
                NOVAListView2 return_sender = (NOVAListView2)sender;

                if (e != null)
                {
                    // Requests are matched by iScheduleSeq, not by object reference, when the
                    // highlight is applied below.
                    var schedule = (TimeOffRequest)((ItemTappedEventArgs)e).Item;

                    // Requests that cannot be selected ignore the long press.
                    if (schedule.IsShowSelect == true)
                    {
                        // Stays set until RemoveLongPressHighlight clears it, which happens
                        // through the RemoveHighlight message.
                        _viewModel.selectedLongPressItem = schedule as TimeOffRequest;

                        // Only the long-pressed request stays highlighted. Every other item in
                        // every group is cleared, so at most one highlight remains.
                        foreach (var group in _viewModel.SelectedScheduleGrouped)
                        {
                            foreach (var item in group.GroupItems)
                            {
                                if (item.iScheduleSeq == schedule.iScheduleSeq)
                                {
                                    item.IsHighLight = true;
                                    // Set to true only when a matching item is found. Nothing in
                                    // this method ever sets it back to false.
                                    _viewModel.IsShowApproveOption = true;
                                }
                                else
                                {
                                    item.IsHighLight = false;
                                }
                            }
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                this.DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
        /// <summary>
        /// Attached to the schedule row cells, so sender must be a ViewCell. The early return
        /// checks this page's binding context, not the cell's.
        /// </summary>
        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            base.OnBindingContextChanged();

            if (BindingContext == null)
            {
                return;
            }

            var viewCell = (ViewCell)sender;

            // Android gets no swipe actions and clears any set on the cell. iOS adds Approve and
            // Decline only for selectable rows.
            if (Device.OnPlatform(iOS: false, Android: true, WinPhone: false))
            {
                viewCell.ContextActions.Clear();
            }
            else if (Device.OnPlatform(iOS: true, WinPhone: false, Android: false))
            {
                if (viewCell.BindingContext != null)
                {
                    // The cell's binding context must be a MenuMDViewModel.SingleDateSchedule for
                    // this cast to succeed.
                    var bc = (MenuMDViewModel.SingleDateSchedule)viewCell.BindingContext;

                    if (bc != null)
                    {
                        if (bc.IsShowSelect == false)
                        {
                            viewCell.ContextActions.Clear();
                        }
                        else
                        {
                            // Actions are added only when the cell has none, so a reused cell does
                            // not collect duplicate items.
                            if (viewCell.ContextActions == null || viewCell.ContextActions.Count == 0)
                            {
                                // The approve item goes first and the decline item second, so iOS
                                // shows them in that order when the row is swiped.
                                var approve = new MenuItem { Text = AppResources.Approve };
                                // The menu item carries the request's iScheduleSeq, which
                                // OnApprove and OnDecline read back as an int.
                                approve.SetBinding(MenuItem.CommandParameterProperty, new Binding("iScheduleSeq"));
                                approve.Clicked += OnApprove;
                                approve.IsDestructive = true; // red background
                                viewCell.ContextActions.Add(approve);

                                // Built the same way as the approve item, with the same
                                // iScheduleSeq binding, but its Clicked event goes to OnDecline.
                                var decline = new MenuItem { Text = AppResources.Decline };
                                decline.SetBinding(MenuItem.CommandParameterProperty, new Binding("iScheduleSeq"));
                                decline.Clicked += OnDecline;
                                decline.IsDestructive = true; // red background
                                viewCell.ContextActions.Add(decline);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears every highlight in every group and forgets the long-pressed request. It leaves
        /// IsShowApproveOption as it was, and it runs when the view model sends RemoveHighlight.
        /// </summary>
        public void RemoveLongPressHighlight()
        {
            foreach (var group in _viewModel.SelectedScheduleGrouped)
            {
                foreach (var item in group.GroupItems)
                {
                    item.IsHighLight = false;
                }
            }

            _viewModel.selectedLongPressItem = null;
        }
        /// <summary>
        /// Handles the iOS Approve swipe action. The command parameter is the bound iScheduleSeq
        /// and is unboxed to int, so a bound value of any other type throws InvalidCastException.
        /// The catch posts that error without an alert.
        /// </summary>
        public void OnApprove(object sender, EventArgs e)
        {
            try
            {
                MenuItem mi = (MenuItem)sender;

                if (mi.CommandParameter != null)
                {
                    int iScheduleSeq = (int)mi.CommandParameter;
                    // Only a positive sequence is sent on, so an unset or zero value is ignored.
                    if (iScheduleSeq > 0)
                    {
                        // For example, a row with sequence 57 calls ApproveOnTap(57), while a row
                        // with sequence 0 does nothing.
                        _viewModel.ApproveOnTap(iScheduleSeq);
                    }
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }
        /// <summary>
        /// Mirrors OnApprove for the Decline swipe action. It applies the same unboxing and the
        /// same rule that only a positive sequence is sent, then calls DeclineOnTap.
        /// </summary>
        public void OnDecline(object sender, EventArgs e)
        {
            try
            {
                MenuItem mi = (MenuItem)sender;

                if (mi.CommandParameter != null)
                {
                    int iScheduleSeq = (int)mi.CommandParameter;
                    if (iScheduleSeq > 0)
                    {
                        _viewModel.DeclineOnTap(iScheduleSeq);
                    }
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }
        void MenuMDView_IsPresentedChanged(object sender, EventArgs e)
        {

            // This toggles the flags without reading IsPresented, so isMaster and isDetail must
            // already match the menu state before the event fires.
            if (_viewModel.isMaster)
            {
                _viewModel.isMaster = false;
                _viewModel.isDetail = true;
            }
            else
            {
                _viewModel.isMaster = true;
                _viewModel.isDetail = false;
            }
        }
        /// <summary>
        /// A function key tapped in the employee or manager menu list runs through the view model.
        /// </summary>
        void OnMenuItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            // The first argument is true only when the tap came from listView2, the list that
            // RefreshMenuEmp fills with MenuItems2. A tap from any other list passes false.
            _viewModel.MenuItemTapped(sender == listView2, (FenteRio.Models.HomeModel.MenuItem)e.Item);
        }

        /// <summary>
        /// A row of the main menu opens the page its PageView names. As for a function key, the
        /// Android action bar then shows Back and the page's name.
        /// </summary>
        async void OnMainMenuItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                ((ListView)sender).SelectedItem = null;
                var item = (FenteRio.Models.HomeModel.MenuItem)e.Item;
                // PageView is cast to PageEnum. A value with no case here pushes nothing, but on
                // Android the title bar is still changed below.
                switch ((PageEnum)item.PageView)
                {
                    case PageEnum.DashBoard:
                        // The flag is set before the push, so the Appearing that follows the
                        // return from the dashboard reopens the side menu.
                        _viewModel.LeftToDashboardPage = true;
                        await Navigation.PushAsync(new DashboardView(false));
                        break;
                    case PageEnum.Message:
                        // The profile type is passed as an int, together with false as the second
                        // constructor argument.
                        await Navigation.PushAsync(new MessagesView((int)App.Context.CurrentProfileType, false) { Title = item.PageLabel });
                        break;
                    case PageEnum.MyProfile:
                        // Without the profile access flag, the page is not pushed. The return also
                        // skips the Android title change.
                        if (!App.Context.Profile.Employee.lAccessProfile)
                        {
                            await DisplayAlert(AppResources.Error, "View My Profile is disabled for this Access", AppResources.OK);
                            return;
                        }
                        await Navigation.PushAsync(new EmployeeProfileView() { Title = item.PageLabel });
                        break;
                    case PageEnum.MyTeam:
                        await Navigation.PushAsync(new SubNavigationView(CommonUI.ViewModels.SubNavigationViewModel.MenuType.Management) { Title = item.PageLabel });
                        break;
                    case PageEnum.MyCompany:
                        await Navigation.PushAsync(new EmployeeDirectoryView() { Title = item.PageLabel });
                        break;
                    case PageEnum.MyBadge:
                        // The badge case only generates the QR code and pushes nothing, so it
                        // returns before the Android title would switch to Back.
                        ProcessingBadge(sender, e);
                        return;
                    case PageEnum.PunchWithBeacons:
                        await Navigation.PushAsync(new PunchwithBeaconsView() { Title = item.PageLabel });
                        break;
                    case PageEnum.BeaconAdmin:
                        // GoToShowBeaconAdmin does not await its push, so the Android title below
                        // may change before the beacon page appears.
                        GoToShowBeaconAdmin();
                        break;
                    case PageEnum.Settings:
                        await Navigation.PushAsync(new SettingsMDView());
                        break;
                    case PageEnum.Logout:
                        // Logout here pushes LogoutView. The LogOut handler further down calls
                        // App.Logout directly instead.
                        GoToLogOut();
                        break;
                    case PageEnum.HRSettings:
                        await Navigation.PushAsync(new HRSettingsView() { Title = item.PageLabel });
                        break;
                }
                // After a push on Android, the action bar shows a Back label and the tapped item's
                // label. ChangeActionBarTitle(false) is the counterpart of the true used on the
                // main page.
                if (isAndroid)
                {
                    CommonUI.App.BackTitleText = AppResources.Back;
                    CommonUI.App.FunctionNameTitleText = item.PageLabel;
                    DependencyService.Get<ITools>().ChangeActionBarTitle(false);
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                await DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }

        void PTOScheduleList_IsSelected(object sender, ItemTappedEventArgs e)
        {
        }
        void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // Had to do this because cant subclass the label
            try
            {
                // The tap shows the legend only for a Label whose text is exactly
                // DashboardTS_Exception, and only when no swipe is in progress. The same legend
                // text appears in the DashboardExceptionInfoAction handler, so the two must be
                // kept in step.
                if (sender.GetType().Name == "Label" && ((Label)sender).Text == "DashboardTS_Exception" && !_viewModel.DashboardItem1_isSwiped)
                {
                    DisplayAlert(AppResources.Exceptions, "M - Missing Punch \r\n" +
                                                        "\r\nA - Absent \r\n" +
                                                        "\r\nT - Tardy \r\n" +
                                                        "\r\nEO - Early Out \r\n" +
                                                        "\r\nO - Overtime", AppResources.OK);
                }
            }

            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }
        /// <summary>
        /// Records pan totals as the gesture starts and moves. When the gesture completes, it
        /// clears DashboardItem1_isSwiped, which allows the exception legend tap to show again.
        /// </summary>
        void ListPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            try
            {
                switch (e.StatusType)
                {
                    case GestureStatus.Started:
                        gestureDetectX[0] = e.TotalX;
                        gestureDetectY[0] = e.TotalY;
                        break;

                    case GestureStatus.Running:
                        gestureDetectX[1] = e.TotalX;
                        gestureDetectY[1] = e.TotalY;
                        break;

                    case GestureStatus.Completed:
                        _viewModel.DashboardItem1_isSwiped = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }
        /// <summary>
        /// Sets a blank title at once, then waits for MenuTitle. For example, if the title arrives
        /// 1.2 seconds in, the passes at 0, 0.5 and 1.0 seconds each wait, and the pass after that
        /// sets the title. ChangeActionBarTitle(true) runs again after the loop even when no title
        /// was found.
        /// </summary>
        async void LoadTitle()
        {
            try
            {
                CommonUI.App.FunctionNameTitleText = " ";
                CommonUI.App.BackTitleText = " ";
                DependencyService.Get<ITools>().ChangeActionBarTitle(true);

                // Polls up to 10 times, 500 ms apart, so it waits at most about 5 seconds for
                // MenuTitle. A non-null empty title skips the delay, so those passes end at once.
                for (int i = 0; i < 10; i++)
                {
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
                        await Task.Delay(500);
                    }
                }
                CommonUI.App.BackTitleText = " ";
                DependencyService.Get<ITools>().ChangeActionBarTitle(true);
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                this.DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                return;
            }
        }
        /// <summary>
        /// Toggles the menu from the action bar. The flags are written after IsPresented, so their
        /// explicit values replace the toggle made by MenuMDView_IsPresentedChanged.
        /// </summary>
        public void MenuMDView_IsPresentedChanged_ByActionBar()
        {
            try
            {
                // Opens or closes the menu and keeps isMaster and isDetail in step with it.
                if (this.IsPresented == false)
                {
                    this.IsPresented = true;
                    _viewModel.isMaster = true;
                    _viewModel.isDetail = false;
                }
                else
                {
                    this.IsPresented = false;
                    _viewModel.isMaster = false;
                    _viewModel.isDetail = true;
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }
        /// <summary>
        /// SelectedButton is a calendar cell name such as CalendarButton2_3, meaning row 2 and
        /// column 3. The TestClick message delivers it. The cell's first child must be exactly a
        /// NOVALabel, because a subclass fails the GetType check.
        /// </summary>
        public void DateSelect(string SelectedButton)
        {
            try
            {
                var dateGrid = this.FindByName<NOVAGrid>(SelectedButton);
                if (dateGrid != null)
                {
                    if (dateGrid.Children.Count > 0)
                    {
                        if ((dateGrid.Children[0]).GetType() == typeof(NOVALabel))
                        {
                            var dateLabel = (NOVALabel)dateGrid.Children[0];
                            if (dateLabel != null)
                            {

                                // Only cells filled by LoadCalendar have an entry. A name from
                                // before the first load, or one with no entry, does nothing.
                                if (_viewModel.CalendarDate.ContainsKey(SelectedButton))
                                {
                                    var CalDate = _viewModel.CalendarDate[SelectedButton];
                                    // LoadCalendar adds an entry here for every date it draws, so
                                    // a cell it filled always passes this check.
                                    if (_viewModel.SelectedDateDict.ContainsKey(CalDate))
                                    {
                                        // Each tap flips the selection for that date.
                                        _viewModel.SelectedDateDict[CalDate] = !_viewModel.SelectedDateDict[CalDate];

                                        if (_viewModel.SelectedDateDict[CalDate])
                                        {
                                            dateGrid.BackgroundColor = DateGridSelectedColor;
                                        }
                                        else
                                        {
                                            // On deselect, the cell takes the day label's colour,
                                            // which SetDateLabel set to blue when the date has
                                            // records. The record highlight is therefore restored.
                                            dateGrid.BackgroundColor = dateLabel.BackgroundColor;
                                        }
                                    }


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
        /// These colours are shared by SetDateLabel, SetPTORecordLabel, DateSelect and
        /// LoadCalendar. Changing one changes every place that draws it.
        /// </summary>
        public Color NormalDateTextColor = Color.Black;
        public Color NormalDateBackgroundColor = Color.White;
        public Color OutofMonthTextColor = Color.FromHex("#cccccc");
        /// <summary>
        /// Marks a selected date in both DateSelect and LoadCalendar, so a selection looks the same
        /// after a reload.
        /// </summary>
        public Color DateGridSelectedColor = Color.FromHex("#f24343");

        //Binding Value Coming from Controller
        DateTime? startDate;
        /// <summary>
        /// startDate and endDate are set only in the RefreshCalendar handler. LoadCalendar reads
        /// startDate.Value, so it must not run before that handler has run at least once.
        /// </summary>
        DateTime? endDate;
        /// <summary>
        /// Draws a 6 by 7 grid of cells named CalendarButton1_1 to CalendarButton6_7. A failure,
        /// including a null startDate, is caught and posted.
        /// </summary>
        void LoadCalendar()
        {
            try
            {
                _viewModel.isLoadingCalendar = true;
                // A fresh dictionary replaces the old map, so cell names from a previous month no
                // longer resolve to dates.
                _viewModel.CalendarDate = new Dictionary<string, string>();

                // Sunday is the first column, and the walk back below stops on this day.
                DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;

                DateTime calStart = startDate.Value;

                var dateLabel = this.FindByName<NOVALabel>("CenterLabel");
                if (dateLabel != null)
                {
                    // The header shows the month and year of startDate, formatted with the
                    // abbreviated month name and a four-digit year.
                    dateLabel.Text = startDate.Value.ToString("MMM yyyy");
                }

                // When startDate is not the 1st, the loop must first reach the 1st before it may
                // stop on a Sunday. Otherwise a mid-month Sunday would open the grid.
                bool firstdaypassed = calStart.Day == 1 ? true : false;

                // Walk back from startDate until the first of the month has been passed and the
                // day is a Sunday, so the grid opens on the Sunday on or before the 1st. If the
                // 1st falls on a Wednesday, the grid starts three days earlier.
                while (!firstdaypassed || (calStart.DayOfWeek != firstDayOfWeek))
                {

                    calStart = calStart.AddDays(-1);

                    // The OR keeps the flag true once the 1st has been reached, so the loop can
                    // then stop at the next Sunday going back.
                    firstdaypassed |= calStart.Day == 1;

                }

                // Reset so the grid loop can detect the 1st again. The cells before it belong to
                // the previous month.
                firstdaypassed = false;
                bool nextmonthbegin = false;

                // Six rows of seven cells give 42 days. This matches endDate being startDate plus
                // 41 in the RefreshCalendar handler.
                for (int j = 1; j <= 6; j++)
                {

                    for (int i = 1; i <= 7; i++)
                    {

                        var k = calStart.ToString("MM/dd/yy");

                        // A second 1st inside the grid marks the start of the next month. Every
                        // cell from there on is drawn as out of month.
                        nextmonthbegin |= firstdaypassed && calStart.Day == 1 ? true : false;
                        firstdaypassed |= calStart.Day == 1 ? true : false;

                        // A cell name with no matching grid is skipped entirely, with no drawing
                        // and no map entry. The date still advances, so later cells keep their
                        // correct days.
                        var calBtn = this.FindByName<NOVAGrid>("CalendarButton" + j.ToString() + "_" + i.ToString());
                        //Select dates with PTO records
                        if (calBtn != null)
                        {
                            int recordsInSelected = 0;

                            // The count uses exact DateTime equality, so dWorkDate must carry no
                            // time part to match calStart.
                            recordsInSelected = _viewModel.FilteredReqList.Where(x => x.dWorkDate == calStart).ToList().Count();

                            if (recordsInSelected > 0)
                            {
                                k = calStart.ToString("MM/dd/yy");
                            }

                            // The grid cell is expected to hold exactly the day label and the
                            // record-count label, in that order. Other layouts are left untouched.
                            if (calBtn.Children.Count == 2)
                            {
                                if ((calBtn.Children[0]).GetType() == typeof(NOVALabel))
                                {
                                    var dayLabel = (NOVALabel)calBtn.Children[0];
                                    // Cells are greyed before this month's 1st (firstdaypassed
                                    // still false) and again once the next month has begun.
                                    SetDateLabel(dayLabel, calStart.Day.ToString(), !firstdaypassed ? true : nextmonthbegin, recordsInSelected > 0);
                                }

                                if ((calBtn.Children[1]).GetType() == typeof(NOVALabel))
                                {
                                    var recordLabel = (NOVALabel)calBtn.Children[1];
                                    // A date with no records gets empty text instead of "0".
                                    SetPTORecordLabel(recordLabel, recordsInSelected == 0 ? "" : recordsInSelected.ToString(), recordsInSelected > 0);
                                }
                            }

                            // CalendarDate maps each cell name to its "MM/dd/yy" date. DateSelect
                            // relies on this map to find the date for a tapped cell, and it is
                            // rebuilt on every load.
                            _viewModel.CalendarDate.Add("CalendarButton" + j.ToString() + "_" + i.ToString(), calStart.ToString("MM/dd/yy"));

                            // SelectedDateDict is not cleared here, so a date selected before a
                            // month change stays selected and is redrawn red when it comes back
                            // into view. New dates start unselected.
                            if (!_viewModel.SelectedDateDict.ContainsKey(calStart.ToString("MM/dd/yy")))
                            {
                                // A date seen for the first time starts unselected and gets the
                                // record colour or the normal white background.
                                _viewModel.SelectedDateDict.Add(calStart.ToString("MM/dd/yy"), false);
                                calBtn.BackgroundColor = recordsInSelected > 0 ? Color.FromHex("#9bc1ff") : NormalDateBackgroundColor;
                            }
                            else
                            {
                                // Precedence is selected (red), then has records (blue), then the
                                // normal background.
                                calBtn.BackgroundColor = _viewModel.SelectedDateDict[calStart.ToString("MM/dd/yy")] == true ? DateGridSelectedColor : recordsInSelected > 0 ? Color.FromHex("#9bc1ff") : NormalDateBackgroundColor;
                            }
                        }

                        // The date advances for every cell, whether or not that cell was found.
                        calStart = calStart.AddDays(1);


                    }

                }

                // Cleared only when the whole grid has been drawn without an exception.
                _viewModel.isLoadingCalendar = false;
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// Copies the edited supervisor comment into the record, then hands the record to
        /// UpdateNote. With no record it does nothing. The popup stays open, and CloseNotePopUp or
        /// the close tap hides it.
        /// </summary>
        void OnNoteSaveTapped(object sender, EventArgs args)
        {
            try
            {
                if (_viewModel.PTORecordForNote != null)
                {
                    _viewModel.PTORecordForNote.cSupervisorComment = _viewModel.SupervisorCommentNote;
                    _viewModel.UpdateNote(_viewModel.PTORecordForNote);
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                this.DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }

        /// <summary>
        /// Both popup flags are cleared together. The same pair is set by OnCalendarNoteTapped and
        /// cleared by the CloseNotePopUp message.
        /// </summary>
        void OnNoteCloseTapped(object sender, EventArgs args)
        {
            try
            {
                _viewModel.isShowPopUp = false;
                _viewModel.isShowPopUp_PTONote = false;
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                this.DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }

        /// <summary>
        /// Shows the note popup by setting the general popup flag and the note flag together.
        /// </summary>
        void OnCalendarNoteTapped(object sender, EventArgs args)
        {
            try
            {
                _viewModel.isShowPopUp = true;
                _viewModel.isShowPopUp_PTONote = true;
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                this.DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }

        /// <summary>
        /// Out-of-month days get grey text. A day with records gets the record background, which
        /// DateSelect later copies back to the cell on deselect.
        /// </summary>
        protected void SetDateLabel(NOVALabel label, string DateText, bool isOutofMonth, bool HasRecords)
        {
            try
            {
                label.Text = DateText;
                label.TextColor = isOutofMonth ? OutofMonthTextColor : NormalDateTextColor;
                label.BackgroundColor = HasRecords ? Color.FromHex("#9bc1ff") : NormalDateBackgroundColor;

            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// The count text is always red. The background follows the same record rule as the day
        /// label, so both labels in a cell match.
        /// </summary>
        protected void SetPTORecordLabel(NOVALabel label, string RecordText, bool HasRecords)
        {
            try
            {
                label.Text = RecordText;
                label.TextColor = Color.Red;
                label.BackgroundColor = HasRecords ? Color.FromHex("#9bc1ff") : NormalDateBackgroundColor;

            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// Link to the HandleMessage function
        /// </summary>
        void SubscribeMessages()
        {
            //GenericMessage
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (sender, arg) => { DisplayAlert(AppResources.Error, arg, AppResources.OK); });
            // Swipe and Hamburger both toggle the menu exactly as
            // MenuMDView_IsPresentedChanged_ByActionBar does, writing the flags after IsPresented.
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "Swipe", (sender) =>
            {
                if (this.IsPresented == false)
                {
                    this.IsPresented = true;
                    _viewModel.isMaster = true;
                    _viewModel.isDetail = false;
                }
                else
                {
                    this.IsPresented = false;
                    _viewModel.isMaster = false;
                    _viewModel.isDetail = true;
                }
            });
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "Hamburger", (sender) =>
            {
                if (this.IsPresented == false)
                {
                    this.IsPresented = true;
                    _viewModel.isMaster = true;
                    _viewModel.isDetail = false;
                }
                else
                {
                    this.IsPresented = false;
                    _viewModel.isMaster = false;
                    _viewModel.isDetail = true;
                }
            });
            // The view model supplies the success text as the string argument, and the error
            // variant below uses a fixed resource text.
            MessagingCenter.Subscribe<MenuMDViewModel, string>(this, "PostOfflinePunchSuccess", (sender, arg) => DisplayAlert(AppResources.Success, arg, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "PostOfflinePunchError", (sender) => DisplayAlert(AppResources.Error, AppResources.PunchesUploadedErrorAlert, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "AccessDenied", (sender) => DisplayAlert(AppResources.Error, "View My Profile is disabled for this Access", AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "RefreshListview", (sender) =>
            {
            });
            // listView2 shows the view model's MenuItems2 and listView3 shows MenuItems3.
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "RefreshMenuEmp", (sender) =>
            {
                // Setting ItemsSource to null first makes the list rebuild even when the same
                // collection is assigned again.
                listView2.ItemsSource = null;
                listView2.ItemsSource = _viewModel.MenuItems2;
            });
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "RefreshMenuUser", (sender) =>
            {
                listView3.ItemsSource = null;
                listView3.ItemsSource = _viewModel.MenuItems3;
            });
            MessagingCenter.Subscribe<MenuMDViewModel, string>(this, "RefreshDBMessage", (sender, arg) => DisplayAlert(AppResources.Message, arg, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "EnableLocationAccess", (sender) => DisplayAlert(AppResources.LocationAccessOffTitle, AppResources.EnableLocationAccess, AppResources.OK));
            // Only Windows sets the detail page title here, padded with leading spaces. A null
            // MenuTitle is treated as empty.
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "UPDATETITLE", (sender) =>
            {
                if (Device.OnPlatform(iOS: false, Android: false, WinPhone: true))
                {
                    DetailPage.Title = "          " + (_viewModel.MenuTitle ?? "").Trim();
                }
            });
            // Passes the employee's tracking settings to the platform as string keys and values,
            // then starts or stops scanning. The bool argument is the scan flag given to
            // SetBeaconScan.
            MessagingCenter.Subscribe<MenuMDViewModel, bool>(this, "BeaconEnable", (sender, arg) =>
            {
                try
                {
                    // With no Access or no Employee, nothing is sent and scanning is not changed.
                    if (App.Context.Access != null && App.Context.Access.Employee != null)
                    {
                        if (App.Context.Access.Employee.lGPSLocationTracking)
                        {
                            // Location tracking is stored as the string "1" or "0", not as a bool.
                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("GPSLocationTracking", "1");
                        }
                        else
                        {
                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("GPSLocationTracking", "0");
                        }

                        if (App.Context.Access.Employee.lEnabledGPSEmpTracking)
                        {
                            // The interval is sent only when employee GPS tracking is on.
                            // Otherwise the value already stored on the platform is left
                            // unchanged.
                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("GPSEmpTrackingDistance", App.Context.Access.Employee.dUpdateGPSLocationInterval.ToString());
                        }

                        // The ping address is passed when either kind of tracking is on, or when
                        // the message argument asks for scanning.
                        if ((App.Context.Access.Employee.lEnabledGPSEmpTracking || App.Context.Access.Employee.lEnabledBeaconEmpTracking) || arg)
                        {
                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("PingUri", App.Context.Registration.cPingUri);
                        }

                        // GPS is, the Settings allow GPS, and the employee tracking is enabled
                        bool gpsEnabled = false;
                        // With Settings present, both lUseGPS and the employee flag must be true.
                        // For example, lUseGPS false with tracking on gives false. Without
                        // Settings, the employee flag alone decides.
                        if (App.Context.Settings != null)
                        {
                            if (App.Context.Settings.lUseGPS && App.Context.Access.Employee.lEnabledGPSEmpTracking)
                            {
                                gpsEnabled = true;
                            }
                        }
                        else
                        {
                            gpsEnabled = App.Context.Access.Employee.lEnabledGPSEmpTracking;
                        }

                        DependencyService.Get<ITools>().SetBeaconScan(arg, App.Context.Access.Employee.lEnabledBeaconEmpTracking, gpsEnabled);
                    }
                }
                catch (Exception err)
                {
                    _viewModel.PostError(err);
                }
            });
            // Opens the beacon page through the same path as the BeaconAdmin menu entry.
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "ShowBeaconAdmin", (sender) =>
                {
                    GoToShowBeaconAdmin();
                });
            // Turns on beacon admin mode, waits for the group download and then logs out.
            // This.IsBusy here is the page's own busy flag, not the view model's.
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "BeaconAdminEnable", async (sender) =>
            {
                try
                {
                    // Only a logged-in user, not an employee-only session, can switch to beacon
                    // admin.
                    if (App.Context.Access.User != null)
                    {
                        App.IsBeaconAdminEnable = true;
                        this.IsBusy = true;
                        // Waits one second per step, for at most HttpClientTimeout steps, until
                        // the group download finishes. Then it waits one more second and logs out.
                        for (int i = 0; i < (int)App.Context.HttpClientTimeout; i++)
                        {
                            if (!_viewModel.GetGroupWait)
                            {
                                break;
                            }
                            await Task.Delay(1000);
                        }
                        await Task.Delay(1000);
                        App.Logout();
                        this.IsBusy = false;
                    }
                }
                catch (Exception err)
                {
                    _viewModel.PostError(err);
                }
            });
            //GenericMessage
            MessagingCenter.Subscribe<MenuMDViewModel, string>(this, "TSSubmitMsg", (sender, arg) => DisplayAlert(AppResources.Message, arg, AppResources.OK));

            //BusinessLogicMessages
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "TSSubmitConfirmMsg", async (sender) =>
            {
                try
                {
                    if (await DisplayAlert(AppResources.Message, AppResources.Submit_Timesheet + "?", AppResources.Yes, AppResources.No))
                    {
                        await _viewModel.SubmitTimesheet();
                    }
                }
                catch (Exception err)
                {
                    _viewModel.PostError(err);
                }
            });

            // Shows the same exception legend text as OnTapGestureRecognizerTapped.
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "DashboardExceptionInfoAction", (sender) =>
                DisplayAlert(AppResources.Exceptions, "M - Missing Punch \r\n" +
                                                        "\r\nA - Absent \r\n" +
                                                        "\r\nT - Tardy \r\n" +
                                                        "\r\nEO - Early Out \r\n" +
                                                        "\r\nO - Overtime", AppResources.OK));

            // The view model's text is appended in double quotes after the localized update error
            // message.
            MessagingCenter.Subscribe<MenuMDViewModel, string>(this, "UpdateError", (sender, arg) => DisplayAlert(AppResources.Error, AppResources.TimeOffRequestUpdateErrorMessage + "\"" + arg + "\"", AppResources.OK));
            // ReturnErrorStr is read when the message arrives, so the view model must set it
            // before sending UpdateReturnError.
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "UpdateReturnError", (sender) => DisplayAlert(AppResources.Error, _viewModel.ReturnErrorStr, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "UpdateSuccess", (sender) => DisplayAlert(AppResources.Success, AppResources.msgManagePTO7, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "noEmployeeLoad", (sender) => DisplayAlert(AppResources.Message, AppResources.NoEmployeeAssigned, AppResources.OK));
            // Handles a calendar reload. It picks the start date, resets every selection mode to
            // regular, decides whether undo is offered and then draws the grid.
            MessagingCenter.Subscribe<MenuMDViewModel, ObservableCollection<TimeOffRequest>>(this, "RefreshCalendar", (sender, arg) =>
            {
                try
                {
                    // startDateCal left at DateTime.MinValue means no month was chosen, so the
                    // calendar opens on today.
                    if (_viewModel.startDateCal != DateTime.MinValue)
                    {
                        startDate = _viewModel.startDateCal;
                        // Adding 41 days gives an inclusive span of 42 days, one for each of the 6
                        // by 7 cells.
                        endDate = _viewModel.startDateCal.AddDays(41);
                    }
                    else
                    {
                        startDate = DateTime.Today;
                        endDate = DateTime.Today.AddDays(41);
                    }

                    var reqList = arg.ToList();

                    // Every reload returns to regular mode, dropping any approve, decline or undo
                    // selection mode in progress.
                    _viewModel.IsSelectMode = false;
                    _viewModel.IsRegularMode = true;
                    _viewModel.IsApproveMode = false;
                    _viewModel.IsDeclineMode = false;
                    _viewModel.IsUndoSelectedMode = false;

                    // Undo is offered only when changing a request's status back is enabled and
                    // the approval type is 1.
                    if (_viewModel.IsEnablePayCodeReqStatusChangeBack && _viewModel.PayCodeRequestApprovalType == 1)
                    {
                        _viewModel.IsUndoMode = true;
                        // The undo button's grid row is held as a string and is set only when undo
                        // is enabled.
                        _viewModel.UndoButtonGridRow = "2";
                    }
                    else
                    {
                        _viewModel.IsUndoMode = false;
                    }
                    LoadCalendar();
                }
                catch (Exception err)
                {
                    _viewModel.PostError(err);
                }
            });
            // The argument is a calendar cell name that is passed straight to DateSelect.
            MessagingCenter.Subscribe<MenuMDViewModel, string>(this, "TestClick", (sender, arg) =>
            {
                try
                {
                    DateSelect(arg);
                }
                catch (Exception err)
                {
                    _viewModel.PostError(err);
                }
            });
            // The success and error alerts for approve, decline and undo each map one message name
            // to a fixed localized text.
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "ApproveSuccess", (sender) => DisplayAlert(AppResources.Success, AppResources.msgManagePTO1, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "ApproveError", (sender) => DisplayAlert(AppResources.Error, AppResources.msgManagePTO2, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "SelectApproveError", (sender) => DisplayAlert(AppResources.Error, AppResources.msgManagePTO3, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "UndoSuccess", (sender) => DisplayAlert(AppResources.Success, AppResources.UndoSuccess, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "UndoError", (sender) => DisplayAlert(AppResources.Error, AppResources.UndoError, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "SelectUndoError", (sender) => DisplayAlert(AppResources.Success, AppResources.SelectUndoError, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "DeclineSuccess", (sender) => DisplayAlert(AppResources.Success, AppResources.msgManagePTO4, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "DeclineError", (sender) => DisplayAlert(AppResources.Error, AppResources.msgManagePTO5, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "SelectDeclineError", (sender) => DisplayAlert(AppResources.Success, AppResources.msgManagePTO6, AppResources.OK));
            // For example, a counter of 3 puts 3 between the Approved and requests texts. Yes
            // starts SaveSelectedRequests without awaiting it, and No leaves the selection
            // unchanged.
            MessagingCenter.Subscribe<MenuMDViewModel, int>(this, "ConfirmApprove", async (sender, counter) =>
            {
                try
                {
                    if (await DisplayAlert(AppResources.Confirm + " " + AppResources.ApproveSelected, AppResources.Approved + " " + counter.ToString() + " " + AppResources.requests, AppResources.Yes, AppResources.No))
                    {
                        _viewModel.SaveSelectedRequests();
                    }
                }
                catch (Exception err)
                {
                    _viewModel.PostError(err);
                }
            });
            MessagingCenter.Subscribe<MenuMDViewModel, int>(this, "ConfirmDecline", async (sender, counter) =>
            {
                try
                {
                    if (await DisplayAlert(AppResources.Confirm + " " + AppResources.DeclineSelected, AppResources.Declined + " " + counter.ToString() + " " + AppResources.requests, AppResources.Yes, AppResources.No))
                    {
                        // Confirm approve, decline and undo all save through the same call. The
                        // view model's mode decides what is saved.
                        _viewModel.SaveSelectedRequests();
                    }
                }
                catch (Exception err)
                {
                    _viewModel.PostError(err);
                }
            });
            // Works like ConfirmApprove and ConfirmDecline, but its text uses the Undo and
            // UndoSelected resources.
            MessagingCenter.Subscribe<MenuMDViewModel, int>(this, "ConfirmUndo", async (sender, counter) =>
            {
                try
                {
                    if (await DisplayAlert(AppResources.Confirm + " " + AppResources.UndoSelected, AppResources.Undo + " " + counter.ToString() + " " + AppResources.requests, AppResources.Yes, AppResources.No))
                    {
                        _viewModel.SaveSelectedRequests();
                    }
                }
                catch (Exception err)
                {
                    _viewModel.PostError(err);
                }
            });
            MessagingCenter.Subscribe<MenuMDViewModel, string>(this, "GetTimeOffRequestsError", (sender, arg) => DisplayAlert(AppResources.Error, arg, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "RefreshScheduleList", (sender) =>
            {
            });
            // Lets the view model clear the long-press highlight through RemoveLongPressHighlight.
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "RemoveHighlight", (sender) =>
            {
                try
                {
                    RemoveLongPressHighlight();
                }
                catch (Exception err)
                {
                    _viewModel.PostError(err);
                }
            });

            MessagingCenter.Subscribe<MenuMDViewModel, string>(this, "ApproveCheckFailed", (sender, arg) => DisplayAlert(AppResources.Error, arg, AppResources.OK));
            MessagingCenter.Subscribe<MenuMDViewModel, string>(this, "UpdateCommentSuccess", (sender, arg) => DisplayAlert(AppResources.Success, arg, AppResources.OK));

            // Offers to open the missed punch page. That page receives this page's current Title
            // as its constructor argument, and the alert title is the fixed word Message.
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "UnConfirmPunchPage", async (sender) =>
            {
                try
                {
                    if (await DisplayAlert("Message", AppResources.MissedPunchOpen, AppResources.Yes, AppResources.No))
                    {
                        var missPunchPage = new MissPunchView(this.Title) { Title = AppResources.MissedPunch };
                        // The push is not awaited, so the handler returns before the page is
                        // shown.
                        Navigation.PushAsync(missPunchPage);
                    }
                }
                catch (Exception err)
                {
                    _viewModel.PostError(err);
                }
            });

            // Close Note
            MessagingCenter.Subscribe<MenuMDViewModel>(this, "CloseNotePopUp", (sender) =>
            {
                _viewModel.isShowPopUp = false;
                _viewModel.isShowPopUp_PTONote = false;
            });
        }

        /// <summary>
        /// Ulink to the Messages 
        /// </summary>
        void UnsubscribeMessages()
        {
            //GenericMessage
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            // MessagingCenter matches an unsubscription by message name, sender type and argument
            // type. Each entry here therefore has to repeat the type arguments used in
            // SubscribeMessages to remove that handler.
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "Swipe");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "Hamburger");
            MessagingCenter.Unsubscribe<MenuMDViewModel, string>(this, "PostOfflinePunchSuccess");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "PostOfflinePunchError");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "AccessDenied");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "RefreshListview");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "UPDATETITLE");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "RefreshMenuEmp");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "RefreshMenuUser");
            MessagingCenter.Unsubscribe<MenuMDViewModel, string>(this, "RefreshDBMessage");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "EnableLocationAccess");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "RefreshDBInformation");
            MessagingCenter.Unsubscribe<MenuMDViewModel, bool>(this, "BeaconEnable");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "ShowBeaconAdmin");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "BeaconAdminEnable");
            MessagingCenter.Unsubscribe<MenuMDViewModel, string>(this, "TSSubmitMsg");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "DashboardExceptionInfoAction");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "TSSubmitConfirmMsg");
            MessagingCenter.Unsubscribe<MenuMDViewModel, string>(this, "UpdateError");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "UpdateReturnError");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "UpdateSuccess");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "UpdateDashBoardListView1");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "UpdateDashBoardListView2");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "UpdateDashBoardListView3");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "UpdateDashBoardListView4");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "UpdateDashBoardListView5");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "UpdateDashBoardListView6");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "UpdateDashBoardListView7");
            MessagingCenter.Unsubscribe<MenuMDViewModel, ImageSource>(this, "LoadEmpImage1");
            MessagingCenter.Unsubscribe<MenuMDViewModel, ImageSource>(this, "LoadEmpImage2");
            MessagingCenter.Unsubscribe<MenuMDViewModel, ImageSource>(this, "LoadEmpImage3");
            MessagingCenter.Unsubscribe<MenuMDViewModel, ImageSource>(this, "LoadBadgeEmpImage");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "noEmployeeLoad");
            MessagingCenter.Unsubscribe<MenuMDViewModel, ObservableCollection<TimeOffRequest>>(this, "RefreshCalendar");
            MessagingCenter.Unsubscribe<MenuMDViewModel, string>(this, "TestClick");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "ApproveSuccess");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "ApproveError");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "SelectApproveError");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "DeclineSuccess");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "DeclineError");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "SelectDeclineError");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "ConfirmApprove");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "ConfirmDecline");
            MessagingCenter.Unsubscribe<MenuMDViewModel, int>(this, "ConfirmUndo");
            MessagingCenter.Unsubscribe<MenuMDViewModel, string>(this, "GetTimeOffRequestsError");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "UndoSuccess");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "UndoError");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "SelectUndoError");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "RefreshScheduleList");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "RemoveHighlight");
            MessagingCenter.Unsubscribe<MenuMDViewModel, string>(this, "ApproveCheckFailed");
            MessagingCenter.Unsubscribe<MenuMDViewModel, string>(this, "UpdateCommentSuccess");
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "UnConfirmPunchPage");

            // Close Note
            MessagingCenter.Unsubscribe<MenuMDViewModel>(this, "CloseNotePopUp");
        }
        /// <summary>
        /// Sizes a group header row from its upcomingStatus label. For example, a phone header
        /// reading Upcoming gets 60, while a header holding a date string gets 33. The comparison
        /// uses the localized resource text.
        /// </summary>
        void OnGroupHeaderCellBindingContextChanged(object sender, EventArgs a)
        {
            try
            {
                ViewCell v = (ViewCell)sender;
                if (v != null)
                {
                    var headerView = v.View;
                    if (headerView != null)
                    {
                        var upcomingStatusLabel = headerView.FindByName<NOVALabel>("upcomingStatus");
                        if (upcomingStatusLabel != null && upcomingStatusLabel.Text != null)
                        {
                            // Used only as the out target of TryParse. Its value is not read
                            // afterwards.
                            DateTime headerDate = DateTime.MinValue;
                            // Only the "Upcoming" and "Previous" headers that do not parse as
                            // dates get the taller row (70 on tablet, 60 otherwise). Every other
                            // header, empty ones included, gets 38 or 33.
                            if (!DateTime.TryParse(upcomingStatusLabel.Text, out headerDate) && (upcomingStatusLabel.Text.Trim() == AppResources.Upcoming || upcomingStatusLabel.Text.Trim() == AppResources.Previous))
                            {
                                if (Device.Idiom == TargetIdiom.Tablet)
                                {
                                    v.Height = 70;
                                }
                                else
                                {
                                    v.Height = 60;
                                }
                            }
                            else
                            {

                                if (Device.Idiom == TargetIdiom.Tablet)
                                {
                                    v.Height = 38;
                                }
                                else
                                {
                                    v.Height = 33;

                                }
                            }
                        }
                        else
                        {
                            // A header without that label, or with null text, gets the short
                            // height: 38 on tablet and 33 otherwise.
                            if (Device.Idiom == TargetIdiom.Tablet)
                            {
                                v.Height = 38;
                            }
                            else
                            {
                                v.Height = 33;

                            }
                        }

                    }



                }

            }
            catch (Exception e)
            {
                _viewModel.PostError(e);
            }

        }
        /// <summary>
        /// Loads all the items pertinent to Menu Page
        /// </summary>
        void LoadData()
        {
            try
            {
                // The view model's data loads first. The offline punch check then starts without
                // being awaited.
                _viewModel.LoadData();

                CheckOfflinePunches();
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// Runs as async void, so exceptions are handled only by its own catch. It reads the stored
        /// offline punches and, when there are any, asks whether to upload them.
        /// </summary>
        private async void CheckOfflinePunches()
        {
            try
            {
                // Offline punches are checked only when an auth token exists.
                if (App.Context.Auth.uAuthToken.HasValue)
                {
                    var offlinePunchList = new ObservableCollection<MobilePunch>();
                    // The response carries an error code and a DataList. DataList is used only
                    // when the code is OK.
                    var response = await App.Context.GetOfflinePunches();
                    // On an error the list stays empty, so the upload prompt never shows after the
                    // error alert.
                    if (response._errorCode == ErrorCodes.OK)
                    {
                        offlinePunchList = response.DataList;
                    }
                    else
                    {
                        // GetErrorMessage turns the error code into the alert text.
                        await this.DisplayAlert(AppResources.Error, _viewModel.GetErrorMessage(response._errorCode), AppResources.OK);
                    }

                    // Asks before uploading. Punches that are declined stay stored for a later
                    // visit.
                    if (offlinePunchList.Count > 0)
                    {
                        // The prompt title is the fixed text Offline Punches, and the body is the
                        // view model's UploadPunchString.
                        if (await DisplayAlert("Offline Punches", _viewModel.UploadPunchString, AppResources.Yes, AppResources.No))
                        {
                            _viewModel.PostOfflinePunches();
                        }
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
        /// Pushes LogoutView without awaiting it. The logout itself happens on that page.
        /// </summary>
        private void GoToLogOut()
        {
            Navigation.PushAsync(new LogoutView());
        }

        /// <summary>
        /// Toggles only IsPresented. The isMaster and isDetail flags are then flipped by the
        /// IsPresentedChanged handler, so they must already match the menu state.
        /// </summary>
        public void GoToSwipe()
        {
            if (this.IsPresented == false)
            {
                this.IsPresented = true;
            }
            else
            {
                this.IsPresented = false;
            }
        }

        /// <summary>
        /// Generates the badge QR code
        /// </summary>
        void ProcessingBadge(object sender, EventArgs args)
        {
            try
            {
                // QR code generation is left to the view model. Any failure is posted and not
                // shown to the user.
                _viewModel.GenerateQRCode();
            }
            catch (Exception e)
            { _viewModel.PostError(e); }
        }

        /// <summary>
        /// Logs out of the Attendance
        /// </summary>
        void LogOut(object sender, EventArgs args)
        {
            // Handles a direct logout. Unlike the menu's Logout entry, it calls App.Logout here
            // instead of pushing LogoutView.
            try
            {
                // Logout is refused while the employee list is still downloading.
                if (App.Context.GetEmployeeListWait)
                {
                    DisplayAlert(AppResources.Error, AppResources.WaitForDownloading, AppResources.OK);
                }
                else
                {
                    // With SSO, the verify token is cleared and saved before logging out.
                    if (App.Context.Registration.IsSSOEnable)
                    {
                        App.Context.Registration.cVerifyToken = "";
                        // The cleared token is saved through UpdateRegistration before App.Logout
                        // runs.
                        App.Context.UpdateRegistration();
                    }
                    App.Logout();
                }
            }
            catch (Exception e)
            {
                _viewModel.PostError(e);
            }
        }

        private void LoadHamburgImage()
        {
            // The image was not working for whatever reason so I just had to do this.
            try
            {
                // The file paths differ by platform: a plain name on iOS, Drawable on Android,
                // Assets on Windows.
                Hamburg.Source = ImageSource.FromFile(Device.OnPlatform("hamburger1.png", "Drawable/hamburger1.png", "Assets/hamburger1.png"));
                // The detail page's Hamburg and the master's HamburgMaster get the same
                // platform-specific file. Device.OnPlatform takes its values in iOS, Android,
                // Windows order.
                HamburgMaster.Source = ImageSource.FromFile(Device.OnPlatform("hamburger1.png", "Drawable/hamburger1.png", "Assets/hamburger1.png"));
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Used by both the BeaconAdmin menu entry and the ShowBeaconAdmin message. The push is not
        /// awaited.
        /// </summary>
        void GoToShowBeaconAdmin()
        {
            Navigation.PushAsync(new BeaconNearView());
        }
    }
}
