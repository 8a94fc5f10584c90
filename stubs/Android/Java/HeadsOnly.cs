// Stand-in for Mono.Android's Java.* types that the Android stand-in itself (not the binding) needs
// and the Java.* stand-in does not hold yet.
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
