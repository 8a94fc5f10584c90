// Stand-in for Mono.Android's Java.Lang.Throwable and the java.lang exception classes used here.
// No Java VM is behind them: they are .NET exceptions that carry a stand-in handle.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public partial class Throwable : System.Exception, IJavaObject
	{
		IntPtr handle;

		public Throwable ()
			: this ((string) null)
		{
		}

		public Throwable (string message)
			: base (message)
		{
			handle = JNIEnv.NewHandle ();
			JNIEnv.AddObject (handle, this);
		}

		public Throwable (string message, Throwable cause)
			: base (message, cause)
		{
			handle = JNIEnv.NewHandle ();
			JNIEnv.AddObject (handle, this);
		}

		public Throwable (IntPtr handle, JniHandleOwnership transfer)
			: base ()
		{
			this.handle = handle;
			JNIEnv.AddObject (handle, this);
		}

		public IntPtr Handle {
			get { return handle; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return JNIEnv.FindClass ("java/lang/Throwable"); }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Java.Lang.Throwable); }
		}

		public virtual string LocalizedMessage {
			get { return Message; }
		}

		public virtual Throwable Cause {
			get { return InnerException as Throwable; }
		}

		/// <summary>Java prints the stack trace to standard error; so does the stand-in.</summary>
		public virtual void PrintStackTrace ()
		{
			// What is printed is .NET's Exception.ToString(): the type name, the message and the
			// managed stack trace. Java frames do not appear, and the layout is not Java's.
			Console.Error.WriteLine (ToString ());
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			JNIEnv.RemoveObject (handle, this);
			handle = IntPtr.Zero;
		}
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public partial class Exception : Throwable
	{
		public Exception () { }
		public Exception (string message) : base (message) { }
		public Exception (string message, Throwable cause) : base (message, cause) { }
		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public partial class RuntimeException : Exception
	{
		public RuntimeException () { }
		public RuntimeException (string message) : base (message) { }
		public RuntimeException (string message, Throwable cause) : base (message, cause) { }
		public RuntimeException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
	public partial class IllegalStateException : RuntimeException
	{
		public IllegalStateException () { }
		public IllegalStateException (string message) : base (message) { }
		public IllegalStateException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
	public partial class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException () { }
		public IllegalArgumentException (string message) : base (message) { }
		public IllegalArgumentException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Java.Lang
{
	[Register ("java/lang/NullPointerException", DoNotGenerateAcw = true)]
	public partial class NullPointerException : RuntimeException
	{
		public NullPointerException () { }
		public NullPointerException (string message) : base (message) { }
		public NullPointerException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
