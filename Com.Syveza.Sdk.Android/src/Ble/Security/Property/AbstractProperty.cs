// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Security.Property {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.security.property']/class[@name='PropertyDataType']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/security/property/PropertyDataType", DoNotGenerateAcw=true)]
	public sealed partial class PropertyDataType : global::Java.Lang.Enum {
		/// <summary>
		/// Holds the Java class reference that FindClass resolves on first use and reuses
		/// afterwards, so the class lookup runs once for this type.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/security/property/PropertyDataType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PropertyDataType); }
		}

		/// <summary>
		/// Wraps an existing Java enum constant from its JNI handle; the transfer argument says
		/// whether the wrapper takes over that reference.
		/// </summary>
		internal PropertyDataType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.security.property']/class[@name='AbstractProperty']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/security/property/AbstractProperty", DoNotGenerateAcw=true)]
	public abstract partial class AbstractProperty : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/security/property/AbstractProperty", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractProperty); }
		}

		/// <summary>
		/// Protected, so only subclasses such as AbstractPropertyInvoker below can wrap a Java
		/// instance of this abstract class.
		/// </summary>
		protected AbstractProperty (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the delegate that Java calls for getSize, so it is built only once.
		/// </summary>
		static Delegate cb_getSize;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Size. The runtime calls it to get the native callback
		/// when a managed subclass overrides the getter.
		/// </summary>
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte>) n_GetSize);
			return cb_getSize;
		}

		/// <summary>
		/// Entry point from Java: finds the managed object behind native__this with DoNotTransfer,
		/// because that reference belongs to the caller, then returns the managed Size.
		/// </summary>
		static sbyte n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			AbstractProperty __this = global::Java.Lang.Object.GetObject<AbstractProperty> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			sbyte __ret = __this.Size;
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getSize;
		/// <summary>
		/// The type is sbyte because ()B is a Java byte, which is signed, so values run from -128
		/// to 127.
		/// </summary>
		public virtual unsafe sbyte Size {
			// Metadata.xml XPath method reference: getter getSize
			[Register ("getSize", "()B", "GetGetSizeHandler")]
			get {
				if (id_getSize == IntPtr.Zero)
					id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()B");
				try {
					// Objects of exactly this type get a virtual call. Managed subclasses call the
					// Java implementation nonvirtually, so a base call from an override does not
					// loop back through n_GetSize.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallByteMethod  (((global::Java.Lang.Object) this).Handle, id_getSize);
					else
						return JNIEnv.CallNonvirtualByteMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()B"));
				} finally {
				}
			}
		}

		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// Returns the managed Value to Java as a new local reference made by ToLocalJniHandle.
		/// </summary>
		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			AbstractProperty __this = global::Java.Lang.Object.GetObject<AbstractProperty> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Value);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getValue;
		public virtual unsafe global::Java.Lang.Object Value {
			// Metadata.xml XPath method reference: getter getValue
			[Register ("getValue", "()Ljava/lang/Object;", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()Ljava/lang/Object;");
				try {
					// TransferLocalRef makes the wrapper that GetObject creates the owner of the
					// returned object reference.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getValue), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getBytes;
#pragma warning disable 0169
		static Delegate GetGetBytesHandler ()
		{
			if (cb_getBytes == null)
				cb_getBytes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBytes);
			return cb_getBytes;
		}

		/// <summary>
		/// Converts the managed array from GetBytes into a new Java byte[] for the Java caller.
		/// </summary>
		static IntPtr n_GetBytes (IntPtr jnienv, IntPtr native__this)
		{
			AbstractProperty __this = global::Java.Lang.Object.GetObject<AbstractProperty> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewArray (__this.GetBytes ());
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getBytes;
		[Register ("getBytes", "()[B", "GetGetBytesHandler")]
		public virtual unsafe byte[] GetBytes ()
		{
			if (id_getBytes == IntPtr.Zero)
				id_getBytes = JNIEnv.GetMethodID (class_ref, "getBytes", "()[B");
			try {
				// JNIEnv.GetArray reads the Java byte[] returned by getBytes into a managed byte[]
				// and takes ownership of the local reference.
				if (((object) this).GetType () == ThresholdType)
					return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getBytes), JniHandleOwnership.TransferLocalRef, typeof (byte));
				else
					return (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBytes", "()[B")), JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}
	}

	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/security/property/AbstractProperty", DoNotGenerateAcw=true)]
	internal partial class AbstractPropertyInvoker : AbstractProperty {

		/// <summary>
		/// A concrete wrapper the runtime can instantiate for a Java object whose declared type is
		/// the abstract AbstractProperty.
		/// </summary>
		public AbstractPropertyInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returning the invoker type makes GetType() equal ThresholdType for these wrappers, so
		/// calls take the virtual path and reach the Java object's own getSize, getValue and
		/// getBytes. If the comparison were against typeof(AbstractProperty), the invoker would
		/// take the nonvirtual path to the abstract Java methods instead.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractPropertyInvoker); }
		}
	}

}
