// Stand-in for the Java side of the JNI calls: the Java classes the host itself holds (the SDK a
// binding wraps), written here in C#. A class is defined by its JNI name with its constructors,
// methods and static methods keyed by Java name (and, when given, signature). An instance has a
// handle of its own, so a binding wrapper made over that handle (an Invoker) reaches it through
// JNIEnv.Call*Method as it would reach Java code; what the Java code calls back on a managed
// object (a listener) goes through JNIEnv.CallVoidMethod and the object's [Register] connector.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
	/// <summary>A method body of Java code: the instance (null for a static method) and the call's arguments.</summary>
	public delegate object JavaMethod (JavaInstance self, JValue[] args);

	/// <summary>An object of a Java class the host holds: its class and its fields.</summary>
	public sealed class JavaInstance
	{
		public JavaClass Class { get; internal set; }
		public IntPtr Handle { get; internal set; }
		public readonly Dictionary<string, object> Fields = new Dictionary<string, object> ();

		public object this [string field] {
			get { object value; return Fields.TryGetValue (field, out value) ? value : null; }
			set { Fields [field] = value; }
		}
	}

	/// <summary>A Java class the host holds.</summary>
	public sealed class JavaClass
	{
		readonly Dictionary<string, JavaMethod> methods = new Dictionary<string, JavaMethod> ();
		readonly Dictionary<string, JavaMethod> statics = new Dictionary<string, JavaMethod> ();

		public string Name { get; private set; }
		/// <summary>Runs when Java code (or a binding's constructor) creates an instance.</summary>
		public JavaMethod Constructor { get; set; }

		internal JavaClass (string name)
		{
			Name = name;
		}

		/// <summary>An instance method; signature null matches any overload of the name.</summary>
		public JavaClass Method (string name, string signature, JavaMethod body)
		{
			methods [name + signature] = body;
			return this;
		}

		public JavaClass Static (string name, string signature, JavaMethod body)
		{
			statics [name + signature] = body;
			return this;
		}

		internal JavaMethod Find (bool isStatic, string name, string signature)
		{
			Dictionary<string, JavaMethod> table = isStatic ? statics : methods;
			JavaMethod body;
			if (table.TryGetValue (name + signature, out body) || table.TryGetValue (name, out body))
				return body;
			return null;
		}

		/// <summary>A new instance (as Java code's "new"), without running the constructor.</summary>
		public JavaInstance New ()
		{
			JavaInstance instance = new JavaInstance { Class = this, Handle = JNIEnv.NewHandle () };
			JNIEnv.AddJavaInstance (instance);
			return instance;
		}
	}

	public static partial class JNIEnv
	{
		static readonly Dictionary<string, JavaClass> _javaClasses = new Dictionary<string, JavaClass> ();
		static readonly Dictionary<IntPtr, JavaInstance> _javaInstances = new Dictionary<IntPtr, JavaInstance> ();
		static bool _javaDefined;

		/// <summary>Defines (or returns) a Java class the host holds, by its JNI name.</summary>
		public static JavaClass DefineJavaClass (string name)
		{
			lock (_lock) {
				JavaClass type;
				if (!_javaClasses.TryGetValue (name, out type))
					_javaClasses [name] = type = new JavaClass (name);
				return type;
			}
		}

		internal static void AddJavaInstance (JavaInstance instance)
		{
			lock (_lock)
				_javaInstances [instance.Handle] = instance;
		}

		/// <summary>The Java object of a host class behind a handle, or null.</summary>
		public static JavaInstance GetJavaInstance (IntPtr handle)
		{
			EnsureJavaClasses ();
			lock (_lock) {
				JavaInstance instance;
				return _javaInstances.TryGetValue (handle, out instance) ? instance : null;
			}
		}

		static readonly Dictionary<string, Type[]> _managedClasses = new Dictionary<string, Type[]> ();

		/// <summary>
		/// The managed class registered ([Register]) for the Java class of a host Java object, when
		/// it is of the asked class; else null.
		/// </summary>
		internal static Type GetManagedClass (IntPtr handle, Type asked)
		{
			JavaInstance instance = GetJavaInstance (handle);
			if (instance == null)
				return null;
			string name = instance.Class.Name;
			Type[] types;
			lock (_lock)
				_managedClasses.TryGetValue (name, out types);
			if (types == null) {
				types = AppDomain.CurrentDomain.GetAssemblies ().SelectMany (LoadableTypes)
					.Where (t => t.IsClass && !t.IsAbstract && t.GetCustomAttribute<RegisterAttribute> (false)?.Name == name).ToArray ();
				lock (_lock)
					_managedClasses [name] = types;
			}
			return types.FirstOrDefault (t => asked.IsAssignableFrom (t));
		}

		static IEnumerable<Type> LoadableTypes (Assembly assembly)
		{
			try {
				return assembly.GetTypes ();
			} catch (ReflectionTypeLoadException ex) {
				return ex.Types.Where (t => t != null);
			}
		}

		static JavaClass GetJavaClass (IntPtr jclass)
		{
			EnsureJavaClasses ();
			lock (_lock) {
				string name;
				JavaClass type;
				if (_classNames.TryGetValue (jclass, out name) && _javaClasses.TryGetValue (name, out type))
					return type;
				return null;
			}
		}

		/// <summary>The Java code the host holds is loaded once, before the first call that may reach it.</summary>
		static void EnsureJavaClasses ()
		{
			lock (_lock) {
				if (_javaDefined)
					return;
				_javaDefined = true;
			}
			global::Android.StandIn.SyvezaSdk.Define ();
		}

		/// <summary>A virtual call on an object of a host Java class runs that class's method.</summary>
		static bool TryJavaInstance (IntPtr jobject, JniMember member, JValue[] parms, out object result)
		{
			result = null;
			JavaInstance instance = member == null ? null : GetJavaInstance (jobject);
			JavaMethod body = instance == null ? null : instance.Class.Find (false, member.Name, member.Signature);
			if (body == null)
				return false;
			result = body (instance, parms ?? new JValue [0]);
			return true;
		}

		/// <summary>A static call: the host Java class's static method, else nothing runs and the default value is returned.</summary>
		static object DispatchStatic (IntPtr jclass, IntPtr jmethod, JValue[] parms, Type returnType)
		{
			JniMember member = GetMember (jmethod);
			JavaClass type = member == null ? null : GetJavaClass (jclass);
			JavaMethod body = type == null ? null : type.Find (true, member.Name, member.Signature);
			object result = body == null ? null : body (null, parms ?? new JValue [0]);
			return ToReturn (result, returnType);
		}

		static object ToReturn (object result, Type returnType)
		{
			if (returnType == typeof (void))
				return null;
			if (result == null)
				return returnType.IsValueType ? Activator.CreateInstance (returnType) : null;
			if (returnType.IsInstanceOfType (result))
				return result;
			return Convert.ChangeType (result, returnType);
		}

		/// <summary>Creating an object of a host Java class runs its constructor; any other class gets a bare handle.</summary>
		static IntPtr NewInstanceOf (IntPtr jclass, JValue[] parms)
		{
			JavaClass type = GetJavaClass (jclass);
			if (type == null)
				return NewHandle ();
			JavaInstance instance = type.New ();
			if (type.Constructor != null)
				type.Constructor (instance, parms ?? new JValue [0]);
			return instance.Handle;
		}

		// ---- what Java code reads from its arguments ----

		public static IntPtr ArgHandle (JValue[] args, int index)
		{
			return index < args.Length ? args [index].l : IntPtr.Zero;
		}

		public static int ArgInt (JValue[] args, int index)
		{
			return index < args.Length ? (int) args [index].j : 0;
		}

		public static long ArgLong (JValue[] args, int index)
		{
			return index < args.Length ? args [index].j : 0;
		}

		public static bool ArgBool (JValue[] args, int index)
		{
			return index < args.Length && args [index].j != 0;
		}

		/// <summary>The object behind a handle: a host Java object, else the managed peer or value.</summary>
		public static object ArgObject (JValue[] args, int index)
		{
			IntPtr handle = ArgHandle (args, index);
			return (object) GetJavaInstance (handle) ?? PeekObject (handle);
		}

		public static string ArgString (JValue[] args, int index)
		{
			object value = ArgObject (args, index);
			return value == null ? null : value.ToString ();
		}
	}
}
