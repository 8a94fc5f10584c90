// Stand-in for Mono.Android's Android.Runtime attributes and handle types (no Android runtime here).
using System;

namespace Android.Runtime
{
	/// <summary>
	/// Names the Java class, method or field a managed member stands for. For a method,
	/// Connector names the static method that returns the delegate Java calls back through.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector)
			: this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public string ApiSince { get; set; }
	}

	/// <summary>Marks an int parameter or return value as carrying a generated enum.</summary>
	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	/// <summary>What a wrapper does with the JNI reference it is given.</summary>
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
		DoNotRegister = 16,
	}

	/// <summary>A managed object that stands for a Java object.</summary>
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	/// <summary>A Java object seen as another Java type; here each Java object is its managed peer, so it is a cast.</summary>
	public static class Extensions
	{
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject
		{
			return (TResult) instance;
		}
	}

	/// <summary>One JNI call argument.</summary>
	public struct JValue
	{
		internal long j;
		internal double d;
		internal IntPtr l;

		public static JValue Zero = new JValue (IntPtr.Zero);

		public JValue (bool value) : this () { j = value ? 1 : 0; }
		public JValue (sbyte value) : this () { j = value; }
		public JValue (char value) : this () { j = value; }
		public JValue (short value) : this () { j = value; }
		public JValue (int value) : this () { j = value; }
		public JValue (long value) : this () { j = value; }
		public JValue (float value) : this () { d = value; }
		public JValue (double value) : this () { d = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	/// <summary>
	/// Wraps the delegates handed to Java. The real one adds exception marshalling; here the
	/// callbacks run in the caller's frame, so the delegate is returned as it is.
	/// </summary>
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate (Delegate dlg)
		{
			if (dlg == null)
				throw new ArgumentNullException (nameof (dlg));
			return dlg;
		}
	}

	/// <summary>Raised when a Java throwable is not handled (never raised by the stand-in).</summary>
	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs (Exception exception)
		{
			Exception = exception;
		}

		public bool Handled { get; set; }
		public Exception Exception { get; }
	}

	public static class AndroidEnvironment
	{
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;
	}

	/// <summary>Resource ids need no update in the stand-in.</summary>
	public static class ResourceIdManager
	{
		public static void UpdateIdValues ()
		{
		}
	}
}
