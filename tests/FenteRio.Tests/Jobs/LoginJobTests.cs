using System;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.ViewModels;
using FenteRio.Views;
using Xamarin.Forms;
using Xunit;
using ICommand = System.Windows.Input.ICommand;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The login, passcode, logout and unregister jobs through their view models, as the app
    /// joins them, against the server stand-in.
    /// </summary>
    [Collection("Android host")]
    public class LoginJobTests
    {
        [Fact]
        public async Task AWrongPasswordShowsTheRefusalAndTheRightOneOpensTheMainPage()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await f.RegisterAsync("phoneLogin");

            LoginViewModel vm = f.OnUi(() => new LoginViewModel(null, f.Manager, false, false, "DEMO01"));
            Assert.Equal("jdoe", vm.cLoginId);

            f.OnUi(() => { vm.cPassword = "Wrong2026!"; vm.LoginAction.Execute(null); });
            Assert.Equal("The password is not correct.", f.NextError());

            f.OnUi(() => { vm.cPassword = "Punch2026!"; vm.LoginAction.Execute(null); });
            Assert.Equal("main", f.NextPage());
        }

        /// <summary>Signs jdoe in with the password on the login page, as a new user does.</summary>
        private static void SignInWithPassword(LoginJobFixture f)
        {
            LoginViewModel vm = f.OnUi(() => new LoginViewModel(null, f.Manager, false, false, "DEMO01"));
            f.OnUi(() => { vm.cPassword = "Punch2026!"; vm.LoginAction.Execute(null); });
            Assert.Equal("main", f.NextPage());
        }

        /// <summary>Taps four digits on the passcode page's keypad.</summary>
        private static void Tap(LoginJobFixture f, PasscodeViewModel vm, string pDigits)
        {
            foreach (char c in pDigits)
            {
                ICommand oKey = c switch
                {
                    '0' => vm.ZeroButtonAction, '1' => vm.OneButtonAction, '2' => vm.TwoButtonAction, '3' => vm.ThreeButtonAction,
                    '4' => vm.FourButtonAction, '5' => vm.FiveButtonAction, '6' => vm.SixButtonAction, '7' => vm.SevenButtonAction,
                    '8' => vm.EightButtonAction, _ => vm.NineButtonAction
                };
                f.OnUi(() => oKey.Execute(null));
            }
        }

        /// <summary>The passcode set up after the login (the setup page), entered twice.</summary>
        private static async Task SetPasscode(LoginJobFixture f, string pDigits)
        {
            var saved = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            object oSubscriber = new object();
            MessagingCenter.Subscribe<PasscodeViewModel>(oSubscriber, "SaveSuccess", s => saved.TrySetResult(true));
            PasscodeViewModel setup = f.OnUi(() => (PasscodeViewModel)new PasscodeView(null, PasscodeViewModel.PageType.SavePasscode).BindingContext);
            Tap(f, setup, pDigits);
            Tap(f, setup, pDigits);
            Assert.Same(saved.Task, await Task.WhenAny(saved.Task, Task.Delay(TimeSpan.FromSeconds(20))));
            MessagingCenter.Unsubscribe<PasscodeViewModel>(oSubscriber, "SaveSuccess");
        }

        [Fact]
        public async Task APasscodeSetAfterLoginSignsInAndAWrongOneIsRefused()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await f.RegisterAsync("phonePasscode");
            SignInWithPassword(f);

            await SetPasscode(f, "1357");
            Assert.Equal((int)LoginMethod.PASSCODE, FenteRio.App.Context.Settings.nLoginMethod);

            // The passcode page of the next login: a wrong passcode once, then the right one.
            PasscodeViewModel login = f.OnUi(() => (PasscodeViewModel)new PasscodeView(f.Manager, PasscodeViewModel.PageType.CheckPasscode_Login).BindingContext);
            Tap(f, login, "2468");
            f.NextError();
            Assert.Equal("Incorrect passcode. 4 attempts left.", login.Description);
            Tap(f, login, "1357");
            Assert.Equal("main", f.NextPage());

            // Started again, the app asks for the passcode page, and the passcode still signs in.
            f.Restart();
            Assert.Equal("passcode", f.NextPage());
            PasscodeViewModel again = f.OnUi(() => (PasscodeViewModel)new PasscodeView(f.Manager, PasscodeViewModel.PageType.CheckPasscode_Login).BindingContext);
            Tap(f, again, "1357");
            Assert.Equal("main", f.NextPage());
        }

        [Fact]
        public async Task APasscodeTheCompanyRequiresIsSetUpAfterTheLoginAndSignsInAtEachStart()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await f.RegisterAsync("phoneRequired", "msmith", "Super2026!", true);
            LoginViewModel vm = f.OnUi(() => new LoginViewModel(null, f.Manager, false, false, "DEMO01"));
            f.OnUi(() => { vm.cPassword = "Super2026!"; vm.LoginAction.Execute(null); });
            Assert.Equal("main", f.NextPage());

            // The head shows the main page; the company requires a passcode (msmith's access), so
            // the setup page comes over it.
            FenteRio.App oApp = f.OnUi(() => (FenteRio.App)Application.Current);
            f.OnUi(() => oApp.SetMainPage());
            PasscodeView setup = f.OnUi(() => ((NavigationPage)oApp.MainPage).CurrentPage as PasscodeView);
            Assert.NotNull(setup);
            Assert.Equal(PortableResources.Resources.AppResources.SetupPasscode, setup.Title);
            var saved = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            object oSubscriber = new object();
            MessagingCenter.Subscribe<PasscodeViewModel>(oSubscriber, "SaveSuccess", s => saved.TrySetResult(true));
            Tap(f, (PasscodeViewModel)setup.BindingContext, "1357");
            Tap(f, (PasscodeViewModel)setup.BindingContext, "1357");
            Assert.Same(saved.Task, await Task.WhenAny(saved.Task, Task.Delay(TimeSpan.FromSeconds(20))));
            MessagingCenter.Unsubscribe<PasscodeViewModel>(oSubscriber, "SaveSuccess");
            // The main page's beacon set-up finishes 3 s after it opened (App.InitializeBeacon).
            await Task.Delay(3500);

            // Each start asks for the passcode page, and the passcode signs the user in each time
            // (the sign-in keeps it on the user's profile).
            for (int i = 0; i < 2; i++)
            {
                f.Restart();
                Assert.Equal("passcode", f.NextPage());
                PasscodeViewModel login = f.OnUi(() => (PasscodeViewModel)new PasscodeView(f.Manager, PasscodeViewModel.PageType.CheckPasscode_Login).BindingContext);
                Tap(f, login, "1357");
                Assert.Equal("main", f.NextPage());
            }
        }

        [Fact]
        public async Task LogoutFromTheMenuAndAResumeAfterTheIdleTimeReturnToTheLoginPage()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await f.RegisterAsync("phoneLogout");
            SignInWithPassword(f);

            // The menu's logout page, confirmed.
            LogoutConfirmMDViewModel confirm = f.OnUi(() => (LogoutConfirmMDViewModel)new LogoutConfirmMDView().BindingContext);
            f.OnUi(() => confirm.LogoutCommand.Execute(null));
            Assert.Equal("logout to LoginView", f.NextPage());

            // Signed in again, the app is resumed after longer than the settings' idle time.
            SignInWithPassword(f);
            FenteRio.App oApp = f.OnUi(() => (FenteRio.App)Application.Current);
            f.OnUi(() => { oApp.MainPage = new NavigationPage(new ContentPage()); });
            FenteRio.App.Context.Settings.nAutoLogOutTime = 5;
            FenteRio.App.lastSleepTime = DateTime.Now.AddMinutes(-4);
            f.OnUi(() => oApp.OnResumeCheck());
            Assert.False(f.Manager.Pages.TryTake(out _, TimeSpan.FromSeconds(1)));
            FenteRio.App.lastSleepTime = DateTime.Now.AddMinutes(-6);
            f.OnUi(() => oApp.OnResumeCheck());
            Assert.Equal("logout to LoginView", f.NextPage());
            Assert.True(FenteRio.App.Context.Settings.lTimeOutLogout);
        }

        [Fact]
        public async Task UnregisteringFromTheAccountPageClearsTheRegistrationAndReturnsToTheRegisterPage()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await f.RegisterAsync("phoneUnregister");
            SignInWithPassword(f);

            // The user answers Yes to the confirmation.
            object oSubscriber = new object();
            MessagingCenter.Subscribe<Page, Xamarin.Forms.Internals.AlertArguments>(oSubscriber, Page.AlertSignalName, (p, a) => a.SetResult(true));
            try
            {
                AccountInfoView view = f.OnUi(() => new AccountInfoView());
                AccountInfoViewModel vm = (AccountInfoViewModel)view.BindingContext;
                Assert.Equal("jdoe @ DEMO01", vm.RegisteredAsString);
                // The page is on the screen (what a renderer sets on the page it draws) and appears.
                f.Draw(view);
                f.OnUi(() => vm.UnregisterDeviceAction.Execute(null));
                Assert.Equal("register", f.NextPage());
            }
            finally
            {
                MessagingCenter.Unsubscribe<Page, Xamarin.Forms.Internals.AlertArguments>(oSubscriber, Page.AlertSignalName);
            }

            Assert.False(f.Server.State.Devices.ContainsKey("phoneUnregister"));
            await FenteRio.App.Context.InitRegistrationContext();
            Assert.Null(FenteRio.App.Context.Registration.cAppVersion);
        }

        [Fact]
        public async Task TouchIDTurnedOnInManagePasscodeSignsInWithTheFinger()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await f.RegisterAsync("phoneTouch");
            SignInWithPassword(f);
            await SetPasscode(f, "1357");

            // The phone has a fingerprint reader: the manage page offers Touch ID, turned on.
            LoginJobFixture.TouchID.Present = true;
            ManagePasscodeView view = f.OnUi(() => new ManagePasscodeView());
            ManagePasscodeViewModel vm = (ManagePasscodeViewModel)view.BindingContext;
            f.Draw(view);
            Assert.True(vm.ShowTouchIDControls);
            Assert.Equal("Enable Touch ID:", vm.BioText);
            f.OnUi(() => vm.lUseTouchID = true);
            for (int i = 0; i < 100 && !FenteRio.App.Context.Settings.lUseTouchID; i++)
                await Task.Delay(100);
            Assert.True(FenteRio.App.Context.Settings.lUseTouchID);

            // The next login: the finger on the passcode page.
            PasscodeViewModel login = f.OnUi(() => (PasscodeViewModel)new PasscodeView(f.Manager, PasscodeViewModel.PageType.CheckPasscode_Login).BindingContext);
            f.OnUi(() => login.AuthenticateUserTouchID());
            Assert.Equal("main", f.NextPage());

            // The finger's sign-in sends no passcode: the one set up still signs in afterwards.
            PasscodeViewModel next = f.OnUi(() => (PasscodeViewModel)new PasscodeView(f.Manager, PasscodeViewModel.PageType.CheckPasscode_Login).BindingContext);
            Tap(f, next, "1357");
            Assert.Equal("main", f.NextPage());
        }
    }
}
