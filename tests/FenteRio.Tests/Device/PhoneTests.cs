/*
 * Drives a Phone through text commands (type, tap, back, ok, pick, home, start, quit) against a
 * small Forms app that SignInActivity or NappingActivity loads, and checks the screen text that
 * Look() returns or Run() prints. UI work lands after Execute returns, so the tests poll with
 * WaitFor instead of reading the screen once. OnPhone starts the activity, runs the steps and
 * destroys the activity in a finally block, so a failing test still leaves the host for the next
 * test in the collection. The screen text gives controls numbered handles such as "[1] entry", and
 * the commands address controls by those numbers.
 */
using System;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Threading;
using Android.App;
using Android.OS;
using FenteRio.Device;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace FenteRio.Tests.Device
{
    /// <summary>
    /// The phone stand-in's screen and touch, on a small throwaway Forms app started through the
    /// Android stand-in: a sign-in page (an entry and a button) and a welcome page (a list, and one whose row has a context action).
    /// </summary>
    [Collection("Android host")]
    public class PhoneTests
    {
        /// <summary>
        /// The button either raises an alert, when the entry is empty, or pushes a WelcomePage
        /// carrying the typed name; a second label counts how many times this page has appeared.
        /// </summary>
        class SignInPage : ContentPage
        {
            public SignInPage()
            {
                Title = "Sign in";
                var name = new Entry { Placeholder = "Name" };
                var status = new Label();
                var signIn = new Button { Text = "Sign in" };
                signIn.Clicked += async (s, e) =>
                {
                    // IsNullOrEmpty covers both an entry that was never typed into (Text null) and
                    // one that was cleared.
                    if (string.IsNullOrEmpty(name.Text))
                    {
                        await DisplayAlert("Sign in", "Enter your name", "OK");
                        // This runs only after DisplayAlert's task completes, that is, after the
                        // alert is answered; the alert test relies on this when it expects "Asked
                        // for a name" to be absent while the alert is still shown.
                        status.Text = "Asked for a name";
                        return;
                    }
                    await Navigation.PushAsync(new WelcomePage(name.Text));
                };
                var appeared = new Label();
                // The closure captures times, so the count lives as long as the page: the first
                // appearing shows "Sign in appeared 1", and coming back with "back" shows 2.
                int times = 0;
                Appearing += (s, e) => appeared.Text = "Sign in appeared " + (++times);
                // The tests expect the entry as [1] and the button as [2] on this page.
                Content = new StackLayout { Children = { new Label { Text = "Your name" }, name, signIn, status, appeared } };
            }
        }

        class WelcomePage : ContentPage
        {
            public WelcomePage(string name)
            {
                Title = "Welcome";
                var chosen = new Label();
                var list = new ListView
                {
                    ItemsSource = new[] { "Punch in", "Time off" },
                    ItemTemplate = new DataTemplate(() =>
                    {
                        var text = new Label();
                        // Binding to "." shows the item itself, so each row's text is its string.
                        text.SetBinding(Label.TextProperty, ".");
                        return new ViewCell { View = text };
                    }),
                };
                list.ItemTapped += async (s, e) =>
                {
                    // The label is set only after the sheet is answered: with "pick 2" on the
                    // "Time off" row, choice is "Later", which gives "Time off: Later".
                    string choice = await DisplayActionSheet("Do " + e.Item, "Cancel", null, "Now", "Later");
                    chosen.Text = e.Item + ": " + choice;
                };
                var requests = new ListView
                {
                    ItemsSource = new[] { "Leave on Monday" },
                    ItemTemplate = new DataTemplate(() =>
                    {
                        var approve = new MenuItem { Text = "Approve" };
                        // The parameter is bound to the row's item, so Clicked reads "Leave on
                        // Monday" and the label becomes "Approved Leave on Monday".
                        approve.SetBinding(MenuItem.CommandParameterProperty, ".");
                        approve.Clicked += (s, e) => chosen.Text = "Approved " + approve.CommandParameter;
                        var cell = new TextCell { ContextActions = { approve } };
                        cell.SetBinding(TextCell.TextProperty, ".");
                        return cell;
                    }),
                };
                Content = new StackLayout { Children = { new Label { Text = "Hello, " + name }, list, requests, chosen } };
            }
        }

        [Activity]
        class SignInActivity : FormsApplicationActivity
        {
            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                // Forms.Init must run before LoadApplication; wrapping the page in a
                // NavigationPage is what lets PushAsync and "back" work.
                Forms.Init(this, savedInstanceState);
                LoadApplication(new Xamarin.Forms.Application { MainPage = new NavigationPage(new SignInPage()) });
            }
        }

        /// <summary>An app that counts the times it is sent to sleep and resumed.</summary>
        class NappingApp : Xamarin.Forms.Application
        {
            /// <summary>
            /// Public so that the home/start test can read both counts directly.
            /// </summary>
            public int Sleeps, Resumes;
            protected override void OnSleep() => Sleeps++;
            protected override void OnResume() => Resumes++;
        }

        [Activity]
        class NappingActivity : FormsApplicationActivity
        {
            /// <summary>
            /// Static because the host, not the test, creates the activity; OnCreate stores the app
            /// here, and each new start replaces it.
            /// </summary>
            public static NappingApp App;

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                Forms.Init(this, savedInstanceState);
                LoadApplication(App = new NappingApp { MainPage = new ContentPage { Title = "Nap" } });
            }
        }

        /// <summary>
        /// Polls Look() every 20 ms for up to about 5 s. The final Assert.Contains makes a timeout
        /// fail and report the last screen, and the returned screen lets the caller make more
        /// checks.
        /// </summary>
        static string WaitFor(Phone phone, string text)
        {
            var clock = Stopwatch.StartNew();
            string screen = phone.Look().Text;
            while (!screen.Contains(text) && clock.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(20);
                screen = phone.Look().Text;
            }
            Assert.Contains(text, screen);
            return screen;
        }

        static void OnPhone(Action<Phone> steps)
        {
            // The StringWriter takes the printed output, which these steps never read.
            using (var phone = new Phone(new StringWriter()))
            {
                Activity activity = phone.Start(typeof(SignInActivity));
                try
                {
                    steps(phone);
                }
                finally
                {
                    // Destroyed in finally so that a failed step does not leave the activity on
                    // top for the next test.
                    Android.StandIn.Host.Destroy(activity);
                }
            }
        }

        [Fact]
        public void TypingIntoTheEntryAndTappingTheButtonShowsTheNextPageAndBackReturns()
        {
            OnPhone(phone =>
            {
                string screen = WaitFor(phone, "== Sign in ==");
                Assert.Contains("[1] entry: (Name)", screen);
                Assert.Contains("[2] button: Sign in", screen);

                phone.Execute("type 1 Ana");
                WaitFor(phone, "[1] entry: \"Ana\"");
                phone.Execute("tap 2");
                screen = WaitFor(phone, "== Welcome ==");
                Assert.Contains("Hello, Ana", screen);
                Assert.Contains("[1] row: Punch in", screen);
                Assert.Contains("[2] row: Time off", screen);

                phone.Execute("back");
                WaitFor(phone, "== Sign in ==");
            });
        }

        [Fact]
        public void RunPrintsTheScreenAfterEachCommandFromItsInput()
        {
            var output = new StringWriter();
            using (var phone = new Phone(output))
            {
                Activity activity = phone.Start(typeof(SignInActivity));
                try
                {
                    // Each line is one command, and "quit" ends the run; the printed screens
                    // collect in output.
                    phone.Run(new StringReader("type 1 Ana\ntap 2\nquit\n"));
                }
                finally
                {
                    Android.StandIn.Host.Destroy(activity);
                }
            }
            string printed = output.ToString();
            int signIn = printed.IndexOf("[1] entry: (Name)");
            int typed = printed.IndexOf("[1] entry: \"Ana\"");
            int welcome = printed.IndexOf("== Welcome ==");
            // The screens must appear in order: the empty entry first, then the typed "Ana", then
            // Welcome. A missing text gives -1 from IndexOf, which fails the check.
            Assert.True(signIn >= 0 && typed > signIn && welcome > typed, printed);
            // Searching from the Welcome index on makes sure the greeting comes from the page
            // after the tap.
            Assert.Contains("Hello, Ana", printed.Substring(welcome));
        }

        [Fact]
        public void PagesGetAppearingWhenTheyComeOnTheScreen()
        {
            OnPhone(phone =>
            {
                WaitFor(phone, "Sign in appeared 1");
                phone.Execute("type 1 Ana");
                phone.Look();
                phone.Execute("tap 2");
                WaitFor(phone, "== Welcome ==");
                phone.Execute("back");
                WaitFor(phone, "Sign in appeared 2");
            });
        }

        [Fact]
        public void HomeSendsTheAppToSleepAndStartBringsTheSameActivityBack()
        {
            using (var phone = new Phone(new StringWriter()))
            {
                Activity activity = phone.Start(typeof(NappingActivity));
                try
                {
                    // "home" must make OnSleep run exactly once and OnResume not at all; "start"
                    // then adds exactly one OnResume.
                    phone.Execute("home");
                    Assert.Equal((1, 0), (NappingActivity.App.Sleeps, NappingActivity.App.Resumes));
                    phone.Execute("start");
                    Assert.Equal((1, 1), (NappingActivity.App.Sleeps, NappingActivity.App.Resumes));
                    // Starting again brings back the same activity object rather than a new one.
                    Assert.Same(activity, Android.StandIn.Host.TopActivity);
                }
                finally
                {
                    Android.StandIn.Host.Destroy(activity);
                }
            }
        }

        [Fact]
        public void AnAlertIsShownOverThePageAndOkAnswersIt()
        {
            OnPhone(phone =>
            {
                WaitFor(phone, "[2] button: Sign in");
                // The entry is still empty, so this tap raises the alert instead of navigating.
                phone.Execute("tap 2");
                string screen = WaitFor(phone, "+-- alert: Sign in");
                Assert.Contains("| Enter your name", screen);
                // The click handler is still awaiting the alert, so the status label has not been
                // set yet.
                Assert.DoesNotContain("Asked for a name", screen);

                phone.Execute("ok");
                screen = WaitFor(phone, "Asked for a name");
                // After "ok", no trace of the alert remains on the screen.
                Assert.DoesNotContain("alert", screen);
            });
        }

        [Fact]
        public void TappingAListRowRaisesItemTappedAndPickAnswersTheActionSheet()
        {
            OnPhone(phone =>
            {
                WaitFor(phone, "[2] button: Sign in");
                phone.Execute("type 1 Ana");
                phone.Look();
                phone.Execute("tap 2");
                WaitFor(phone, "[2] row: Time off");

                // The handles are numbered per screen, so on the Welcome page [2] is the "Time
                // off" row, not the button.
                phone.Execute("tap 2");
                string screen = WaitFor(phone, "+-- action sheet: Do Time off");
                // The sheet's buttons are numbered in the order they were passed (Now, Later), so
                // "pick 2" answers "Later".
                Assert.Contains("| (2) Later", screen);

                phone.Execute("pick 2");
                screen = WaitFor(phone, "Time off: Later");
                Assert.DoesNotContain("action sheet", screen);
            });
        }

        [Fact]
        public void ARowShowsItsContextActionAndTappingItRaisesClicked()
        {
            OnPhone(phone =>
            {
                WaitFor(phone, "[2] button: Sign in");
                phone.Execute("type 1 Ana");
                phone.Look();
                phone.Execute("tap 2");
                // The test addresses the Approve context action as [4] on the Welcome screen.
                WaitFor(phone, "[4] action: Approve");
                phone.Execute("tap 4");
                WaitFor(phone, "Approved Leave on Monday");
            });
        }
    }
}
