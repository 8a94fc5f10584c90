// Part of the phone stand-in (stubs/Device): the phone a user holds. It starts an app's activity
// through the Android stand-in (stubs/Android) as the launcher does, shows the screen in text after
// each change, and takes the user's touches as commands:
//   tap N          touch target N (a button, a list row, a tappable view, a switch, a tab...)
//   type N TEXT    type TEXT into target N (an entry, an editor; a date, time or picker value)
//   enter N        the keyboard's return key on entry N (Completed, ReturnCommand; a search)
//   back           the back key (it cancels an open dialog)
//   ok [TEXT] / cancel / pick N    answer the dialog shown (alert, action sheet, prompt, picker)
//   open N [A]     tap notification N (or its action A: 1 = the first button)
//   push K=V ...   open a push notification with that additional data (the OneSignal stand-in's OpenNotification)
//   boot           the phone restarts (running services end; BOOT_COMPLETED is broadcast)
//   gps LAT,LON    the phone moves (gps none: no fix); bluetooth on|off
//   scan TEXT      a barcode in front of the camera: the app's next scan reads TEXT
//   network on|off the phone's network (also wifi|mobile|none; off: the app's servers can't be reached)
//   home           the home button (the app goes to the background)
//   start          tap the app's icon (after home, or after back has closed it)
//   screen         print the screen again
//   quit
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.StandIn;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FenteRio.Device
{
	public sealed class Phone : IDisposable
	{
		readonly TextWriter _out;
		readonly object _printLock = new object();
		readonly List<Dialog> _dialogs = new List<Dialog>();
		readonly int _firstNotification;
		Screen _screen = new Screen { Text = "", Targets = new List<Target>() };
		string _printed;
		Thread _watcher;
		volatile bool _watching;

		/// <summary>How long a touch may keep the UI thread before the phone says the app is not responding.</summary>
		public int UiTimeoutMs { get; set; } = 30000;

		/// <summary>Writes each command before its result (for a transcript when the commands come from a file).</summary>
		public bool Echo { get; set; }

		public Android.App.Activity Activity { get; private set; }

		// The app's launcher activity, started again by start (the user taps the app's icon).
		Type _launcher;
		// The activity home sent to the background, brought back by start.
		Android.App.Activity _background;

		public Phone(TextWriter pOut)
		{
			_out = pOut;
			Network.Install();
			lock (Host.Notifications)
				_firstNotification = Host.Notifications.Count;
			// What Xamarin.Forms.Platform.Android listens to, to show the app's dialogs.
			MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (s, a) => Show(Dialog.ForAlert(a)));
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (s, a) => Show(Dialog.ForActionSheet(a)));
			MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (s, a) => Show(Dialog.ForPrompt(a)));
		}

		public void Dispose()
		{
			StopWatching();
			// The phone's views go with it, as the renderers' do when the activity is destroyed:
			// the pages still on the screen get Disappearing (and drop what they subscribed to).
			List<Page> cAppeared = _appeared;
			_appeared = new List<Page>();
			if (cAppeared.Count > 0)
				OnUi(() => { foreach (Page cPage in Enumerable.Reverse(cAppeared)) ((IPageController)cPage).SendDisappearing(); }, false);
			MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
			MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
			MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
		}

		/// <summary>The dialogs open now, the last one on top: the app's Forms dialogs, then the head's own.</summary>
		public IList<Dialog> Dialogs
		{
			get
			{
				List<Dialog> cOpen;
				lock (_dialogs)
					cOpen = _dialogs.ToList();
				cOpen.AddRange(NativeDialogs());
				return cOpen;
			}
		}

		/// <summary>The dialog the head shows itself (the host stand-in's top dialog), while it shows.</summary>
		static IEnumerable<Dialog> NativeDialogs()
		{
			Android.App.Dialog cTop = Host.TopDialog;
			if (cTop == null || !cTop.IsShowing)
				return Enumerable.Empty<Dialog>();
			return new[] { Dialog.ForNative(cTop) };
		}

		void Show(Dialog pDialog)
		{
			lock (_dialogs)
				_dialogs.Add(pDialog);
		}

		// ---- starting an app ----

		/// <summary>The head's launcher activity: the type whose [Activity] says MainLauncher = true.</summary>
		public static Type FindLauncher(Assembly pHead)
		{
			Type[] cTypes;
			try
			{
				cTypes = pHead.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				cTypes = ex.Types.Where(t => t != null).ToArray();
			}
			return cTypes.FirstOrDefault(t => typeof(Android.App.Activity).IsAssignableFrom(t) && !t.IsAbstract
				&& t.GetCustomAttribute<Android.App.ActivityAttribute>()?.MainLauncher == true);
		}

		/// <summary>
		/// The user taps the app's icon: the launcher activity is created and runs OnCreate, OnStart,
		/// OnResume on the UI thread. Null when the start throws (printed as Android prints it) or
		/// keeps the UI thread past UiTimeoutMs.
		/// </summary>
		public Android.App.Activity Start(Type pActivity)
		{
			_launcher = pActivity;
			Android.App.Activity cActivity = null;
			if (OnUi(() => cActivity = Host.Launch(pActivity, new Android.Content.Intent(Android.Content.Intent.ActionMain))))
				Activity = cActivity;
			return Activity;
		}

		// ---- the screen ----

		/// <summary>Draws the screen as it is now; its numbers are the ones the next command names.</summary>
		public Screen Look()
		{
			Screen cScreen = null;
			List<Dialog> cDialogs = Dialogs.ToList();
			List<string> cNotifications;
			lock (Host.Notifications)
				cNotifications = Host.Notifications.Skip(_firstNotification).ToList();
			cNotifications = cNotifications.Skip(Math.Max(0, cNotifications.Count - 3)).ToList();
			bool cDone = OnUi(() =>
			{
				try
				{
					cScreen = ScreenWriter.Draw(Host.TopActivity, Application.Current, cDialogs, cNotifications);
					Appear();
				}
				catch (Exception ex)
				{
					cScreen = new Screen { Text = "(the screen cannot be drawn: " + ex.GetType().Name + ": " + ex.Message + ")", Targets = new List<Target>() };
				}
			}, false);
			if (!cDone || cScreen == null)
				return _screen;
			lock (_printLock)
				_screen = cScreen;
			return cScreen;
		}

		// The pages that have appeared (Page.Appearing) and not disappeared since.
		List<Page> _appeared = new List<Page>();

		/// <summary>
		/// What Android's page renderers do when a page's view is attached to the window or taken
		/// off it: Appearing for the pages now on the screen, Disappearing for those no longer on
		/// it (on the UI thread, after each drawing). Nothing changes while no app is in front.
		/// </summary>
		void Appear()
		{
			if (!(Host.TopActivity is Xamarin.Forms.Platform.Android.FormsApplicationActivity) || Application.Current == null)
				return;
			List<Page> cShown = ScreenWriter.ShownPages(Application.Current);
			List<Page> cGone = _appeared.Where(p => !cShown.Contains(p)).Reverse().ToList();
			List<Page> cNew = cShown.Where(p => !_appeared.Contains(p)).ToList();
			_appeared = cShown;
			foreach (Page cPage in cGone)
				((IPageController)cPage).SendDisappearing();
			foreach (Page cPage in cNew)
				((IPageController)cPage).SendAppearing();
		}

		/// <summary>
		/// Prints the screen when it differs from the one printed last (or always, with pForce).
		/// pIgnoreDigits leaves out changes of digits only (a running clock), for the watcher.
		/// </summary>
		public bool PrintIfChanged(bool pForce = false, bool pIgnoreDigits = false)
		{
			lock (_printLock)
			{
				Screen cScreen = Look();
				if (!pForce && (pIgnoreDigits ? Undigit(cScreen.Text) == Undigit(_printed) : cScreen.Text == _printed))
					return false;
				_printed = cScreen.Text;
				Say("------------------------------------------------------------" + Environment.NewLine + cScreen.Text);
				return true;
			}
		}

		static string Undigit(string pText)
		{
			return pText == null ? null : new string(pText.Where(c => !char.IsDigit(c)).ToArray());
		}

		/// <summary>Lets what a touch started run: waits until the screen has stayed the same a moment.</summary>
		public void Settle(int pQuietMs = 300, int pMaxMs = 5000)
		{
			var cClock = Stopwatch.StartNew();
			string cLast = Look().Text;
			int cQuiet = 0;
			while (cClock.ElapsedMilliseconds < pMaxMs && cQuiet < pQuietMs)
			{
				Thread.Sleep(50);
				string cNow = Look().Text;
				cQuiet = cNow == cLast ? cQuiet + 50 : 0;
				cLast = cNow;
			}
		}

		void Say(string pText)
		{
			lock (_out)
			{
				_out.WriteLine(pText);
				_out.Flush();
			}
		}

		/// <summary>Runs an action on the UI thread, waiting at most UiTimeoutMs. False when it did not finish in time.</summary>
		bool OnUi(Action pAction, bool pReport = true)
		{
			if (Host.IsUiThread)
			{
				pAction();
				return true;
			}
			Exception cError = null;
			var cDone = new ManualResetEventSlim();
			Host.Post(() =>
			{
				try { pAction(); }
				catch (Exception ex) { cError = ex; }
				finally { cDone.Set(); }
			});
			if (!cDone.Wait(UiTimeoutMs))
			{
				if (pReport)
					Say("(the app is not responding)");
				return false;
			}
			if (cError != null)
			{
				// Android stops an app whose UI thread throws; the stand-in prints it and goes on.
				Say("FATAL EXCEPTION: main " + cError);
				return false;
			}
			return true;
		}

		// ---- touches ----

		/// <summary>Runs one command; false when it is quit.</summary>
		public bool Execute(string pCommand)
		{
			string cLine = (pCommand ?? "").Trim();
			if (cLine.Length == 0)
				return true;
			if (Echo)
				Say("> " + cLine);
			string[] cParts = cLine.Split(new[] { ' ' }, 2);
			string cVerb = cParts[0].ToLowerInvariant();
			string cRest = cParts.Length > 1 ? cParts[1] : "";
			Dialog cDialog = Dialogs.LastOrDefault();
			string cError = null;
			switch (cVerb)
			{
				case "quit":
				case "exit":
					return false;
				case "screen":
					PrintIfChanged(true);
					return true;
				case "help":
					Say("commands: tap N | type N TEXT | enter N | back | ok [TEXT] | cancel | pick N | open N [A] (notification, its action A) | push KEY=VALUE ... | home | start | boot | gps LAT,LON | bluetooth on|off | scan TEXT | network on|off | screen | quit");
					return true;
				case "back":
					if (cDialog != null)
						Answer(cDialog, () => cDialog.Cancel(out cError));
					else if (Host.TopActivity != null)
						OnUi(() => Host.TopActivity.OnBackPressed());
					break;
				case "home":
					if (Host.TopActivity == null)
						cError = "no app in front";
					else
						Host.Background(_background = Host.TopActivity);
					break;
				case "start":
					if (_launcher == null)
						cError = "no app to start";
					else if (_background != null && _background == Host.TopActivity)
						Host.Foreground(_background);
					else
						Start(_launcher);
					_background = null;
					break;
				case "ok":
				case "cancel":
				case "pick":
					if (cDialog == null)
					{
						cError = "no dialog is open";
						break;
					}
					if (cVerb == "ok")
						Answer(cDialog, () => cDialog.Ok(cRest, out cError));
					else if (cVerb == "cancel")
						Answer(cDialog, () => cDialog.Cancel(out cError));
					else
					{
						int cChoice;
						if (!int.TryParse(cRest.Trim(), out cChoice))
							cError = "pick N: N is a number";
						else
							Answer(cDialog, () => cDialog.Pick(cChoice, out cError));
					}
					break;
				case "tap":
				case "type":
				case "enter":
					if (cDialog != null)
					{
						cError = "a " + cDialog.Kind + " is open: answer it with ok, cancel or pick N (back cancels it)";
						break;
					}
					cError = Touch(cVerb, cRest);
					break;
				case "open":
					int cId, cAction = 0;
					string[] cOpen = cRest.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (cOpen.Length >= 1 && int.TryParse(cOpen[0], out cId) && (cOpen.Length < 2 || int.TryParse(cOpen[1], out cAction) && cAction > 0))
						OnUi(() => Host.TapNotification(cId, cAction - 1));
					else
						cError = "open N [A]: N is the notification's number, A the number of its action";
					break;
				case "push":
					cError = Push(cRest);
					break;
				case "boot":
					if (_launcher == null)
						cError = "no app installed";
					else
						Host.Boot(_launcher.Assembly);
					break;
				case "gps":
					double[] cFix = Host.ParseGps(cRest);
					if (cFix == null && cRest.Trim() != "none")
						cError = "gps LAT,LON (or gps none)";
					else
						Host.SetGps(cFix);
					break;
				case "bluetooth":
					if (cRest.Trim() != "on" && cRest.Trim() != "off")
						cError = "bluetooth on|off";
					else
						Host.SetBluetooth(cRest.Trim() == "on");
					break;
				case "scan":
					// The camera sees a barcode: the next scan the app starts (the ZXing stand-in's
					// MobileBarcodeScanner) reads TEXT; scan alone: nothing in front of the camera.
					Environment.SetEnvironmentVariable("FENTERIO_SCAN_TEXT", cRest.Trim() == "" ? null : cRest.Trim());
					break;
				case "network":
					if (!Network.Set(cRest))
						cError = "network on|off (or wifi|mobile|none)";
					break;
				default:
					cError = "unknown command (help lists them)";
					break;
			}
			if (cError != null)
				Say("(" + cError + ")");
			return true;
		}

		/// <summary>The user opens a push notification carrying KEY=VALUE pairs as its additional data,
		/// through OneSignal.Default.OpenNotification of the OneSignal stand-in the app has loaded.</summary>
		string Push(string pRest)
		{
			Dictionary<string, object> cData = new Dictionary<string, object>();
			foreach (string cPair in pRest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int cEq = cPair.IndexOf('=');
				if (cEq < 1)
					return "push KEY=VALUE ...: each pair is KEY=VALUE";
				cData[cPair.Substring(0, cEq)] = cPair.Substring(cEq + 1);
			}
			Type cOneSignal = AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType("OneSignalSDK.Xamarin.OneSignal", false)).FirstOrDefault(t => t != null);
			if (cOneSignal == null)
				return "the app has no push notifications";
			object cDefault = cOneSignal.GetProperty("Default").GetValue(null);
			OnUi(() => cDefault.GetType().GetMethod("OpenNotification").Invoke(cDefault, new object[] { cData }));
			return null;
		}

		void Answer(Dialog pDialog, Func<bool> pAnswer)
		{
			bool cAnswered = false;
			OnUi(() =>
			{
				// The dialog closes before the app's code after the await runs, as on the phone.
				lock (_dialogs)
					_dialogs.Remove(pDialog);
				cAnswered = pAnswer();
				if (!cAnswered && pDialog.Native == null)
					lock (_dialogs)
						_dialogs.Add(pDialog);
			});
		}

		string Touch(string pVerb, string pRest)
		{
			string[] cParts = pRest.Split(new[] { ' ' }, 2);
			int cNumber;
			if (!int.TryParse(cParts[0], out cNumber))
				return pVerb + " N: N is a number on the screen";
			Target cTarget;
			lock (_printLock)
				cTarget = cNumber >= 1 && cNumber <= _screen.Targets.Count ? _screen.Targets[cNumber - 1] : null;
			if (cTarget == null)
				return "no " + cNumber + " on the screen";
			if (pVerb == "enter")
			{
				if (cTarget.Enter == null)
					return cTarget.Kind + " " + cNumber + " has no return key";
				OnUi(cTarget.Enter);
				return null;
			}
			if (pVerb == "type")
			{
				if (cTarget.Type == null)
					return cTarget.Kind + " " + cNumber + " takes no text";
				string cText = cParts.Length > 1 ? cParts[1] : "";
				string cError = null;
				OnUi(() =>
				{
					try
					{
						cTarget.Type(cText);
					}
					catch (FormatException)
					{
						cError = "\"" + cText + "\" is not a " + cTarget.Kind + " value";
					}
				});
				return cError;
			}
			if (cTarget.Open != null)
			{
				Dialog cDialog = null;
				OnUi(() => cDialog = cTarget.Open());
				if (cDialog != null)
					Show(cDialog);
				return null;
			}
			if (cTarget.Tap == null)
				return cTarget.Kind + " " + cNumber + (cTarget.Type != null ? " takes text: type " + cNumber + " TEXT" : " does nothing when tapped");
			OnUi(cTarget.Tap);
			return null;
		}

		// ---- the keyboard's focus ----

		static VisualElement _focused;
		static readonly BindablePropertyKey _isFocusedKey = (BindablePropertyKey)typeof(VisualElement).GetField("IsFocusedPropertyKey", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);

		/// <summary>A touch on a text field gives it the focus (Focused / Unfocused), as the phone does.</summary>
		internal static void Focus(VisualElement pElement)
		{
			if (_focused == pElement)
				return;
			VisualElement cOld = _focused;
			_focused = pElement;
			if (_isFocusedKey == null)
				return;
			if (cOld != null)
				cOld.SetValue(_isFocusedKey, false);
			pElement.SetValue(_isFocusedKey, true);
		}

		/// <summary>The keyboard's return key on a text field: Android's entry clears its focus (Unfocused), then completes.</summary>
		internal static void ClearFocus(VisualElement pElement)
		{
			if (_focused != pElement)
				return;
			_focused = null;
			if (_isFocusedKey != null)
				pElement.SetValue(_isFocusedKey, false);
		}

		/// <summary>The keyboard types into a field: it takes the focus, and the text replaces what was there.</summary>
		internal static void TypeInto(InputView pInput, string pText, int pMaxLength)
		{
			Focus(pInput);
			if (pMaxLength >= 0 && pText.Length > pMaxLength)
				pText = pText.Substring(0, pMaxLength);
			pInput.Text = pText;
		}

		// ---- the run ----

		/// <summary>Shows the screen and takes commands from pIn until quit or its end; the screen is printed after each change.</summary>
		public void Run(TextReader pIn)
		{
			Settle();
			PrintIfChanged(true);
			_watching = true;
			_watcher = new Thread(Watch) { IsBackground = true, Name = "screen" };
			_watcher.Start();
			try
			{
				string cLine;
				while ((cLine = pIn.ReadLine()) != null)
				{
					if (!Execute(cLine))
						break;
					Settle();
					PrintIfChanged();
				}
			}
			finally
			{
				StopWatching();
			}
		}

		void Watch()
		{
			while (_watching)
			{
				Thread.Sleep(250);
				if (_watching)
					PrintIfChanged(false, true);
			}
		}

		void StopWatching()
		{
			_watching = false;
			Thread cWatcher = _watcher;
			_watcher = null;
			if (cWatcher != null && cWatcher != Thread.CurrentThread)
				cWatcher.Join(2000);
		}
	}
}
