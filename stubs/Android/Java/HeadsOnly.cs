// Stand-in for the parts of Mono.Android's Java.* that the heads and the Android stand-in need and
// the rest of the Java.* stand-in (Java/*/) does not hold: ClassCastException, and the conversion
// of a string to Java.Lang.Object (a partial piece of Java.Lang.Object).
namespace Java.Lang
{
	/// <summary>Thrown by a preference read with the wrong type, as on Android.</summary>
	public partial class ClassCastException : RuntimeException
	{
		public ClassCastException () { }
		public ClassCastException (string message) : base (message) { }
	}
}

namespace Java.Lang
{
	/// <summary>A string passes where a Java object is taken (LruCache.Get(key)), as Mono.Android allows.</summary>
	public partial class Object
	{
		public static implicit operator Java.Lang.Object (string value)
		{
			return value == null ? null : new Java.Lang.String (value);
		}
	}
}
