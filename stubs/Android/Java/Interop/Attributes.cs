// Stand-in for Mono.Android's Java.Interop attributes and the java.net / java.util.zip types used here.
using System;

namespace Java.Interop
{
	/// <summary>Names the Java type parameters of a generic binding type.</summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string[] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string[] TypeParameters { get; }
	}

	/// <summary>Exports a managed method to Java under the given name (e.g. for a layout's onClick).</summary>
	[AttributeUsage (AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute ()
		{
		}

		public ExportAttribute (string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}

namespace Java.Net
{
	[Android.Runtime.Register ("java/net/UnknownHostException", DoNotGenerateAcw = true)]
	public partial class UnknownHostException : Java.IO.IOException
	{
		public UnknownHostException () { }
		public UnknownHostException (string message) : base (message) { }
	}
}

namespace Java.Util.Zip
{
	[Android.Runtime.Register ("java/util/zip/ZipException", DoNotGenerateAcw = true)]
	public partial class ZipException : Java.IO.IOException
	{
		public ZipException () { }
		public ZipException (string message) : base (message) { }
	}
}
