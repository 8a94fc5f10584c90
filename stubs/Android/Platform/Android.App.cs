// Stand-in for Mono.Android's Android.App namespace: only the types and members the heads call.
// Activities and services run their callbacks on the stand-in's one UI thread (Android.StandIn.Host);
// a posted notification and a shown dialog are printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics.Drawables;
using Android.OS;
using Android.StandIn;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public ConfigChanges ConfigurationChanges { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public bool MainLauncher { get; set; }
		public string Label { get; set; }
		public string Theme { get; set; }
		public string Name { get; set; }
		public bool Exported { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
		public bool Enabled { get; set; }
		public string Name { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }
		public string[] Categories { get; set; }
		public string DataScheme { get; set; }
		public int Priority { get; set; }
	}

	public class Application : ContextWrapper
	{
		internal static readonly Application Instance = new Application();

		/// <summary>The application context.</summary>
		public static Context Context => Instance;

		public override Context ApplicationContext => this;
	}

	public class Activity : ContextThemeWrapper
	{
		ActionBar _actionBar;
		Window _window;
		FragmentManager _fragmentManager;

		internal bool IsPaused = true;
		internal bool IsStopped = true;

		public Intent Intent { get; set; }
		public ActionBar ActionBar => _actionBar ?? (_actionBar = new ActionBar());
		public Application Application => Application.Instance;
		public FragmentManager FragmentManager => _fragmentManager ?? (_fragmentManager = new FragmentManager(this));
		/// <summary>
		/// Always null in this stub, unlike Android, which returns the view that currently has
		/// focus in the activity's window.
		/// </summary>
		public View CurrentFocus => null;
		public Window Window => _window ?? (_window = new Window(this));
		public override Context ApplicationContext => Application.Instance;

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnRestart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnNewIntent(Intent intent) { }

		/// <summary>Without a back stack of its own, the back key ends the activity.</summary>
		public virtual void OnBackPressed()
		{
			Host.Destroy(this);
		}

		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

		public void RunOnUiThread(Action action)
		{
			if (Host.IsUiThread)
				action();
			else
				Host.Post(action);
		}

		/// <summary>
		/// Ignores nonRoot and always returns true in this stub. On Android, with nonRoot false, an
		/// activity that is not the task's root leaves the task in place and the call returns
		/// false.
		/// </summary>
		public bool MoveTaskToBack(bool nonRoot)
		{
			Host.MoveToBack(this);
			return true;
		}

		/// <summary>Content provider queries are not kept by the stand-in: an empty cursor.</summary>
		public ICursor ManagedQuery(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			return ContentResolver.Query(uri, projection, selection, selectionArgs, sortOrder);
		}

		internal void PerformCreate(Bundle pBundle) { OnCreate(pBundle); }
		internal void PerformStart() { IsStopped = false; OnStart(); }
		internal void PerformRestart() { OnRestart(); }
		internal void PerformResume() { IsPaused = false; OnResume(); }
		internal void PerformPause() { IsPaused = true; OnPause(); }
		internal void PerformStop() { IsStopped = true; OnStop(); }
		internal void PerformDestroy() { OnDestroy(); }
		internal void PerformNewIntent(Intent pIntent) { OnNewIntent(pIntent); }
	}

	public class ActionBar : Java.Lang.Object
	{
		public View CustomView { get; private set; }

		public void SetCustomView(View view, LayoutParams layoutParams) { CustomView = view; }
		/// <summary>
		/// These display setters do nothing in this stub, unlike Android, where each one changes
		/// what the action bar shows.
		/// </summary>
		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
		public void SetDisplayShowCustomEnabled(bool showCustom) { }
		public void SetDisplayShowHomeEnabled(bool showHome) { }
		public void SetHomeAsUpIndicator(Drawable indicator) { }
		public void SetHomeButtonEnabled(bool enabled) { }
		public void SetIcon(int resId) { }

		public class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
		}
	}

	public class ActivityManager : Java.Lang.Object
	{
		public IList<RunningServiceInfo> GetRunningServices(int maxNum)
		{
			return Host.RunningServices.Take(maxNum)
				.Select(s => new RunningServiceInfo { Service = new ComponentName(Host.PackageName, s.GetType().FullName) })
				.ToList();
		}

		public class RunningServiceInfo : Java.Lang.Object
		{
			public ComponentName Service { get; set; }
		}
	}

	public class AlarmManager : Java.Lang.Object
	{
	}

	public class Dialog : Java.Lang.Object
	{
		protected readonly Context _context;
		Window _window;

		public Dialog(Context context) { _context = context; }

		internal string Title;
		public Window Window => _window ?? (_window = new Window(_context));
		public bool IsShowing { get; internal set; }

		public void SetTitle(string title) { Title = title; }
		public void SetCancelable(bool flag) { }
		public void SetCanceledOnTouchOutside(bool cancel) { }

		public virtual void Show()
		{
			IsShowing = true;
			Host.TopDialog = this;
			Host.Print("[dialog] " + Title);
		}

		public virtual void Dismiss() { IsShowing = false; }
	}

	public class AlertDialog : Dialog
	{
		/// <summary>BUTTON_POSITIVE, BUTTON_NEGATIVE.</summary>
		const int Positive = -1, Negative = -2;

		internal string Message;
		internal View View;
		readonly SortedDictionary<int, Android.Widget.Button> _buttons = new SortedDictionary<int, Android.Widget.Button>();

		protected AlertDialog(Context context) : base(context) { }

		public void SetMessage(string message) { Message = message; }
		public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) { AddButton(Positive, text, handler); }
		public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) { AddButton(Negative, text, handler); }

		void AddButton(int pWhich, string pText, EventHandler<DialogClickEventArgs> pHandler)
		{
			var cButton = new Android.Widget.Button(_context) { Text = pText };
			cButton.Click += (sender, e) =>
			{
				Dismiss();
				pHandler?.Invoke(this, new DialogClickEventArgs(pWhich));
			};
			_buttons[pWhich] = cButton;
		}

		/// <summary>The dialog's button (-1 positive, -2 negative); PerformClick on it is the user's tap.</summary>
		public Android.Widget.Button GetButton(int whichButton)
		{
			Android.Widget.Button cButton;
			return _buttons.TryGetValue(whichButton, out cButton) ? cButton : null;
		}

		/// <summary>Prints the dialog: title, message and its buttons.</summary>
		public override void Show()
		{
			var cLine = new StringBuilder("[dialog] ");
			if (!string.IsNullOrEmpty(Title)) cLine.Append(Title).Append(": ");
			cLine.Append(Message ?? (View as Android.Widget.TextView)?.Text);
			if (_buttons.Count > 0) cLine.Append(" [").Append(string.Join(" | ", _buttons.Reverse().Select(b => b.Value.Text))).Append("]");
			Host.Print(cLine.ToString());
			IsShowing = true;
			Host.TopDialog = this;
		}

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog _dialog;

			public Builder(Context context) { _dialog = new AlertDialog(context); }

			public Builder SetIcon(int iconId) => this;
			public Builder SetTitle(string title) { _dialog.Title = title; return this; }
			public Builder SetView(View view) { _dialog.View = view; return this; }
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _dialog.SetButton(text, handler); return this; }
			/// <summary>
			/// Returns the same dialog on every call in this stub, unlike Android, which builds a
			/// new AlertDialog each time.
			/// </summary>
			public AlertDialog Create() => _dialog;
		}
	}

	public class Fragment : Java.Lang.Object
	{
		internal Activity _activity;

		public Activity Activity => _activity;
		public virtual void OnStart() { }
	}

	public class DialogFragment : Fragment
	{
		Dialog _dialog;

		public Dialog Dialog => _dialog;
		public bool Cancelable { get; set; } = true;

		public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(_activity);

		/// <summary>
		/// Adds, creates and shows the dialog at once and returns a fixed 0 in this stub. On
		/// Android the transaction commits asynchronously and, without a back stack entry, returns
		/// a negative number.
		/// </summary>
		public int Show(FragmentTransaction transaction, string tag)
		{
			_activity = transaction.Manager.Activity;
			transaction.Manager.Add(tag, this);
			_dialog = OnCreateDialog(null);
			OnStart();
			_dialog?.Show();
			return 0;
		}

		public void Dismiss()
		{
			_dialog?.Dismiss();
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly Dictionary<string, Fragment> _fragments = new Dictionary<string, Fragment>();

		internal FragmentManager(Activity pActivity) { Activity = pActivity; }

		internal Activity Activity { get; }
		internal void Add(string pTag, Fragment pFragment) { _fragments[pTag ?? ""] = pFragment; }
		internal void Remove(Fragment pFragment)
		{
			foreach (var cKey in _fragments.Where(f => f.Value == pFragment).Select(f => f.Key).ToList())
				_fragments.Remove(cKey);
		}

		public Fragment FindFragmentByTag(string tag)
		{
			Fragment cFragment;
			return _fragments.TryGetValue(tag ?? "", out cFragment) ? cFragment : null;
		}

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		internal FragmentTransaction(FragmentManager pManager) { Manager = pManager; }

		internal FragmentManager Manager { get; }

		public FragmentTransaction AddToBackStack(string name) => this;

		/// <summary>
		/// Removes the fragment at once in this stub, whereas Android applies a removal only when
		/// the transaction is committed.
		/// </summary>
		public FragmentTransaction Remove(Fragment fragment)
		{
			Manager.Remove(fragment);
			return this;
		}
	}

	public class KeyguardManager : Java.Lang.Object
	{
		/// <summary>
		/// Fixed to true in this stub, unlike Android, which reports whether the device is secured
		/// by a PIN, pattern, password or SIM lock.
		/// </summary>
		public bool IsKeyguardSecure => true;
	}

	public enum NotificationImportance
	{
		Unspecified = -1000,
		None = 0,
		Min = 1,
		Low = 2,
		Default = 3,
		High = 4,
		Max = 5,
	}

	public enum NotificationVisibility
	{
		Secret = -1,
		Private = 0,
		Public = 1,
	}

	[Flags]
	public enum NotificationDefaults
	{
		All = -1,
		Sound = 1,
		Vibrate = 2,
		Lights = 4,
	}

	public class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel(string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public NotificationChannel(string id, Java.Lang.ICharSequence name, NotificationImportance importance) : this(id, name?.ToString(), importance)
		{
		}

		public string Id { get; }
		public string Name { get; }
		public NotificationImportance Importance { get; }
		public string Description { get; set; }
		public int LightColor { get; set; }
		public NotificationVisibility LockscreenVisibility { get; set; }

		public void SetShowBadge(bool showBadge) { }
		public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes) { }
	}

	public class Notification : Java.Lang.Object
	{
		public string ChannelId { get; internal set; }
		public string Title { get; internal set; }
		public string Text { get; internal set; }
		public PendingIntent ContentIntent { get; internal set; }
		public PendingIntent DeleteIntent { get; internal set; }
		public bool AutoCancel { get; internal set; }
		public IList<Action> Actions { get; } = new List<Action>();

		public override string ToString()
		{
			var cLine = new StringBuilder();
			if (!string.IsNullOrEmpty(ChannelId)) cLine.Append("(").Append(ChannelId).Append(") ");
			if (!string.IsNullOrEmpty(Title)) cLine.Append(Title).Append(": ");
			cLine.Append(Text);
			if (Actions.Count > 0) cLine.Append(" [").Append(string.Join(" | ", Actions.Select(a => a.Title))).Append("]");
			return cLine.ToString();
		}

		public class Action : Java.Lang.Object
		{
			internal Action(int pIcon, string pTitle, PendingIntent pIntent)
			{
				Icon = pIcon;
				Title = pTitle;
				Intent = pIntent;
			}

			public int Icon { get; }
			public string Title { get; }
			public PendingIntent Intent { get; }
		}

		public class Builder : Java.Lang.Object
		{
			readonly Notification _notification = new Notification();

			public Builder(Context context) { }
			public Builder(Context context, string channelId) { _notification.ChannelId = channelId; }

			public Builder AddAction(int icon, string title, PendingIntent intent) { _notification.Actions.Add(new Action(icon, title, intent)); return this; }
			public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
			/// <summary>
			/// SetColor, SetSound, SetUsesChronometer, SetVibrate, SetVisibility and SetSmallIcon
			/// leave the notification unchanged in this stub, unlike Android, where each one sets
			/// its field.
			/// </summary>
			public Builder SetColor(int argb) => this;
			public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }
			public Builder SetContentText(string text) { _notification.Text = text; return this; }
			public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
			public Builder SetDeleteIntent(PendingIntent intent) { _notification.DeleteIntent = intent; return this; }
			public Builder SetSound(Android.Net.Uri sound) => this;
			public Builder SetUsesChronometer(bool b) => this;
			public Builder SetVibrate(long[] pattern) => this;
			public Builder SetVisibility(NotificationVisibility visibility) => this;
			public Builder SetSmallIcon(int icon) => this;
			public Notification Build() => _notification;
		}
	}

	/// <summary>Posting a notification prints it: "[notification N] (channel) title: text [actions]".</summary>
	public class NotificationManager : Java.Lang.Object
	{
		internal static readonly NotificationManager Instance = new NotificationManager();
		readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();

		public void CreateNotificationChannel(NotificationChannel channel)
		{
			lock (_channels) _channels[channel.Id] = channel;
		}

		public void Notify(int id, Notification notification)
		{
			lock (Host.Posted) Host.Posted[id] = notification;
			string cLine = "[notification " + id + "] " + notification;
			lock (Host.Notifications) Host.Notifications.Add(cLine);
			Host.Print(cLine);
		}

		public void Cancel(int id)
		{
			lock (Host.Posted) Host.Posted.Remove(id);
		}

		public void CancelAll()
		{
			lock (Host.Posted) Host.Posted.Clear();
		}
	}

	[Flags]
	public enum PendingIntentFlags
	{
		OneShot = 1073741824,
		NoCreate = 536870912,
		CancelCurrent = 268435456,
		UpdateCurrent = 134217728,
		Immutable = 67108864,
	}

	public class PendingIntent : Java.Lang.Object
	{
		readonly Context _context;
		readonly Intent _intent;
		readonly bool _broadcast;

		PendingIntent(Context pContext, Intent pIntent, bool pBroadcast)
		{
			_context = pContext;
			_intent = pIntent;
			_broadcast = pBroadcast;
		}

		/// <summary>
		/// Both factories ignore requestCode and flags in this stub, so each call gives a new
		/// PendingIntent. Android matches existing ones by intent and request code, and returns
		/// null with NoCreate when none exists.
		/// </summary>
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, false);
		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, true);

		/// <summary>Performs the operation: starts the activity or sends the broadcast.</summary>
		public void Send()
		{
			if (_broadcast)
				Host.SendBroadcast(_intent);
			else
				Host.Post(() => Host.LaunchOnUi(_intent.ComponentType, _intent));
		}
	}

	[Flags]
	public enum StartCommandFlags
	{
		Redelivery = 1,
		Retry = 2,
	}

	public enum StartCommandResult
	{
		StickyCompatibility = 0,
		Sticky = 1,
		NotSticky = 2,
		RedeliverIntent = 3,
	}

	public abstract class Service : ContextWrapper
	{
		public override Context ApplicationContext => Application.Instance;

		public virtual void OnCreate() { }
		public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public abstract IBinder OnBind(Intent intent);
		public virtual void OnDestroy() { }

		/// <summary>A foreground service shows its notification.</summary>
		public void StartForeground(int id, Notification notification)
		{
			NotificationManager.Instance.Notify(id, notification);
		}

		/// <summary>
		/// Does nothing in this stub, so the notification stays posted. Android takes the service
		/// out of the foreground and removes the notification when removeNotification is true.
		/// </summary>
		public void StopForeground(bool removeNotification) { }

		public void StopSelf()
		{
			Host.StopService(this);
		}
	}
}
