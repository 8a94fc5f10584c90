// Stand-in for Mono.Android's Android.Runtime.JNIEnv: the Call*Method family.
// No Java VM is behind it. A virtual call on an object whose class is managed code (a
// Java callable wrapper: an app listener, an implementor) goes through the [Register]
// connector of the implemented method, as the Java peer's native method would; any other
// call would run Java code of the SDK or the platform, which is not here, so it returns the
// default value (0, false, IntPtr.Zero). Nonvirtual calls always run Java code; a static call runs the host's Java class when it holds one (JavaSide.cs).
using System;

namespace Android.Runtime
{
	public static partial class JNIEnv
	{
		/// <summary>
		/// Each virtual and static wrapper forwards to Dispatch or DispatchStatic with the expected
		/// return type and unboxes the object that comes back, so that object must be a boxed value
		/// of exactly that type. The JValue* overloads first copy the arguments with ToArray, which
		/// is also given the method id, and the void ones discard the result. The Nonvirtual
		/// overloads ignore all their arguments and return the type's default.
		/// </summary>
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (IntPtr) Dispatch (jobject, jmethod, null, typeof (IntPtr));
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (IntPtr) Dispatch (jobject, jmethod, parms, typeof (IntPtr));
		}

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (IntPtr) Dispatch (jobject, jmethod, ToArray (jmethod, parms), typeof (IntPtr));
		}

		/// <summary>
		/// Returns IntPtr.Zero without calling anything, unlike Mono.Android's JNIEnv, which
		/// invokes jmethod as declared by jclass on jobject; each CallNonvirtual overload below
		/// does the same with its own default value.
		/// </summary>
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return default (IntPtr);
		}

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return default (IntPtr);
		}

		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return default (IntPtr);
		}

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod)
		{
			return (IntPtr) DispatchStatic (jclass, jmethod, null, typeof (IntPtr));
		}

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (IntPtr) DispatchStatic (jclass, jmethod, parms, typeof (IntPtr));
		}

		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (IntPtr) DispatchStatic (jclass, jmethod, ToArray (jmethod, parms), typeof (IntPtr));
		}

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (bool) Dispatch (jobject, jmethod, null, typeof (bool));
		}

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (bool) Dispatch (jobject, jmethod, parms, typeof (bool));
		}

		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (bool) Dispatch (jobject, jmethod, ToArray (jmethod, parms), typeof (bool));
		}

		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return default (bool);
		}

		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return default (bool);
		}

		public static unsafe bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return default (bool);
		}

		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod)
		{
			return (bool) DispatchStatic (jclass, jmethod, null, typeof (bool));
		}

		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (bool) DispatchStatic (jclass, jmethod, parms, typeof (bool));
		}

		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (bool) DispatchStatic (jclass, jmethod, ToArray (jmethod, parms), typeof (bool));
		}

		public static sbyte CallByteMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (sbyte) Dispatch (jobject, jmethod, null, typeof (sbyte));
		}

		public static sbyte CallByteMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (sbyte) Dispatch (jobject, jmethod, parms, typeof (sbyte));
		}

		public static unsafe sbyte CallByteMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (sbyte) Dispatch (jobject, jmethod, ToArray (jmethod, parms), typeof (sbyte));
		}

		public static sbyte CallNonvirtualByteMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return default (sbyte);
		}

		public static sbyte CallNonvirtualByteMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return default (sbyte);
		}

		public static unsafe sbyte CallNonvirtualByteMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return default (sbyte);
		}

		public static sbyte CallStaticByteMethod (IntPtr jclass, IntPtr jmethod)
		{
			return (sbyte) DispatchStatic (jclass, jmethod, null, typeof (sbyte));
		}

		public static sbyte CallStaticByteMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (sbyte) DispatchStatic (jclass, jmethod, parms, typeof (sbyte));
		}

		public static unsafe sbyte CallStaticByteMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (sbyte) DispatchStatic (jclass, jmethod, ToArray (jmethod, parms), typeof (sbyte));
		}

		public static char CallCharMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (char) Dispatch (jobject, jmethod, null, typeof (char));
		}

		public static char CallCharMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (char) Dispatch (jobject, jmethod, parms, typeof (char));
		}

		public static unsafe char CallCharMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (char) Dispatch (jobject, jmethod, ToArray (jmethod, parms), typeof (char));
		}

		public static char CallNonvirtualCharMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return default (char);
		}

		public static char CallNonvirtualCharMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return default (char);
		}

		public static unsafe char CallNonvirtualCharMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return default (char);
		}

		public static char CallStaticCharMethod (IntPtr jclass, IntPtr jmethod)
		{
			return (char) DispatchStatic (jclass, jmethod, null, typeof (char));
		}

		public static char CallStaticCharMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (char) DispatchStatic (jclass, jmethod, parms, typeof (char));
		}

		public static unsafe char CallStaticCharMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (char) DispatchStatic (jclass, jmethod, ToArray (jmethod, parms), typeof (char));
		}

		public static short CallShortMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (short) Dispatch (jobject, jmethod, null, typeof (short));
		}

		public static short CallShortMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (short) Dispatch (jobject, jmethod, parms, typeof (short));
		}

		public static unsafe short CallShortMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (short) Dispatch (jobject, jmethod, ToArray (jmethod, parms), typeof (short));
		}

		public static short CallNonvirtualShortMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return default (short);
		}

		public static short CallNonvirtualShortMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return default (short);
		}

		public static unsafe short CallNonvirtualShortMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return default (short);
		}

		public static short CallStaticShortMethod (IntPtr jclass, IntPtr jmethod)
		{
			return (short) DispatchStatic (jclass, jmethod, null, typeof (short));
		}

		public static short CallStaticShortMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (short) DispatchStatic (jclass, jmethod, parms, typeof (short));
		}

		public static unsafe short CallStaticShortMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (short) DispatchStatic (jclass, jmethod, ToArray (jmethod, parms), typeof (short));
		}

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (int) Dispatch (jobject, jmethod, null, typeof (int));
		}

		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (int) Dispatch (jobject, jmethod, parms, typeof (int));
		}

		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (int) Dispatch (jobject, jmethod, ToArray (jmethod, parms), typeof (int));
		}

		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return default (int);
		}

		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return default (int);
		}

		public static unsafe int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return default (int);
		}

		public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod)
		{
			return (int) DispatchStatic (jclass, jmethod, null, typeof (int));
		}

		public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (int) DispatchStatic (jclass, jmethod, parms, typeof (int));
		}

		public static unsafe int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (int) DispatchStatic (jclass, jmethod, ToArray (jmethod, parms), typeof (int));
		}

		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (long) Dispatch (jobject, jmethod, null, typeof (long));
		}

		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (long) Dispatch (jobject, jmethod, parms, typeof (long));
		}

		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (long) Dispatch (jobject, jmethod, ToArray (jmethod, parms), typeof (long));
		}

		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return default (long);
		}

		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return default (long);
		}

		public static unsafe long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return default (long);
		}

		public static long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod)
		{
			return (long) DispatchStatic (jclass, jmethod, null, typeof (long));
		}

		public static long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (long) DispatchStatic (jclass, jmethod, parms, typeof (long));
		}

		public static unsafe long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (long) DispatchStatic (jclass, jmethod, ToArray (jmethod, parms), typeof (long));
		}

		public static float CallFloatMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (float) Dispatch (jobject, jmethod, null, typeof (float));
		}

		public static float CallFloatMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (float) Dispatch (jobject, jmethod, parms, typeof (float));
		}

		public static unsafe float CallFloatMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (float) Dispatch (jobject, jmethod, ToArray (jmethod, parms), typeof (float));
		}

		public static float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return default (float);
		}

		public static float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return default (float);
		}

		public static unsafe float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return default (float);
		}

		public static float CallStaticFloatMethod (IntPtr jclass, IntPtr jmethod)
		{
			return (float) DispatchStatic (jclass, jmethod, null, typeof (float));
		}

		public static float CallStaticFloatMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (float) DispatchStatic (jclass, jmethod, parms, typeof (float));
		}

		public static unsafe float CallStaticFloatMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (float) DispatchStatic (jclass, jmethod, ToArray (jmethod, parms), typeof (float));
		}

		public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (double) Dispatch (jobject, jmethod, null, typeof (double));
		}

		public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (double) Dispatch (jobject, jmethod, parms, typeof (double));
		}

		public static unsafe double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (double) Dispatch (jobject, jmethod, ToArray (jmethod, parms), typeof (double));
		}

		public static double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
			return default (double);
		}

		public static double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return default (double);
		}

		public static unsafe double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return default (double);
		}

		public static double CallStaticDoubleMethod (IntPtr jclass, IntPtr jmethod)
		{
			return (double) DispatchStatic (jclass, jmethod, null, typeof (double));
		}

		public static double CallStaticDoubleMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (double) DispatchStatic (jclass, jmethod, parms, typeof (double));
		}

		public static unsafe double CallStaticDoubleMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (double) DispatchStatic (jclass, jmethod, ToArray (jmethod, parms), typeof (double));
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod)
		{
			Dispatch (jobject, jmethod, null, typeof (void));
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			Dispatch (jobject, jmethod, parms, typeof (void));
		}

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			Dispatch (jobject, jmethod, ToArray (jmethod, parms), typeof (void));
		}

		/// <summary>
		/// Does nothing: the Java method is not run, so none of its side effects happen.
		/// </summary>
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod)
		{
		}

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
		}

		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
		}

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod)
		{
			DispatchStatic (jclass, jmethod, null, typeof (void));
		}

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			DispatchStatic (jclass, jmethod, parms, typeof (void));
		}

		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			DispatchStatic (jclass, jmethod, ToArray (jmethod, parms), typeof (void));
		}
	}
}
