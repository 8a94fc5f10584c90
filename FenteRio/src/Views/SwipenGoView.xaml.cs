/*
 * Drives a single punch for a function key: the constructor builds the view model, decides whether
 * the map may show the user's location, and hooks the page's Appearing and Disappearing events.
 * Each appearance subscribes the page to the view model's MessagingCenter messages and starts
 * loading the function key data, and each disappearance removes those subscriptions, so the
 * handlers are active only while the page is shown. The view model sends messages and the page
 * answers with alerts, navigation, a map move or a further punch call. Alert text is read from the
 * shared view model's cMessage1 and cMessage2 fields rather than from the message.
 */
namespace FenteRio.Views
{
    using CommonUI;
    using CommonUI.Interface;
    using Data.Models;
    using PortableResources.Resources;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Maps;
    using Xamarin.Forms.Xaml;
using FunctionKeyModel = FenteRio.Data.Models.FunctionKeyModel;

    /// <summary>
    /// Swipe and GO view is punch view for PunchOnly Function Key
    /// </summary>
    public partial class SwipenGoView : ContentPage
    {
        /// <summary>
        /// default position from look up
        /// </summary>
        public Position _MyPosition;

        /// <summary>
        /// Check whether the device is Android or not
        /// </summary>
        public bool IsAndroid = Device.OnPlatform<bool>(iOS: false, Android: true, WinPhone: false);

        /// <summary>
        /// View model
        /// </summary>
        public SwipenGoViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SwipenGoView"/> class
        /// Constructor class
        /// </summary>
        /// <param name="pFunctionKeyObj">function key</param>
        public SwipenGoView(FunctionKeyModel.FunctionKey pFunctionKeyObj)
        {
            try
            {
                InitializeComponent();

                // The view model receives this page's Navigation, and every message handler below
                // reads and writes this same instance.
                this.viewModel = new SwipenGoViewModel(this.Navigation, pFunctionKeyObj);

                // Hide top Bar on iOS
                if (viewModel.isIOS)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                // Show Users Location
                if (App.Context.Settings.lUseGPS == true
                    && App.Context.Access.Employee.lGPSLocationTracking == true
                    && DependencyService.Get<ITools>().GetLocationMode() == true)
                {
                    // The user's location is shown only when all three hold: the app GPS setting,
                    // the employee's tracking flag and the location mode reported by the device's
                    // ITools service.
                    viewModel.ShowLocation = true;
                    this.GPSMap.IsShowingUser = true;
                }
                else
                {
                    viewModel.ShowLocation = false;
                }

                this.BindingContext = viewModel;
                NavigationPage.SetBackButtonTitle(this, AppResources.Back);

                this.viewModel.IsShowNote = pFunctionKeyObj.IsEnableNote;
                // IsSubmitRule is read later in the "Message" handler to choose between pushing
                // SubmitRuleView and popping back.
                this.viewModel.IsSubmitRule = pFunctionKeyObj.IsSubmitRule;

                //lets make default look like gps was not used
                GPSMap.IsVisible = false;

                // Runs on every appearance, including a return from a pushed page, so
                // subscriptions, data loading and title setup repeat on each visit.
                this.Appearing += (object sender, EventArgs e) =>
                {
                    // EntryFromMenu works as a one-shot flag: when it is set, the title load is
                    // skipped once and the flag is cleared, so later appearances load the title
                    // again.
                    if (!App.EntryFromMenu)
                    {
                        App.LoadTitle(this.Title);
                    }
                    else
                    {
                        App.EntryFromMenu = false;
                    }

                    this.SubscribeMessages();
                    // InitialFunctionKey is async void and is not awaited, so MenuTitle and the
                    // button visibility are set before InitData finishes.
                    InitialFunctionKey(pFunctionKeyObj);
                    this.viewModel.MenuTitle = this.Title;

                    this.viewModel.SetHamburgerOrBackVisibility(this);
                };

                this.Disappearing += (object sender, EventArgs e) =>
                {
                    this.UnsubscribeMessages();
                };
            }
            catch (Exception ex)
            {
                // The null-conditional call covers a failure before the view model exists; the
                // alert waits for Appearing so it is shown once the page is on screen.
                viewModel?.PostError(ex);
                this.Appearing += (sender, e) =>
                {
                    this.DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                };
            }
        }

        /// <summary>
        /// Initializes function key.
        /// </summary>
        /// <param name="pFunctionKeyObj">function key   model object</param>
        private async void InitialFunctionKey(FunctionKeyModel.FunctionKey pFunctionKeyObj)
        {
            // Wraps the awaited InitData so it can be started from the synchronous Appearing
            // handler.
            await viewModel.InitData(pFunctionKeyObj);
        }

        /// <summary>
        /// Subscribe display alert for punch
        /// </summary>
        private void SubscribeMessages()
        {
            // Subscribe display alert when there is error on punch
            MessagingCenter.Subscribe<SwipenGoViewModel>(this, "ErrorMessage", (sender) =>
            {
                // The message carries no payload, so the view model must fill cMessage1 and
                // cMessage2 before sending it.
                var Msg1 = viewModel.cMessage1;
                var Msg2 = viewModel.cMessage2;

                this.DisplayAlert(Msg1, Msg2, AppResources.OK);
            });

            // Subscribe display alert when data is saved
            MessagingCenter.Subscribe<SwipenGoViewModel>(this, "Message", (sender) =>
            {
                var Msg1 = viewModel.cMessage1;
                var Msg2 = viewModel.cMessage2;
                this.DisplayAlert(Msg1, Msg2, AppResources.OK);
                // SubmitRuleView is pushed only when the submit rule is on, the punch was not
                // offline and the alert title equals the localized Success text; every other
                // outcome pops back. The alert is not awaited, so navigation starts while it is
                // still open.
                if (this.viewModel.IsSubmitRule && !this.viewModel.IsOffline && Msg1 == AppResources.Success)
                {
                    this.Navigation.PushAsync(new SubmitRuleView { Title = viewModel.MenuTitle });
                }
                else
                {
                    this.Navigation.PopAsync();
                }
            });

            // Subscribe display confirm and punch
            MessagingCenter.Subscribe<SwipenGoViewModel>(this, "Confirm", async (sender) =>
            {
                var Msg1 = viewModel.cMessage1;
                var Msg2 = viewModel.cMessage2;

                // Yes runs the real punch with an empty GPS string.
                var result = await this.DisplayAlert(Msg1, Msg2, AppResources.Yes, AppResources.No);

                if (result)
                {
                    await this.viewModel.RealPunch(viewModel.cEmployeeSeq, viewModel.sParam, "");
                }
                else
                {
                    // No re-arms the punch button, allowing the user to press it again.
                    viewModel.IsPunch = true;
                    viewModel.PunchAlreadyClicked = false;
                }
            });

            // Subscribe display confirm and call webservice for auto transfer
            MessagingCenter.Subscribe<SwipenGoViewModel>(this, "AutoTransfer", async (sender) =>
            {
                var Msg1 = viewModel.cMessage1;
                var Msg2 = viewModel.cMessage2;

                var result = await this.DisplayAlert(Msg1, Msg2, AppResources.Yes, AppResources.No);

                // Both answers still punch with the GPS string; declining only clears cGroupCodes
                // first, so the punch is sent without the group codes.
                if (result)
                {
                    //just do the real punch
                    await this.viewModel.RealPunch(viewModel.cEmployeeSeq, viewModel.sParam, viewModel.gpsString);
                }
                else
                {
                    viewModel.cGroupCodes = "";
                    await this.viewModel.RealPunch(viewModel.cEmployeeSeq, viewModel.sParam, viewModel.gpsString);
                }
            });

            // Subscribe to set default position of MAP
            MessagingCenter.Subscribe<SwipenGoViewModel>(this, "MyPosition", async (sender) =>
            {
                try
                {
                    _MyPosition = this.viewModel.MyPosition;

                    // Centres the map on the position with a one-mile radius.
                    GPSMap.MoveToRegion(MapSpan.FromCenterAndRadius(_MyPosition, Distance.FromMiles(1.0)));

                    await viewModel.CheckCurrentLocation(true);
                    GPSMap.IsVisible = true;
                }
                catch (Exception ex)
                {
                    viewModel.PostError(ex);
                }

                // The map starts hidden; it is made visible here as well as inside the try, so it
                // still appears when CheckCurrentLocation throws.
                this.GPSMap.IsVisible = true;
            });

            // Subscribe for lockout
            MessagingCenter.Subscribe<SwipenGoViewModel, string>(this, "Lockout", (sender, arg) =>
            {
                // Resets the punch state the same way a declined confirmation does, then shows the
                // lockout text passed as the argument.
                viewModel.IsPunch = true;
                viewModel.PunchAlreadyClicked = false;
                this.DisplayAlert(AppResources.Error, arg, AppResources.OK);
            });

            // Subscribe to go back
            MessagingCenter.Subscribe<SwipenGoViewModel>(this, "Hamburger", async (sender) =>
            {
                await this.Navigation.PopAsync();
            });

            //Subscribe alert to punch without location in android
            MessagingCenter.Subscribe<SwipenGoViewModel>(this, "PunchWithoutLocation", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.PunchWithoutLocation, AppResources.OK);
            });

            // Subscribe message for mocked gps
            MessagingCenter.Subscribe<SwipenGoViewModel>(this, "MockedLocation", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.MockedLocation, AppResources.OK);
            });

            // Subscribe message for punch outside paycode schedule
            MessagingCenter.Subscribe<SwipenGoViewModel, int>(this, "OutofPaycodeSchedule", (sender, arg) =>
            {
                // The integer argument is inserted into the localized template using the
                // resources' culture.
                string msg = string.Format(AppResources.Culture, AppResources.PaycodePunchOutsideSchedule, arg.ToString());
                this.DisplayAlert(AppResources.Error, msg, AppResources.OK);
            });
        }

        /// <summary>
        /// Unsubscribes the subscribed methods
        /// </summary>
        private void UnsubscribeMessages()
        {
            // Each Unsubscribe must use the same type arguments as its Subscribe, for example
            // Lockout with SwipenGoViewModel and string; a mismatch would leave that handler
            // registered.
            MessagingCenter.Unsubscribe<SwipenGoViewModel>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<SwipenGoViewModel>(this, "Confirm");
            MessagingCenter.Unsubscribe<SwipenGoViewModel>(this, "AutoTransfer");
            MessagingCenter.Unsubscribe<SwipenGoViewModel>(this, "MyPosition");
            MessagingCenter.Unsubscribe<SwipenGoViewModel>(this, "Message");
            MessagingCenter.Unsubscribe<SwipenGoViewModel, string>(this, "Lockout");
            MessagingCenter.Unsubscribe<SwipenGoViewModel>(this, "Hamburger");
            MessagingCenter.Unsubscribe<SwipenGoViewModel>(this, "PunchWithoutLocation");
            MessagingCenter.Unsubscribe<SwipenGoViewModel>(this, "MockedLocation");
            MessagingCenter.Unsubscribe<SwipenGoViewModel, int>(this, "OutofPaycodeSchedule");
        }

        /// <summary>
        /// get punch gps
        /// </summary>
        /// <param name="pPoint"> punch log point</param>
        /// <param name="pLabel">punch log label</param>
        private void MapGPSCoordinate(string pPoint, string pLabel)
        {
            // Expects a "latitude,longitude" string. For example, "40.5, -74.2" splits into "40.5"
            // and " -74.2", which are trimmed, parsed and turned into one pin. An empty string,
            // any count of parts other than two, or a failed parse adds no pin.
            if (pPoint != "")
            {
                List<string> points = pPoint.Split(",".ToCharArray()).ToList<string>();
                if (points.Count == 2)
                {
                    // Both parses run before the check, so one flag covers a failure in either
                    // coordinate.
                    bool invalid = false;
                    double latitude;
                    if (!double.TryParse(points[0].Trim(), out latitude))
                    {
                        invalid = true;
                    }

                    double longitude;
                    if (!double.TryParse(points[1].Trim(), out longitude))
                    {
                        invalid = true;
                    }

                    if (!invalid)
                    {
                        Position position = new Position(latitude, longitude);

                        Pin pin = new Pin
                        {
                            Type = PinType.Place,
                            Position = position,
                            Label = pLabel,
                        };
                        GPSMap.Pins.Add(pin);
                    }
                }
            }
        }
    }
}
