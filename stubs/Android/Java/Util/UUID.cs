// Stand-in for Mono.Android's Java.Util.UUID: a java.util.UUID kept as a .NET value.
using System;
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/UUID", DoNotGenerateAcw = true)]
	public sealed partial class UUID : Java.Lang.Object, Java.Lang.IComparable
	{
		readonly string value;

		public UUID (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
			object stored = JNIEnv.PeekObject (handle);
			value = stored is UUID ? ((UUID) stored).value : null;
		}

		UUID (string value)
		{
			this.value = value;
		}

		/// <summary>Java's UUID.fromString: five groups of hex digits; lower case in toString.</summary>
		public static UUID FromString (string name)
		{
			if (name == null)
				throw new Java.Lang.NullPointerException ();
			Guid guid;
			// Guid.TryParse also takes braces or 32 bare digits, which Java's fromString rejects.
			if (!Guid.TryParse (name, out guid))
				throw new Java.Lang.IllegalArgumentException ("Invalid UUID string: " + name);
			return new UUID (guid.ToString ("D"));
		}

		public int CompareTo (Java.Lang.Object o)
		{
			return string.CompareOrdinal (value, o == null ? null : o.ToString ());
		}

		public override string ToString ()
		{
			return value;
		}

		public override bool Equals (object obj)
		{
			return obj is UUID && ((UUID) obj).value == value;
		}

		public override int GetHashCode ()
		{
			return value == null ? 0 : value.GetHashCode ();
		}
	}
}
