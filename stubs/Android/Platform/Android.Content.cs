// Stand-in for Mono.Android's Android.Content, Android.Content.PM, Android.Content.Res,
// Android.Database and Android.Preferences namespaces: only the types and members the heads call.
// Every context shares the one stand-in phone (Android.StandIn.Host): preferences are kept in
// memory, content providers are in-memory tables, system services are single instances.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.OS;
using Android.StandIn;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string ActivityService = "activity";
		public const string AlarmService = "alarm";
		public const string BluetoothService = "bluetooth";
		public const string ConnectivityService = "connectivity";
		public const string InputMethodService = "input_method";
		public const string KeyguardService = "keyguard";
		public const string LocationService = "location";
		public const string NotificationService = "notification";
		public const string PowerService = "power";
		public const string ShortcutService = "shortcut";
		public const string TelephonyService = "phone";

		static readonly Dictionary<string, Java.Lang.Object> _systemServices = new Dictionary<string, Java.Lang.Object>();
		static readonly ContentResolver _contentResolver = new ContentResolver();
		static readonly PackageManager _packageManager = new PackageManager();
		Resources.Theme _theme;

		public virtual string PackageName => Host.PackageName;
		public virtual Resources Resources => Resources.App;
		public virtual Context ApplicationContext => Application.Instance;
		public virtual ContentResolver ContentResolver => _contentResolver;
		public virtual PackageManager PackageManager => _packageManager;
		public virtual Resources.Theme Theme => _theme ?? (_theme = new Resources.Theme());

		/// <summary>
		/// Does nothing here, whereas Android sets the theme the context uses, so calling it has no
		/// effect on Theme.
		/// </summary>
		public virtual void SetTheme(int resid) { }

		public virtual Java.Lang.Object GetSystemService(string name)
		{
			lock (_systemServices)
			{
				Java.Lang.Object cService;
				if (!_systemServices.TryGetValue(name, out cService))
				{
					cService = CreateSystemService(name);
					if (cService != null)
						_systemServices[name] = cService;
				}
				return cService;
			}
		}

		static Java.Lang.Object CreateSystemService(string pName)
		{
			switch (pName)
			{
				case ActivityService: return new ActivityManager();
				case AlarmService: return new AlarmManager();
				case BluetoothService: return new Android.Bluetooth.BluetoothManager();
				case ConnectivityService: return new Android.Net.ConnectivityManager();
				case InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
				case KeyguardService: return new KeyguardManager();
				case LocationService: return new Android.Locations.LocationManager();
				case NotificationService: return NotificationManager.Instance;
				case PowerService: return new PowerManager();
				case ShortcutService: return new ShortcutManager();
				case TelephonyService: return new Android.Telephony.TelephonyManager();
				case "fingerprint": return new Android.Hardware.Fingerprints.FingerprintManager();
				default: return null;
			}
		}

		public virtual ComponentName StartService(Intent service) => Host.StartService(service);

		public virtual void StartActivity(Intent intent)
		{
			// An intent with no component class is only printed, whereas Android resolves the
			// action to an activity and throws ActivityNotFoundException when none handles it.
			if (intent.ComponentType != null)
				Host.Post(() => Host.LaunchOnUi(intent.ComponentType, intent));
			else
				Host.Print("[activity] " + intent.Action + " " + intent.Data);
		}

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			Host.RegisterReceiver(receiver, filter, this);
			// This stub always returns null, whereas Android returns the current sticky broadcast
			// that matches the filter when one exists.
			return null;
		}

		public virtual void UnregisterReceiver(BroadcastReceiver receiver)
		{
			Host.UnregisterReceiver(receiver);
		}

		public virtual void SendBroadcast(Intent intent)
		{
			Host.SendBroadcast(intent);
		}

		public virtual Java.IO.File GetExternalFilesDir(string type)
		{
			string cPath = Path.Combine(Host.StorageRoot, "Android", "data", PackageName, "files");
			if (!string.IsNullOrEmpty(type))
				cPath = Path.Combine(cPath, type);
			Directory.CreateDirectory(cPath);
			return new Java.IO.File(cPath);
		}

		/// <summary>
		/// This stub returns this context for any package name and ignores the flags, whereas
		/// Android builds a context for the named package and throws NameNotFoundException when it
		/// is not installed.
		/// </summary>
		public virtual Context CreatePackageContext(string packageName, PackageContextFlags flags) => this;
	}

	public class ContextWrapper : Context
	{
		readonly Context _base;

		public ContextWrapper() { }
		public ContextWrapper(Context @base) { _base = @base; }

		/// <summary>
		/// A wrapper built without a base context reports itself as its base here, whereas Android
		/// gives null.
		/// </summary>
		public Context BaseContext => _base ?? this;
	}

	[Flags]
	public enum PackageContextFlags
	{
		IncludeCode = 1,
		IgnoreSecurity = 2,
		Restricted = 4,
	}

	[Flags]
	public enum ActivityFlags
	{
		SingleTop = 536870912,
		NewTask = 268435456,
		ClearTop = 67108864,
	}

	public class ComponentName : Java.Lang.Object
	{
		public ComponentName(string pkg, string cls)
		{
			PackageName = pkg;
			ClassName = cls;
		}

		public string PackageName { get; }
		public string ClassName { get; }
		public string ShortClassName => ClassName != null && PackageName != null && ClassName.StartsWith(PackageName + ".") ? ClassName.Substring(PackageName.Length) : ClassName;
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) { Which = which; }

		public int Which { get; }
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		protected BroadcastReceiver() { }
		protected BroadcastReceiver(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public string Name { get; set; }
	}

	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> _actions = new List<string>();

		public IntentFilter() { }
		public IntentFilter(string action) { _actions.Add(action); }

		public void AddAction(string action) { _actions.Add(action); }
		public bool HasAction(string action) => _actions.Contains(action);
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionMyPackageReplaced = "android.intent.action.MY_PACKAGE_REPLACED";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionView = "android.intent.action.VIEW";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string ExtraCc = "android.intent.extra.CC";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraHtmlText = "android.intent.extra.HTML_TEXT";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";

		Bundle _extras;

		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(Context packageContext, Type type) { ComponentType = type; }
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string Type { get; set; }
		public string Package { get; set; }
		public ActivityFlags Flags { get; set; }
		/// <summary>The class the intent names (activity, service or receiver).</summary>
		public System.Type ComponentType { get; set; }
		public Bundle Extras => _extras;

		Bundle Bag => _extras ?? (_extras = new Bundle());

		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
		public Intent SetAction(string action) { Action = action; return this; }
		public Intent SetClass(Context packageContext, System.Type type) { ComponentType = type; return this; }
		public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
		public Intent SetPackage(string packageName) { Package = packageName; return this; }
		public Intent SetType(string type) { Type = type; return this; }
		public Intent PutExtra(string name, string value) { Bag.PutString(name, value); return this; }
		public Intent PutExtra(string name, string[] value) { Bag.Put(name, value); return this; }
		public Intent PutExtra(string name, int value) { Bag.PutInt(name, value); return this; }
		public Intent PutExtras(Bundle extras) { Bag.PutAll(extras); return this; }
		public string GetStringExtra(string name) => _extras?.GetString(name);
		public int GetIntExtra(string name, int defaultValue) => _extras == null ? defaultValue : _extras.GetInt(name, defaultValue);
	}

	public interface ISharedPreferences : Android.Runtime.IJavaObject
	{
		ISharedPreferencesEditor Edit();
		bool GetBoolean(string key, bool defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		string GetString(string key, string defValue);
		bool Contains(string key);
	}

	public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
	{
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor Remove(string key);
		void Apply();
		bool Commit();
	}

	/// <summary>The preferences of the stand-in phone, kept in memory for the run.</summary>
	internal sealed class MemorySharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		internal static readonly MemorySharedPreferences Default = new MemorySharedPreferences();

		T Get<T>(string pKey, T pDefault)
		{
			lock (Host.Preferences)
			{
				object cValue;
				if (Host.Preferences.TryGetValue(pKey, out cValue) && cValue is T)
					return (T)cValue;
				if (cValue != null)
					throw new Java.Lang.ClassCastException(cValue.GetType().Name + " cannot be cast to " + typeof(T).Name);
				return pDefault;
			}
		}

		public ISharedPreferencesEditor Edit() => new Editor();
		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
		public int GetInt(string key, int defValue) => Get(key, defValue);
		public long GetLong(string key, long defValue) => Get(key, defValue);
		public string GetString(string key, string defValue) => Get(key, defValue);
		public bool Contains(string key) { lock (Host.Preferences) return Host.Preferences.ContainsKey(key); }

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly Dictionary<string, object> _changes = new Dictionary<string, object>();
			readonly HashSet<string> _removed = new HashSet<string>();

			public ISharedPreferencesEditor PutBoolean(string key, bool value) { _changes[key] = value; return this; }
			public ISharedPreferencesEditor PutInt(string key, int value) { _changes[key] = value; return this; }
			public ISharedPreferencesEditor PutLong(string key, long value) { _changes[key] = value; return this; }
			public ISharedPreferencesEditor PutString(string key, string value) { _changes[key] = value; return this; }
			public ISharedPreferencesEditor Remove(string key) { _removed.Add(key); return this; }

			public void Apply() { Commit(); }

			/// <summary>
			/// Removals are applied before puts, so a key both put and removed in one edit keeps
			/// its put value whatever the call order; in Android the later call wins, so Put then
			/// Remove removes the key.
			/// </summary>
			public bool Commit()
			{
				lock (Host.Preferences)
				{
					foreach (string cKey in _removed)
						Host.Preferences.Remove(cKey);
					foreach (var cChange in _changes)
					{
						if (cChange.Value == null)
							Host.Preferences.Remove(cChange.Key);
						else
							Host.Preferences[cChange.Key] = cChange.Value;
					}
				}
				return true;
			}
		}
	}

	public sealed class ContentValues : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public void Put(string key, int value) { Values[key] = value; }
		public void Put(string key, long value) { Values[key] = value; }
		public void Put(string key, string value) { Values[key] = value; }
	}

	/// <summary>
	/// Content providers as in-memory tables, one per content URI: Insert gives each row an "_id";
	/// a selection is "column = ?" terms joined by AND, taken with the selection arguments in order.
	/// </summary>
	public class ContentResolver : Java.Lang.Object
	{
		readonly Dictionary<string, List<Dictionary<string, object>>> _tables = new Dictionary<string, List<Dictionary<string, object>>>();
		long _nextId = 1;

		/// <summary>The phone holds its own local calendar, as a device does out of the box.</summary>
		public ContentResolver()
		{
			Insert(Android.Net.Uri.Parse("content://com.android.calendar/calendars"), new ContentValues { Values = { ["calendar_displayName"] = "Calendar", ["account_name"] = "phone" } });
		}

		List<Dictionary<string, object>> Table(Android.Net.Uri pUri)
		{
			List<Dictionary<string, object>> cTable;
			// Any URI gets an empty table on first use, whereas Android fails for a URI no
			// provider serves.
			if (!_tables.TryGetValue(pUri.ToString(), out cTable))
				_tables[pUri.ToString()] = cTable = new List<Dictionary<string, object>>();
			return cTable;
		}

		static bool Matches(Dictionary<string, object> pRow, string pSelection, string[] pArgs)
		{
			if (string.IsNullOrWhiteSpace(pSelection))
				return true;
			string[] cTerms = System.Text.RegularExpressions.Regex.Split(pSelection, @"\s+and\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			int cArg = 0;
			foreach (string cTerm in cTerms)
			{
				// Only the column name before "=" is read and the row is tested for equality with
				// the next argument, so other operators, OR and literal values in the selection
				// are not understood, unlike the SQL that Android providers run.
				string cColumn = cTerm.Split('=')[0].Trim();
				string cWanted = pArgs != null && cArg < pArgs.Length ? pArgs[cArg++] : null;
				object cValue;
				pRow.TryGetValue(cColumn, out cValue);
				if (Convert.ToString(cValue, CultureInfo.InvariantCulture) != cWanted)
					return false;
			}
			return true;
		}

		public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values)
		{
			lock (_tables)
			{
				long cId = _nextId++;
				var cRow = new Dictionary<string, object>(values.Values);
				cRow["_id"] = cId;
				Table(url).Add(cRow);
				return Android.Net.Uri.Parse(url + "/" + cId);
			}
		}

		public int Delete(Android.Net.Uri url, string where, string[] selectionArgs)
		{
			lock (_tables)
				return Table(url).RemoveAll(r => Matches(r, where, selectionArgs));
		}

		public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			lock (_tables)
			{
				var cRows = Table(uri).Where(r => Matches(r, selection, selectionArgs)).ToList();
				// Only the first word of sortOrder is used and rows are ordered by the text form
				// of that column, ascending. DESC is ignored, and numbers sort as text, so 10
				// comes before 9, unlike SQL ORDER BY.
				string cSort = sortOrder == null ? null : sortOrder.Split(' ')[0];
				if (!string.IsNullOrEmpty(cSort))
					cRows = cRows.OrderBy(r => { object v; r.TryGetValue(cSort, out v); return Convert.ToString(v, CultureInfo.InvariantCulture); }).ToList();
				return new MemoryCursor(projection, cRows);
			}
		}
	}
}

namespace Android.Database
{
	public interface ICursor : Android.Runtime.IJavaObject
	{
		int Count { get; }
		bool MoveToFirst();
		bool MoveToNext();
		bool MoveToPosition(int position);
		int GetColumnIndex(string columnName);
		int GetInt(int columnIndex);
		long GetLong(int columnIndex);
		string GetString(int columnIndex);
		void Close();
	}

	internal sealed class MemoryCursor : Java.Lang.Object, ICursor
	{
		readonly string[] _columns;
		readonly List<Dictionary<string, object>> _rows;
		int _position = -1;

		internal MemoryCursor(string[] pColumns, List<Dictionary<string, object>> pRows)
		{
			_columns = pColumns ?? pRows.SelectMany(r => r.Keys).Distinct().ToArray();
			_rows = pRows;
		}

		object Value(int pColumn)
		{
			object cValue;
			_rows[_position].TryGetValue(_columns[pColumn], out cValue);
			return cValue;
		}

		public int Count => _rows.Count;
		public bool MoveToFirst() => MoveToPosition(0);
		public bool MoveToNext() => MoveToPosition(_position + 1);

		public bool MoveToPosition(int position)
		{
			_position = Math.Max(-1, Math.Min(position, _rows.Count));
			return _position >= 0 && _position < _rows.Count;
		}

		public int GetColumnIndex(string columnName) => Array.IndexOf(_columns, columnName);
		public int GetInt(int columnIndex) => Convert.ToInt32(Value(columnIndex) ?? 0, CultureInfo.InvariantCulture);
		public long GetLong(int columnIndex) => Convert.ToInt64(Value(columnIndex) ?? 0L, CultureInfo.InvariantCulture);
		public string GetString(int columnIndex) => Convert.ToString(Value(columnIndex), CultureInfo.InvariantCulture);
		public void Close() { }
	}
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context) => Android.Content.MemorySharedPreferences.Default;
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Orientation = 128,
		ScreenSize = 1024,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}

	[Flags]
	public enum PackageInfoFlags
	{
		MetaData = 128,
	}

	public class ApplicationInfo : Java.Lang.Object
	{
		public int Theme { get; set; }
	}

	public class PackageManager : Java.Lang.Object
	{
		public ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
		{
			if (packageName != Host.PackageName)
				throw new NameNotFoundException(packageName);
			// The returned info is blank, so Theme is always 0, whereas Android fills it from the
			// installed package.
			return new ApplicationInfo();
		}

		public class NameNotFoundException : Android.Util.AndroidException
		{
			public NameNotFoundException(string name) : base(name) { }
		}
	}

	public class ShortcutInfo : Java.Lang.Object
	{
		public string Id { get; private set; }
		public string ShortLabel { get; private set; }

		public class Builder : Java.Lang.Object
		{
			readonly ShortcutInfo _info = new ShortcutInfo();

			public Builder(Context context, string id) { _info.Id = id; }

			/// <summary>
			/// These setters ignore their argument here, whereas Android stores the message, icon,
			/// intent and long label on the shortcut.
			/// </summary>
			public Builder SetDisabledMessage(string disabledMessage) => this;
			public Builder SetIcon(Android.Graphics.Drawables.Icon icon) => this;
			public Builder SetIntent(Intent intent) => this;
			public Builder SetLongLabel(string longLabel) => this;
			public Builder SetShortLabel(string shortLabel) { _info.ShortLabel = shortLabel; return this; }
			public ShortcutInfo Build() => _info;
		}
	}

	public class ShortcutManager : Java.Lang.Object
	{
		readonly List<ShortcutInfo> _dynamic = new List<ShortcutInfo>();

		public IList<ShortcutInfo> DynamicShortcuts { get { lock (_dynamic) return _dynamic.ToList(); } }

		public bool SetDynamicShortcuts(IList<ShortcutInfo> shortcutInfoList)
		{
			lock (_dynamic)
			{
				_dynamic.Clear();
				_dynamic.AddRange(shortcutInfoList);
			}
			return true;
		}

		public void RemoveDynamicShortcuts(IList<string> shortcutIds)
		{
			lock (_dynamic) _dynamic.RemoveAll(s => shortcutIds.Contains(s.Id));
		}
	}
}

namespace Android.Content.Res
{
	public class Configuration : Java.Lang.Object
	{
		public float FontScale { get; set; } = 1.0f;
	}

	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources App = new Resources();

		public static Resources System => App;

		public Configuration Configuration { get; } = new Configuration();

		public Android.Util.DisplayMetrics DisplayMetrics => new Android.Util.DisplayMetrics
		{
			Density = Host.Density,
			WidthPixels = Host.WidthPixels,
			HeightPixels = Host.HeightPixels,
			Xdpi = 160 * Host.Density,
			Ydpi = 160 * Host.Density,
		};

		/// <summary>The framework colours the heads ask for; any other colour id gives black.</summary>
		public Android.Graphics.Color GetColor(int id)
		{
			if (id == Android.Resource.Color.White) return Android.Graphics.Color.White;
			if (id == Android.Resource.Color.Transparent) return Android.Graphics.Color.Transparent;
			return Android.Graphics.Color.Black;
		}

		/// <summary>
		/// Any id gives a new blank drawable, whereas Android throws Resources.NotFoundException
		/// for an id it does not know.
		/// </summary>
		public Android.Graphics.Drawables.Drawable GetDrawable(int id) => new Android.Graphics.Drawables.Drawable();

		public class Theme : Java.Lang.Object
		{
			public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray();
		}
	}

	/// <summary>No theme is loaded: every attribute takes its default.</summary>
	public class TypedArray : Java.Lang.Object
	{
		public Android.Graphics.Color GetColor(int index, int defValue) => new Android.Graphics.Color(defValue);
		public void Recycle() { }
	}
}
