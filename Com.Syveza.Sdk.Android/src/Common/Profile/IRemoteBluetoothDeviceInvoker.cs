// Invoker of the Java interface com.syveza.sdk.android.common.profile.RemoteBluetoothDevice (binding generator form): wraps a Java object handed out as IRemoteBluetoothDevice, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/profile/RemoteBluetoothDevice", DoNotGenerateAcw=true)]
	internal partial class IRemoteBluetoothDeviceInvoker : global::Java.Lang.Object, IRemoteBluetoothDevice {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/common/profile/RemoteBluetoothDevice");

		/// <summary>
		/// Returns the per-instance class reference made in the constructor, so it names the
		/// concrete Java class of the wrapped object rather than the interface; after Dispose it is
		/// IntPtr.Zero.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Always the invoker type, whatever concrete Java class the wrapped object has.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IRemoteBluetoothDeviceInvoker); }
		}

		/// <summary>
		/// Global reference owned by this instance: created in the constructor, released in
		/// Dispose, and the class that every GetMethodID call below resolves names against, so
		/// method IDs come from the object's own class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Static factory that passes the handle and its ownership mode straight to
		/// Java.Lang.Object.GetObject; with TransferLocalRef the caller's local reference is taken
		/// over, with DoNotTransfer it stays the caller's to release.
		/// </summary>
		public static IRemoteBluetoothDevice GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument, so a handle to an object that does not
		/// implement the Java interface throws InvalidCastException naming the object's real Java
		/// class before any wrapper state exists; under JNI rules a null handle counts as an
		/// instance of every class and passes.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.common.profile.RemoteBluetoothDevice"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference at most once, zeroing the field so a second Dispose
		/// skips the delete, then lets the base release the wrapped object's own handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate checks the handle first; the object's class then arrives as a local reference,
		/// is promoted to a global one so it outlives the current JNI frame, and the local slot is
		/// freed at once.
		/// </summary>
		public IRemoteBluetoothDeviceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate cache shared by every instance; it is filled on the first handler request and
		/// reused afterwards.
		/// </summary>
		static Delegate cb_getAddress;
#pragma warning disable 0169
		/// <summary>
		/// Wraps the static callback through JNINativeWrapper.CreateDelegate for calls from Java
		/// into a .NET implementation; the Func shape of JNIEnv pointer, receiver and IntPtr result
		/// must match n_GetAddress's parameters.
		/// </summary>
		static Delegate GetGetAddressHandler ()
		{
			if (cb_getAddress == null)
				cb_getAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAddress);
			return cb_getAddress;
		}

		/// <summary>
		/// Java-to-.NET path: finds the .NET object behind native__this without taking the Java
		/// caller's reference, reads Address, and returns a newly created Java string as a local
		/// reference for Java to receive.
		/// </summary>
		static IntPtr n_GetAddress (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Address);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached per instance rather than statically, because it is looked up against
		/// this object's own class_ref; zero means not yet looked up.
		/// </summary>
		IntPtr id_getAddress;
		public unsafe string Address {
			get {
				// First access looks up getAddress with signature ()Ljava/lang/String; (no
				// arguments, String result); later reads reuse the stored ID.
				if (id_getAddress == IntPtr.Zero)
					id_getAddress = JNIEnv.GetMethodID (class_ref, "getAddress", "()Ljava/lang/String;");
				try {
					// CallObjectMethod yields a local reference; GetString with TransferLocalRef
					// converts it to a .NET string and frees that reference, so repeated reads do
					// not pile up local references.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAddress), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getBatteryPower;
#pragma warning disable 0169
		static Delegate GetGetBatteryPowerHandler ()
		{
			if (cb_getBatteryPower == null)
				cb_getBatteryPower = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBatteryPower);
			return cb_getBatteryPower;
		}

		/// <summary>
		/// Primitive callbacks need no conversion: the int from BatteryPower goes back to Java
		/// unchanged.
		/// </summary>
		static int n_GetBatteryPower (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.BatteryPower;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getBatteryPower;
		public unsafe int BatteryPower {
			get {
				if (id_getBatteryPower == IntPtr.Zero)
					id_getBatteryPower = JNIEnv.GetMethodID (class_ref, "getBatteryPower", "()I");
				try {
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getBatteryPower);
				} finally {
				}
			}
		}

		static Delegate cb_getDistance;
#pragma warning disable 0169
		static Delegate GetGetDistanceHandler ()
		{
			if (cb_getDistance == null)
				cb_getDistance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetDistance);
			return cb_getDistance;
		}

		static double n_GetDistance (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			double __ret = __this.Distance;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getDistance;
		public unsafe double Distance {
			get {
				// ()D marks a double result, so CallDoubleMethod is the matching call; a different
				// Call*Method would read the result as the wrong type.
				if (id_getDistance == IntPtr.Zero)
					id_getDistance = JNIEnv.GetMethodID (class_ref, "getDistance", "()D");
				try {
					return JNIEnv.CallDoubleMethod (((global::Java.Lang.Object) this).Handle, id_getDistance);
				} finally {
				}
			}
		}

		static Delegate cb_getFirmwareVersion;
#pragma warning disable 0169
		static Delegate GetGetFirmwareVersionHandler ()
		{
			if (cb_getFirmwareVersion == null)
				cb_getFirmwareVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFirmwareVersion);
			return cb_getFirmwareVersion;
		}

		static IntPtr n_GetFirmwareVersion (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.FirmwareVersion);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getFirmwareVersion;
		public unsafe string FirmwareVersion {
			get {
				if (id_getFirmwareVersion == IntPtr.Zero)
					id_getFirmwareVersion = JNIEnv.GetMethodID (class_ref, "getFirmwareVersion", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getFirmwareVersion), JniHandleOwnership.TransferLocalRef);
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

		/// <summary>
		/// The bool from the implementation is returned directly to the Java caller as its boolean
		/// result.
		/// </summary>
		static bool n_IsShuffled (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsShuffled;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_isShuffled;
		public unsafe bool IsShuffled {
			get {
				// Java boolean getters use the is prefix, so the name looked up is isShuffled with
				// signature ()Z.
				if (id_isShuffled == IntPtr.Zero)
					id_isShuffled = JNIEnv.GetMethodID (class_ref, "isShuffled", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isShuffled);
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
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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

		static Delegate cb_getProfile;
#pragma warning disable 0169
		static Delegate GetGetProfileHandler ()
		{
			if (cb_getProfile == null)
				cb_getProfile = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProfile);
			return cb_getProfile;
		}

		static IntPtr n_GetProfile (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the Java peer of the .NET
			// Profile object rather than a copy of its data.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Profile);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getProfile;
		public unsafe global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile Profile {
			get {
				if (id_getProfile == IntPtr.Zero)
					id_getProfile = JNIEnv.GetMethodID (class_ref, "getProfile", "()Lcom/syveza/sdk/android/common/profile/DeviceProfile;");
				try {
					// The returned local reference goes to GetObject with TransferLocalRef, so the
					// DeviceProfile wrapper takes ownership of it instead of this getter freeing
					// it.
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getProfile), JniHandleOwnership.TransferLocalRef);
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

		static IntPtr n_GetProximity (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Proximity);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getProximity;
		public unsafe global::Com.Syveza.Sdk.Android.Common.Proximity Proximity {
			get {
				if (id_getProximity == IntPtr.Zero)
					id_getProximity = JNIEnv.GetMethodID (class_ref, "getProximity", "()Lcom/syveza/sdk/android/common/Proximity;");
				try {
					// Same ownership rule as Profile: the Proximity wrapper owns the local
					// reference returned by getProximity.
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Proximity> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getProximity), JniHandleOwnership.TransferLocalRef);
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
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getRssi);
				} finally {
				}
			}
		}

		static Delegate cb_getTimestamp;
#pragma warning disable 0169
		static Delegate GetGetTimestampHandler ()
		{
			if (cb_getTimestamp == null)
				cb_getTimestamp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimestamp);
			return cb_getTimestamp;
		}

		static long n_GetTimestamp (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.Timestamp;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getTimestamp;
		public unsafe long Timestamp {
			get {
				if (id_getTimestamp == IntPtr.Zero)
					id_getTimestamp = JNIEnv.GetMethodID (class_ref, "getTimestamp", "()J");
				try {
					return JNIEnv.CallLongMethod (((global::Java.Lang.Object) this).Handle, id_getTimestamp);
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

		static int n_GetTxPower (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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

		static Delegate cb_getPassword;
#pragma warning disable 0169
		static Delegate GetGetPasswordHandler ()
		{
			if (cb_getPassword == null)
				cb_getPassword = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPassword);
			return cb_getPassword;
		}

		static IntPtr n_GetPassword (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray copies the .NET byte array into a new Java byte[] and returns a local
			// reference to it; Java gets a copy, so later edits on the Java side do not reach the
			// .NET array.
			IntPtr __ret = JNIEnv.NewArray (__this.GetPassword ());
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getPassword;
		public unsafe byte[] GetPassword ()
		{
			if (id_getPassword == IntPtr.Zero)
				id_getPassword = JNIEnv.GetMethodID (class_ref, "getPassword", "()[B");
			try {
				// GetArray copies the Java byte[] into a new .NET byte[] of the same length and,
				// because of TransferLocalRef, frees the local reference; the caller gets its own
				// copy.
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getPassword), JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		static Delegate cb_setPassword_arrayB;
#pragma warning disable 0169
		static Delegate GetSetPassword_arrayBHandler ()
		{
			if (cb_setPassword_arrayB == null)
				cb_setPassword_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPassword_arrayB);
			return cb_setPassword_arrayB;
		}

		/// <summary>
		/// Java-to-.NET path for setPassword: the Java array is copied into a .NET byte[] with
		/// DoNotTransfer, the implementation runs, and unless p0 is null the bytes are copied back
		/// so any changes it made to p0 show up in the Java caller's array.
		/// </summary>
		static void n_SetPassword_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetPassword (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		IntPtr id_setPassword_arrayB;
		/// <summary>
		/// The .NET array is copied into a fresh Java byte[] before the call and the Java contents
		/// are copied back into p0 after it; for example passing {1, 2, 3} to a Java method that
		/// sets element 0 to 9 leaves p0 as {9, 2, 3}.
		/// </summary>
		public unsafe void SetPassword (byte[] p0)
		{
			if (id_setPassword_arrayB == IntPtr.Zero)
				id_setPassword_arrayB = JNIEnv.GetMethodID (class_ref, "setPassword", "([B)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// One JValue slot per Java parameter, allocated on the stack for this call only.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setPassword_arrayB, __args);
			} finally {
				// Copy-back and local-reference release sit in finally, so they run even when the
				// Java call throws; both are skipped for a null p0.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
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
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
		/// Java-to-.NET path for writeToParcel: the Parcel is wrapped without taking Java's
		/// reference, and the raw int flags are cast to ParcelableWriteFlags with no check, so bits
		/// outside the enum's named values are passed on as they are.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
		{
			IRemoteBluetoothDevice __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
				// Two stack slots, one per Java parameter: the Parcel's handle and the flags as a
				// plain int, matching (Landroid/os/Parcel;I)V.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (dest);
				__args [1] = new JValue ((int) flags);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
			} finally {
			}
		}

	}
}
