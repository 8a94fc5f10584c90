// Stand-in for Acr.UserDialogs.UserDialogs and IUserDialogs of the Acr.UserDialogs package (not served
// here). The action sheet is shown through Xamarin.Forms on the current main page, and the chosen
// choice's action runs.
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        IDisposable ActionSheet(ActionSheetConfig config);
    }

    public static class UserDialogs
    {
        private static readonly IUserDialogs _instance = new UserDialogsImpl();

        /// <summary>
        /// The shared dialogs instance.
        /// </summary>
        public static IUserDialogs Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Called by the Android head with its activity. Dialogs here go through the Forms main
        /// page, so the activity is not kept; it is taken as object so the shared app needs no
        /// Android types.
        /// </summary>
        public static void Init(object activity)
        {
        }
    }

    public class UserDialogsImpl : IUserDialogs
    {
        /// <summary>
        /// Shows the choices as a Forms action sheet and runs the action of the chosen one. The
        /// returned object has nothing to dismiss.
        /// </summary>
        public IDisposable ActionSheet(ActionSheetConfig config)
        {
            Task task = ShowActionSheet(config);
            return new NoDismiss();
        }

        private static async Task ShowActionSheet(ActionSheetConfig config)
        {
            Page page = Application.Current?.MainPage;
            if (page == null)
                return;

            string[] buttons = config.Options.Select(o => o.Text).ToArray();
            string choice = await page.DisplayActionSheet(config.Title, config.Cancel?.Text, null, buttons);

            ActionSheetOption chosen = config.Options.FirstOrDefault(o => o.Text == choice);
            if (chosen == null && config.Cancel != null && config.Cancel.Text == choice)
                chosen = config.Cancel;
            chosen?.Action?.Invoke();
        }

        private class NoDismiss : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
