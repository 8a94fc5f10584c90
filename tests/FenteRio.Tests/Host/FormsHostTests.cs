/*
 * Every test class in the "Android host" collection runs one at a time, because
 * DisableParallelization is set; FormsHostTests checks that an activity launched through
 * Host.Launch loads its Forms app on the UI thread.
 */
using Android.App;
using Android.OS;
using Android.StandIn;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace FenteRio.Tests.Host
{
    /// <summary>Tests that drive the Android stand-in share its one phone, so they run one at a time.</summary>
    [CollectionDefinition("Android host", DisableParallelization = true)]
    public class AndroidHostCollection
    {
    }

    [Collection("Android host")]
    public class FormsHostTests
    {
        class HomeApp : Xamarin.Forms.Application
        {
            public bool StartedOnUiThread;

            public HomeApp()
            {
                MainPage = new ContentPage { Title = "Home", Content = new Label { Text = "Welcome" } };
            }

            protected override void OnStart()
            {
                // Records Host.IsUiThread at the moment OnStart runs; the test checks the value
                // afterwards.
                StartedOnUiThread = Android.StandIn.Host.IsUiThread;
            }
        }

        [Activity(MainLauncher = true)]
        class HomeActivity : FormsApplicationActivity
        {
            public HomeApp App;

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                Forms.Init(this, savedInstanceState);
                // The app is kept in a field so the test can compare it with Application.Current.
                App = new HomeApp();
                LoadApplication(App);
            }
        }

        [Fact]
        public void LaunchedActivityLoadsTheAppWhichStartsOnTheUiThreadAndShowsItsPage()
        {
            var activity = Android.StandIn.Host.Launch<HomeActivity>();
            try
            {
                Assert.Same(activity.App, Xamarin.Forms.Application.Current);
                Assert.True(activity.App.StartedOnUiThread);
                var page = Assert.IsType<ContentPage>(Xamarin.Forms.Application.Current.MainPage);
                Assert.Equal("Welcome", Assert.IsType<Label>(page.Content).Text);
                // The test expects a system resources provider to be registered once the activity
                // has been launched.
                Assert.NotNull(DependencyService.Get<Xamarin.Forms.Internals.ISystemResourcesProvider>());
            }
            finally
            {
                // Destroyed in finally so the next test in the collection starts without this
                // activity.
                Android.StandIn.Host.Destroy(activity);
            }
        }
    }
}
