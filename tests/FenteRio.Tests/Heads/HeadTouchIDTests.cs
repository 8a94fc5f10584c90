/*
 * Launches a head's main activity on a new HOME folder, registers the head's dependency services,
 * and waits until the head's static FingerprintPermission flag turns true. It then drives TouchID
 * under three settings of Host.Fingerprint ("match", "nomatch", "none"), checking
 * CommonUI.App.TouchIDStatus and the top dialog each time. The finally block puts back the sensor,
 * the status, HOME, the logger and the SQLite pool, stops the head's services and deletes the
 * folder, so later tests in the collection start unaffected.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Interface;
using Xamarin.Forms;
using Xunit;
using Environment = System.Environment;

namespace FenteRio.Tests.Heads
{
    /// <summary>
    /// Touch ID as the heads give it to the app: NorbeRo.Droid's TouchID, built into both heads, over the
    /// host's fingerprint sensor (Android.StandIn.Host.Fingerprint, FENTERIO_FINGERPRINT).
    /// </summary>
    [Collection("Android host")]
    public class HeadTouchIDTests
    {
        /// <summary>Waits (5 s at most) until the condition holds on the UI thread.</summary>
        static async Task<bool> Until(Func<bool> pCondition)
        {
            // Gives 50 tries 100 ms apart; each check runs through Host.Invoke, so the condition
            // reads UI state on the UI thread.
            for (int i = 0; i < 50; i++)
            {
                if (Android.StandIn.Host.Invoke(pCondition))
                    return true;
                await Task.Delay(100);
            }
            // Returns false instead of throwing, so the caller's Assert.True reports the failure.
            return false;
        }

        /// <summary>
        /// Reads the top dialog's non-public "View" field by reflection; it gives null if the top
        /// dialog is not an AlertDialog, has no such field, or holds no TextView there.
        /// </summary>
        static string DialogText() => (Android.StandIn.Host.TopDialog as Android.App.AlertDialog)?.GetType()
            .GetField("View", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(Android.StandIn.Host.TopDialog) is Android.Widget.TextView cText ? cText.Text : null;

        [Theory]
        [InlineData(typeof(FenteRio.Droid.MainActivity))]
        [InlineData(typeof(NorbeRo.Droid.MainActivity))]
        public async Task TheHeadsTouchIDLogsInWithARecognisedFingerOnly(Type pActivity)
        {
            string cHome = Environment.GetEnvironmentVariable("HOME");
            string cFresh = Path.Combine(Path.GetTempPath(), "head-touch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(cFresh, "Documents"));
            // A new empty HOME folder with Documents makes each run a fresh install.
            Environment.SetEnvironmentVariable("HOME", cFresh);
            // Saved so the finally block can restore whatever sensor state the host had before.
            string cSensorBefore = Android.StandIn.Host.Fingerprint;
            // Other tests may have replaced the registrations, so the head's own services are
            // registered again before launch.
            HeadStartTests.RegisterHeadServices(pActivity.Assembly);
            var activity = Android.StandIn.Host.LaunchMain(pActivity.Assembly);
            try
            {
                // the head's permission prompts are answered (granted) after its start
                FieldInfo cPermission = pActivity.GetField("FingerprintPermission");
                // FingerprintPermission is static, so GetValue(null) reads it without an instance.
                Assert.True(await Until(() => (bool)cPermission.GetValue(null)));
                Android.StandIn.Host.Fingerprint = "match";
                // NewInstance gives a fresh object rather than a shared one; the "none" check
                // further down also asks for a new instance.
                ITouchID touch = DependencyService.Get<ITouchID>(DependencyFetchTarget.NewInstance);
                Assert.Equal("NorbeRo.Droid.Interface.TouchID", touch.GetType().FullName);
                Assert.Same(pActivity.Assembly, touch.GetType().Assembly);
                Assert.True(touch.HasTouchDevice());
                Assert.Equal(BiometricsType.TouchID, touch.BiometricsType());

                // A recognised finger: the dialog closes and the passcode page's timer sees 2.
                global::CommonUI.App.TouchIDStatus = 0;
                await Android.StandIn.Host.Invoke(() => touch.AuthenticateUser());
                Assert.True(await Until(() => global::CommonUI.App.TouchIDStatus == 2));
                Assert.False(Android.StandIn.Host.TopDialog.IsShowing);

                // A finger not recognised: the dialog says so and keeps listening; Cancel ends it.
                Android.StandIn.Host.Fingerprint = "nomatch";
                global::CommonUI.App.TouchIDStatus = 0;
                await Android.StandIn.Host.Invoke(() => touch.AuthenticateUser());
                Assert.True(await Until(() => DialogText() == "Fingerprint not recognized. Try again."));
                // While the dialog keeps listening after a wrong finger, the status stays at 1.
                Assert.Equal(1, global::CommonUI.App.TouchIDStatus);
                Assert.True(Android.StandIn.Host.TopDialog.IsShowing);
                // The click runs synchronously on the UI thread, so the two checks that follow can
                // run at once without waiting.
                Android.StandIn.Host.Invoke(() => ((Android.App.AlertDialog)Android.StandIn.Host.TopDialog).GetButton(-1).PerformClick());
                Assert.Equal(0, global::CommonUI.App.TouchIDStatus);
                Assert.False(Android.StandIn.Host.TopDialog.IsShowing);

                // No sensor: nothing to offer.
                Android.StandIn.Host.Fingerprint = "none";
                Assert.False(DependencyService.Get<ITouchID>(DependencyFetchTarget.NewInstance).HasTouchDevice());
            }
            finally
            {
                Android.StandIn.Host.Fingerprint = cSensorBefore;
                global::CommonUI.App.TouchIDStatus = 0;
                Android.StandIn.Host.Destroy(activity);
                // EndServices stops the beacon/GPS service the head started, so the next launch
                // starts it fresh.
                Jobs.BeaconHead.EndServices();
                Environment.SetEnvironmentVariable("HOME", cHome);
                FenteRio.DataAccess.DataContext.Logger = null;
                SQLite.SQLiteAsyncConnection.ResetPool();
                try { Directory.Delete(cFresh, true); } catch { }
            }
        }
    }
}
