/*
 * The four ask flags last as long as the helper, so location, storage, calendar and camera are
 * each prompted at most once per instance. A later call passes over a step that was asked and is
 * still not granted. Fingerprint has no flag: while it stays ungranted, every call on API 23 and
 * up prompts for it again and goes no further. RequestPermissions returns at once, so each
 * prompting method finishes before the user answers. Calendar uses request code 1 and the others
 * use 0.
 */
namespace Mobile.Android.Helper
{
    using System;
    using System.Threading.Tasks;
    using global::Android.App;
    using global::Android.Content.PM;
    using AndroidX.Core.App;
    using AndroidX.Core.Content;

    /// <summary>
    /// The chain of permission prompts the main activity starts: fingerprint (API 23 and up), then
    /// fine location, storage, calendar and camera. A step whose permission is missing and not yet
    /// asked for shows its prompt and stops; the activity calls Requestpermission again from
    /// OnRequestPermissionsResult, and the chain goes on with the next step.
    /// </summary>
    public class RequestPermissionHelper
    {
        /// <summary>
        /// Used both as the context for permission checks and as the host of the prompts. It is
        /// fixed at construction.
        /// </summary>
        Activity MainActivity;

        /// <summary>
        /// Each flag is set just before its prompt is shown. Once it is true, a still-missing
        /// permission is skipped rather than asked for again.
        /// </summary>
        public bool IsLoationPermissionAsk = false;
        public bool IsStoragePermissionAsk = false;
        public bool IsCameraPermissionAsk = false;
        public bool IsCalendarPermissionAsk = false;

        public RequestPermissionHelper(Activity mainActivity)
        {
            MainActivity = mainActivity;
        }

        public async Task Requestpermission()
        {
            // Sdk is the API level as a string. For example, "23" becomes 23.0, which is above 22,
            // so runtime-permission devices start the chain at fingerprint. Older devices start at
            // location.
            if (Convert.ToDouble(global::Android.OS.Build.VERSION.Sdk) > 22)
            {
                await RequestUseFingerprint();
            }
            else
            {
                await RequestAccessFineLocation();
            }
        }

        public async Task RequestUseFingerprint()
        {
            if (ContextCompat.CheckSelfPermission(MainActivity, global::Android.Manifest.Permission.UseFingerprint) != Permission.Granted)
            {
                // With no ask flag, this prompt repeats on each call until fingerprint is granted,
                // and the chain stops here each time.
                ActivityCompat.RequestPermissions(MainActivity, new String[] { global::Android.Manifest.Permission.UseFingerprint }, 0);
            }
            else
            {
                await RequestAccessFineLocation();
            }
        }

        public async Task RequestAccessFineLocation()
        {
            if (ContextCompat.CheckSelfPermission(MainActivity, global::Android.Manifest.Permission.AccessFineLocation) != Permission.Granted)
            {
                if (!IsLoationPermissionAsk)
                {
                    IsLoationPermissionAsk = true;
                    ActivityCompat.RequestPermissions(MainActivity, new String[] { global::Android.Manifest.Permission.AccessFineLocation }, 0);
                }
                else
                {
                    // Already asked and still not granted: the chain moves on instead of prompting
                    // again.
                    await RequestWriteExternalStorage();
                }
            }
            else
            {
                await RequestWriteExternalStorage();
            }
        }

        public async Task RequestWriteExternalStorage()
        {
            if (ContextCompat.CheckSelfPermission(MainActivity, global::Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {
                if (!IsStoragePermissionAsk)
                {
                    IsStoragePermissionAsk = true;
                    ActivityCompat.RequestPermissions(MainActivity, new String[] { global::Android.Manifest.Permission.WriteExternalStorage }, 0);
                }
                else
                {
                    await RequestAccessCalendar();
                }
            }
            else
            {
                await RequestAccessCalendar();
            }
        }

        public async Task RequestAccessCalendar()
        {
            // Both calendar permissions must be granted to skip this step. With read granted and
            // write missing, the first pass still prompts for both.
            var read_calendar = ContextCompat.CheckSelfPermission(MainActivity, global::Android.Manifest.Permission.ReadCalendar);
            var write_calendar = ContextCompat.CheckSelfPermission(MainActivity, global::Android.Manifest.Permission.WriteCalendar);
            if (read_calendar != Permission.Granted || write_calendar != Permission.Granted)
            {
                if (!IsCalendarPermissionAsk)
                {
                    IsCalendarPermissionAsk = true;
                    // Read and write calendar are asked for together under one request code.
                    ActivityCompat.RequestPermissions(MainActivity, new String[] { global::Android.Manifest.Permission.ReadCalendar, global::Android.Manifest.Permission.WriteCalendar }, 1);
                }
                else
                {
                    await RequestCamera();
                }
            }
            else
            {
                await RequestCamera();
            }
        }

        public Task RequestCamera()
        {
            // Camera is the last step, so nothing follows it. The method completes synchronously
            // whether or not a prompt was shown.
            if (ContextCompat.CheckSelfPermission(MainActivity, global::Android.Manifest.Permission.Camera) != Permission.Granted)
            {
                if (!IsCameraPermissionAsk)
                {
                    IsCameraPermissionAsk = true;
                    // The answer arrives later through the activity's callback. After that,
                    // another call ends here because the flag is now set.
                    ActivityCompat.RequestPermissions(MainActivity, new String[] { global::Android.Manifest.Permission.Camera }, 0);
                }
            }
            return Task.CompletedTask;
        }
    }
}
