/*
 * Hides the soft keyboard for the current activity and clears focus from its window.
 */
using Android.Content;
using Android.Provider;
using Android.Views;
using CommonUI.Interface;
using Plugin.CurrentActivity;
using Xamarin.Forms.Platform.Android;
using Android.Views.InputMethods;
using Android.App;

[assembly: Xamarin.Forms.Dependency(typeof(Mobile.Android.Interface.KeyboardInteractions))]

namespace Mobile.Android.Interface
{
    public class KeyboardInteractions : IKeyboardInteractions
    {
        public void HideKeyboard()
        {
            // The application-context fallback is not an Activity, so when no activity is current
            // the type check below skips all the work.
            var currentContext = (Context)CrossCurrentActivity.Current.Activity ?? global::Android.App.Application.Context;
            var inputMethodManager = currentContext.GetSystemService(Context.InputMethodService) as InputMethodManager;
            if (inputMethodManager != null && currentContext is Activity)
            {
                var activity = currentContext as Activity;
                // CurrentFocus is null when no view has focus, and a null token is then passed on.
                var token = (currentContext as Activity).CurrentFocus?.WindowToken;
                inputMethodManager.HideSoftInputFromWindow(token, HideSoftInputFlags.None);
                activity.Window.DecorView.ClearFocus();
            }
        }
    }
}
