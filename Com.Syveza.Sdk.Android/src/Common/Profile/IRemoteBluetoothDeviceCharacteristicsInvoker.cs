// Invoker of the Java interface com.syveza.sdk.android.common.profile.RemoteBluetoothDevice$Characteristics (binding generator form): wraps a Java object handed out as IRemoteBluetoothDeviceCharacteristics, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/profile/RemoteBluetoothDevice$Characteristics", DoNotGenerateAcw=true)]
	internal partial class IRemoteBluetoothDeviceCharacteristicsInvoker : global::Java.Lang.Object, IRemoteBluetoothDeviceCharacteristics {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/common/profile/RemoteBluetoothDevice$Characteristics");

		/// <summary>
		/// ThresholdClass returns the class of the actual wrapped object captured in the
		/// constructor, not the interface class in java_class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Paired with ThresholdClass, ThresholdType names the invoker type itself, whatever
		/// implementation of the interface the handle belongs to.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IRemoteBluetoothDeviceCharacteristicsInvoker); }
		}

		/// <summary>
		/// Global reference owned by this invoker: created in the constructor, deleted in Dispose,
		/// and passed to every GetMethodID call below. Each member lookup therefore depends on it
		/// still being live.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Static entry point for turning a raw handle into the interface.
		/// Java.Lang.Object.GetObject returns an existing peer when one is registered for the
		/// handle, and transfer controls whether the caller's reference is handed over.
		/// </summary>
		public static IRemoteBluetoothDeviceCharacteristics GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (handle, transfer);
		}

		/// <summary>
		/// Guards the constructor. IsInstanceOf checks the handle against the interface class, and
		/// on failure the exception text carries the object's own Java class name. Because Validate
		/// is the base-constructor argument, the base constructor never runs for a rejected handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.common.profile.RemoteBluetoothDevice$Characteristics"));
			return handle;
		}

		/// <summary>
		/// Order matters here: class_ref goes first, then base.Dispose releases the instance
		/// handle. Resetting class_ref to zero keeps a repeated Dispose from deleting the global
		/// reference again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Three steps run in order. The object's class is read as a local reference, promoted to a
		/// global reference that outlives this native frame, and then the local is deleted so the
		/// local reference table is not left holding it.
		/// </summary>
		public IRemoteBluetoothDeviceCharacteristicsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static delegate cache for getActiveProfile, shared by all instances of the invoker.
		/// </summary>
		static Delegate cb_getActiveProfile;
#pragma warning disable 0169
		/// <summary>
		/// Every Get...Handler method in this class follows the same lazy pattern. It creates the
		/// wrapped delegate on first request with JNINativeWrapper.CreateDelegate, stores it in its
		/// static field, and returns the stored delegate afterwards.
		/// </summary>
		static Delegate GetGetActiveProfileHandler ()
		{
			if (cb_getActiveProfile == null)
				cb_getActiveProfile = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetActiveProfile);
			return cb_getActiveProfile;
		}

		/// <summary>
		/// Java's call is routed to the managed implementation found for native__this. The
		/// DeviceProfile it returns is converted by ToLocalJniHandle into a new local reference,
		/// which Java takes as the result.
		/// </summary>
		static IntPtr n_GetActiveProfile (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ActiveProfile);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getActiveProfile;
		public unsafe global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile ActiveProfile {
			get {
				// getActiveProfile is resolved with the descriptor
				// "()Lcom/syveza/sdk/android/common/profile/DeviceProfile;". GetMethodID matches
				// descriptors exactly, so the Java method must return that class for the lookup to
				// succeed.
				if (id_getActiveProfile == IntPtr.Zero)
					id_getActiveProfile = JNIEnv.GetMethodID (class_ref, "getActiveProfile", "()Lcom/syveza/sdk/android/common/profile/DeviceProfile;");
				try {
					// The local reference from CallObjectMethod is passed with TransferLocalRef,
					// so GetObject<DeviceProfile> takes ownership and the caller has nothing to
					// delete.
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getActiveProfile), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getAdvertisingInterval;
#pragma warning disable 0169
		static Delegate GetGetAdvertisingIntervalHandler ()
		{
			if (cb_getAdvertisingInterval == null)
				cb_getAdvertisingInterval = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetAdvertisingInterval);
			return cb_getAdvertisingInterval;
		}

		/// <summary>
		/// Returns the 64-bit value from the managed AdvertisingInterval directly. A .NET long fits
		/// Java's long exactly, so no conversion or range loss occurs.
		/// </summary>
		static long n_GetAdvertisingInterval (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.AdvertisingInterval;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getAdvertisingInterval;
		public unsafe long AdvertisingInterval {
			get {
				// "()J" is the JNI descriptor for a no-argument method returning long, which is
				// why the value is read with CallLongMethod rather than CallIntMethod.
				if (id_getAdvertisingInterval == IntPtr.Zero)
					id_getAdvertisingInterval = JNIEnv.GetMethodID (class_ref, "getAdvertisingInterval", "()J");
				try {
					return JNIEnv.CallLongMethod (((global::Java.Lang.Object) this).Handle, id_getAdvertisingInterval);
				} finally {
				}
			}
		}

		static Delegate cb_getBatteryLevel;
#pragma warning disable 0169
		static Delegate GetGetBatteryLevelHandler ()
		{
			if (cb_getBatteryLevel == null)
				cb_getBatteryLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBatteryLevel);
			return cb_getBatteryLevel;
		}

		/// <summary>
		/// BatteryLevel crosses the boundary as a string, not a number. NewString copies the
		/// managed value into a new Java string reference that is returned to the caller.
		/// </summary>
		static IntPtr n_GetBatteryLevel (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.BatteryLevel);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getBatteryLevel;
		public unsafe string BatteryLevel {
			get {
				if (id_getBatteryLevel == IntPtr.Zero)
					id_getBatteryLevel = JNIEnv.GetMethodID (class_ref, "getBatteryLevel", "()Ljava/lang/String;");
				try {
					// GetString reads the Java string and, because of TransferLocalRef, releases
					// the local reference that CallObjectMethod produced.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getBatteryLevel), JniHandleOwnership.TransferLocalRef);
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

		static IntPtr n_GetFirmwareRevision (IntPtr jnienv, IntPtr native__this)
		{
			// The FirmwareRevision, HardwareRevision, InstanceId, ManufacturerName, ModelName,
			// NamespaceId and Url callbacks all use this same shape. Each resolves the managed
			// peer without taking ownership, reads the property, and returns it through NewString.
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.FirmwareRevision);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getFirmwareRevision;
		public unsafe string FirmwareRevision {
			get {
				// Each string getter caches its method ID in its own instance field on first use.
				// The first read of a property costs a GetMethodID lookup, and later reads go
				// straight to CallObjectMethod.
				if (id_getFirmwareRevision == IntPtr.Zero)
					id_getFirmwareRevision = JNIEnv.GetMethodID (class_ref, "getFirmwareRevision", "()Ljava/lang/String;");
				try {
					// FirmwareRevision and HardwareRevision are read fresh from the Java object on
					// every access; only the method IDs are cached.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getFirmwareRevision), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getHardwareRevision;
#pragma warning disable 0169
		static Delegate GetGetHardwareRevisionHandler ()
		{
			if (cb_getHardwareRevision == null)
				cb_getHardwareRevision = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHardwareRevision);
			return cb_getHardwareRevision;
		}

		static IntPtr n_GetHardwareRevision (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.HardwareRevision);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getHardwareRevision;
		public unsafe string HardwareRevision {
			get {
				if (id_getHardwareRevision == IntPtr.Zero)
					id_getHardwareRevision = JNIEnv.GetMethodID (class_ref, "getHardwareRevision", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getHardwareRevision), JniHandleOwnership.TransferLocalRef);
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
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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

		static Delegate cb_isSecure;
#pragma warning disable 0169
		static Delegate GetIsSecureHandler ()
		{
			if (cb_isSecure == null)
				cb_isSecure = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSecure);
			return cb_isSecure;
		}

		/// <summary>
		/// The bool from the managed implementation is handed back as the callback's return value,
		/// and the delegate type Func&lt;IntPtr, IntPtr, bool&gt; fixes that shape for the native
		/// side.
		/// </summary>
		static bool n_IsSecure (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsSecure;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_isSecure;
		public unsafe bool IsSecure {
			get {
				// "()Z" is the JNI descriptor for a no-argument boolean method, and
				// CallBooleanMethod converts Java's boolean into a .NET bool.
				if (id_isSecure == IntPtr.Zero)
					id_isSecure = JNIEnv.GetMethodID (class_ref, "isSecure", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isSecure);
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

		/// <summary>
		/// Major and Minor are plain ints in both directions. The callback returns the managed
		/// value as is, and the getters read it with CallIntMethod.
		/// </summary>
		static int n_GetMajor (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Major;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getMajor;
		public unsafe int Major {
			get {
				// This is a no-argument int call: "()I" resolves getMajor, and CallIntMethod
				// returns its value with no reference to clean up.
				if (id_getMajor == IntPtr.Zero)
					id_getMajor = JNIEnv.GetMethodID (class_ref, "getMajor", "()I");
				try {
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getMajor);
				} finally {
				}
			}
		}

		static Delegate cb_getManufacturerName;
#pragma warning disable 0169
		static Delegate GetGetManufacturerNameHandler ()
		{
			if (cb_getManufacturerName == null)
				cb_getManufacturerName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetManufacturerName);
			return cb_getManufacturerName;
		}

		static IntPtr n_GetManufacturerName (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.ManufacturerName);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getManufacturerName;
		public unsafe string ManufacturerName {
			get {
				if (id_getManufacturerName == IntPtr.Zero)
					id_getManufacturerName = JNIEnv.GetMethodID (class_ref, "getManufacturerName", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getManufacturerName), JniHandleOwnership.TransferLocalRef);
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
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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

		static Delegate cb_getModelName;
#pragma warning disable 0169
		static Delegate GetGetModelNameHandler ()
		{
			if (cb_getModelName == null)
				cb_getModelName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetModelName);
			return cb_getModelName;
		}

		static IntPtr n_GetModelName (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.ModelName);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getModelName;
		public unsafe string ModelName {
			get {
				if (id_getModelName == IntPtr.Zero)
					id_getModelName = JNIEnv.GetMethodID (class_ref, "getModelName", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getModelName), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getNamespaceId;
#pragma warning disable 0169
		static Delegate GetGetNamespaceIdHandler ()
		{
			if (cb_getNamespaceId == null)
				cb_getNamespaceId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNamespaceId);
			return cb_getNamespaceId;
		}

		static IntPtr n_GetNamespaceId (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.NamespaceId);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getNamespaceId;
		public unsafe string NamespaceId {
			get {
				if (id_getNamespaceId == IntPtr.Zero)
					id_getNamespaceId = JNIEnv.GetMethodID (class_ref, "getNamespaceId", "()Ljava/lang/String;");
				try {
					// NamespaceId is read here through getNamespaceId. The Eddystone interface
					// exposes its namespace through getNamespace instead, so the two are looked up
					// under different Java method names.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getNamespaceId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getPowerLevel;
#pragma warning disable 0169
		static Delegate GetGetPowerLevelHandler ()
		{
			if (cb_getPowerLevel == null)
				cb_getPowerLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPowerLevel);
			return cb_getPowerLevel;
		}

		/// <summary>
		/// PowerLevel is also an int and is returned unchanged. No reference is created, so there
		/// is nothing for Java or .NET to release.
		/// </summary>
		static int n_GetPowerLevel (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.PowerLevel;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getPowerLevel;
		public unsafe int PowerLevel {
			get {
				// The lookup uses "()I", so the Java getPowerLevel must be declared to return int.
				if (id_getPowerLevel == IntPtr.Zero)
					id_getPowerLevel = JNIEnv.GetMethodID (class_ref, "getPowerLevel", "()I");
				try {
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getPowerLevel);
				} finally {
				}
			}
		}

		static Delegate cb_getProximityUUID;
#pragma warning disable 0169
		static Delegate GetGetProximityUUIDHandler ()
		{
			if (cb_getProximityUUID == null)
				cb_getProximityUUID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProximityUUID);
			return cb_getProximityUUID;
		}

		/// <summary>
		/// ProximityUUID travels as a Java UUID object. ToLocalJniHandle yields a new local
		/// reference to it for the return value, separate from the reference the .NET wrapper
		/// holds.
		/// </summary>
		static IntPtr n_GetProximityUUID (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ProximityUUID);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getProximityUUID;
		public unsafe global::Java.Util.UUID ProximityUUID {
			get {
				// The descriptor "()Ljava/util/UUID;" requires getProximityUUID to return
				// java.util.UUID exactly.
				if (id_getProximityUUID == IntPtr.Zero)
					id_getProximityUUID = JNIEnv.GetMethodID (class_ref, "getProximityUUID", "()Ljava/util/UUID;");
				try {
					// GetObject<UUID> receives the method's local reference with TransferLocalRef
					// and becomes its owner.
					return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getProximityUUID), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getUrl;
#pragma warning disable 0169
		static Delegate GetGetUrlHandler ()
		{
			if (cb_getUrl == null)
				cb_getUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUrl);
			return cb_getUrl;
		}

		static IntPtr n_GetUrl (IntPtr jnienv, IntPtr native__this)
		{
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Url);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getUrl;
		public unsafe string Url {
			get {
				if (id_getUrl == IntPtr.Zero)
					id_getUrl = JNIEnv.GetMethodID (class_ref, "getUrl", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getUrl), JniHandleOwnership.TransferLocalRef);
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
			// The DescribeContents result is returned by value, and the callback adds no
			// conversion.
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.DescribeContents ();
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_describeContents;
		public unsafe int DescribeContents ()
		{
			// describeContents is resolved once per invoker with "()I", and its result is returned
			// without conversion.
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
			// The Parcel handle is wrapped with DoNotTransfer because it remains the JNI caller's.
			// native_flags becomes ParcelableWriteFlags by a direct cast, so any int, whether a
			// named member or not, reaches WriteToParcel.
			IRemoteBluetoothDeviceCharacteristics __this = global::Java.Lang.Object.GetObject<IRemoteBluetoothDeviceCharacteristics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
			// WriteToParcel returns nothing, so the callback is an Action and no value goes back
			// to Java.
			__this.WriteToParcel (dest, flags);
		}
#pragma warning restore 0169

		IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		/// <summary>
		/// Calls through to the Java writeToParcel, caching its method ID on first use like the
		/// getters.
		/// </summary>
		public unsafe void WriteToParcel (global::Android.OS.Parcel dest, global::Android.OS.ParcelableWriteFlags flags)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			try {
				// The two slots match "(Landroid/os/Parcel;I)V": slot 0 holds the Parcel and slot
				// 1 holds the flags as int, because Java expects a plain int parameter. The array
				// is on the stack and ends with the call.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (dest);
				__args [1] = new JValue ((int) flags);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
			} finally {
			}
		}

	}
}
