// Stand-in for Mono.Android's Android.Runtime Java collection wrappers (JavaList, JavaDictionary,
// JavaCollection, JavaArray). No Java VM is behind them: the "Java" collection is a managed list
// or dictionary registered under a handle, so a handle handed to Java and back finds its items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
	static class JavaConvert
	{
		/// <summary>An item as the asked type; a Java object of another managed type is wrapped.</summary>
		internal static T FromJavaObject<T> (object value)
		{
			if (value == null || value is T)
				return (T) value;
			IJavaObject javaObject = value as IJavaObject;
			if (javaObject != null && typeof (IJavaObject).IsAssignableFrom (typeof (T)))
				return (T) (object) global::Java.Lang.Object.GetObject (javaObject.Handle, JniHandleOwnership.DoNotTransfer, typeof (T));
			if (typeof (T) == typeof (string))
				return (T) (object) value.ToString ();
			return (T) value;
		}
	}

	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public partial class JavaList : global::Java.Lang.Object, IList
	{
		internal readonly List<object> items;

		public JavaList ()
		{
			items = new List<object> ();
		}

		public JavaList (IEnumerable items)
			: this ()
		{
			foreach (object item in items)
				this.items.Add (item);
		}

		public JavaList (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
			JavaList stored = JNIEnv.PeekObject (handle) as JavaList;
			items = stored != null && stored != this ? stored.items : new List<object> ();
		}

		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.PeekObject (handle) as IList ?? new JavaList (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IList items)
		{
			if (items == null)
				return IntPtr.Zero;
			JavaList list = items as JavaList;
			return list != null ? list.Handle : JNIEnv.AddLocalRef (new JavaList (items));
		}

		public object this [int index] {
			get { return items [index]; }
			set { items [index] = value; }
		}

		public int Count {
			get { return items.Count; }
		}

		public bool IsFixedSize {
			get { return false; }
		}

		public bool IsReadOnly {
			get { return false; }
		}

		public bool IsSynchronized {
			get { return false; }
		}

		public object SyncRoot {
			get { return this; }
		}

		public int Add (object item)
		{
			items.Add (item);
			return items.Count - 1;
		}

		public void Clear ()
		{
			items.Clear ();
		}

		public bool Contains (object item)
		{
			return items.Contains (item);
		}

		public int IndexOf (object item)
		{
			return items.IndexOf (item);
		}

		public void Insert (int index, object item)
		{
			items.Insert (index, item);
		}

		public void Remove (object item)
		{
			items.Remove (item);
		}

		public void RemoveAt (int index)
		{
			items.RemoveAt (index);
		}

		public void CopyTo (Array array, int index)
		{
			((ICollection) items).CopyTo (array, index);
		}

		public IEnumerator GetEnumerator ()
		{
			return items.GetEnumerator ();
		}
	}

	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public partial class JavaList<T> : JavaList, IList<T>
	{
		public JavaList ()
		{
		}

		public JavaList (IEnumerable<T> items)
			: base (items)
		{
		}

		public JavaList (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}

		public static new IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.PeekObject (handle) as IList<T> ?? new JavaList<T> (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			JavaList list = items as JavaList;
			return list != null ? list.Handle : JNIEnv.AddLocalRef (new JavaList<T> (items));
		}

		public new T this [int index] {
			get { return JavaConvert.FromJavaObject<T> (items [index]); }
			set { items [index] = value; }
		}

		public void Add (T item)
		{
			items.Add (item);
		}

		public bool Contains (T item)
		{
			return items.Contains (item);
		}

		public void CopyTo (T[] array, int arrayIndex)
		{
			for (int i = 0; i < items.Count; i++)
				array [arrayIndex + i] = this [i];
		}

		public int IndexOf (T item)
		{
			return items.IndexOf (item);
		}

		public void Insert (int index, T item)
		{
			items.Insert (index, item);
		}

		public bool Remove (T item)
		{
			return items.Remove (item);
		}

		public new IEnumerator<T> GetEnumerator ()
		{
			for (int i = 0; i < items.Count; i++)
				yield return this [i];
		}
	}

	[Register ("java/util/Collection", DoNotGenerateAcw = true)]
	public partial class JavaCollection : JavaList
	{
		public JavaCollection (IEnumerable items)
			: base (items)
		{
		}

		public JavaCollection (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}

		public static new ICollection FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return JavaList.FromJniHandle (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (ICollection items)
		{
			if (items == null)
				return IntPtr.Zero;
			JavaList list = items as JavaList;
			return list != null ? list.Handle : JNIEnv.AddLocalRef (new JavaCollection (items));
		}
	}

	[Register ("java/util/Collection", DoNotGenerateAcw = true)]
	public partial class JavaCollection<T> : JavaList<T>
	{
		public JavaCollection (IEnumerable<T> items)
			: base (items)
		{
		}

		public JavaCollection (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}

		public static new ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return JavaList<T>.FromJniHandle (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (ICollection<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			JavaList list = items as JavaList;
			return list != null ? list.Handle : JNIEnv.AddLocalRef (new JavaCollection<T> (items));
		}
	}

	/// <summary>A Java array seen as a list; the items live in the stand-in's array behind the handle.</summary>
	public static partial class JavaArray<T>
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			// This stub returns a copy of the array behind the handle, so writes to the returned
			// list never reach that array, unlike Mono.Android, where JavaArray<T> is a live view
			// that reads and writes the Java array itself.
			return JNIEnv.GetArray<T> (handle);
		}

		public static IntPtr ToLocalJniHandle (IList<T> value)
		{
			if (value == null)
				return IntPtr.Zero;
			return JNIEnv.NewArray<T> (value.ToArray ());
		}
	}

	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class JavaDictionary<K, V> : global::Java.Lang.Object, IDictionary<K, V>
	{
		readonly Dictionary<K, V> items;

		public JavaDictionary ()
		{
			items = new Dictionary<K, V> ();
		}

		public JavaDictionary (IDictionary<K, V> items)
		{
			this.items = new Dictionary<K, V> (items);
		}

		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
			JavaDictionary<K, V> stored = JNIEnv.PeekObject (handle) as JavaDictionary<K, V>;
			items = stored != null && stored != this ? stored.items : new Dictionary<K, V> ();
		}

		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JNIEnv.PeekObject (handle) as IDictionary<K, V> ?? new JavaDictionary<K, V> (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			JavaDictionary<K, V> javaDictionary = dictionary as JavaDictionary<K, V>;
			return javaDictionary != null ? javaDictionary.Handle : JNIEnv.AddLocalRef (new JavaDictionary<K, V> (dictionary));
		}

		public V this [K key] {
			get { return items [key]; }
			set { items [key] = value; }
		}

		public ICollection<K> Keys {
			get { return items.Keys; }
		}

		public ICollection<V> Values {
			get { return items.Values; }
		}

		public int Count {
			get { return items.Count; }
		}

		public bool IsReadOnly {
			get { return false; }
		}

		public void Add (K key, V value)
		{
			items.Add (key, value);
		}

		public void Add (KeyValuePair<K, V> item)
		{
			items.Add (item.Key, item.Value);
		}

		public void Clear ()
		{
			items.Clear ();
		}

		public bool Contains (KeyValuePair<K, V> item)
		{
			return ((ICollection<KeyValuePair<K, V>>) items).Contains (item);
		}

		public bool ContainsKey (K key)
		{
			return items.ContainsKey (key);
		}

		public void CopyTo (KeyValuePair<K, V>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<K, V>>) items).CopyTo (array, arrayIndex);
		}

		public IEnumerator<KeyValuePair<K, V>> GetEnumerator ()
		{
			return items.GetEnumerator ();
		}

		public bool Remove (K key)
		{
			return items.Remove (key);
		}

		public bool Remove (KeyValuePair<K, V> item)
		{
			return ((ICollection<KeyValuePair<K, V>>) items).Remove (item);
		}

		public bool TryGetValue (K key, out V value)
		{
			return items.TryGetValue (key, out value);
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return items.GetEnumerator ();
		}
	}
}
