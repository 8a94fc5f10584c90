// Stand-in for Mono.Android's Android.Runtime.JNIEnv. No Java VM is behind it; the Java classes the
// host itself holds (the beacon SDK, see JavaSide.cs) are written in C#.
// A handle is a number given out here. It names either a managed peer (a Java.Lang.Object,
// registered by the object's constructor and held weakly, as the real runtime does) or a
// value on the "Java side" (an array). A local reference made here (NewString, NewArray,
// ToLocalJniHandle of a new list) keeps its object alive until DeleteLocalRef. FindClass and Get*ID hand out handles that remember the names they
// were asked for, so a call can be matched to the [Register] attribute of a managed method.
// References are the handles themselves: New*Ref returns its argument, Delete*Ref does nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Android.Runtime
{
	public static partial class JNIEnv
	{
		sealed class JniMember
		{
			public IntPtr Class;
			public string Name;
			public string Signature;
		}

		static readonly object _lock = new object ();
		static long _lastHandle = 0x10000;
		static readonly Dictionary<IntPtr, object> _objects = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<IntPtr, object> _localRefs = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<string, IntPtr> _classes = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<IntPtr, string> _classNames = new Dictionary<IntPtr, string> ();
		static readonly Dictionary<string, IntPtr> _memberIds = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<IntPtr, JniMember> _members = new Dictionary<IntPtr, JniMember> ();
		static readonly Dictionary<string, IntPtr> _fieldValues = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<string, Delegate> _callbacks = new Dictionary<string, Delegate> ();

		/// <summary>The JNIEnv pointer handed to the n_* callbacks.</summary>
		public static IntPtr Handle { get; } = new IntPtr (0x7e57);

		internal static IntPtr NewHandle ()
		{
			lock (_lock)
				return new IntPtr (++_lastHandle);
		}

		/// <summary>Registers the managed peer (or Java-side value) named by a handle; the first one stays.</summary>
		internal static void AddObject (IntPtr handle, object value)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (_lock) {
				if (PeekObject (handle) == null)
					_objects [handle] = value is IJavaObject ? new WeakReference (value) : value;
			}
		}

		internal static void RemoveObject (IntPtr handle, object value)
		{
			lock (_lock) {
				if (ReferenceEquals (PeekObject (handle), value)) {
					_objects.Remove (handle);
					_localRefs.Remove (handle);
				}
			}
		}

		internal static object PeekObject (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (_lock) {
				object value;
				if (!_objects.TryGetValue (handle, out value))
					return null;
				WeakReference weak = value as WeakReference;
				if (weak == null)
					return value;
				object target = weak.Target;
				if (target == null)
					_objects.Remove (handle);
				return target;
			}
		}

		/// <summary>Keeps a new object alive while its handle is a local reference.</summary>
		internal static IntPtr AddLocalRef (IJavaObject value)
		{
			if (value == null || value.Handle == IntPtr.Zero)
				return IntPtr.Zero;
			lock (_lock)
				_localRefs [value.Handle] = value;
			return value.Handle;
		}

		// ---- classes ----

		public static IntPtr FindClass (string classname)
		{
			lock (_lock) {
				IntPtr handle;
				if (!_classes.TryGetValue (classname, out handle)) {
					handle = new IntPtr (++_lastHandle);
					_classes [classname] = handle;
					_classNames [handle] = classname;
				}
				return handle;
			}
		}

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr FindClass (Type type)
		{
			return FindClass (GetJniName (type));
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			JavaInstance instance = GetJavaInstance (jobject);
			if (instance != null)
				return FindClass (instance.Class.Name);
			object value = PeekObject (jobject);
			if (value is string)
				return FindClass ("java/lang/String");
			return FindClass (value == null ? "java/lang/Object" : GetJniName (value.GetType ()));
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			return GetClassName (GetObjectClass (jobject));
		}

		public static string GetClassName (IntPtr class_ptr)
		{
			lock (_lock) {
				string name;
				return _classNames.TryGetValue (class_ptr, out name) ? name.Replace ('/', '.') : null;
			}
		}

		/// <summary>
		/// An object of a managed class (an app listener, an implementor) is an instance of the Java
		/// types its class and interfaces are registered under. Any other handle is a Java object
		/// whose class the stand-in does not know (a binding wrapper is only a view of it), so the
		/// check passes.
		/// </summary>
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			object value = PeekObject (obj);
			if (value == null || value is string || value is Array || IsJavaType (value.GetType ()))
				return true;
			string name;
			lock (_lock) {
				if (!_classNames.TryGetValue (clazz, out name))
					return false;
			}
			if (name == "java/lang/Object")
				return true;
			Type type = value.GetType ();
			return type.GetInterfaces ().Concat (Ancestors (type)).Any (t => GetJniName (t) == name);
		}

		/// <summary>The Java name of a managed type: its [Register] name, or a mono/ package name for app classes.</summary>
		public static string GetJniName (Type type)
		{
			RegisterAttribute register = type.GetCustomAttribute<RegisterAttribute> (false);
			if (register != null)
				return register.Name;
			return "mono/" + (type.FullName ?? type.Name).Replace ('.', '/').Replace ('+', '_');
		}

		static IEnumerable<Type> Ancestors (Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
				yield return t;
		}

		// ---- method and field ids ----

		static IntPtr GetMemberId (string kind, IntPtr kls, string name, string signature)
		{
			string key = kind + "|" + kls + "|" + name + "|" + signature;
			lock (_lock) {
				IntPtr id;
				if (!_memberIds.TryGetValue (key, out id)) {
					id = new IntPtr (++_lastHandle);
					_memberIds [key] = id;
					_members [id] = new JniMember { Class = kls, Name = name, Signature = signature };
				}
				return id;
			}
		}

		static JniMember GetMember (IntPtr id)
		{
			lock (_lock) {
				JniMember member;
				return _members.TryGetValue (id, out member) ? member : null;
			}
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			return GetMemberId ("m", kls, name, signature);
		}

		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature)
		{
			return GetMemberId ("sm", kls, name, signature);
		}

		public static IntPtr GetFieldID (IntPtr kls, string name, string signature)
		{
			return GetMemberId ("f", kls, name, signature);
		}

		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature)
		{
			return GetMemberId ("sf", kls, name, signature);
		}

		// ---- fields: values stored per object (or class) and field name ----

		static string FieldKey (IntPtr owner, IntPtr jfieldID)
		{
			JniMember member = GetMember (jfieldID);
			return owner + "|" + (member == null ? jfieldID.ToString () : member.Name);
		}

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID)
		{
			lock (_lock) {
				IntPtr value;
				return _fieldValues.TryGetValue (FieldKey (jobject, jfieldID), out value) ? value : IntPtr.Zero;
			}
		}

		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val)
		{
			lock (_lock)
				_fieldValues [FieldKey (jobject, jfieldID)] = val;
		}

		/// <summary>Static fields hold Java constants of the SDK; none are here, so they read as null.</summary>
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID)
		{
			return GetObjectField (jclass, jfieldID);
		}

		// ---- object creation ----

		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters)
		{
			return NewHandle ();
		}

		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters)
		{
			return NewHandle ();
		}

		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue[] constructorParameters)
		{
			return NewHandle ();
		}

		public static unsafe IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, JValue* constructorParameters)
		{
			return NewHandle ();
		}

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			return NewInstanceOf (jclass, constructorParameters);
		}

		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
			return NewInstanceOf (jclass, constructorParameters == null ? null : ToArray (constructorId, constructorParameters));
		}

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
		{
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
		}

		// ---- references ----

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			return jobject;
		}

		public static IntPtr NewLocalRef (IntPtr jobject)
		{
			return jobject;
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
			lock (_lock) {
				_localRefs.Remove (jobject);
				object value;
				if (_objects.TryGetValue (jobject, out value) && !(value is WeakReference))
					_objects.Remove (jobject);
			}
		}

		public static void DeleteWeakGlobalRef (IntPtr jobject)
		{
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			return value == null ? IntPtr.Zero : value.Handle;
		}

		public static IntPtr ToJniHandle (IJavaObject value)
		{
			return ToLocalJniHandle (value);
		}

		// ---- strings ----

		public static IntPtr NewString (string text)
		{
			if (text == null)
				return IntPtr.Zero;
			return AddLocalRef (new global::Java.Lang.String (text));
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			object peer = PeekObject (value);
			if (peer == null)
				return null;
			return peer as string ?? peer.ToString ();
		}

		// ---- arrays: kept as managed arrays behind a handle ----

		public static IntPtr NewArray<T> (T[] array)
		{
			if (array == null)
				return IntPtr.Zero;
			IntPtr handle = NewHandle ();
			AddObject (handle, (T[]) array.Clone ());
			return handle;
		}

		public static IntPtr NewArray (byte[] array)
		{
			return NewArray<byte> (array);
		}

		public static IntPtr NewArray (string[] array)
		{
			return NewArray<string> (array);
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			Array source = PeekObject (array_ptr) as Array;
			if (source == null)
				return null;
			Type type = element_type ?? source.GetType ().GetElementType ();
			Array result = Array.CreateInstance (type, source.Length);
			for (int i = 0; i < source.Length; i++)
				result.SetValue (ConvertElement (source.GetValue (i), type), i);
			return result;
		}

		public static T[] GetArray<T> (IntPtr array_ptr)
		{
			return (T[]) GetArray (array_ptr, JniHandleOwnership.DoNotTransfer, typeof (T));
		}

		public static void CopyArray<T> (T[] src, IntPtr dest)
		{
			Array target = PeekObject (dest) as Array;
			if (src == null || target == null)
				return;
			Type type = target.GetType ().GetElementType ();
			for (int i = 0; i < src.Length && i < target.Length; i++)
				target.SetValue (ConvertElement (src [i], type), i);
		}

		public static void CopyArray (byte[] src, IntPtr dest)
		{
			CopyArray<byte> (src, dest);
		}

		public static void CopyArray (string[] src, IntPtr dest)
		{
			CopyArray<string> (src, dest);
		}

		public static void CopyArray<T> (IntPtr src, T[] dest)
		{
			Array source = PeekObject (src) as Array;
			if (source == null || dest == null)
				return;
			for (int i = 0; i < source.Length && i < dest.Length; i++)
				dest [i] = (T) ConvertElement (source.GetValue (i), typeof (T));
		}

		public static void CopyArray (IntPtr src, byte[] dest)
		{
			CopyArray<byte> (src, dest);
		}

		static object ConvertElement (object value, Type type)
		{
			if (value == null || type.IsInstanceOfType (value))
				return value;
			if (value is IJavaObject && typeof (IJavaObject).IsAssignableFrom (type))
				return global::Java.Lang.Object.GetObject (((IJavaObject) value).Handle, JniHandleOwnership.DoNotTransfer, type);
			if (type == typeof (string))
				return value.ToString ();
			return value;
		}

		// ---- Java -> .NET dispatch ----

		static unsafe JValue[] ToArray (IntPtr jmethod, JValue* parms)
		{
			JniMember member = GetMember (jmethod);
			int count = member == null ? 0 : CountParameters (member.Signature);
			JValue[] result = new JValue [count];
			for (int i = 0; i < count; i++)
				result [i] = parms [i];
			return result;
		}

		static int CountParameters (string signature)
		{
			int count = 0;
			int i = signature.IndexOf ('(') + 1;
			while (i > 0 && i < signature.Length && signature [i] != ')') {
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				i++;
				count++;
			}
			return count;
		}

		/// <summary>
		/// A virtual call. When the object's class is managed code, its method for the Java name and
		/// signature is found through the [Register] connector and called the way the Java peer's
		/// native method calls it (n_X (jnienv, native__this, args...)). An object of a Java class the
		/// host holds (JavaSide.cs) runs that class's method. Otherwise the Java code that would run
		/// is not here, and the default value is returned.
		/// </summary>
		static object Dispatch (IntPtr jobject, IntPtr jmethod, JValue[] parms, Type returnType)
		{
			object peer = PeekObject (jobject);
			JniMember member = GetMember (jmethod);
			object javaResult;
			if (TryJavaInstance (jobject, member, parms, out javaResult))
				return ToReturn (javaResult, returnType);
			Delegate callback = peer == null || member == null ? null : GetCallback (peer.GetType (), member.Name, member.Signature);
			if (callback == null)
				return returnType == typeof (void) ? null : (returnType.IsValueType ? Activator.CreateInstance (returnType) : null);

			ParameterInfo[] parameters = callback.Method.GetParameters ();
			object[] args = new object [parameters.Length];
			args [0] = Handle;
			args [1] = jobject;
			for (int i = 2; i < args.Length; i++) {
				JValue value = parms != null && i - 2 < parms.Length ? parms [i - 2] : default (JValue);
				args [i] = FromJValue (value, parameters [i].ParameterType);
			}
			try {
				object result = callback.DynamicInvoke (args);
				if (returnType == typeof (void) || result == null || returnType.IsInstanceOfType (result))
					return result;
				return Convert.ChangeType (result, returnType);
			} catch (TargetInvocationException ex) {
				ExceptionDispatchInfo.Capture (ex.InnerException).Throw ();
				throw;
			}
		}

		static object FromJValue (JValue value, Type type)
		{
			if (type == typeof (IntPtr))
				return value.l;
			if (type == typeof (bool))
				return value.j != 0;
			if (type == typeof (float))
				return (float) value.d;
			if (type == typeof (double))
				return value.d;
			if (type == typeof (char))
				return (char) value.j;
			return Convert.ChangeType (value.j, type);
		}

		/// <summary>
		/// Finds the connector delegate for a Java method on a managed class. Only classes that are
		/// managed code have Java peers with native methods: a binding wrapper ([Register] with
		/// DoNotGenerateAcw) runs Java code, so it gets none.
		/// </summary>
		static Delegate GetCallback (Type type, string name, string signature)
		{
			string key = type.AssemblyQualifiedName + "|" + name + signature;
			lock (_lock) {
				Delegate cached;
				if (_callbacks.TryGetValue (key, out cached))
					return cached;
			}
			Delegate callback = null;
			if (!IsJavaType (type)) {
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				foreach (MethodInfo method in type.GetMethods (flags)) {
					MethodInfo declared = method.GetBaseDefinition ();
					RegisterAttribute register = declared.GetCustomAttribute<RegisterAttribute> (false);
					if (register == null || register.Name != name || register.Signature != signature || register.Connector == null)
						continue;
					if (IsJavaType (method.DeclaringType))
						continue;
					callback = GetConnectorDelegate (declared.DeclaringType, register.Connector);
					break;
				}
				if (callback == null) {
					foreach (Type iface in type.GetInterfaces ()) {
						InterfaceMapping map = type.GetInterfaceMap (iface);
						for (int i = 0; i < map.InterfaceMethods.Length; i++) {
							MethodInfo method = map.InterfaceMethods [i];
							RegisterAttribute register = method.GetCustomAttribute<RegisterAttribute> (false);
							if (register == null || register.Name != name || register.Signature != signature || register.Connector == null)
								continue;
							if (map.TargetMethods [i] == null || IsJavaType (map.TargetMethods [i].DeclaringType))
								continue;
							callback = GetConnectorDelegate (iface, register.Connector);
							break;
						}
						if (callback != null)
							break;
					}
				}
			}
			lock (_lock)
				_callbacks [key] = callback;
			return callback;
		}

		static bool IsJavaType (Type type)
		{
			RegisterAttribute register = type.GetCustomAttribute<RegisterAttribute> (false);
			return register != null && register.DoNotGenerateAcw;
		}

		/// <summary>
		/// A connector is "GetXHandler" (a static method of the declaring type) or
		/// "GetXHandler:Full.Type.Name, Assembly". The type is looked up by its full name among the
		/// loaded assemblies, since the assembly named in a connector may carry another name here.
		/// </summary>
		static Delegate GetConnectorDelegate (Type declaringType, string connector)
		{
			string[] parts = connector.Split (new [] { ':' }, 2);
			Type type = declaringType;
			if (parts.Length == 2) {
				string typeName = parts [1].Split (',') [0].Trim ();
				type = Type.GetType (parts [1], false)
					?? declaringType.Assembly.GetType (typeName, false)
					?? AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (typeName, false)).FirstOrDefault (t => t != null);
			}
			MethodInfo handler = type == null ? null : type.GetMethod (parts [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return handler == null ? null : (Delegate) handler.Invoke (null, null);
		}
	}
}
