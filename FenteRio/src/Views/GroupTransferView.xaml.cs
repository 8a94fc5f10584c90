/*
 * Code-behind for a page that transfers work between up to twenty groups, with optional good and
 * scrap quantity, reason code and GPS map. It offers two views: an input view (Page1) and a scan
 * view (Page2) whose entries are focused in order with the keyboard removed. The page and
 * GroupTransferViewModel talk through MessagingCenter. The view model sends alerts, navigation,
 * position and focus requests, and the page calls the view model's validation and data methods.
 * Subscriptions and data loading happen on the first Appearing only, and the subscriptions are
 * removed on Disappearing once BackToMenu is set. EntryList holds the scan-view controls in a
 * fixed order, and every index test below depends on that order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Maps;
using FenteRio.ViewModels;
using CommonUI.Controls;
using CommonUI.Interface;
using CommonUI.ViewModels;
using PortableResources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using CommonUI.Controls.RensaLio;

namespace FenteRio.Views
{
    public partial class GroupTransferView : ContentPage
    {
        /// <summary>
        /// Last position received through the "MyPosition" message; ProcessEntry centers GPSMap2 on
        /// it, so before that message arrives it holds the default Position.
        /// </summary>
        public Position _MyPosition;      
        /// <summary>
        /// Copied from the view model together with the position on each "MyPosition" message.
        /// </summary>
        public int _ActiveGroup;
        public GroupTransferViewModel viewModel;
        /// <summary>
        /// Scan-view inputs in the fixed order built by InitialControlList: indexes 0–19 are the
        /// group entries, 20 good quantity, 21 scrap quantity, 22 reason code.
        /// </summary>
        public List<NOVAEntry> EntryList = new List<NOVAEntry>();
        /// <summary>
        /// True until the first Appearing, so messages are subscribed and data is loaded only once
        /// even if the page appears again after a pushed page returns.
        /// </summary>
        private bool isFirstTime;
        /// <summary>
        /// Set by the first ProcessEntry call so GPSMap2 is centered and shown only once.
        /// </summary>
        private bool isGPSMap2GetPosition;

        #region GroupTransferView
        /// <summary>
        /// Builds the page for one function key; the key is kept by the Appearing handler and
        /// passed to LoadData on first appearance.
        /// </summary>
        public GroupTransferView(FunctionKey pFunctionKeyObj)
        {
            try
            {
                isFirstTime = true;
                isGPSMap2GetPosition = false;
                // XAML controls must exist before the map sizes are set and before
                // InitialControlList reads Entry1–Entry20.
                InitializeComponent();
                // Use this to set the height & with of locatoin map
                (GPSMap1).HeightRequest = App.ScreenHeight - 260;
                (GPSMap1).WidthRequest = App.ScreenWidth - 35;
                (GPSMap2).HeightRequest = App.ScreenHeight - 260;
                (GPSMap2).WidthRequest = App.ScreenWidth - 35;

                // The view model must exist before the Appearing and Disappearing handlers run,
                // because both read it without a null check in the normal path.
                viewModel = new GroupTransferViewModel(Navigation, pFunctionKeyObj);

                if (viewModel.GetDeviceOSType() == DeviceOSType.Android)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
            }

                viewModel.MenuTitle = this.Title;
                #region Control List
                // Must run before the two ForEach calls below, or the focus handlers would be
                // attached to an empty list.
                this.InitialControlList();
                #endregion

                #region Button Clicked
                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);
                btnSelect.Clicked += BtnSelect_Clicked;
                btnScan.Clicked += BtnScan_Clicked;
                #endregion

                this.EntryList.ForEach(s => s.Focused += GroupTransferView_Focused);
                this.EntryList.ForEach(s => s.Unfocused += GroupTransferView_Unfocused);

                // Runs on every appearance: BackToMenu is set to true each time, so a later
                // Disappearing unsubscribes unless something clears the flag in between.
                this.Appearing += (sender, e) =>
                {
                    if (viewModel != null)
                    {
                        viewModel.BackToMenu = true;
                    }
                    // When the page was opened from the menu, the one-time flag is consumed
                    // instead of reloading the title.
                    if (!App.EntryFromMenu)
                    {
                        App.LoadTitle(this.Title);
                    }
                    else
                    {
                        App.EntryFromMenu = false;
                    }
                    if (isFirstTime)
                    {
                        this.SubscribeMessages();
                        this.LoadData(pFunctionKeyObj);
                        isFirstTime = false;
                    }
                    if (viewModel != null)
                    {
                        viewModel.MenuTitle = this.Title;
                    }
                };


                // Messages are unsubscribed only when BackToMenu is true; otherwise the page keeps
                // listening while another page is on top.
                this.Disappearing += (sender, e) =>
                {
                    if (viewModel.BackToMenu)
                    {
                        UnsubscribeMessages();
                    }
                };
            }
            catch (Exception e)
            {
                viewModel?.PostError(e);
                // The page is not on screen yet inside the constructor, so the error alert is
                // deferred until it appears.
                Appearing += (sender, e2) =>
                {
                    DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
                };
            }
        }
        #endregion

        // BtnScan_Clicked
        private void BtnScan_Clicked(object sender, EventArgs e)
        {
            // Switches to the scan view and moves focus to the first displayed field.
            try
            {
                Page1.IsVisible = false;
                Page2.IsVisible = true;
                viewModel.SetTabSelected("Scan");

                // The search starts at index 0, and ProcessEntry walks forward from there.
                viewModel.EntryNr = 0; // We always start with the first entry
                this.ProcessEntry(viewModel);
            }
            catch (Exception ex)
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
                viewModel.PostError(ex);
            }
        }

        // BtnSelect_Clicked
        private void BtnSelect_Clicked(object sender, EventArgs e)
        {
            // Switches back to the input view; no entry is focused here.
            try
            {
                Page1.IsVisible = true;
                Page2.IsVisible = false;
                viewModel.SetTabSelected("Input");
            }
            catch (Exception ex)
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
                viewModel.PostError(ex);
            }
        }

        #region Subscribe Messages
        // Subscribe Messages
        private void SubscribeMessages()
        {
            // Generic error text from any BaseViewModel; this is the only subscription whose
            // message text is passed as the argument.
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (sender, arg) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);
            });
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "Entry", (sender) =>
            {
                ProcessEntry(sender);
            });
            // Error alert whose title and text come from cMessage1 and cMessage2 on the view model
            // rather than from the message argument.
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "ErrorMessage", (sender) =>
            {
                var title = viewModel.cMessage1;
                var message = viewModel.cMessage2;
                DisplayAlert(title, message, PortableResources.Resources.AppResources.OK);
            });
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "Message", (sender) =>
            {
                var title = viewModel.cMessage1;
                var message = viewModel.cMessage2;
                // Setting BackToMenu first means the Disappearing handler unsubscribes this page
                // whether it then pushes SubmitRuleView or pops.
                viewModel.BackToMenu = true;
                DisplayAlert(title, message, PortableResources.Resources.AppResources.OK);
                // The submit-rule page opens only for an online submission whose alert title
                // equals the Success resource; every other outcome pops back.
                if (viewModel.IsSubmitRule && !viewModel.IsOffline && title == PortableResources.Resources.AppResources.Success)
                {
                    Navigation.PushAsync(new SubmitRuleView()
                    {
                        Title = viewModel.MenuTitle
                    });
                }
                else
                {
                    Navigation.PopAsync();
                }
            });
            // Asks for confirmation before the punch; Yes runs RealPunch with an empty string, and
            // No makes punching available again.
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "Confirm", async (sender) =>
            {
                var title = viewModel.cMessage1;
                var message = viewModel.cMessage2;
                if (viewModel.ShowAlertMessage)
                {
                    // The flag is cleared before awaiting the dialog, so another "Confirm" message
                    // that arrives while the dialog is open shows no second dialog.
                    viewModel.ShowAlertMessage = false;
                    if (await DisplayAlert(title, message, PortableResources.Resources.AppResources.Yes, PortableResources.Resources.AppResources.No))
                    {
                        await viewModel.RealPunch("");
                    }
                    else
                    {
                        // Same reset as in "Lockout", so the user can press punch again after
                        // declining.
                        viewModel.IsPunch = true;
                        viewModel.PunchAlreadyClicked = false;
                    }
                }
            });
            // Stores the view model's position and active group and centers GPSMap1 on them with a
            // one-mile radius.
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "MyPosition", (sender) =>
            {
                _MyPosition = viewModel.MyPosition;
                _ActiveGroup = viewModel.ActiveGroup;

                GPSMap1.MoveToRegion(MapSpan.FromCenterAndRadius(
                _MyPosition, Distance.FromMiles(1)));
            });
            MessagingCenter.Subscribe<GroupTransferViewModel, string>(this, "Lockout", (sender, arg) =>
            {
                // A lockout cancels the punch in progress and makes punching available again
                // before the error is shown.
                viewModel.IsPunch = true;
                viewModel.PunchAlreadyClicked = false;
                DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);
            });
            // The view model asks the page to leave through this message instead of navigating
            // itself.
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "Hamburger", async (sender) =>
            {
                await this.Navigation.PopAsync();
            });
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "PunchWithoutLocation", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.PunchWithoutLocation, PortableResources.Resources.AppResources.OK);
            });
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "MockedLocation", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.MockedLocation, PortableResources.Resources.AppResources.OK);
            });

            // Each required-field error focuses the matching control of the visible view: Page1
            // has QtyGoodMsg1, QtyScrapMsg1 and ReasonCodePicker, and Page2 has the entries at
            // list indexes 20–22.
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "QtyGoodMsgError", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.PleaseEnterField, PortableResources.Resources.AppResources.OK);
                if (viewModel.Page1)
                {
                    QtyGoodMsg1.Focus();
                }
                else if (viewModel.Page2)
                {
                    QtyGoodMsg2.Focus();
                }
            });
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "QtyScrapMsgError", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.PleaseEnterField, PortableResources.Resources.AppResources.OK);
                if (viewModel.Page1)
                {
                    QtyScrapMsg1.Focus();
                }
                else if (viewModel.Page2)
                {
                    QtyScrapMsg2.Focus();
                }
            });
            MessagingCenter.Subscribe<GroupTransferViewModel>(this, "ReasonCodeError", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.PleaseEnterField, PortableResources.Resources.AppResources.OK);
                if (viewModel.Page1)
                {
                    ReasonCodePicker.Focus();
                }
                else if (viewModel.Page2)
                {
                    ReasonCodeEntry.Focus();
                }
            });
        }
        #endregion


        #region Process Entry
        /// <summary>
        /// Focuses the first scan-view field at or after viewModel.EntryNr that is shown; the
        /// parameter is not read, and the view model field is used instead.
        /// </summary>
        private void ProcessEntry(GroupTransferViewModel GrpTransferViewModel)
        {
            try
            {
                var EntryNr = viewModel.EntryNr;

                // The first call centers GPSMap2 on _MyPosition, and GPSMap2 is shown only if
                // GPSMap1 is visible, so both maps keep the visibility LoadData decided.
                if (!isGPSMap2GetPosition)
                {
                    this.GPSMap2.MoveToRegion(MapSpan.FromCenterAndRadius(
                    _MyPosition, Distance.FromMiles(1)));
                    if ((this.GPSMap1).IsVisible == true) (this.GPSMap2).IsVisible = true;
                    isGPSMap2GetPosition = true;
                }
                // Loop starts at EntryNr instead of zero, so the scan button (EntryNr = 0) starts
                // the search at index 0. The first focusable entry is the first field marked as
                // displayed; the keyboard is cleared so a scanner supplies the input.
                for (int idx = EntryNr; idx < this.EntryList.Count; idx++)
                {
                    // Indexes 0–19 map one-to-one onto lDisplayGroup; indexes 20–22 are controlled
                    // by their own display flags. For example, with EntryNr 0, groups 1–3 hidden
                    // and group 4 shown, index 3 (Entry4) gets focus.
                    if (idx < 20)
                    {
                        if (viewModel.lDisplayGroup[idx] == true)
                        {
                            EntryList[idx].Keyboard = null;
                            EntryList[idx].Focus();
                            break;
                        }
                    }
                    else if (idx == 20 && viewModel.DisplayQtyGoodMsg == true)
                    {
                        EntryList[idx].Keyboard = null;
                        EntryList[idx].Focus();
                        break;
                    }
                    else if (idx == 21 && viewModel.DisplayQtyScrapMsg == true)
                    {
                        EntryList[idx].Keyboard = null;
                        EntryList[idx].Focus();
                        break;
                    }
                    else if (idx == 22 && viewModel.DisplayReasonCodeMsg == true)
                    {
                        EntryList[idx].Keyboard = null;
                        EntryList[idx].Focus();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                viewModel.PostError(e);
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
            }
        }
        #endregion

        #region Unsubscribe Message
        // Unsubscribe Messages
        private void UnsubscribeMessages()
        {
            // Removes the subscriptions made in SubscribeMessages; "Lockout" must be removed with
            // the same <GroupTransferViewModel, string> type arguments it was subscribed with.
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "MyPosition");
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "Entry");
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "Confirm");
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "Message");
            MessagingCenter.Unsubscribe<GroupTransferViewModel, string>(this, "Lockout");
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "Hamburger");
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "PunchWithoutLocation");
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "MockedLocation");
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "QtyGoodMsgError");
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "QtyScrapMsgError");
            MessagingCenter.Unsubscribe<GroupTransferViewModel>(this, "ReasonCodeError");
        }
        #endregion

        #region LoadData
        /// <summary>
        /// async void, so every failure has to be caught here; the caller in Appearing does not
        /// await it and continues at once.
        /// </summary>
        private async void LoadData(FunctionKey pFunctionKeyObj)
        {
            try
            {
                // When GPS is on in settings and for the employee, this waits up to ten seconds
                // (10 × 1000 ms) for a first location fix, stopping early once one exists, and
                // then continues either way.
                if (App.Context.Settings.lUseGPS && App.Context.Access.Employee.lGPSLocationTracking)
                {
                    for(int i=0;i<10;i++)
                    {
                        if(App.Context.Session.GPSLastLocation != null)
                        {
                            break;
                        }
                        await Task.Delay(1000);
                    }
                }
                // Data is loaded before the binding context is set, so bindings first see the
                // initialized view model.
                await viewModel.InitData(pFunctionKeyObj);

                viewModel.IsBusy = true;
                BindingContext = viewModel;

                // Check if Display Note is Enabled or NOT
                viewModel.IsShowNote = pFunctionKeyObj.IsEnableNote;

                // Check if Submit Rule is Enabled or NOT
                viewModel.IsSubmitRule = pFunctionKeyObj.IsSubmitRule;


                // Maps are shown only when GPS is on in settings, tracking is on for the employee
                // and the device location mode check passes; in any other case both maps and the
                // location display are off.
                if (App.Context.Settings.lUseGPS && App.Context.Access.Employee.lGPSLocationTracking && DependencyService.Get<ITools>().GetLocationMode())
                {
                    viewModel.ShowLocation = true;
                    GPSMap1.IsShowingUser = true;
                    GPSMap2.IsShowingUser = true;
                    GPSMap1.IsVisible = true;
                    GPSMap2.IsVisible = true;
                }
                else
                {
                    viewModel.ShowLocation = false;
                    GPSMap1.IsVisible = false;
                    GPSMap2.IsVisible = false;
                }

                // The current address is fetched only with an auth token; without one the maps are
                // hidden below.
                if (App.Context.Auth.uAuthToken != null)
                {
                    await viewModel.GetCurrentAddress();
                }

                if (viewModel.AddressLine1 != null)
                {
                    // An address equal to the msgTeamTransfer2 resource text also hides both maps,
                    // even though they may have been turned on above.
                    if (viewModel.AddressLine1.CompareTo(PortableResources.Resources.AppResources.msgTeamTransfer2) == 0 || App.Context.Auth.uAuthToken == null)
                    {
                        GPSMap1.IsVisible = false;
                        GPSMap2.IsVisible = false;
                    }
                }
                else if (App.Context.Auth.uAuthToken == null)
                {
                    GPSMap1.IsVisible = false;
                    GPSMap2.IsVisible = false;
                }

                viewModel.IsBusy = false;
            }
            catch (Exception e)
            {
                viewModel.PostError(e);
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
            }
        }
        #endregion

        #region Fields Behaviour
        /// <summary>
        /// After a scan-view entry loses focus, validates its text and moves focus to the next
        /// displayed field. Group entries go through the view model, and quantities must be
        /// integers; an empty entry is skipped.
        /// </summary>
        private async void GroupTransferView_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                NOVAEntry NVEntry = (NOVAEntry)sender;
                int NVEntryIndex = -1;
                int idx = 0;
                if (NVEntry != null && NVEntry.Text.Length > 0)
                {
                    NVEntryIndex = GetEntryFieldIndex(NVEntry);
                    // Group entries are checked with their 1-based group number: index 0 becomes
                    // group 1, index 19 becomes group 20.
                    if (NVEntryIndex < 20)
                    {
                        var result = await viewModel.GroupValidation(NVEntryIndex + 1, NVEntry.Text);
                        if (result != null)
                        {
                            // The validated value replaces the typed text, so the entry shows what
                            // GroupValidation returned.
                            NVEntry.Text = result;

                            idx = NVEntryIndex + 1;
                            for (; idx < 20; idx++)
                            {
                                if (viewModel.lDisplayGroup[idx] == true)
                                {
                                    EntryList[idx].Focus();
                                    break;
                                }
                            }
                            // No later group is shown, so the search moves on to the quantity
                            // fields and then the reason code. For example, if groups after the
                            // current one are hidden, good quantity is hidden and scrap is shown,
                            // idx stops at 21 and the scrap entry gets focus.
                            if (idx >= 20)
                            {
                                idx = 20;
                                for (; idx < 22; idx++)
                                {
                                    if (idx == 20 && viewModel.DisplayQtyGoodMsg == true)
                                    {
                                        EntryList[idx].Focus();
                                        break;
                                    }
                                    else if (idx == 21 && viewModel.DisplayQtyScrapMsg == true)
                                    {
                                        EntryList[idx].Focus();
                                        break;
                                    }
                                }
                                // idx reaches 22 only when neither quantity field was focused, so
                                // the reason code is tried only after both quantities are skipped.
                                if (idx == 22 && viewModel.DisplayReasonCodeMsg == true)
                                {
                                    EntryList[idx].Focus();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.GroupValueInValidation, PortableResources.Resources.AppResources.OK);
                            // Focus is returned to the rejected entry after a 50 ms delay rather
                            // than directly inside the Unfocused handler.
                            await Task.Delay(50); NVEntry.Focus();
                            return;
                        }
                    }
                    else
                    {
                        int iOut = 0;
                        if (NVEntryIndex == 20)
                        {
                            // Good quantity must parse as a whole number here; "12" passes and
                            // "12.5" is rejected, unlike the decimal check in
                            // CheckQTYGoodNScrapeInput.
                            if (Int32.TryParse(NVEntry.Text, out iOut) == true)
                            {
                                for (idx = NVEntryIndex + 1; idx < 23; idx++)
                                {
                                    if (idx == 21 && viewModel.DisplayQtyScrapMsg == true)
                                    {
                                        EntryList[idx].Focus();
                                        return;
                                    }
                                    else if (idx == 22 && viewModel.DisplayReasonCodeMsg == true)
                                    {
                                        EntryList[idx].Focus();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.RequireNumericInput, PortableResources.Resources.AppResources.OK);
                                await Task.Delay(50); NVEntry.Focus();
                                return;
                            }
                        }
                        else if (NVEntryIndex == 21)
                        {
                            if (Int32.TryParse(NVEntry.Text, out iOut) == true)
                            {
                                if (viewModel.DisplayReasonCodeMsg == true)
                                {
                                    EntryList[22].Focus();
                                    return;
                                }
                            }
                            else
                            {
                                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.RequireNumericInput, PortableResources.Resources.AppResources.OK);
                                await Task.Delay(50); NVEntry.Focus();
                                return;
                            }
                        }
                        else if (NVEntryIndex == 22)
                        {
                            // A reason code is checked only while the reason field is shown; a
                            // rejected code raises an alert, but focus stays wherever the user
                            // moved it.
                            if (viewModel.DisplayReasonCodeMsg == true && viewModel.ValidateReasoncode(NVEntry.Text) == false)
                            {
                                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.ReasonCodeError, PortableResources.Resources.AppResources.OK);
                                return;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                viewModel.PostError(ex);
            } 
        }

        /// <summary>
        /// Input-view good quantity check (Type 1).
        /// </summary>
        private void QTYGood_Unfocused(object sender, FocusEventArgs e)
        {
            CheckQTYGoodNScrapeInput(1);
        }

        /// <summary>
        /// Input-view scrap quantity check (Type 2).
        /// </summary>
        private void QtyScrap_Unfocused(object sender, FocusEventArgs e)
        {
            CheckQTYGoodNScrapeInput(2);
        }
        /// <summary>
        /// Clears a quantity field whose text does not parse as a double, or whose only decimal
        /// point comes first or last. For example, "12.5" has its point at 2 in a length of 4, 4 −
        /// 2 = 2, and it is kept, while "12." gives 3 − 2 = 1 and ".5" has its point at 0, so both
        /// are cleared.
        /// </summary>
        private void CheckQTYGoodNScrapeInput(int Type)
        {
            try
            {
                bool UpdateFlag = false;
                if (viewModel != null)
                {
                    if (Type == 1)
                    {
                        if (viewModel.DisplayQtyGoodMsg == true)
                        {
                            Double convertedOutput = 0.0;
                            if (viewModel.QtyGoodMsgText.Length > 0)
                            {
                                // Only the first "." is examined; the number of characters from it
                                // to the end decides the trailing-point case.
                                int iOut = viewModel.QtyGoodMsgText.IndexOf(".");
                                if (iOut >= 0)
                                {
                                    if (iOut > 0)
                                    {
                                        iOut = viewModel.QtyGoodMsgText.Length - iOut;
                                        if (iOut <= 1)
                                        {
                                            UpdateFlag = true;
                                        }
                                    }
                                    else
                                    {
                                        UpdateFlag = true;
                                    }
                                }
                            }
                            // The text is cleared on the control of the visible view; the check
                            // reads the view model's text, so both views are expected to bind to
                            // the same property.
                            if (Double.TryParse(viewModel.QtyGoodMsgText, out convertedOutput) == false || UpdateFlag == true)
                            {
                                if (viewModel.Page1)
                                {
                                    QtyGoodMsg1.Text = "";
                                }
                                else if (viewModel.Page2)
                                { 
                                    QtyGoodMsg2.Text = "";
                                }
                            }
                        }
                    }
                    else if (Type == 2)
                    {
                        if (viewModel.DisplayQtyScrapMsg == true)
                        {
                            Double convertedOutput = 0.0;
                            if (viewModel.QtyScrapMsgText.Length > 0)
                            {
                                int iOut = viewModel.QtyScrapMsgText.IndexOf(".");
                                if (iOut >= 0)
                                {
                                    if (iOut > 0)
                                    {
                                        iOut = viewModel.QtyScrapMsgText.Length - iOut;
                                        if (iOut <= 1)
                                        {
                                            UpdateFlag = true;
                                        }
                                    }
                                    else
                                    {
                                        UpdateFlag = true;
                                    }
                                }
                            }
                            if (Double.TryParse(viewModel.QtyScrapMsgText, out convertedOutput) == false || UpdateFlag == true)
                            {
                                if (viewModel.Page1)
                                {
                                    QtyScrapMsg1.Text = "";
                                }
                                else if (viewModel.Page2)
                                {
                                    QtyScrapMsg2.Text = "";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                viewModel.PostError(ex);
            }
        }

        /// <summary>
        /// Fixes the index order that ProcessEntry, GroupTransferView_Unfocused and
        /// GetEntryFieldIndex rely on; only scan-view controls are listed, so the input view gets
        /// no automatic focus moves.
        /// </summary>
        private void InitialControlList()
        {
            try
            {
                // Clearing first keeps the list at exactly 23 entries if this method is called
                // again.
                if (this.EntryList.Count > 0)
                {
                    EntryList.Clear();
                }
                EntryList.Add(Entry1);
                EntryList.Add(Entry2);
                EntryList.Add(Entry3);
                EntryList.Add(Entry4);
                EntryList.Add(Entry5);
                EntryList.Add(Entry6);
                EntryList.Add(Entry7);
                EntryList.Add(Entry8);
                EntryList.Add(Entry9);
                EntryList.Add(Entry10);
                EntryList.Add(Entry11);
                EntryList.Add(Entry12);
                EntryList.Add(Entry13);
                EntryList.Add(Entry14);
                EntryList.Add(Entry15);
                EntryList.Add(Entry16);
                EntryList.Add(Entry17);
                EntryList.Add(Entry18);
                EntryList.Add(Entry19);
                EntryList.Add(Entry20);
                EntryList.Add(QtyGoodMsg2);
                EntryList.Add(QtyScrapMsg2);
                EntryList.Add(ReasonCodeEntry);
            }
            catch (Exception e)
            {
                viewModel.PostError(e);
            }
        }
        /// <summary>
        /// Returns the first entry after idx that is both visible and enabled, and only while the
        /// scan view is active; it returns null when there is no such entry or the view is the
        /// input view.
        /// </summary>
        private NOVAEntry NextFocusField(int idx)
        {
            NOVAEntry result = null;
            try
            {
                if (viewModel.Page2 && this.EntryList != null)
                {
                    int iEntry = idx + 1;
                    if (EntryList.Count > iEntry)
                    {
                        for (int i = iEntry; i < EntryList.Count; i++)
                        {
                            if (EntryList[i].IsVisible && EntryList[i].IsEnabled)
                            {
                                result = this.EntryList[i];
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                viewModel.PostError(e);
            }
            return result;
        }
        /// <summary>
        /// Each time a listed entry gains focus, its text is emptied so a new scan replaces the old
        /// value, and Page2 is scrolled to center the control.
        /// </summary>
        private async void GroupTransferView_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                NOVAEntry NVEntry = (NOVAEntry)sender;
                if (NVEntry != null)
                {
                    NVEntry.Text = "";
                    await this.Page2.ScrollToAsync(NVEntry, ScrollToPosition.Center, false);

                }
                else
                {
                    RensaLio NVPicker = (RensaLio)sender;
                    if (NVPicker != null)
                    {
                        await this.Page2.ScrollToAsync(NVPicker, ScrollToPosition.Center, false);
                    }
                }

                // Any geofencing group choices held by the view model are cleared whenever a field
                // gains focus.
                if(viewModel.GeoFencingGroupPicker != null)
                {
                    viewModel.GeoFencingGroupPicker.Clear();
                }
            }
            catch (Exception ex)
            {
                viewModel.PostError(ex);
            }
        }
        /// <summary>
        /// Finds a control's position in EntryList by reference comparison and returns -1 when the
        /// control is not in the list.
        /// </summary>
        private int GetEntryFieldIndex(NOVAEntry NVEntry)
        {
            int result = -1;
            try
            {
                for (int i = 0; i < EntryList.Count; i++)
                {
                    if (NVEntry == EntryList[i])
                    {
                        result = i;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                viewModel.PostError(e);
            }
            return result;
        }
        #endregion
    }
}
