// Stand-in for Mono.Android's java.lang value classes, Enum, Class and the small interfaces.
// No Java VM is behind them: each keeps its value in managed memory.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/CharSequence", DoNotGenerateAcw = true)]
	public partial interface ICharSequence : IJavaObject
	{
		int Length ();
		char CharAt (int index);
		string ToString ();
	}

	[Register ("java/lang/Comparable", DoNotGenerateAcw = true)]
	public partial interface IComparable : IJavaObject
	{
		int CompareTo (Java.Lang.Object o);
	}

	[Register ("java/lang/Runnable", DoNotGenerateAcw = true)]
	public partial interface IRunnable : IJavaObject
	{
		void Run ();
	}

	/// <summary>Runs an action; the managed code behind a java.lang.Runnable.</summary>
	[Register ("mono/java/lang/Runnable")]
	public partial class Runnable : Java.Lang.Object, IRunnable
	{
		readonly Action handler;

		public Runnable (Action handler)
		{
			this.handler = handler;
		}

		public virtual void Run ()
		{
			if (handler != null)
				handler ();
		}
	}

	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed partial class String : Java.Lang.Object, ICharSequence, IComparable
	{
		readonly string value;

		public String (string value)
		{
			this.value = value ?? string.Empty;
		}

		public String (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
			object stored = JNIEnv.PeekObject (handle);
			value = stored as string ?? string.Empty;
		}

		public int Length ()
		{
			return value.Length;
		}

		public char CharAt (int index)
		{
			return value [index];
		}

		public int CompareTo (Java.Lang.Object o)
		{
			// Null gives a positive result here, where Java's String.compareTo throws
			// NullPointerException.
			return string.CompareOrdinal (value, o == null ? null : o.ToString ());
		}

		public override string ToString ()
		{
			return value;
		}

		public override bool Equals (object obj)
		{
			return obj is Java.Lang.String && ((Java.Lang.String) obj).value == value;
		}

		public override int GetHashCode ()
		{
			return value.GetHashCode ();
		}
	}

	[Register ("java/lang/Number", DoNotGenerateAcw = true)]
	public abstract partial class Number : Java.Lang.Object
	{
		protected Number () { }
		protected Number (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract double DoubleValue ();
		/// <summary>
		/// Long and Double inherit this cast through double, so a long outside int range does not
		/// keep its low 32 bits as it does with Java's intValue.
		/// </summary>
		public virtual int IntValue () { return (int) DoubleValue (); }
		public virtual long LongValue () { return (long) DoubleValue (); }
		public virtual float FloatValue () { return (float) DoubleValue (); }
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed partial class Integer : Number, IComparable
	{
		readonly int value;
		public Integer (int value) { this.value = value; }
		public override double DoubleValue () { return value; }
		public override int IntValue () { return value; }
		public int CompareTo (Java.Lang.Object o) { return value.CompareTo (((Integer) o).value); }
		public static string ToString (int i) { return i.ToString (System.Globalization.CultureInfo.InvariantCulture); }
		public static Integer ValueOf (int i) { return new Integer (i); }
		public override string ToString () { return ToString (value); }
	}

	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public sealed partial class Long : Number, IComparable
	{
		readonly long value;
		public Long (long value) { this.value = value; }
		public override double DoubleValue () { return value; }
		public override long LongValue () { return value; }
		public int CompareTo (Java.Lang.Object o) { return value.CompareTo (((Long) o).value); }
		/// <summary>Java's Long.toString(long): the decimal digits, with a leading minus sign when negative.</summary>
		public static string ToString (long l) { return l.ToString (System.Globalization.CultureInfo.InvariantCulture); }
		public static Long ValueOf (long l) { return new Long (l); }
		public override string ToString () { return ToString (value); }
	}

	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed partial class Double : Number, IComparable
	{
		readonly double value;
		public Double (double value) { this.value = value; }
		public override double DoubleValue () { return value; }
		/// <summary>
		/// Here NaN sorts lowest and -0.0 equals 0.0, where Java's Double.compareTo sorts NaN
		/// highest and -0.0 below 0.0.
		/// </summary>
		public int CompareTo (Java.Lang.Object o) { return value.CompareTo (((Double) o).value); }
		/// <summary>
		/// 1.0 prints "1" here, where Java's Double.toString gives "1.0".
		/// </summary>
		public override string ToString () { return value.ToString ("R", System.Globalization.CultureInfo.InvariantCulture); }
	}

	[Register ("java/lang/Float", DoNotGenerateAcw = true)]
	public sealed partial class Float : Number, IComparable
	{
		readonly float value;
		public Float (float value) { this.value = value; }
		public override double DoubleValue () { return value; }
		public override float FloatValue () { return value; }
		public int CompareTo (Java.Lang.Object o) { return value.CompareTo (((Float) o).value); }
		public override string ToString () { return value.ToString ("R", System.Globalization.CultureInfo.InvariantCulture); }
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed partial class Boolean : Java.Lang.Object, IComparable
	{
		readonly bool value;
		public Boolean (bool value) { this.value = value; }
		public bool BooleanValue () { return value; }
		public int CompareTo (Java.Lang.Object o) { return value.CompareTo (((Boolean) o).value); }
		public override string ToString () { return value ? "true" : "false"; }
	}

	/// <summary>
	/// Base of the bound Java enums. Their constants are Java static fields of the SDK, which is
	/// not here, so the bound classes read them as null.
	/// </summary>
	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract partial class Enum : Java.Lang.Object, IComparable
	{
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// These are fixed values: every constant compares equal, with no name and ordinal 0, where
		/// Java follows each constant's declaration.
		/// </summary>
		public int CompareTo (Java.Lang.Object o)
		{
			return 0;
		}

		public string Name ()
		{
			return null;
		}

		public int Ordinal ()
		{
			return 0;
		}
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed partial class Class : Java.Lang.Object
	{
		public Class (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}

		public string Name {
			get { return JNIEnv.GetClassName (Handle); }
		}

		public static Class FromType (Type type)
		{
			return new Class (JNIEnv.FindClass (type), JniHandleOwnership.DoNotTransfer);
		}
	}
}
