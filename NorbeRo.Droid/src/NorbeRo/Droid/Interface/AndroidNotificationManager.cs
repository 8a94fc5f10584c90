/*
 * Posts local notifications that reopen MainActivity, with the notification's title and message as
 * intent extras under TitleKey and MessageKey. CreateNotificationChannel fetches the system
 * NotificationManager. On Android 8.0 (API 26) or later it also registers the one channel that
 * every notification is posted to. Initialize runs it up front, and ScheduleNotification runs it
 * lazily if it has not run yet, because manager is only assigned there. Each scheduled
 * notification takes the next id from messageId and returns it to the caller.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using CommonUI.Interface;
using CommonUI.Models;
using Xamarin.Essentials;
using AndroidX.Core.App;
using FenteRio;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.AndroidNotificationManager))]

namespace NorbeRo.Droid.Interface
{
    public class AndroidNotificationManager : INotificationManager
    {
        private const string channelId = "default";
        private const string channelName = "Default";
        private const string channelDescription = "The default channel for notifications.";
 
        private const int pendingIntentId = 0;
 
        public const string TitleKey = "title";
        public const string MessageKey = "message";
 
        private bool channelInitialized = false;
        /// <summary>
        /// Starts at -1, so the first notification gets id 0. Each call increments it before use,
        /// so a new notification never replaces an earlier one.
        /// </summary>
        private int messageId = -1;
        private NotificationManager manager;
 
        public void Initialize()
        {
            CreateNotificationChannel();
        }
 
        public int ScheduleNotification(string title, string message)
        {
            if (!channelInitialized)
            {
                CreateNotificationChannel();
            }

            messageId++;
 
            var intent = new Intent(Application.Context, typeof(MainActivity));
            intent.PutExtra(TitleKey, title);
            intent.PutExtra(MessageKey, message);
 
            // Each notification uses its own id as the request code, so every PendingIntent keeps
            // its own extras.
            PendingIntent pendingIntent = PendingIntent.GetActivity(Application.Context, pendingIntentId + messageId, intent, PendingIntentFlags.OneShot);

            var notification = new NotificationCompat.Builder(Android.App.Application.Context, channelId)
                .SetContentIntent(pendingIntent)
                .SetContentTitle(title)
                .SetContentText(message)
                .SetDefaults((int)NotificationDefaults.Sound | (int)NotificationDefaults.Vibrate)
                .Build();
 
            manager.Notify(messageId, notification);
 
            return messageId;
        }
 
        void CreateNotificationChannel()
        {
            manager = (NotificationManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.NotificationService);
 
            // Channels exist only from API 26. On older versions the notification is posted
            // without one, and NotificationCompat ignores the channel id given to the builder.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                Java.Lang.String name = new Java.Lang.String(channelName);
                var channel = new NotificationChannel(channelId, name, NotificationImportance.Default)
                {
                    Description = channelDescription
                };
                manager.CreateNotificationChannel(channel);
            }
 
            channelInitialized = true;
        }
    }
}
