// Invoker of the Java interface com.syveza.sdk.android.common.profile.IBeaconRegion (binding generator form): wraps a Java object handed out as IBeaconRegion, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/profile/IBeaconRegion", DoNotGenerateAcw=true)]
	internal partial class IBeaconRegionInvoker : global::Java.Lang.Object, IBeaconRegion {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/common/profile/IBeaconRegion");

		/// <summary>
		/// ThresholdClass hands back class_ref, the concrete class of the wrapped object captured
		/// in the constructor, rather than java_class_ref, which is the interface. Base-class code
		/// that reads it therefore sees the real runtime class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// ThresholdType pairs with ThresholdClass and always names the invoker itself, whichever
		/// .NET type asked for the interface.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IBeaconRegionInvoker); }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class. It is set once in the
		/// constructor, released in Dispose, and used to resolve every method ID below, so member
		/// calls rely on it being non-zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hands the work to Java.Lang.Object.GetObject, which reuses an existing .NET peer for the
		/// handle or creates a wrapper. transfer says whether ownership of the caller's reference
		/// moves with the call or stays with the caller.
		/// </summary>
		public static IBeaconRegion GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBeaconRegion> (handle, transfer);
		}

		/// <summary>
		/// Validate runs as the argument of the base constructor call, so the type check happens
		/// before the base class stores the handle. A handle whose object does not implement the
		/// interface stops construction with an InvalidCastException that names the object's actual
		/// Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.common.profile.IBeaconRegion"));
			return handle;
		}

		/// <summary>
		/// The class reference is released before the base class releases the instance handle.
		/// class_ref is then zeroed, so a second Dispose skips DeleteGlobalRef instead of deleting
		/// the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that lives only for the current native frame.
		/// It is promoted to a global reference so later calls from any thread can use it, and the
		/// local is deleted at once so it does not keep a slot in the local reference table.
		/// </summary>
		public IBeaconRegionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getIdentifier;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first request and returns the cached one afterwards.
		/// JNINativeWrapper.CreateDelegate wraps n_GetIdentifier so that native code can call it.
		/// </summary>
		static Delegate GetGetIdentifierHandler ()
		{
			if (cb_getIdentifier == null)
				cb_getIdentifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIdentifier);
			return cb_getIdentifier;
		}

		/// <summary>
		/// Runs when Java calls getIdentifier on an object implemented in .NET. native__this is
		/// mapped to its managed peer with DoNotTransfer because the JNI caller keeps that
		/// reference. NewString turns the .NET result into a new Java string, which becomes the
		/// return value.
		/// </summary>
		static IntPtr n_GetIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			IBeaconRegion __this = global::Java.Lang.Object.GetObject<IBeaconRegion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Identifier);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getIdentifier;
		public unsafe string Identifier {
			get {
				// The method ID is looked up on first use against class_ref and cached in an
				// instance field, so each invoker pays for GetMethodID once per member.
				if (id_getIdentifier == IntPtr.Zero)
					id_getIdentifier = JNIEnv.GetMethodID (class_ref, "getIdentifier", "()Ljava/lang/String;");
				try {
					// CallObjectMethod returns a local reference, and TransferLocalRef lets
					// GetString release it after copying the characters into a .NET string.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getIdentifier), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getMajor;
#pragma warning disable 0169
		static Delegate GetGetMajorHandler ()
		{
			if (cb_getMajor == null)
				cb_getMajor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMajor);
			return cb_getMajor;
		}

		static int n_GetMajor (IntPtr jnienv, IntPtr native__this)
		{
			IBeaconRegion __this = global::Java.Lang.Object.GetObject<IBeaconRegion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Major;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getMajor;
		/// <summary>
		/// "()I" is the JNI signature of a method that takes no arguments and returns int.
		/// CallIntMethod matches it, and there is no reference to release afterwards.
		/// </summary>
		public unsafe int Major {
			get {
				if (id_getMajor == IntPtr.Zero)
					id_getMajor = JNIEnv.GetMethodID (class_ref, "getMajor", "()I");
				try {
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getMajor);
				} finally {
				}
			}
		}

		static Delegate cb_getMinor;
#pragma warning disable 0169
		static Delegate GetGetMinorHandler ()
		{
			if (cb_getMinor == null)
				cb_getMinor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinor);
			return cb_getMinor;
		}

		static int n_GetMinor (IntPtr jnienv, IntPtr native__this)
		{
			IBeaconRegion __this = global::Java.Lang.Object.GetObject<IBeaconRegion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Minor;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getMinor;
		public unsafe int Minor {
			get {
				if (id_getMinor == IntPtr.Zero)
					id_getMinor = JNIEnv.GetMethodID (class_ref, "getMinor", "()I");
				try {
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getMinor);
				} finally {
				}
			}
		}

		static Delegate cb_getProximity;
#pragma warning disable 0169
		static Delegate GetGetProximityHandler ()
		{
			if (cb_getProximity == null)
				cb_getProximity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProximity);
			return cb_getProximity;
		}

		/// <summary>
		/// ToLocalJniHandle gives Java a fresh local reference to the UUID's Java object and leaves
		/// the .NET wrapper's own reference untouched.
		/// </summary>
		static IntPtr n_GetProximity (IntPtr jnienv, IntPtr native__this)
		{
			IBeaconRegion __this = global::Java.Lang.Object.GetObject<IBeaconRegion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Proximity);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getProximity;
		public unsafe global::Java.Util.UUID Proximity {
			get {
				if (id_getProximity == IntPtr.Zero)
					id_getProximity = JNIEnv.GetMethodID (class_ref, "getProximity", "()Ljava/util/UUID;");
				try {
					// GetObject<UUID> with TransferLocalRef takes over the local reference from
					// CallObjectMethod, so no separate DeleteLocalRef is needed.
					return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getProximity), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSecureProximity;
#pragma warning disable 0169
		static Delegate GetGetSecureProximityHandler ()
		{
			if (cb_getSecureProximity == null)
				cb_getSecureProximity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSecureProximity);
			return cb_getSecureProximity;
		}

		static IntPtr n_GetSecureProximity (IntPtr jnienv, IntPtr native__this)
		{
			IBeaconRegion __this = global::Java.Lang.Object.GetObject<IBeaconRegion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SecureProximity);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getSecureProximity;
		public unsafe global::Java.Util.UUID SecureProximity {
			get {
				if (id_getSecureProximity == IntPtr.Zero)
					id_getSecureProximity = JNIEnv.GetMethodID (class_ref, "getSecureProximity", "()Ljava/util/UUID;");
				try {
					return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getSecureProximity), JniHandleOwnership.TransferLocalRef);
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
			IBeaconRegion __this = global::Java.Lang.Object.GetObject<IBeaconRegion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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

		/// <summary>
		/// The Parcel handle is wrapped with DoNotTransfer because the JNI caller owns it.
		/// native_flags is cast to ParcelableWriteFlags with no range check, so an int with no
		/// named member still reaches the implementation unchanged.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
		{
			IBeaconRegion __this = global::Java.Lang.Object.GetObject<IBeaconRegion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
				// "(Landroid/os/Parcel;I)V" reads as a Parcel argument, then an int, with a void
				// return. The argument array therefore holds exactly two JValues in that order,
				// and flags is cast to int because the Java parameter is a plain int.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (dest);
				__args [1] = new JValue ((int) flags);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
			} finally {
			}
		}

	}
}
