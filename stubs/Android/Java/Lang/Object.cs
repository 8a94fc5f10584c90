// Stand-in for Mono.Android's Java.Lang.Object: the managed peer of a Java object.
// No Java VM is behind it. The handle is a number from the stand-in JNIEnv, under which
// the peer is registered, so GetObject<T> finds the managed object again for a handle
// (the way Java hands objects back to .NET in callbacks).
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IDisposable
	{
		IntPtr handle;

		/// <summary>Creates the Java peer of a managed class (an app listener, an implementor).</summary>
		public Object ()
		{
			if (Handle != IntPtr.Zero)
				return;
			SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "()V");
		}

		/// <summary>Wraps an existing Java object; IntPtr.Zero leaves the handle for the subclass to set.</summary>
		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle {
			get { return handle; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return JNIEnv.FindClass ("java/lang/Object"); }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Java.Lang.Object); }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if ((transfer & JniHandleOwnership.DoNotRegister) == 0)
				JNIEnv.AddObject (value, this);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer)
			where T : class, IJavaObject
		{
			return (T) GetObject (handle, transfer, typeof (T));
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer)
			where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public static Java.Lang.Object GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return (Java.Lang.Object) GetObject (handle, transfer, typeof (Java.Lang.Object));
		}

		/// <summary>
		/// The managed peer registered for the handle when it is of the asked type; otherwise a new
		/// wrapper of that type, or of its Invoker when the type is an interface or abstract (the
		/// name the binding generator gives it, "IXxxInvoker").
		/// </summary>
		internal static IJavaObject GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			IJavaObject peer = JNIEnv.PeekObject (handle) as IJavaObject;
			if (peer != null && (type == null || type.IsInstanceOfType (peer)))
				return peer;
			Type wrapper = type ?? typeof (Java.Lang.Object);
			// As Mono.Android does, an object of a Java class the host holds comes as the managed
			// class registered for that Java class when it is of the asked class.
			if (!wrapper.IsInterface)
				wrapper = JNIEnv.GetManagedClass (handle, wrapper) ?? wrapper;
			if (wrapper.IsInterface || wrapper.IsAbstract) {
				Type invoker = wrapper.Assembly.GetType (wrapper.FullName + "Invoker", false);
				if (invoker == null)
					throw new NotSupportedException (string.Format ("Unable to find Invoker for type '{0}'.", wrapper.FullName));
				wrapper = invoker;
			}
			try {
				return (IJavaObject) Activator.CreateInstance (wrapper, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					null, new object [] { handle, transfer }, null);
			} catch (TargetInvocationException ex) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (ex.InnerException).Throw ();
				throw;
			}
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (handle == IntPtr.Zero)
				return;
			JNIEnv.RemoveObject (handle, this);
			handle = IntPtr.Zero;
		}

		/// <summary>A Java array travels as an object; this reads it back.</summary>
		public static explicit operator Java.Lang.Object[] (Java.Lang.Object value)
		{
			if (value == null)
				return null;
			Java.Lang.Object[] stored = JNIEnv.PeekObject (value.Handle) as Java.Lang.Object[];
			if (stored != null)
				return (Java.Lang.Object[]) stored.Clone ();
			return JNIEnv.GetArray<Java.Lang.Object> (value.Handle);
		}

		public static implicit operator Java.Lang.Object (Java.Lang.Object[] value)
		{
			if (value == null)
				return null;
			return new Java.Lang.Object (JNIEnv.NewArray (value), JniHandleOwnership.TransferLocalRef);
		}
	}
}
