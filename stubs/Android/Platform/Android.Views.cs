// Stand-in for Mono.Android's Android.Views, Android.Views.InputMethods, Android.Widget,
// Android.Text and Android.Text.Method namespaces: only the types and members the heads call.
// Nothing is drawn: views keep the values set on them, and PerformClick raises Click (the
// stand-in's touch).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Views
{
	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper() { }
		public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { }

		protected virtual void OnApplyThemeResource(Resources.Theme theme, int resid, bool first) { }
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0,
		CenterHorizontal = 1,
		Left = 3,
		CenterVertical = 16,
		Center = 17,
		Start = 8388611,
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
	}

	public enum OverScrollMode
	{
		Always = 0,
		IfContentScrolls = 1,
		Never = 2,
	}

	public enum ScrollbarStyles
	{
		InsideOverlay = 0,
		InsideInset = 16777216,
		OutsideOverlay = 33554432,
		OutsideInset = 50331648,
	}

	public enum MetaKeyStates
	{
		None = 0,
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		float _x, _y;

		public MotionEvent(MotionEventActions pAction) { Action = pAction; }

		/// <summary>A touch at (x, y) pixels, eventTime ms after boot, of a gesture that went down at downTime.</summary>
		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
			=> new MotionEvent(action) { DownTime = downTime, EventTime = eventTime, _x = x, _y = y };

		public MotionEventActions Action { get; }
		public MotionEventActions ActionMasked => Action;
		public long DownTime { get; private set; }
		public long EventTime { get; private set; }
		public float GetX() => _x;
		public float GetY() => _y;
	}

	public interface IMenuItem : Android.Runtime.IJavaObject
	{
		int ItemId { get; }
	}

	public interface IViewParent : Android.Runtime.IJavaObject
	{
		void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
	}

	public interface IWindowManager : Android.Runtime.IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	public class Display : Java.Lang.Object
	{
		public void GetSize(Point outSize)
		{
			outSize.X = StandIn.Host.WidthPixels;
			outSize.Y = StandIn.Host.HeightPixels;
		}
	}

	public class Window : Java.Lang.Object
	{
		readonly Context _context;
		View _decorView;

		internal Window(Context pContext) { _context = pContext; }

		public IWindowManager WindowManager { get; } = new DefaultWindowManager();
		public View DecorView => _decorView ?? (_decorView = new View(_context));
		public void SetLayout(int width, int height) { }

		sealed class DefaultWindowManager : Java.Lang.Object, IWindowManager
		{
			public Display DefaultDisplay { get; } = new Display();
		}
	}

	public class View : Java.Lang.Object
	{
		Context _context;
		IOnTouchListener _touchListener;

		protected View() { }
		public View(Context context) { _context = context; }

		public Context Context => _context ?? Android.App.Application.Context;

		public event EventHandler Click;
		public event EventHandler<GenericMotionEventArgs> GenericMotion;
		public event EventHandler<TouchEventArgs> Touch;

		public IBinder WindowToken => null;
		public IViewParent Parent { get; internal set; }
		public OverScrollMode OverScrollMode { get; set; }
		public ScrollbarStyles ScrollBarStyle { get; set; }
		public bool VerticalScrollBarEnabled { get; set; }
		public float ScaleY { get; set; } = 1f;
		public int Width { get; internal set; }
		public int Height { get; internal set; }
		public int MeasuredWidth { get; private set; }
		public string ContentDescription { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public Drawable Background { get; private set; }

		public void ClearFocus() { }
		public virtual void Draw(Canvas canvas) { }
		public void InitializeScrollbars(TypedArray a) { }
		/// <summary>
		/// Only the width spec's size bits are kept; its two mode bits are dropped, whatever the
		/// mode, and OnMeasure is not called. A spec of 0x40000000 | 300 (EXACTLY, 300) gives 300,
		/// and the height spec is ignored.
		/// </summary>
		public void Measure(int widthMeasureSpec, int heightMeasureSpec) { MeasuredWidth = widthMeasureSpec & 0x3FFFFFFF; }
		public virtual void SetBackgroundColor(Color color) { }
		public void SetBackgroundDrawable(Drawable background) { Background = background; }
		public void SetOnTouchListener(IOnTouchListener l) { _touchListener = l; }
		public void SetPadding(int left, int top, int right, int bottom) { }

		/// <summary>A tap on the view: raises Click.</summary>
		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}

		/// <summary>A touch on the view: the touch listener, then Touch (GenericMotion is for a mouse or joystick, not a finger).</summary>
		public bool DispatchTouchEvent(MotionEvent e)
		{
			// Android stops at a touch listener that returns true, and otherwise runs the view's
			// own touch handling. Here the listener's result is only returned, and Touch is raised
			// on every event with Handled already true. Its Handled value is never read, and no
			// touch here raises Click.
			bool cHandled = _touchListener != null && _touchListener.OnTouch(this, e);
			Touch?.Invoke(this, new TouchEventArgs(true, e));
			return cHandled;
		}

		public interface IOnTouchListener : Android.Runtime.IJavaObject
		{
			bool OnTouch(View v, MotionEvent e);
		}

		public class GenericMotionEventArgs : EventArgs
		{
			public GenericMotionEventArgs(bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}
	}

	public class ViewGroup : View, IViewParent
	{
		readonly List<View> _children = new List<View>();

		protected ViewGroup() { }
		public ViewGroup(Context context) : base(context) { }

		public int ChildCount => _children.Count;
		public View GetChildAt(int index) => _children[index];

		public void AddView(View child)
		{
			// A child that already has a parent is added again here, where Android throws
			// IllegalStateException.
			_children.Add(child);
			child.Parent = this;
		}

		public void AddView(View child, LayoutParams @params)
		{
			child.LayoutParameters = @params;
			AddView(child);
		}

		protected virtual void DispatchDraw(Canvas canvas) { }
		protected virtual void OnLayout(bool changed, int l, int t, int r, int b) { }
		public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }
		}
	}

	public class GestureDetector : Java.Lang.Object
	{
		readonly IOnGestureListener _listener;

		public GestureDetector(IOnGestureListener listener) { _listener = listener; }

		// ViewConfiguration's touch slop and minimum fling velocity (8 dp, 50 dp a second).
		static float TouchSlop => 8 * Android.StandIn.Host.Density;
		static float MinimumFlingVelocity => 50 * Android.StandIn.Host.Density;

		MotionEvent _down;

		/// <summary>
		/// Down goes to OnDown; an up that stayed within the touch slop is a tap (OnSingleTapUp), one
		/// that moved off and ends faster than the minimum fling velocity is a fling (OnFling, with
		/// the velocity in pixels a second from the down to the up).
		/// </summary>
		public bool OnTouchEvent(MotionEvent e)
		{
			if (e == null)
				return false;
			if (e.Action == MotionEventActions.Down)
			{
				_down = e;
				return _listener.OnDown(e);
			}
			if (e.Action != MotionEventActions.Up)
				return false;
			MotionEvent cDown = _down;
			_down = null;
			if (cDown == null)
				return _listener.OnSingleTapUp(e);
			float cDx = e.GetX() - cDown.GetX(), cDy = e.GetY() - cDown.GetY();
			if (cDx * cDx + cDy * cDy <= TouchSlop * TouchSlop)
				return _listener.OnSingleTapUp(e);
			// Velocity is the average from down to up (at least 1 ms), where Android tracks recent
			// movement. At density 2 (slop 16 px, fling 100 px/s), a down at (0,0) at 0 ms and an
			// up at (100,0) at 200 ms give 500 px/s, a fling. The same up at 2000 ms gives 50 px/s
			// and returns false. OnScroll, OnShowPress and OnLongPress are never called here.
			float cSeconds = Math.Max(1, e.EventTime - cDown.EventTime) / 1000f;
			float cVx = cDx / cSeconds, cVy = cDy / cSeconds;
			if (Math.Abs(cVx) > MinimumFlingVelocity || Math.Abs(cVy) > MinimumFlingVelocity)
				return _listener.OnFling(cDown, e, cVx, cVy);
			return false;
		}

		public interface IOnGestureListener : Android.Runtime.IJavaObject
		{
			bool OnDown(MotionEvent e);
			bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			void OnLongPress(MotionEvent e);
			bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress(MotionEvent e);
			bool OnSingleTapUp(MotionEvent e);
		}

		public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
		{
			public virtual bool OnDown(MotionEvent e) => false;
			public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
			public virtual void OnLongPress(MotionEvent e) { }
			public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
			public virtual void OnShowPress(MotionEvent e) { }
			public virtual bool OnSingleTapUp(MotionEvent e) => false;
		}
	}
}

namespace Android.Views.InputMethods
{
	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
		ImplicitOnly = 1,
		NotAlways = 2,
	}

	/// <summary>There is no soft keyboard: hiding it always succeeds.</summary>
	public class InputMethodManager : Java.Lang.Object
	{
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
	}
}

namespace Android.Text
{
	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
		{
			Text = text;
			Start = start;
			BeforeCount = before;
			AfterCount = after;
		}

		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}
}

namespace Android.Text.Method
{
	public interface IMovementMethod : Android.Runtime.IJavaObject
	{
	}

	public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public static IMovementMethod Instance { get; } = new ScrollingMovementMethod();
	}
}

namespace Android.Widget
{
	using Android.Views;

	public class TextView : View
	{
		string _text = "";

		protected TextView() { }
		public TextView(Context context) : base(context) { }

		public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

		public GravityFlags Gravity { get; set; }
		public float TextSize { get; set; } = 14f;
		public Color TextColor { get; private set; }

		public string Text
		{
			get { return _text; }
			set { SetText(value, BufferType.Normal); }
		}

		public void SetText(string text, BufferType type)
		{
			string cBefore = _text;
			_text = text ?? "";
			TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(_text, 0, cBefore.Length, _text.Length));
		}

		public void SetMaxLines(int maxLines) { }
		public void SetMovementMethod(Android.Text.Method.IMovementMethod movement) { }
		public void SetTextColor(Color color) { TextColor = color; }
		/// <summary>
		/// The unit is ignored, so SetTextSize(Sp, 14) reads back 14. Android's TextSize is in
		/// pixels, scaled by density for Dip and Sp.
		/// </summary>
		public void SetTextSize(ComplexUnitType unit, float size) { TextSize = size; }

		public enum BufferType
		{
			Normal = 0,
			Spannable = 1,
			Editable = 2,
		}
	}

	public class EditText : TextView
	{
		protected EditText() { }
		public EditText(Context context) : base(context) { }
	}

	public class ImageView : View
	{
		protected ImageView() { }
		public ImageView(Context context) : base(context) { }
	}

	public abstract class CompoundButton : Button
	{
		bool _checked;

		protected CompoundButton() { }
		protected CompoundButton(Context context) : base(context) { }

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public bool Checked
		{
			get { return _checked; }
			set
			{
				if (_checked == value)
					return;
				_checked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }

			public bool IsChecked { get; }
		}
	}

	public class Button : TextView
	{
		protected Button() { }
		public Button(Context context) : base(context) { }
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton(Context context) : base(context) { }
	}

	public class Switch : CompoundButton
	{
		public Switch(Context context) : base(context) { }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }

		public GravityFlags Gravity { get; private set; }
		public void SetGravity(GravityFlags gravity) { Gravity = gravity; }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }

			public float Weight { get; set; }
		}
	}

	public class ProgressBar : View
	{
		public ProgressBar(Context context) : base(context) { }

		public Drawable ProgressDrawable { get; set; } = new Drawable();
	}

	public interface IAdapter : Android.Runtime.IJavaObject
	{
		int Count { get; }
	}

	public interface ISpinnerAdapter : IAdapter
	{
	}

	public interface IListAdapter : IAdapter
	{
	}

	public class ArrayAdapter<T> : Java.Lang.Object, ISpinnerAdapter, IListAdapter
	{
		readonly List<T> _items;

		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { _items = new List<T>(objects); }
		public ArrayAdapter(Context context, int textViewResourceId, T[] objects) { _items = new List<T>(objects); }

		public int Count => _items.Count;
		public T GetItem(int position) => _items[position];
		public void SetDropDownViewResource(int resource) { }
	}

	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView(Context context) : base(context) { }

		public class ItemSelectedEventArgs : EventArgs
		{
			public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class ItemLongClickEventArgs : EventArgs
		{
			public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id)
			{
				Handled = handled;
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public bool Handled { get; set; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public class Spinner : AdapterView
	{
		public Spinner(Context context) : base(context) { }

		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		public ISpinnerAdapter Adapter { get; set; }
		public int SelectedItemPosition { get; private set; } = -1;

		public void SetSelection(int position)
		{
			SelectedItemPosition = position;
			// ItemSelected is raised at once on every call, even for the current position, with a
			// null view and the position as id. Android raises it later, only when the selection
			// changes, with the row view and the adapter's item id.
			ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, position));
		}
	}

	public class ListView : AdapterView
	{
		readonly HashSet<int> _checked = new HashSet<int>();

		public ListView(Context context) : base(context) { }

		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

		public IListAdapter Adapter { get; set; }

		/// <summary>
		/// This always returns null, where Android returns the adapter's item at that position.
		/// </summary>
		public Java.Lang.Object GetItemAtPosition(int position) => null;

		public void SetItemChecked(int position, bool value)
		{
			if (value) _checked.Add(position); else _checked.Remove(position);
		}

		/// <summary>A long press on a row.</summary>
		public bool PerformItemLongClick(View view, int position, long id)
		{
			var cArgs = new ItemLongClickEventArgs(true, this, view, position, id);
			ItemLongClick?.Invoke(this, cArgs);
			return cArgs.Handled;
		}
	}
}
