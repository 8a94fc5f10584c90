using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.Heads
{
    /// <summary>The FenteRio Android head (005) started as the phone starts it: its launcher activity.</summary>
    [Collection("Android host")]
    public class FenteRioHeadTests
    {
        /// <summary>
        /// Other tests of the collection register their own services; put back the head's, as its
        /// [assembly: Dependency] lines give them.
        /// </summary>
        static void RegisterHeadServices()
        {
            var cRegister = typeof(DependencyService).GetMethods().Single(m => m.Name == "Register" && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 0);
            foreach (var cAttribute in typeof(FenteRio.Droid.MainActivity).Assembly.GetCustomAttributes(typeof(DependencyAttribute), false).Cast<DependencyAttribute>())
            {
                Type cImplementor = (Type)typeof(DependencyAttribute).GetProperty("Implementor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(cAttribute);
                foreach (Type cInterface in cImplementor.GetInterfaces().Where(i => i.Assembly != typeof(object).Assembly))
                    cRegister.MakeGenericMethod(cInterface, cImplementor).Invoke(null, null);
            }
        }

        static Page ShownPage()
        {
            return Android.StandIn.Host.Invoke(() =>
            {
                Page cPage = Xamarin.Forms.Application.Current?.MainPage;
                return cPage is NavigationPage cNavigation ? cNavigation.CurrentPage : cPage;
            });
        }

        [Fact]
        public async Task OnAFreshInstallTheLauncherStartsTheAppOnTheRegisterPage()
        {
            string cHome = Environment.GetEnvironmentVariable("HOME");
            string cFresh = Path.Combine(Path.GetTempPath(), "head-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(cFresh);
            Environment.SetEnvironmentVariable("HOME", cFresh);
            RegisterHeadServices();
            var activity = Android.StandIn.Host.LaunchMain(typeof(FenteRio.Droid.MainActivity).Assembly);
            try
            {
                Assert.IsType<FenteRio.Droid.MainActivity>(activity);
                Assert.IsType<FenteRio.App>(Xamarin.Forms.Application.Current);
                Page cShown = ShownPage();
                for (int i = 0; i < 200 && !(cShown is FenteRio.Views.RegisterView); i++)
                {
                    await Task.Delay(100);
                    cShown = ShownPage();
                }
                Assert.IsType<FenteRio.Views.RegisterView>(cShown);
            }
            finally
            {
                Android.StandIn.Host.Destroy(activity);
                Environment.SetEnvironmentVariable("HOME", cHome);
            }
        }
    }
}
