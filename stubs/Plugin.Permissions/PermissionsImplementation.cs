// Stand-in for Plugin.Permissions.PermissionsImplementation of the Plugin.Permissions package (not
// served here). The plugin completes the permission requests it made itself; nothing in the app
// requests permissions through it, so there is never a request pending and a result has nothing
// to complete.
using Android.Content.PM;

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        private static readonly PermissionsImplementation _current = new PermissionsImplementation();

        public static PermissionsImplementation Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Receives the activity's permission results, for requests the plugin made.
        /// </summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
