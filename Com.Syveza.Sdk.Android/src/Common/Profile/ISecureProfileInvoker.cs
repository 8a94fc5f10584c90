// Invoker of the Java interface com.syveza.sdk.android.common.profile.ISecureProfile (binding generator form): wraps a Java object handed out as ISecureProfile, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/profile/ISecureProfile", DoNotGenerateAcw=true)]
	internal partial class ISecureProfileInvoker : global::Java.Lang.Object, ISecureProfile {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/common/profile/ISecureProfile");

		/// <summary>
		/// Hands back the class reference the constructor took from the wrapped object, which may
		/// be any class implementing the interface; IntPtr.Zero once disposed.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Fixed to the invoker type regardless of the wrapped object's Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ISecureProfileInvoker); }
		}

		/// <summary>
		/// Owned global reference to the wrapped object's concrete class; all lazily cached method
		/// IDs below are resolved against it, so it must be set before any property or method is
		/// used, which the constructor ensures.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Passes the handle and ownership mode through to Java.Lang.Object.GetObject for an
		/// ISecureProfile; the transfer argument decides who frees the incoming reference.
		/// </summary>
		public static ISecureProfile GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISecureProfile> (handle, transfer);
		}

		/// <summary>
		/// Evaluated inside the constructor's base call, so an object whose class does not
		/// implement the interface is rejected with InvalidCastException carrying its Java class
		/// name before the base wrapper receives the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.common.profile.ISecureProfile"));
			return handle;
		}

		/// <summary>
		/// The class reference is released and zeroed first, then the base releases the object
		/// handle; the zero check keeps a repeated call from deleting the class reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// After validation the object's class is fetched as a local reference, promoted to a
		/// global reference this instance owns, and the local reference deleted so it does not
		/// occupy a slot in the current JNI frame.
		/// </summary>
		public ISecureProfileInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static and shared by all instances; filled lazily by its handler getter and then reused.
		/// </summary>
		static Delegate cb_getBatteryLevel;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback delegate for getBatteryLevel from n_GetBatteryLevel on first
		/// request; the Func shape is JNIEnv pointer, receiver and int result.
		/// </summary>
		static Delegate GetGetBatteryLevelHandler ()
		{
			if (cb_getBatteryLevel == null)
				cb_getBatteryLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBatteryLevel);
			return cb_getBatteryLevel;
		}

		/// <summary>
		/// Receives calls from Java on a .NET implementation: the receiver is looked up with
		/// DoNotTransfer so Java keeps its reference, and the int is returned unconverted.
		/// </summary>
		static int n_GetBatteryLevel (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.BatteryLevel;
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache for the getBatteryLevel method ID; zero means not yet resolved
		/// against class_ref.
		/// </summary>
		IntPtr id_getBatteryLevel;
		public unsafe int BatteryLevel {
			get {
				if (id_getBatteryLevel == IntPtr.Zero)
					id_getBatteryLevel = JNIEnv.GetMethodID (class_ref, "getBatteryLevel", "()I");
				try {
					// Direct int call; no local reference is produced, so nothing needs freeing.
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getBatteryLevel);
				} finally {
				}
			}
		}

		static Delegate cb_getFirmwareRevision;
#pragma warning disable 0169
		static Delegate GetGetFirmwareRevisionHandler ()
		{
			if (cb_getFirmwareRevision == null)
				cb_getFirmwareRevision = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFirmwareRevision);
			return cb_getFirmwareRevision;
		}

		/// <summary>
		/// Callback for Java calls to getFirmwareRevision on a .NET implementation; the receiver
		/// lookup leaves Java's reference with Java.
		/// </summary>
		static IntPtr n_GetFirmwareRevision (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString makes a new Java String holding the .NET value and returns its local
			// reference to the Java caller.
			IntPtr __ret = JNIEnv.NewString (__this.FirmwareRevision);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getFirmwareRevision;
		public unsafe string FirmwareRevision {
			get {
				if (id_getFirmwareRevision == IntPtr.Zero)
					id_getFirmwareRevision = JNIEnv.GetMethodID (class_ref, "getFirmwareRevision", "()Ljava/lang/String;");
				try {
					// The String local reference from getFirmwareRevision is converted by
					// GetString and freed under TransferLocalRef.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getFirmwareRevision), JniHandleOwnership.TransferLocalRef);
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

		static IntPtr n_GetInstanceId (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getInstanceId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_isShuffled;
#pragma warning disable 0169
		static Delegate GetIsShuffledHandler ()
		{
			if (cb_isShuffled == null)
				cb_isShuffled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsShuffled);
			return cb_isShuffled;
		}

		static bool n_IsShuffled (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsShuffled;
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached on the instance; each invoker resolves its own because class_ref can
		/// differ per wrapped class.
		/// </summary>
		IntPtr id_isShuffled;
		public unsafe bool IsShuffled {
			get {
				if (id_isShuffled == IntPtr.Zero)
					id_isShuffled = JNIEnv.GetMethodID (class_ref, "isShuffled", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isShuffled);
				} finally {
				}
			}
		}

		static Delegate cb_getMacAddress;
#pragma warning disable 0169
		static Delegate GetGetMacAddressHandler ()
		{
			if (cb_getMacAddress == null)
				cb_getMacAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMacAddress);
			return cb_getMacAddress;
		}

		static IntPtr n_GetMacAddress (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.MacAddress);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getMacAddress;
		public unsafe string MacAddress {
			get {
				if (id_getMacAddress == IntPtr.Zero)
					id_getMacAddress = JNIEnv.GetMethodID (class_ref, "getMacAddress", "()Ljava/lang/String;");
				try {
					// Same String path as Name and InstanceId: one local reference per read, freed
					// by GetString.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getMacAddress), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getModel;
#pragma warning disable 0169
		static Delegate GetGetModelHandler ()
		{
			if (cb_getModel == null)
				cb_getModel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetModel);
			return cb_getModel;
		}

		static IntPtr n_GetModel (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Model is an object, so Java receives a new local reference to its Java peer from
			// ToLocalJniHandle rather than a converted value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Model);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getModel;
		public unsafe global::Com.Syveza.Sdk.Android.Common.Model.Model Model {
			get {
				if (id_getModel == IntPtr.Zero)
					id_getModel = JNIEnv.GetMethodID (class_ref, "getModel", "()Lcom/syveza/sdk/android/common/model/Model;");
				try {
					// GetObject takes over the local reference from getModel with TransferLocalRef
					// and returns the Model wrapper for it.
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Model> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getModel), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Name reaches Java as a freshly created String local reference on every call.
			IntPtr __ret = JNIEnv.NewString (__this.Name);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getName;
		public unsafe string Name {
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getName), JniHandleOwnership.TransferLocalRef);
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
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
					// getNamespace is resolved with the no-argument String signature and converted
					// like the other String getters.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getNamespace), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getRssi;
#pragma warning disable 0169
		static Delegate GetGetRssiHandler ()
		{
			if (cb_getRssi == null)
				cb_getRssi = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRssi);
			return cb_getRssi;
		}

		static int n_GetRssi (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Rssi;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getRssi;
		public unsafe int Rssi {
			get {
				if (id_getRssi == IntPtr.Zero)
					id_getRssi = JNIEnv.GetMethodID (class_ref, "getRssi", "()I");
				try {
					// The int from getRssi is returned unchanged, with no scaling or range check
					// here.
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getRssi);
				} finally {
				}
			}
		}

		static Delegate cb_getTelemetry;
#pragma warning disable 0169
		static Delegate GetGetTelemetryHandler ()
		{
			if (cb_getTelemetry == null)
				cb_getTelemetry = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTelemetry);
			return cb_getTelemetry;
		}

		static IntPtr n_GetTelemetry (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Telemetry travels to Java as a local reference to the object's Java peer via
			// ToLocalJniHandle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Telemetry);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getTelemetry;
		public unsafe global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaTelemetry Telemetry {
			get {
				if (id_getTelemetry == IntPtr.Zero)
					id_getTelemetry = JNIEnv.GetMethodID (class_ref, "getTelemetry", "()Lcom/syveza/sdk/android/ble/spec/SyvezaTelemetry;");
				try {
					// The result's local reference is owned by the new wrapper through
					// TransferLocalRef; the descriptor used for the lookup must match the Java
					// method's declared return type exactly or GetMethodID fails.
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaTelemetry> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getTelemetry), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getTxPower;
#pragma warning disable 0169
		static Delegate GetGetTxPowerHandler ()
		{
			if (cb_getTxPower == null)
				cb_getTxPower = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTxPower);
			return cb_getTxPower;
		}

		/// <summary>
		/// TxPower, like Rssi and BatteryLevel, is a primitive int and crosses JNI without any
		/// object reference.
		/// </summary>
		static int n_GetTxPower (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.TxPower;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getTxPower;
		public unsafe int TxPower {
			get {
				if (id_getTxPower == IntPtr.Zero)
					id_getTxPower = JNIEnv.GetMethodID (class_ref, "getTxPower", "()I");
				try {
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getTxPower);
				} finally {
				}
			}
		}

		static Delegate cb_getUniqueId;
#pragma warning disable 0169
		static Delegate GetGetUniqueIdHandler ()
		{
			if (cb_getUniqueId == null)
				cb_getUniqueId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUniqueId);
			return cb_getUniqueId;
		}

		static IntPtr n_GetUniqueId (IntPtr jnienv, IntPtr native__this)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a Java String for UniqueId on every call; Java receives it as a
			// local reference.
			IntPtr __ret = JNIEnv.NewString (__this.UniqueId);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getUniqueId;
		public unsafe string UniqueId {
			get {
				if (id_getUniqueId == IntPtr.Zero)
					id_getUniqueId = JNIEnv.GetMethodID (class_ref, "getUniqueId", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getUniqueId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Shared delegate cache, filled when the describeContents handler is first requested.
		/// </summary>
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
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The implementation's describeContents result passes back to Java unchanged.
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
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Parcel is wrapped with DoNotTransfer so Java keeps its reference, and
			// native_flags is cast to ParcelableWriteFlags as raw bits without validation.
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
				// Two JValue slots on the stack carry the Parcel's handle and the flags cast back
				// to int, matching (Landroid/os/Parcel;I)V.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (dest);
				__args [1] = new JValue ((int) flags);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
			} finally {
			}
		}

		/// <summary>
		/// Static delegate cache for the compareTo callback; its Func takes an extra IntPtr for the
		/// argument handle.
		/// </summary>
		static Delegate cb_compareTo_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetCompareTo_Ljava_lang_Object_Handler ()
		{
			if (cb_compareTo_Ljava_lang_Object_ == null)
				cb_compareTo_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CompareTo_Ljava_lang_Object_);
			return cb_compareTo_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java-to-.NET path for compareTo: the argument is wrapped as a plain Java.Lang.Object
		/// without taking Java's reference, and the implementation's int result goes back
		/// unchanged.
		/// </summary>
		static int n_CompareTo_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISecureProfile __this = global::Java.Lang.Object.GetObject<ISecureProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CompareTo (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_compareTo_Ljava_lang_Object_;
		public unsafe int CompareTo (global::Java.Lang.Object p0)
		{
			// The lookup uses the descriptor (Ljava/lang/Object;)I, an Object argument and int
			// result, which must match a method of the object's class exactly for GetMethodID to
			// succeed.
			if (id_compareTo_Ljava_lang_Object_ == IntPtr.Zero)
				id_compareTo_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "compareTo", "(Ljava/lang/Object;)I");
			try {
				// A single stack slot carries p0's handle; the sign of the returned int follows
				// whatever the Java compareTo computes, with no normalisation here.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_compareTo_Ljava_lang_Object_, __args);
			} finally {
			}
		}

	}
}
