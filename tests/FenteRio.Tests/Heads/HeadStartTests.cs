using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.Heads
{
    /// <summary>
    /// The Android heads (FenteRio.Droid, NorbeRo.Droid) started as the phone starts them: the user taps
    /// the icon and the head's launcher activity is created.
    /// </summary>
    [Collection("Android host")]
    public class HeadStartTests
    {
        /// <summary>
        /// Other tests of the collection register their own services; put back the head's, as its
        /// [assembly: Dependency] lines give them.
        /// </summary>
        internal static void RegisterHeadServices(Assembly pHead)
        {
            MethodInfo cRegister = typeof(DependencyService).GetMethods().Single(m => m.Name == "Register" && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 0);
            foreach (DependencyAttribute cAttribute in pHead.GetCustomAttributes<DependencyAttribute>())
            {
                Type cImplementor = (Type)typeof(DependencyAttribute).GetProperty("Implementor", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(cAttribute);
                foreach (Type cInterface in cImplementor.GetInterfaces().Where(i => i.Assembly != typeof(object).Assembly))
                    cRegister.MakeGenericMethod(cInterface, cImplementor).Invoke(null, null);
            }
        }

        internal static Page ShownPage()
        {
            return Android.StandIn.Host.Invoke(() =>
            {
                Page cPage = Xamarin.Forms.Application.Current?.MainPage;
                return cPage is NavigationPage cNavigation ? cNavigation.CurrentPage : cPage;
            });
        }

        /// <summary>Launches the head on a fresh install (an empty personal folder) and returns the page it shows.</summary>
        static async Task<Page> FirstPageShown(Assembly pHead)
        {
            string cHome = Environment.GetEnvironmentVariable("HOME");
            string cFresh = Path.Combine(Path.GetTempPath(), "head-start-" + Guid.NewGuid().ToString("N"));
            // the heads keep their database in the personal Documents folder, which must exist
            Directory.CreateDirectory(Path.Combine(cFresh, "Documents"));
            Environment.SetEnvironmentVariable("HOME", cFresh);
            RegisterHeadServices(pHead);
            var activity = Android.StandIn.Host.LaunchMain(pHead);
            try
            {
                Assert.Same(pHead, activity.GetType().Assembly);
                Assert.IsType<FenteRio.App>(Xamarin.Forms.Application.Current);
                Page cShown = ShownPage();
                for (int i = 0; i < 200 && !(cShown is FenteRio.Views.RegisterView); i++)
                {
                    await Task.Delay(100);
                    cShown = ShownPage();
                }
                return cShown;
            }
            finally
            {
                Android.StandIn.Host.Destroy(activity);
                // The head starts its beacon/GPS service, which keeps working on App.Context; stop
                // it, so the next start is a fresh one.
                Jobs.BeaconHead.EndServices();
                Environment.SetEnvironmentVariable("HOME", cHome);
                // NorbeRo sets the process-wide logger, whose Context nothing sets yet (it throws on
                // the first error posted); leave none for the tests that follow.
                FenteRio.DataAccess.DataContext.Logger = null;
                SQLite.SQLiteAsyncConnection.ResetPool();
                try { Directory.Delete(cFresh, true); } catch { }
            }
        }

        [Fact]
        public async Task OnAFreshInstallFenteRioStartsTheAppOnTheRegisterPage()
        {
            Assert.IsType<FenteRio.Views.RegisterView>(await FirstPageShown(typeof(FenteRio.Droid.MainActivity).Assembly));
        }

        [Fact]
        public async Task OnAFreshInstallNorbeRoStartsTheAppOnTheRegisterPage()
        {
            Assert.IsType<FenteRio.Views.RegisterView>(await FirstPageShown(typeof(NorbeRo.Droid.MainActivity).Assembly));
        }
    }
}
