// Part of the phone stand-in (stubs/Device): the dialogs Android shows over the page for a Forms
// app (what Xamarin.Forms.Platform.Android shows for Page.DisplayAlert, DisplayActionSheet and
// DisplayPromptAsync, which reach the platform through MessagingCenter), and a picker's list of
// choices. They are answered with ok / cancel / pick N; back cancels.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FenteRio.Device
{
	public sealed class Dialog
	{
		public string Kind { get; private set; }
		public string Title { get; private set; }
		public string Message { get; private set; }
		public IList<string> Choices { get; private set; } = new List<string>();
		public string Accept { get; private set; }
		public string CancelText { get; private set; }
		public string Placeholder { get; private set; }

		// The answers; each runs on the UI thread. A null answer is one the dialog has no button for.
		Action<string> _ok;
		Action _cancel;
		Action<int> _pick;

		internal static Dialog ForAlert(AlertArguments pArguments)
		{
			return new Dialog
			{
				Kind = "alert",
				Title = pArguments.Title,
				Message = pArguments.Message,
				Accept = pArguments.Accept ?? pArguments.Cancel,
				CancelText = pArguments.Accept == null ? null : pArguments.Cancel,
				// With one button (DisplayAlert(title, message, cancel)) that button is the cancel one.
				_ok = t => pArguments.SetResult(pArguments.Accept != null),
				_cancel = () => pArguments.SetResult(false),
			};
		}

		internal static Dialog ForActionSheet(ActionSheetArguments pArguments)
		{
			var cChoices = (pArguments.Buttons ?? Enumerable.Empty<string>()).Where(b => b != null).ToList();
			if (pArguments.Destruction != null)
				cChoices.Add(pArguments.Destruction);
			return new Dialog
			{
				Kind = "action sheet",
				Title = pArguments.Title,
				Choices = cChoices,
				CancelText = pArguments.Cancel,
				_pick = i => pArguments.SetResult(cChoices[i]),
				_cancel = () => pArguments.SetResult(pArguments.Cancel),
			};
		}

		internal static Dialog ForPrompt(PromptArguments pArguments)
		{
			return new Dialog
			{
				Kind = "prompt",
				Title = pArguments.Title,
				Message = pArguments.Message,
				Accept = pArguments.Accept,
				CancelText = pArguments.Cancel,
				Placeholder = pArguments.Placeholder,
				_ok = t => pArguments.SetResult(string.IsNullOrEmpty(t) ? pArguments.InitialValue ?? "" : (pArguments.MaxLength >= 0 && t.Length > pArguments.MaxLength ? t.Substring(0, pArguments.MaxLength) : t)),
				_cancel = () => pArguments.SetResult(null),
			};
		}

		/// <summary>A picker's choices, as its Android dialog lists them.</summary>
		internal static Dialog ForPicker(Picker pPicker)
		{
			return new Dialog
			{
				Kind = "picker",
				Title = pPicker.Title,
				Choices = pPicker.Items.ToList(),
				CancelText = "Cancel",
				_pick = i => pPicker.SelectedIndex = i,
				_cancel = () => { },
			};
		}

		/// <summary>
		/// A native dialog the head shows itself (Android.App.Dialog / AlertDialog): its title and
		/// message (read from the host stand-in's fields) and its buttons, positive, negative, neutral;
		/// pick N taps button N, cancel dismisses it.
		/// </summary>
		internal static Dialog ForNative(Android.App.Dialog pDialog)
		{
			const System.Reflection.BindingFlags cAny = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
			Func<string, object> cRead = n => typeof(Android.App.AlertDialog).GetField(n, cAny)?.GetValue(pDialog) ?? typeof(Android.App.Dialog).GetField(n, cAny)?.GetValue(pDialog);
			var cAlert = pDialog as Android.App.AlertDialog;
			var cButtons = new List<Android.Widget.Button>();
			if (cAlert != null)
				foreach (int cWhich in new[] { -1, -2, -3 })
					if (cAlert.GetButton(cWhich) != null)
						cButtons.Add(cAlert.GetButton(cWhich));
			return new Dialog
			{
				Kind = "dialog",
				Title = cRead("Title") as string,
				Message = cRead("Message") as string ?? (cRead("View") as Android.Widget.TextView)?.Text,
				Choices = cButtons.Select(b => b.Text).ToList(),
				CancelText = "dismiss",
				Native = pDialog,
				_pick = i => cButtons[i].PerformClick(),
				_cancel = () => pDialog.Dismiss(),
			};
		}

		/// <summary>The head's own dialog this stands for (null for the Forms ones).</summary>
		internal Android.App.Dialog Native { get; private set; }

		/// <summary>ok [text]: the accept button (a prompt takes the text typed).</summary>
		internal bool Ok(string pText, out string pError)
		{
			pError = _ok == null ? "this " + Kind + " has no ok: pick N or cancel" : null;
			if (_ok != null)
				_ok(pText);
			return _ok != null;
		}

		internal bool Cancel(out string pError)
		{
			pError = null;
			_cancel();
			return true;
		}

		internal bool Pick(int pNumber, out string pError)
		{
			pError = _pick == null ? "this " + Kind + " has no choices: ok or cancel" : pNumber < 1 || pNumber > Choices.Count ? "no choice " + pNumber : null;
			if (pError != null)
				return false;
			_pick(pNumber - 1);
			return true;
		}

		internal void Write(List<string> pLines)
		{
			pLines.Add("+-- " + Kind + (string.IsNullOrEmpty(Title) ? "" : ": " + Title));
			if (!string.IsNullOrEmpty(Message))
				foreach (string cLine in Message.Replace("\r", "").Split('\n'))
					pLines.Add("| " + cLine);
			if (Kind == "prompt")
				pLines.Add("| entry: (" + (Placeholder ?? "") + ")   answer: ok TEXT");
			for (int i = 0; i < Choices.Count; i++)
				pLines.Add("| (" + (i + 1) + ") " + Choices[i] + "   answer: pick " + (i + 1));
			var cButtons = new List<string>();
			if (_ok != null && Accept != null)
				cButtons.Add("ok = " + Accept);
			if (CancelText != null)
				cButtons.Add("cancel = " + CancelText);
			if (cButtons.Count > 0)
				pLines.Add("| " + string.Join("   ", cButtons));
			pLines.Add("+--");
		}
	}
}
