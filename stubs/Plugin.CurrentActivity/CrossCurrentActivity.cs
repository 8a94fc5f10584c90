// Stand-in for Plugin.CurrentActivity.CrossCurrentActivity and ICurrentActivity of the
// Plugin.CurrentActivity package (not served here): keeps the activity the head gives it.
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        void Init(Activity activity, Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        private static readonly ICurrentActivity _current = new CurrentActivityImplementation();

        public static ICurrentActivity Current
        {
            get { return _current; }
        }
    }

    public class CurrentActivityImplementation : ICurrentActivity
    {
        /// <summary>
        /// The activity in front; set by Init.
        /// </summary>
        public Activity Activity { get; set; }

        public void Init(Activity activity, Bundle bundle)
        {
            Activity = activity;
        }
    }
}
