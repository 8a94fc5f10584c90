// Part of the phone stand-in (stubs/Device): the phone's screen in text. It walks what Android would
// draw for the app (the action bar, then the Xamarin.Forms page shown: the top modal page, or the
// main page down to its current page) and writes one line per thing a user sees. Everything a user
// can touch gets a number; the phone's commands name those numbers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using AView = Android.Views.View;

namespace FenteRio.Device
{
	/// <summary>Something on the screen a user can touch: a tap, typed text, or both.</summary>
	public sealed class Target
	{
		public string Kind { get; internal set; }
		public Element Element { get; internal set; }
		/// <summary>What a tap does (null: a tap does nothing).</summary>
		internal Action Tap;
		/// <summary>What typed text does (null: the target takes no text).</summary>
		internal Action<string> Type;
		/// <summary>The choices a tap opens (a picker), chosen with pick N.</summary>
		internal Func<Dialog> Open;
		/// <summary>The keyboard's return key on the field (null: not a field with one).</summary>
		internal Action Enter;
	}

	/// <summary>One drawing of the screen: its lines and its numbered targets.</summary>
	public sealed class Screen
	{
		public string Text { get; internal set; }
		public IReadOnlyList<Target> Targets { get; internal set; }
	}

	/// <summary>Draws the screen; runs on the UI thread.</summary>
	internal sealed partial class ScreenWriter
	{
		// The views a CollectionView's template made for each item, kept as its renderer keeps them.
		static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> _itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

		// VisualElement.IsPlatformEnabled (internal): what a renderer sets on the element it draws. A page
		// keeps its DisplayAlert / DisplayActionSheet requests until it is set.
		static readonly System.Reflection.PropertyInfo _isPlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);

		readonly List<string> _lines = new List<string>();
		readonly List<Target> _targets = new List<Target>();
		int _indent;

		internal static Screen Draw(Android.App.Activity pActivity, Application pApp, IList<Dialog> pDialogs, IList<string> pNotifications)
		{
			var cWriter = new ScreenWriter();
			if (pActivity != null)
				cWriter.ActionBar(pActivity);
			Page cPage = pApp?.MainPage;
			if (pActivity == null)
				cWriter.Line("(home screen: no app in front; start opens it)");
			else if (!(pActivity is Xamarin.Forms.Platform.Android.FormsApplicationActivity))
				cWriter.Line("(" + pActivity.GetType().Name + " is in front: it shows no Forms page; back closes it)");
			else if (cPage == null)
				cWriter.Line("(no page)");
			else
				cWriter.Page(cPage.Navigation.ModalStack.LastOrDefault() ?? cPage, new List<Page>());
			foreach (Dialog cDialog in pDialogs)
				cDialog.Write(cWriter._lines);
			foreach (string cNotification in pNotifications)
				cWriter._lines.Add(cNotification);
			return new Screen { Text = string.Join(Environment.NewLine, cWriter._lines), Targets = cWriter._targets };
		}

		/// <summary>
		/// The pages on the screen, outer ones first: the top modal page, else the main page, and
		/// down each container its current page (a flyout page: its flyout and its detail).
		/// </summary>
		internal static List<Page> ShownPages(Application pApp)
		{
			var cPages = new List<Page>();
			Page cPage = pApp?.MainPage;
			if (cPage != null)
				AddShown(cPage.Navigation.ModalStack.LastOrDefault() ?? cPage, cPages);
			return cPages;
		}

		static void AddShown(Page pPage, List<Page> pPages)
		{
			if (pPage == null)
				return;
			pPages.Add(pPage);
			if (pPage is FlyoutPage cFlyout)
			{
				AddShown(cFlyout.Flyout, pPages);
				AddShown(cFlyout.Detail, pPages);
			}
			else if (pPage is IPageContainer<Page> cContainer)
				AddShown(cContainer.CurrentPage, pPages);
		}

		void Line(string pText)
		{
			_lines.Add(new string(' ', 2 * _indent) + pText);
		}

		static void Drawn(VisualElement pElement)
		{
			if (_isPlatformEnabled != null && !(bool)_isPlatformEnabled.GetValue(pElement))
				_isPlatformEnabled.SetValue(pElement, true);
		}

		int Add(Target pTarget)
		{
			_targets.Add(pTarget);
			return _targets.Count;
		}

		void Touch(string pKind, Element pElement, string pText, Action pTap, Action<string> pType = null, bool pEnabled = true)
		{
			int cNumber = Add(new Target { Kind = pKind, Element = pElement, Tap = pEnabled ? pTap : null, Type = pEnabled ? pType : null });
			Line("[" + cNumber + "] " + pKind + ": " + pText + (pEnabled ? "" : " (disabled)"));
		}

		/// <summary>
		/// A group that may be touched as a whole (a list row, a tappable layout): its content is
		/// drawn under it, or on its own line when it is only text.
		/// </summary>
		void Group(string pKind, Element pElement, Action pTap, Action pContent)
		{
			int cNumber = pTap == null ? 0 : Add(new Target { Kind = pKind, Element = pElement, Tap = pTap });
			string cHead = pTap == null ? "- " : "[" + cNumber + "] " + pKind + ":";
			int cAt = _lines.Count;
			int cTargets = _targets.Count;
			Line(cHead);
			_indent++;
			pContent();
			_indent--;
			int cAdded = _lines.Count - cAt - 1;
			if (_targets.Count == cTargets && cAdded <= 8)
			{
				string cJoined = string.Join(" | ", _lines.Skip(cAt + 1).Select(l => l.Trim()));
				_lines.RemoveRange(cAt, cAdded + 1);
				Line((pTap == null ? "- " : cHead + " ") + cJoined);
			}
		}

		// ---- the action bar ----

		void ActionBar(Android.App.Activity pActivity)
		{
			AView cBar = pActivity.ActionBar.CustomView;
			if (cBar == null)
				return;
			var cTexts = new List<Android.Widget.TextView>();
			NativeTexts(cBar, cTexts);
			foreach (Android.Widget.TextView cText in cTexts.Where(t => !string.IsNullOrWhiteSpace(t.Text)))
			{
				Android.Widget.TextView cView = cText;
				Touch("bar", null, cView.Text.Trim(), () => cView.PerformClick());
			}
		}

		static void NativeTexts(AView pView, List<Android.Widget.TextView> pTexts)
		{
			if (pView is Android.Widget.TextView cText)
				pTexts.Add(cText);
			if (pView is Android.Views.ViewGroup cGroup)
				for (int i = 0; i < cGroup.ChildCount; i++)
					NativeTexts(cGroup.GetChildAt(i), pTexts);
		}

		// ---- pages ----

		void Page(Page pPage, List<Page> pChain)
		{
			if (pPage == null)
				return;
			Drawn(pPage);
			pChain.Add(pPage);
			switch (pPage)
			{
				case NavigationPage cNavigation:
					Page(cNavigation.CurrentPage, pChain);
					return;
				case FlyoutPage cFlyout:
					if (cFlyout.IsPresented)
						Page(cFlyout.Flyout, pChain);
					else
					{
						Touch("menu", cFlyout, "open", () => cFlyout.IsPresented = true);
						Page(cFlyout.Detail, pChain);
					}
					return;
				case TabbedPage cTabbed:
					foreach (Page cTab in cTabbed.Children)
					{
						Page cThis = cTab;
						Touch("tab", cTab, (cTab.Title ?? "") + (cTab == cTabbed.CurrentPage ? " *" : ""), () => cTabbed.CurrentPage = cThis);
					}
					Page(cTabbed.CurrentPage, pChain);
					return;
				case CarouselPage cCarousel:
					Page(cCarousel.CurrentPage, pChain);
					return;
			}
			// A page that sets no title (the register page hides its bar) shows none on the phone.
			Line("== " + (string.IsNullOrEmpty(pPage.Title) ? "(no title)" : pPage.Title) + " ==" + (pPage.IsBusy ? " (busy)" : ""));
			foreach (ToolbarItem cItem in pChain.SelectMany(p => p.ToolbarItems).Distinct())
			{
				ToolbarItem cThis = cItem;
				Touch("toolbar", cItem, string.IsNullOrEmpty(cItem.Text) ? Source(cItem.IconImageSource) : cItem.Text, () => ((IMenuItemController)cThis).Activate(), null, cItem.IsEnabled);
			}
			if (pPage is ContentPage cContent && cContent.ControlTemplate == null)
				View(cContent.Content);
			else
				Children(pPage);
		}

		// ---- views ----

		void Children(Element pElement)
		{
			IEnumerable<View> cChildren = ((IElementController)pElement).LogicalChildren.OfType<View>();
			if (pElement is Grid)
				cChildren = cChildren.OrderBy(Grid.GetRow).ThenBy(Grid.GetColumn).ToList();
			foreach (View cChild in cChildren.ToList())
				View(cChild);
		}

		void View(View pView)
		{
			if (pView == null || !pView.IsVisible)
				return;
			Drawn(pView);
			List<TapGestureRecognizer> cTaps = pView is Button || pView is ImageButton ? null : pView.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
			if (cTaps != null && cTaps.Count > 0 && pView.IsEnabled)
			{
				View cView = pView;
				Group("tap", pView, () => { foreach (TapGestureRecognizer cTap in cTaps) cTap.SendTapped(cView); }, () =>
				{
					if (cView is Image cImage)
						Line(Source(cImage.Source));
					else
						Plain(cView);
				});
				return;
			}
			Plain(pView);
		}

		void Plain(View pView)
		{
			switch (pView)
			{
				case Label cLabel:
					string cText = cLabel.FormattedText != null ? string.Concat(cLabel.FormattedText.Spans.Select(s => s.Text)) : cLabel.Text;
					if (!string.IsNullOrWhiteSpace(cText))
						foreach (string cPart in cText.Trim().Replace("\r", "").Split('\n'))
							Line(cPart.Trim());
					return;
				case Button cButton:
					Touch("button", cButton, string.IsNullOrEmpty(cButton.Text) ? Source(cButton.ImageSource) : cButton.Text, () =>
					{
						cButton.SendPressed();
						cButton.SendReleased();
						cButton.SendClicked();
					}, null, cButton.IsEnabled);
					return;
				case ImageButton cImageButton:
					Touch("button", cImageButton, Source(cImageButton.Source), () =>
					{
						cImageButton.SendPressed();
						cImageButton.SendReleased();
						cImageButton.SendClicked();
					}, null, cImageButton.IsEnabled);
					return;
				case Entry cEntry:
					Touch(cEntry.IsPassword ? "password" : "entry", cEntry, Shown(cEntry.Text, cEntry.Placeholder, cEntry.IsPassword) + (cEntry.IsReadOnly ? " (read-only)" : ""),
						() => Phone.Focus(cEntry), t => Phone.TypeInto(cEntry, t, cEntry.MaxLength), cEntry.IsEnabled && !cEntry.IsReadOnly);
					_targets[_targets.Count - 1].Enter = cEntry.IsEnabled ? () => { Phone.Focus(cEntry); Phone.ClearFocus(cEntry); cEntry.SendCompleted(); } : (Action)null;
					return;
				case Editor cEditor:
					Touch("editor", cEditor, Shown(cEditor.Text, cEditor.Placeholder, false),
						() => Phone.Focus(cEditor), t => Phone.TypeInto(cEditor, t, cEditor.MaxLength), cEditor.IsEnabled && !cEditor.IsReadOnly);
					return;
				// A tap on the search bar runs the search at once here; on Android a tap puts the
				// cursor in the field, and the search runs from the keyboard's search key.
				case SearchBar cSearch:
					Touch("search", cSearch, Shown(cSearch.Text, cSearch.Placeholder, false),
						() => ((ISearchBarController)cSearch).OnSearchButtonPressed(), t => Phone.TypeInto(cSearch, t, cSearch.MaxLength), cSearch.IsEnabled);
					_targets[_targets.Count - 1].Enter = cSearch.IsEnabled ? () => ((ISearchBarController)cSearch).OnSearchButtonPressed() : (Action)null;
					return;
				case Switch cSwitch:
					Touch("switch", cSwitch, cSwitch.IsToggled ? "on" : "off", () => cSwitch.IsToggled = !cSwitch.IsToggled, null, cSwitch.IsEnabled);
					return;
				case CheckBox cCheck:
					Touch("checkbox", cCheck, cCheck.IsChecked ? "[x]" : "[ ]", () => cCheck.IsChecked = !cCheck.IsChecked, null, cCheck.IsEnabled);
					return;
				case RadioButton cRadio:
					Touch("radio", cRadio, (cRadio.IsChecked ? "(o) " : "( ) ") + (cRadio.Content as string ?? ""), () => cRadio.IsChecked = true, null, cRadio.IsEnabled);
					return;
				case Picker cPicker:
					// Besides opening the choices with pick N, typed text selects the item with
					// exactly that text, which Android's picker does not offer; text that matches
					// no item sets the index to -1, no selection.
					int cNumber = Add(new Target
					{
						Kind = "picker",
						Element = cPicker,
						Open = cPicker.IsEnabled ? () => Dialog.ForPicker(cPicker) : (Func<Dialog>)null,
						Type = cPicker.IsEnabled ? t => cPicker.SelectedIndex = cPicker.Items.IndexOf(t) : (Action<string>)null,
					});
					Line("[" + cNumber + "] picker: " + (cPicker.SelectedIndex >= 0 && cPicker.SelectedIndex < cPicker.Items.Count ? cPicker.Items[cPicker.SelectedIndex] : "(" + cPicker.Title + ")") + (cPicker.IsEnabled ? "" : " (disabled)"));
					return;
				// A date picker here takes its date only as typed text, parsed in the invariant
				// culture, and a tap on it does nothing; on Android a tap opens a date dialog to
				// choose from.
				case DatePicker cDate:
					Touch("date", cDate, cDate.Date.ToString(string.IsNullOrEmpty(cDate.Format) ? "d" : cDate.Format), null,
						t => cDate.Date = DateTime.Parse(t, CultureInfo.InvariantCulture).Date, cDate.IsEnabled);
					return;
				// Likewise the time is only typed, parsed as a TimeSpan such as 14:30, and a tap
				// does nothing; on Android a tap opens a time dialog.
				case TimePicker cTime:
					Touch("time", cTime, DateTime.Today.Add(cTime.Time).ToString(string.IsNullOrEmpty(cTime.Format) ? "t" : cTime.Format), null,
						t => cTime.Time = TimeSpan.Parse(t, CultureInfo.InvariantCulture), cTime.IsEnabled);
					return;
				// The slider's value is typed here as a number in the invariant culture; on
				// Android it is set by dragging the thumb.
				case Slider cSlider:
					Touch("slider", cSlider, cSlider.Value.ToString(CultureInfo.InvariantCulture), null, t => cSlider.Value = double.Parse(t, CultureInfo.InvariantCulture), cSlider.IsEnabled);
					return;
				// The stepper's value is typed here as a number; on Android it shows minus and
				// plus buttons, each press moving the value by its increment.
				case Stepper cStepper:
					Touch("stepper", cStepper, cStepper.Value.ToString(CultureInfo.InvariantCulture), null, t => cStepper.Value = double.Parse(t, CultureInfo.InvariantCulture), cStepper.IsEnabled);
					return;
				case ActivityIndicator cIndicator:
					if (cIndicator.IsRunning)
						Line("(busy)");
					return;
				case ProgressBar cProgress:
					Line("progress: " + Math.Round(cProgress.Progress * 100) + "%");
					return;
				case WebView cWeb:
					Line("web: " + (cWeb.Source is UrlWebViewSource cUrl ? cUrl.Url : cWeb.Source is HtmlWebViewSource ? "(html)" : ""));
					WebPage(cWeb);
					return;
				case ListView cList:
					ListView(cList);
					return;
				case ItemsView cItems:
					ItemsView(cItems);
					return;
				case TableView cTable:
					TableView(cTable);
					return;
				case Image _:
				case BoxView _:
					return;
				case View cCustom when !(cCustom is Layout):
					// A control of the app's own that the head draws as an Android checkable (a
					// radio button): it carries a Text and a Checked flag.
					PropertyInfo cChecked = cCustom.GetType().GetProperty("Checked", typeof(bool));
					PropertyInfo cText2 = cCustom.GetType().GetProperty("Text", typeof(string));
					if (cChecked != null && cChecked.CanWrite && cText2 != null)
					{
						Touch("radio", cCustom, ((bool)cChecked.GetValue(cCustom) ? "(o) " : "( ) ") + cText2.GetValue(cCustom), () => cChecked.SetValue(cCustom, true), null, cCustom.IsEnabled);
						return;
					}
					break;
			}
			Children(pView);
		}

		static string Shown(string pText, string pPlaceholder, bool pPassword)
		{
			if (string.IsNullOrEmpty(pText))
				return "(" + (pPlaceholder ?? "") + ")";
			return "\"" + (pPassword ? new string('*', pText.Length) : pText) + "\"";
		}

		static string Source(ImageSource pSource)
		{
			switch (pSource)
			{
				case FileImageSource cFile: return "(image " + cFile.File + ")";
				case UriImageSource cUri: return "(image " + cUri.Uri + ")";
				case FontImageSource cFont: return "(icon " + cFont.Glyph + ")";
				default: return "(image)";
			}
		}

		void HeaderOrFooter(object pValue)
		{
			if (pValue is View cView)
				View(cView);
			else if (pValue != null && !(pValue is string && string.IsNullOrWhiteSpace((string)pValue)))
				Line(pValue.ToString());
		}

		// ---- lists ----

		void ListView(ListView pList)
		{
			var cController = (IListViewController)pList;
			HeaderOrFooter((object)(cController.HeaderElement as View) ?? pList.Header);
			ITemplatedItemsList<Cell> cItems = ((ITemplatedItemsView<Cell>)pList).TemplatedItems;
			if (pList.IsGroupingEnabled)
			{
				for (int g = 0; g < cItems.Count; g++)
				{
					ITemplatedItemsList<Cell> cGroup = cItems.GetGroup(g);
					if (cGroup.HeaderContent != null)
					{
						Line("-- " + CellText(cGroup.HeaderContent) + " --");
					}
					for (int i = 0; i < cGroup.Count; i++)
					{
						int cGroupIndex = g, cIndex = i;
						Cell cCell = cGroup[i];
						Group("row", cCell, cCell.IsEnabled && pList.IsEnabled ? () => cController.NotifyRowTapped(cGroupIndex, cIndex, cCell) : (Action)null, () => Cell(cCell));
					}
				}
			}
			else
			{
				for (int i = 0; i < cItems.Count; i++)
				{
					int cIndex = i;
					Cell cCell = cItems[i];
					Group("row", cCell, cCell.IsEnabled && pList.IsEnabled ? () => cController.NotifyRowTapped(cIndex, cCell) : (Action)null, () => Cell(cCell));
				}
			}
			HeaderOrFooter((object)(cController.FooterElement as View) ?? pList.Footer);
		}

		static string CellText(Cell pCell)
		{
			if (pCell is TextCell cText)
				return cText.Text + (string.IsNullOrEmpty(cText.Detail) ? "" : " - " + cText.Detail);
			if (pCell is ViewCell cView && cView.View != null)
			{
				var cWriter = new ScreenWriter();
				cWriter.View(cView.View);
				return string.Join(" | ", cWriter._lines.Select(l => l.Trim()));
			}
			return pCell?.BindingContext?.ToString() ?? "";
		}

		void Cell(Cell pCell)
		{
			switch (pCell)
			{
				case TextCell cText:
					Line(CellText(cText));
					break;
				case SwitchCell cSwitch:
					Touch("switch", cSwitch, (cSwitch.Text ?? "") + " " + (cSwitch.On ? "on" : "off"), () => cSwitch.On = !cSwitch.On, null, cSwitch.IsEnabled);
					break;
				case EntryCell cEntry:
					Touch("entry", cEntry, (cEntry.Label ?? "") + " " + Shown(cEntry.Text, cEntry.Placeholder, false), null, t => cEntry.Text = t, cEntry.IsEnabled);
					break;
				case ViewCell cView:
					View(cView.View);
					break;
			}
			// The cell's context actions, which Android shows on a long press of the row.
			foreach (MenuItem cItem in pCell.ContextActions)
				Touch("action", cItem, string.IsNullOrEmpty(cItem.Text) ? Source(cItem.IconImageSource) : cItem.Text, () => ((IMenuItemController)cItem).Activate(), null, cItem.IsEnabled && pCell.IsEnabled);
		}

		void TableView(TableView pTable)
		{
			foreach (TableSection cSection in pTable.Root)
			{
				if (!string.IsNullOrEmpty(cSection.Title))
					Line("-- " + cSection.Title + " --");
				foreach (Cell cCell in cSection)
				{
					Cell cThis = cCell;
					Group("row", cCell, cCell.IsEnabled && (cCell is TextCell || cCell is ViewCell) ? () => ((ITableViewController)pTable).Model.RowSelected(cThis) : (Action)null, () => Cell(cThis));
				}
			}
		}

		void ItemsView(ItemsView pItems)
		{
			if (pItems is StructuredItemsView cStructured)
				HeaderOrFooter(cStructured.Header);
			var cItems = pItems.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
			if (cItems.Count == 0)
				HeaderOrFooter(pItems.EmptyView);
			var cSelectable = pItems as SelectableItemsView;
			bool cGrouped = pItems is GroupableItemsView cGroupable && cGroupable.IsGrouped;
			// Every item gets its own view from the template, kept while the item stays in the
			// source and dropped after a drawing without it; Android's RecyclerView makes views
			// only for rows on screen and reuses them for other items.
			Dictionary<object, View> cViews = _itemViews.GetOrCreateValue(pItems);
			var cUsed = new HashSet<object>();
			foreach (object cItem in cItems)
			{
				if (cGrouped)
				{
					var cGroupView = ItemView(pItems, cViews, cUsed, cItem, ((GroupableItemsView)pItems).GroupHeaderTemplate);
					if (cGroupView != null)
						View(cGroupView);
					else
						Line("-- " + cItem + " --");
					foreach (object cChild in (cItem as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())
						Item(pItems, cSelectable, cViews, cUsed, cChild);
				}
				else
					Item(pItems, cSelectable, cViews, cUsed, cItem);
			}
			foreach (object cGone in cViews.Keys.Where(k => !cUsed.Contains(k)).ToList())
			{
				pItems.RemoveLogicalChild(cViews[cGone]);
				cViews.Remove(cGone);
			}
			if (pItems is StructuredItemsView cStructuredEnd)
				HeaderOrFooter(cStructuredEnd.Footer);
		}

		void Item(ItemsView pItems, SelectableItemsView pSelectable, Dictionary<object, View> pViews, HashSet<object> pUsed, object pItem)
		{
			View cView = ItemView(pItems, pViews, pUsed, pItem, pItems.ItemTemplate);
			Action cTap = null;
			if (pSelectable != null && pSelectable.SelectionMode == SelectionMode.Single)
				cTap = () => pSelectable.SelectedItem = pItem;
			else if (pSelectable != null && pSelectable.SelectionMode == SelectionMode.Multiple)
				cTap = () =>
				{
					var cSelected = new List<object>(pSelectable.SelectedItems ?? new List<object>());
					if (!cSelected.Remove(pItem))
						cSelected.Add(pItem);
					pSelectable.SelectedItems = cSelected;
				};
			bool cChosen = pSelectable != null && (Equals(pSelectable.SelectedItem, pItem) || (pSelectable.SelectedItems?.Contains(pItem) ?? false));
			Group(cChosen ? "item *" : "item", cView ?? (Element)pItems, cTap, () =>
			{
				if (cView != null)
					View(cView);
				else
					Line(pItem?.ToString() ?? "");
			});
		}

		/// <summary>The view the template makes for an item, bound to it, kept for the next drawing.</summary>
		static View ItemView(ItemsView pItems, Dictionary<object, View> pViews, HashSet<object> pUsed, object pItem, DataTemplate pTemplate)
		{
			if (pItem == null || pTemplate == null)
				return null;
			pUsed.Add(pItem);
			View cView;
			if (pViews.TryGetValue(pItem, out cView))
				return cView;
			DataTemplate cTemplate = pTemplate is DataTemplateSelector cSelector ? cSelector.SelectTemplate(pItem, pItems) : pTemplate;
			object cContent = cTemplate?.CreateContent();
			cView = cContent as View ?? (cContent as ViewCell)?.View;
			if (cView == null)
				return null;
			pItems.AddLogicalChild(cView);
			cView.BindingContext = pItem;
			pViews[pItem] = cView;
			return cView;
		}
	}
}
