using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using FenteRio.Device;
using Xamarin.Forms;
using Xunit;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace FenteRio.Tests.Device
{
    /// <summary>
    /// The FenteRio head started on the phone stand-in as `dotnet run --project stubs/Device --
    /// FenteRio` starts it: its launcher activity through the Android stand-in, a fresh install, the
    /// screen read as text.
    /// </summary>
    [Collection("Android host")]
    public class HeadOnPhoneTests
    {
        [Fact]
        public void OnAFreshInstallTheScreenShowsTheRegisterPageFirstStep()
        {
            Assembly cHead = typeof(FenteRio.Droid.MainActivity).Assembly;
            // Other tests of the collection register their own services: the head's, as its
            // [assembly: Dependency] lines give them.
            MethodInfo cRegister = typeof(DependencyService).GetMethods().Single(m => m.Name == "Register" && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 0);
            foreach (DependencyAttribute cAttribute in cHead.GetCustomAttributes<DependencyAttribute>())
            {
                Type cImplementor = (Type)typeof(DependencyAttribute).GetProperty("Implementor", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(cAttribute);
                foreach (Type cInterface in cImplementor.GetInterfaces().Where(i => i.Assembly != typeof(object).Assembly))
                    cRegister.MakeGenericMethod(cInterface, cImplementor).Invoke(null, null);
            }
            string cHome = Environment.GetEnvironmentVariable("HOME");
            string cFresh = Path.Combine(Path.GetTempPath(), "head-on-phone-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(cFresh, "Documents"));
            Environment.SetEnvironmentVariable("HOME", cFresh);
            string cScreen = "";
            try
            {
                using (var phone = new Phone(new StringWriter()))
                {
                    Android.App.Activity activity = phone.Start(Phone.FindLauncher(cHead));
                    Assert.NotNull(activity);
                    try
                    {
                        var clock = Stopwatch.StartNew();
                        while (!cScreen.Contains("button: Next") && clock.ElapsedMilliseconds < 20000)
                        {
                            Thread.Sleep(100);
                            cScreen = phone.Look().Text;
                        }
                    }
                    finally
                    {
                        Android.StandIn.Host.Destroy(activity);
                        Jobs.BeaconHead.EndServices();
                    }
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("HOME", cHome);
                FenteRio.DataAccess.DataContext.Logger = null;
                SQLite.SQLiteAsyncConnection.ResetPool();
                try { Directory.Delete(cFresh, true); } catch (IOException) { }
            }

            // The register page's first step: company, SSO switch, login and password, then Next; the page
            // sets no title; the security-code step is not shown yet.
            string[] aLines = cScreen.Split(Environment.NewLine);
            Assert.Contains("== (no title) ==", aLines);
            Assert.Contains(PortableResources.Resources.AppResources.ClientId, aLines);
            Assert.Contains("[1] entry: ()", aLines);
            Assert.Contains("[2] switch: off", aLines);
            Assert.Contains("[3] entry: (" + PortableResources.Resources.AppResources.UserID + ")", aLines);
            Assert.Contains("[4] password: (" + PortableResources.Resources.AppResources.Password + ")", aLines);
            Assert.Contains("[6] button: Next", aLines);
            Assert.DoesNotContain(aLines, l => l.Contains(PortableResources.Resources.AppResources.EnterSecurityCode));
        }
    }
}
