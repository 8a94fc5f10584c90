// Invoker of the Java interface com.syveza.sdk.android.common.profile.IEddystoneNamespace (binding generator form): wraps a Java object handed out as IEddystoneNamespace, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/profile/IEddystoneNamespace", DoNotGenerateAcw=true)]
	internal partial class IEddystoneNamespaceInvoker : global::Java.Lang.Object, IEddystoneNamespace {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/common/profile/IEddystoneNamespace");

		/// <summary>
		/// Reports the concrete class of the wrapped object, held in class_ref, rather than the
		/// interface; java_class_ref is used only for Validate's check.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IEddystoneNamespaceInvoker); }
		}

		/// <summary>
		/// Global reference owned by this invoker. It exists from the end of the constructor until
		/// Dispose, and every GetMethodID call below reads it, so it must not be released while the
		/// invoker is still in use.
		/// </summary>
		IntPtr class_ref;

		public static IEddystoneNamespace GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IEddystoneNamespace> (handle, transfer);
		}

		/// <summary>
		/// Validate is evaluated in the base-constructor argument, so a mismatched handle is
		/// rejected before any Java.Lang.Object state is set up. The message names both the
		/// object's real Java class and the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.common.profile.IEddystoneNamespace"));
			return handle;
		}

		/// <summary>
		/// Checking class_ref for zero first makes Dispose idempotent for this reference. The first
		/// call deletes it and zeroes the field, and later calls only reach base.Dispose.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The class is read from the instance rather than taken from java_class_ref, so method IDs
		/// resolve against the class that actually implements the methods. The local reference from
		/// GetObjectClass is swapped for a global one and then freed.
		/// </summary>
		public IEddystoneNamespaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// One delegate per Java method, held statically so that after the first request the same
		/// delegate object is returned for every instance.
		/// </summary>
		static Delegate cb_getIdentifier;
#pragma warning disable 0169
		static Delegate GetGetIdentifierHandler ()
		{
			if (cb_getIdentifier == null)
				cb_getIdentifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIdentifier);
			return cb_getIdentifier;
		}

		/// <summary>
		/// The managed peer is looked up with DoNotTransfer because the incoming reference stays
		/// the caller's. The returned IntPtr is a new local reference created by NewString, which
		/// Java receives as the method result.
		/// </summary>
		static IntPtr n_GetIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			IEddystoneNamespace __this = global::Java.Lang.Object.GetObject<IEddystoneNamespace> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Identifier);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getIdentifier;
		public unsafe string Identifier {
			get {
				// The first call resolves getIdentifier with the signature "()Ljava/lang/String;",
				// meaning no arguments and a String result. The ID is stored and reused by later
				// calls on this invoker.
				if (id_getIdentifier == IntPtr.Zero)
					id_getIdentifier = JNIEnv.GetMethodID (class_ref, "getIdentifier", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getIdentifier), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getInstanceId;
#pragma warning disable 0169
		static Delegate GetGetInstanceIdHandler ()
		{
			if (cb_getInstanceId == null)
				cb_getInstanceId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInstanceId);
			return cb_getInstanceId;
		}

		/// <summary>
		/// n_GetInstanceId, n_GetNamespace and n_GetSecureNamespace follow one pattern: fetch the
		/// property from the managed implementation, then copy it into a new Java string for the
		/// return value.
		/// </summary>
		static IntPtr n_GetInstanceId (IntPtr jnienv, IntPtr native__this)
		{
			IEddystoneNamespace __this = global::Java.Lang.Object.GetObject<IEddystoneNamespace> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.InstanceId);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getInstanceId;
		public unsafe string InstanceId {
			get {
				if (id_getInstanceId == IntPtr.Zero)
					id_getInstanceId = JNIEnv.GetMethodID (class_ref, "getInstanceId", "()Ljava/lang/String;");
				try {
					// The string result comes back as a local reference, which GetString consumes
					// and releases because of TransferLocalRef. The .NET string is a copy, so it
					// stays valid after the call.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getInstanceId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getNamespace;
#pragma warning disable 0169
		static Delegate GetGetNamespaceHandler ()
		{
			if (cb_getNamespace == null)
				cb_getNamespace = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNamespace);
			return cb_getNamespace;
		}

		static IntPtr n_GetNamespace (IntPtr jnienv, IntPtr native__this)
		{
			IEddystoneNamespace __this = global::Java.Lang.Object.GetObject<IEddystoneNamespace> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Namespace);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getNamespace;
		public unsafe string Namespace {
			get {
				if (id_getNamespace == IntPtr.Zero)
					id_getNamespace = JNIEnv.GetMethodID (class_ref, "getNamespace", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getNamespace), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSecureNamespace;
#pragma warning disable 0169
		static Delegate GetGetSecureNamespaceHandler ()
		{
			if (cb_getSecureNamespace == null)
				cb_getSecureNamespace = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSecureNamespace);
			return cb_getSecureNamespace;
		}

		static IntPtr n_GetSecureNamespace (IntPtr jnienv, IntPtr native__this)
		{
			IEddystoneNamespace __this = global::Java.Lang.Object.GetObject<IEddystoneNamespace> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.SecureNamespace);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getSecureNamespace;
		public unsafe string SecureNamespace {
			get {
				if (id_getSecureNamespace == IntPtr.Zero)
					id_getSecureNamespace = JNIEnv.GetMethodID (class_ref, "getSecureNamespace", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getSecureNamespace), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_describeContents;
#pragma warning disable 0169
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			// The int from the .NET DescribeContents is returned to Java by value, and no
			// reference is created.
			IEddystoneNamespace __this = global::Java.Lang.Object.GetObject<IEddystoneNamespace> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.DescribeContents ();
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_describeContents;
		public unsafe int DescribeContents ()
		{
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			try {
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_describeContents);
			} finally {
			}
		}

		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
		{
			// dest is wrapped without taking ownership, because the Parcel reference belongs to
			// the JNI caller. flags is a plain cast from int, so values outside the named enum
			// members pass through unchanged.
			IEddystoneNamespace __this = global::Java.Lang.Object.GetObject<IEddystoneNamespace> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
			__this.WriteToParcel (dest, flags);
		}
#pragma warning restore 0169

		IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		public unsafe void WriteToParcel (global::Android.OS.Parcel dest, global::Android.OS.ParcelableWriteFlags flags)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			try {
				// The JNI signature "(Landroid/os/Parcel;I)V" fixes the argument order: the Parcel
				// goes in slot 0 and the int flags in slot 1. The stackalloc array lives only for
				// this call.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (dest);
				__args [1] = new JValue ((int) flags);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
			} finally {
			}
		}

		static Delegate cb_compareTo_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetCompareTo_Ljava_lang_Object_Handler ()
		{
			if (cb_compareTo_Ljava_lang_Object_ == null)
				cb_compareTo_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CompareTo_Ljava_lang_Object_);
			return cb_compareTo_Ljava_lang_Object_;
		}

		/// <summary>
		/// compareTo arrives with its argument typed as java.lang.Object, so p0 is wrapped as a
		/// plain Java.Lang.Object with DoNotTransfer, and the .NET CompareTo must do any narrowing
		/// itself. Its int result goes back to Java unchanged, for example a negative value for
		/// "less than".
		/// </summary>
		static int n_CompareTo_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IEddystoneNamespace __this = global::Java.Lang.Object.GetObject<IEddystoneNamespace> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CompareTo (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_compareTo_Ljava_lang_Object_;
		public unsafe int CompareTo (global::Java.Lang.Object p0)
		{
			// compareTo is resolved with an Object parameter and an int result,
			// "(Ljava/lang/Object;)I", so any Java object can be passed through p0's JValue.
			if (id_compareTo_Ljava_lang_Object_ == IntPtr.Zero)
				id_compareTo_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "compareTo", "(Ljava/lang/Object;)I");
			try {
				// A single-slot JValue array carries p0's handle, and the int Java returns becomes
				// the result directly.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_compareTo_Ljava_lang_Object_, __args);
			} finally {
			}
		}

	}
}
