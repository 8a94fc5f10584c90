/*
 * Gives C# code access to a Java enum whose constants name device characteristics. It does this by
 * calling into the Java class over JNI and keeps no enum data in C#. Every constant property takes
 * the same path: look up and cache the JNI field ID on first use, read the static field through
 * the shared class reference, then wrap the returned local reference in a managed peer. FromUuid,
 * Values and the instance property Id follow the same cache-then-call pattern with method IDs
 * instead of field IDs. All of them go through class_ref, and the class handle it caches is the
 * one piece of state every member shares.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Spec
{
	/// <summary>
	/// Register ties this sealed managed type to the slash-separated Java class path.
	/// DoNotGenerateAcw=true means the build emits no Java callable wrapper for it, so the Java
	/// enum must already exist in the app's Java code; nothing here defines its constants. Deriving
	/// from Java.Lang.Enum makes each instance a peer of a Java enum object, and sealed matches a
	/// Java enum, which cannot be subclassed.
	/// </summary>
	[Register ("com/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic", DoNotGenerateAcw=true)]
	public sealed class SyvezaDeviceCharacteristic : global::Java.Lang.Enum
	{
		/// <summary>
		/// Caches the JNI field ID for ACCELEROMETER. IntPtr.Zero means not yet resolved, and every
		/// other *_jfieldId field in this class follows the same rule for its own constant. The
		/// caches are independent, so reading one constant never resolves or touches any other.
		/// </summary>
		static IntPtr ACCELEROMETER_jfieldId;

		/// <summary>
		/// The name given to Register has to equal both the Java constant's name and the string
		/// passed to GetStaticFieldID below. The C# property name, Accelerometer here, can change
		/// freely without affecting Java, but changing either of those strings on its own breaks
		/// the binding.
		/// </summary>
		[global::Android.Runtime.Register ("ACCELEROMETER")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic Accelerometer {
			get {
				// Only the first read pays for the GetStaticFieldID lookup; later reads find a
				// nonzero ID and skip it. Under JNI rules that first lookup also initializes the
				// Java class if it has not been initialized yet, which runs the static initializer
				// that builds all the enum constants.
				if (ACCELEROMETER_jfieldId == IntPtr.Zero)
					ACCELEROMETER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACCELEROMETER", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				// GetStaticObjectField returns a JNI local reference. It is valid only on the
				// calling thread and only until the current native frame returns, so it is wrapped
				// on the very next line rather than stored anywhere.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ACCELEROMETER_jfieldId);
				// TransferLocalRef hands the local reference in __ret to the managed wrapper,
				// which takes over releasing it, so the caller must not delete it afterwards.
				// Every property read repeats the JNI field read and the wrapping, so a caller
				// that uses a constant in a tight loop can keep the returned value instead of
				// reading the property again.
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ACTIVE_PROFILE_jfieldId;

		[global::Android.Runtime.Register ("ACTIVE_PROFILE")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic ActiveProfile {
			get {
				// The check and the assignment are not locked. If two threads reach this line
				// together, both call GetStaticFieldID and each gets a valid ID for the same
				// field, so whichever store lands last still leaves a correct value in the cache.
				if (ACTIVE_PROFILE_jfieldId == IntPtr.Zero)
					ACTIVE_PROFILE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACTIVE_PROFILE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ACTIVE_PROFILE_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ADVERTISING_INTERVAL_jfieldId;

		[global::Android.Runtime.Register ("ADVERTISING_INTERVAL")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic AdvertisingInterval {
			get {
				// If the Java class has no field by this name, the lookup raises an exception
				// instead of yielding an ID. The assignment then never happens, the cache stays
				// IntPtr.Zero, and the next read of this property tries the lookup again.
				if (ADVERTISING_INTERVAL_jfieldId == IntPtr.Zero)
					ADVERTISING_INTERVAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADVERTISING_INTERVAL", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ADVERTISING_INTERVAL_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr APPEARANCE_jfieldId;

		[global::Android.Runtime.Register ("APPEARANCE")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic Appearance {
			get {
				// The third argument is the JNI type descriptor of the field: the letter L, the
				// slash-separated class path, then a semicolon. The lookup matches on name and
				// type together, so a field named APPEARANCE of any other type would not be found.
				if (APPEARANCE_jfieldId == IntPtr.Zero)
					APPEARANCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APPEARANCE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, APPEARANCE_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr BATTERY_LEVEL_jfieldId;

		[global::Android.Runtime.Register ("BATTERY_LEVEL")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic BatteryLevel {
			get {
				if (BATTERY_LEVEL_jfieldId == IntPtr.Zero)
					BATTERY_LEVEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BATTERY_LEVEL", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				// Java enum constants are static final, so every read of this field yields a
				// reference to the same Java object, even though each read produces its own local
				// reference to wrap.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BATTERY_LEVEL_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr BEACON_ID_jfieldId;

		[global::Android.Runtime.Register ("BEACON_ID")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic BeaconId {
			get {
				if (BEACON_ID_jfieldId == IntPtr.Zero)
					BEACON_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEACON_ID", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BEACON_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr BOOTLOADER_jfieldId;

		/// <summary>
		/// The constants in this class are listed alphabetically by their Java names. That order
		/// says nothing about the Java declaration order, which is the order Values returns.
		/// </summary>
		[global::Android.Runtime.Register ("BOOTLOADER")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic Bootloader {
			get {
				if (BOOTLOADER_jfieldId == IntPtr.Zero)
					BOOTLOADER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOOTLOADER", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BOOTLOADER_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CLIENT_CHARACTERISTIC_CONFIG_jfieldId;

		/// <summary>
		/// Java names in upper case with underscores map to PascalCase property names with the
		/// underscores dropped: CLIENT_CHARACTERISTIC_CONFIG becomes ClientCharacteristicConfig.
		/// Only the quoted strings ever reach Java.
		/// </summary>
		[global::Android.Runtime.Register ("CLIENT_CHARACTERISTIC_CONFIG")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic ClientCharacteristicConfig {
			get {
				if (CLIENT_CHARACTERISTIC_CONFIG_jfieldId == IntPtr.Zero)
					CLIENT_CHARACTERISTIC_CONFIG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLIENT_CHARACTERISTIC_CONFIG", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CLIENT_CHARACTERISTIC_CONFIG_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CURRENT_TIME_jfieldId;

		[global::Android.Runtime.Register ("CURRENT_TIME")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic CurrentTime {
			get {
				// Each getter must use only its own cache field, both in the check and in the
				// assignment. If a getter pointed at another constant's cache, it would read that
				// other field and return the wrong constant without any error.
				if (CURRENT_TIME_jfieldId == IntPtr.Zero)
					CURRENT_TIME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CURRENT_TIME", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CURRENT_TIME_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DEFAULT_SETTINGS_jfieldId;

		[global::Android.Runtime.Register ("DEFAULT_SETTINGS")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic DefaultSettings {
			get {
				// class_ref is evaluated twice on every call here, once for the lookup and once
				// for the read. Its cached handle keeps the second and all later uses from
				// repeating the class search.
				if (DEFAULT_SETTINGS_jfieldId == IntPtr.Zero)
					DEFAULT_SETTINGS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_SETTINGS", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEFAULT_SETTINGS_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DEVICE_NAME_jfieldId;

		[global::Android.Runtime.Register ("DEVICE_NAME")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic DeviceName {
			get {
				if (DEVICE_NAME_jfieldId == IntPtr.Zero)
					DEVICE_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_NAME", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEVICE_NAME_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DFU_CONTROL_POINT_jfieldId;

		[global::Android.Runtime.Register ("DFU_CONTROL_POINT")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic DfuControlPoint {
			get {
				if (DFU_CONTROL_POINT_jfieldId == IntPtr.Zero)
					DFU_CONTROL_POINT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DFU_CONTROL_POINT", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DFU_CONTROL_POINT_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DFU_PACKET_jfieldId;

		/// <summary>
		/// To add a constant, add a new static IntPtr cache and a property in this same shape, with
		/// the Java name written identically in Register and in GetStaticFieldID.
		/// </summary>
		[global::Android.Runtime.Register ("DFU_PACKET")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic DfuPacket {
			get {
				if (DFU_PACKET_jfieldId == IntPtr.Zero)
					DFU_PACKET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DFU_PACKET", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DFU_PACKET_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr FIRMWARE_REVISION_STRING_jfieldId;

		[global::Android.Runtime.Register ("FIRMWARE_REVISION_STRING")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic FirmwareRevisionString {
			get {
				if (FIRMWARE_REVISION_STRING_jfieldId == IntPtr.Zero)
					FIRMWARE_REVISION_STRING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FIRMWARE_REVISION_STRING", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FIRMWARE_REVISION_STRING_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr GATEWAY_NETWORKS_INDEX_jfieldId;

		/// <summary>
		/// The three GATEWAY_NETWORKS_* constants are separate Java fields with separate caches,
		/// even though their names share a prefix; resolving one does not resolve the others.
		/// </summary>
		[global::Android.Runtime.Register ("GATEWAY_NETWORKS_INDEX")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic GatewayNetworksIndex {
			get {
				if (GATEWAY_NETWORKS_INDEX_jfieldId == IntPtr.Zero)
					GATEWAY_NETWORKS_INDEX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GATEWAY_NETWORKS_INDEX", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GATEWAY_NETWORKS_INDEX_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr GATEWAY_NETWORKS_LENGTH_jfieldId;

		[global::Android.Runtime.Register ("GATEWAY_NETWORKS_LENGTH")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic GatewayNetworksLength {
			get {
				if (GATEWAY_NETWORKS_LENGTH_jfieldId == IntPtr.Zero)
					GATEWAY_NETWORKS_LENGTH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GATEWAY_NETWORKS_LENGTH", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GATEWAY_NETWORKS_LENGTH_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr GATEWAY_NETWORKS_RECORD_jfieldId;

		[global::Android.Runtime.Register ("GATEWAY_NETWORKS_RECORD")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic GatewayNetworksRecord {
			get {
				if (GATEWAY_NETWORKS_RECORD_jfieldId == IntPtr.Zero)
					GATEWAY_NETWORKS_RECORD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GATEWAY_NETWORKS_RECORD", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GATEWAY_NETWORKS_RECORD_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr HARDWARE_REVISION_jfieldId;

		[global::Android.Runtime.Register ("HARDWARE_REVISION")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic HardwareRevision {
			get {
				if (HARDWARE_REVISION_jfieldId == IntPtr.Zero)
					HARDWARE_REVISION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HARDWARE_REVISION", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, HARDWARE_REVISION_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr INSTANCE_ID_jfieldId;

		[global::Android.Runtime.Register ("INSTANCE_ID")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic InstanceId {
			get {
				if (INSTANCE_ID_jfieldId == IntPtr.Zero)
					INSTANCE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INSTANCE_ID", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INSTANCE_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr KDFU_COMMAND_jfieldId;

		/// <summary>
		/// KdfuCommand keeps the Java prefix as written. Register carries the exact Java spelling,
		/// so the C# name can be adjusted without touching Java.
		/// </summary>
		[global::Android.Runtime.Register ("KDFU_COMMAND")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic KdfuCommand {
			get {
				if (KDFU_COMMAND_jfieldId == IntPtr.Zero)
					KDFU_COMMAND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KDFU_COMMAND", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, KDFU_COMMAND_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr KDFU_DATA_jfieldId;

		[global::Android.Runtime.Register ("KDFU_DATA")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic KdfuData {
			get {
				if (KDFU_DATA_jfieldId == IntPtr.Zero)
					KDFU_DATA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KDFU_DATA", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, KDFU_DATA_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr KDFU_RESPONSE_jfieldId;

		[global::Android.Runtime.Register ("KDFU_RESPONSE")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic KdfuResponse {
			get {
				if (KDFU_RESPONSE_jfieldId == IntPtr.Zero)
					KDFU_RESPONSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KDFU_RESPONSE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, KDFU_RESPONSE_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LIGHT_SENSOR_PERCENTAGE_jfieldId;

		[global::Android.Runtime.Register ("LIGHT_SENSOR_PERCENTAGE")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic LightSensorPercentage {
			get {
				if (LIGHT_SENSOR_PERCENTAGE_jfieldId == IntPtr.Zero)
					LIGHT_SENSOR_PERCENTAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIGHT_SENSOR_PERCENTAGE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LIGHT_SENSOR_PERCENTAGE_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MAJOR_jfieldId;

		[global::Android.Runtime.Register ("MAJOR")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic Major {
			get {
				if (MAJOR_jfieldId == IntPtr.Zero)
					MAJOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAJOR", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAJOR_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MANUFACTURER_NAME_jfieldId;

		[global::Android.Runtime.Register ("MANUFACTURER_NAME")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic ManufacturerName {
			get {
				if (MANUFACTURER_NAME_jfieldId == IntPtr.Zero)
					MANUFACTURER_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MANUFACTURER_NAME", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MANUFACTURER_NAME_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MASTER_PASSWORD_jfieldId;

		/// <summary>
		/// Like every constant here, MasterPassword yields only an enum value naming a
		/// characteristic. No password text passes through this getter, which reads nothing beyond
		/// the Java static field.
		/// </summary>
		[global::Android.Runtime.Register ("MASTER_PASSWORD")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic MasterPassword {
			get {
				if (MASTER_PASSWORD_jfieldId == IntPtr.Zero)
					MASTER_PASSWORD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MASTER_PASSWORD", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MASTER_PASSWORD_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MINOR_jfieldId;

		[global::Android.Runtime.Register ("MINOR")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic Minor {
			get {
				if (MINOR_jfieldId == IntPtr.Zero)
					MINOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINOR", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINOR_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr NAMESPACE_ID_jfieldId;

		[global::Android.Runtime.Register ("NAMESPACE_ID")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic NamespaceId {
			get {
				if (NAMESPACE_ID_jfieldId == IntPtr.Zero)
					NAMESPACE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAMESPACE_ID", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NAMESPACE_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr NON_CONNECTABLE_MODE_jfieldId;

		[global::Android.Runtime.Register ("NON_CONNECTABLE_MODE")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic NonConnectableMode {
			get {
				if (NON_CONNECTABLE_MODE_jfieldId == IntPtr.Zero)
					NON_CONNECTABLE_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NON_CONNECTABLE_MODE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NON_CONNECTABLE_MODE_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PASSWORD_jfieldId;

		/// <summary>
		/// Password and SetPassword are different Java constants with their own caches. Swapping
		/// their strings would swap which constant each property returns.
		/// </summary>
		[global::Android.Runtime.Register ("PASSWORD")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic Password {
			get {
				if (PASSWORD_jfieldId == IntPtr.Zero)
					PASSWORD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PASSWORD", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PASSWORD_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PROPAGATED_DEVICE_NAME_jfieldId;

		[global::Android.Runtime.Register ("PROPAGATED_DEVICE_NAME")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic PropagatedDeviceName {
			get {
				if (PROPAGATED_DEVICE_NAME_jfieldId == IntPtr.Zero)
					PROPAGATED_DEVICE_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PROPAGATED_DEVICE_NAME", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PROPAGATED_DEVICE_NAME_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PROXIMITY_UUID_jfieldId;

		[global::Android.Runtime.Register ("PROXIMITY_UUID")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic ProximityUuid {
			get {
				if (PROXIMITY_UUID_jfieldId == IntPtr.Zero)
					PROXIMITY_UUID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PROXIMITY_UUID", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PROXIMITY_UUID_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr RESET_jfieldId;

		[global::Android.Runtime.Register ("RESET")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic Reset {
			get {
				if (RESET_jfieldId == IntPtr.Zero)
					RESET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESET", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RESET_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SECURE_CONTROL_POINT_jfieldId;

		/// <summary>
		/// The four SECURE_* constants follow the same pattern. None of them caches the enum object
		/// itself, only the field ID, so every read goes back to Java.
		/// </summary>
		[global::Android.Runtime.Register ("SECURE_CONTROL_POINT")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic SecureControlPoint {
			get {
				if (SECURE_CONTROL_POINT_jfieldId == IntPtr.Zero)
					SECURE_CONTROL_POINT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SECURE_CONTROL_POINT", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SECURE_CONTROL_POINT_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SECURE_LAST_PROCESSED_REQUEST_TOKEN_jfieldId;

		[global::Android.Runtime.Register ("SECURE_LAST_PROCESSED_REQUEST_TOKEN")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic SecureLastProcessedRequestToken {
			get {
				if (SECURE_LAST_PROCESSED_REQUEST_TOKEN_jfieldId == IntPtr.Zero)
					SECURE_LAST_PROCESSED_REQUEST_TOKEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SECURE_LAST_PROCESSED_REQUEST_TOKEN", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SECURE_LAST_PROCESSED_REQUEST_TOKEN_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SECURE_RESPONSE_jfieldId;

		[global::Android.Runtime.Register ("SECURE_RESPONSE")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic SecureResponse {
			get {
				if (SECURE_RESPONSE_jfieldId == IntPtr.Zero)
					SECURE_RESPONSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SECURE_RESPONSE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SECURE_RESPONSE_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SECURE_WRITE_jfieldId;

		[global::Android.Runtime.Register ("SECURE_WRITE")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic SecureWrite {
			get {
				if (SECURE_WRITE_jfieldId == IntPtr.Zero)
					SECURE_WRITE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SECURE_WRITE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SECURE_WRITE_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SENSOR_ON_jfieldId;

		/// <summary>
		/// SensorOn reads a Java static field like all the other constants; nothing in this getter
		/// checks or changes the state of any sensor.
		/// </summary>
		[global::Android.Runtime.Register ("SENSOR_ON")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic SensorOn {
			get {
				if (SENSOR_ON_jfieldId == IntPtr.Zero)
					SENSOR_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SENSOR_ON", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SENSOR_ON_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SERVICE_CHANGED_jfieldId;

		[global::Android.Runtime.Register ("SERVICE_CHANGED")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic ServiceChanged {
			get {
				if (SERVICE_CHANGED_jfieldId == IntPtr.Zero)
					SERVICE_CHANGED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERVICE_CHANGED", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SERVICE_CHANGED_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SET_PASSWORD_jfieldId;

		[global::Android.Runtime.Register ("SET_PASSWORD")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic SetPassword {
			get {
				if (SET_PASSWORD_jfieldId == IntPtr.Zero)
					SET_PASSWORD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SET_PASSWORD", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SET_PASSWORD_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SHUFFLE_INTERVAL_jfieldId;

		[global::Android.Runtime.Register ("SHUFFLE_INTERVAL")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic ShuffleInterval {
			get {
				if (SHUFFLE_INTERVAL_jfieldId == IntPtr.Zero)
					SHUFFLE_INTERVAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SHUFFLE_INTERVAL", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SHUFFLE_INTERVAL_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SHUFFLE_KEY_jfieldId;

		[global::Android.Runtime.Register ("SHUFFLE_KEY")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic ShuffleKey {
			get {
				if (SHUFFLE_KEY_jfieldId == IntPtr.Zero)
					SHUFFLE_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SHUFFLE_KEY", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SHUFFLE_KEY_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SLAVE_PREFERRED_CONNECTION_PARAMETERS_jfieldId;

		[global::Android.Runtime.Register ("SLAVE_PREFERRED_CONNECTION_PARAMETERS")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic SlavePreferredConnectionParameters {
			get {
				if (SLAVE_PREFERRED_CONNECTION_PARAMETERS_jfieldId == IntPtr.Zero)
					SLAVE_PREFERRED_CONNECTION_PARAMETERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SLAVE_PREFERRED_CONNECTION_PARAMETERS", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SLAVE_PREFERRED_CONNECTION_PARAMETERS_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TX_POWER_LEVEL_jfieldId;

		/// <summary>
		/// TxPowerLevel maps TX_POWER_LEVEL following the same underscore-dropping rule; the
		/// abbreviation is kept as written.
		/// </summary>
		[global::Android.Runtime.Register ("TX_POWER_LEVEL")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic TxPowerLevel {
			get {
				if (TX_POWER_LEVEL_jfieldId == IntPtr.Zero)
					TX_POWER_LEVEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TX_POWER_LEVEL", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TX_POWER_LEVEL_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr URL_ID_jfieldId;

		/// <summary>
		/// UrlId is the last constant in alphabetical order. Nothing here depends on where a
		/// property sits in the list, so a new constant can go anywhere.
		/// </summary>
		[global::Android.Runtime.Register ("URL_ID")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic UrlId {
			get {
				if (URL_ID_jfieldId == IntPtr.Zero)
					URL_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "URL_ID", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, URL_ID_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Holds the JNI class reference once class_ref has resolved it. It starts at IntPtr.Zero
		/// and is shared by every member, whether it reads a field or calls a method. It is
		/// internal, so other code in the same assembly can reach it too.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// On the first call FindClass looks the class up by its slash-separated JNI name
				// and stores the resulting reference in java_class_handle. After that it returns
				// the stored handle, so every getter and method in the class shares one class
				// reference.
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the binding base classes which Java class this wrapper stands for. It returns the
		/// same reference that every static lookup above uses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The binding runtime compares the object's runtime type with ThresholdType to decide how
		/// to invoke inherited Java methods. Because this class is sealed, the runtime type always
		/// equals ThresholdType.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SyvezaDeviceCharacteristic); }
		}

		/// <summary>
		/// Used when Java hands back a reference to an existing enum object, for example by
		/// GetObject in the getters above. The transfer argument says how the base class should
		/// treat javaReference, such as taking over a local reference. There is no public
		/// constructor, since a Java enum's instances exist only as its declared constants.
		/// </summary>
		internal SyvezaDeviceCharacteristic (IntPtr javaReference, JniHandleOwnership transfer) :
			base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Caches the JNI method ID of the Java instance method getId. It starts at IntPtr.Zero
		/// until Id is first read.
		/// </summary>
		static IntPtr id_getId;
		public unsafe string Id {
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				// The method ID is resolved against class_ref with the signature
				// "()Ljava/lang/String;", meaning no arguments and a java.lang.String result. The
				// name and the signature must both match the Java method.
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");
				try {

					// CallObjectMethod invokes getId on the Java object behind this wrapper's
					// Handle, so the wrapper must still hold a live handle. GetString turns the
					// returned Java string into a .NET string and, through TransferLocalRef, takes
					// over the local reference that CallObjectMethod produced.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches the static method ID of fromUuid. The ID is resolved on first use against the
		/// descriptor "(Ljava/util/UUID;)…", which takes one java.util.UUID and returns this enum
		/// type.
		/// </summary>
		static IntPtr id_fromUuid_Ljava_util_UUID_;
		[Register ("fromUuid", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;", "")]
		public static Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic FromUuid (global::Java.Util.UUID p0)
		{
			if (id_fromUuid_Ljava_util_UUID_ == IntPtr.Zero)
				id_fromUuid_Ljava_util_UUID_ = JNIEnv.GetStaticMethodID (class_ref, "fromUuid", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
			try {
				// new JValue(p0) passes the Java handle of the UUID peer as the single argument. A
				// System.Guid has to be turned into a Java.Util.UUID before calling. The static
				// call goes through class_ref because there is no instance.
				IntPtr __ret = JNIEnv.CallStaticObjectMethod (class_ref, id_fromUuid_Ljava_util_UUID_, new JValue (p0));
				// The result is wrapped like the constant getters do. If the Java method returns
				// null for a UUID it does not map, __ret is IntPtr.Zero and GetObject yields null,
				// so callers should check the result before using it.
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic> (__ret, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;

		/// <summary>
		/// Caches the method ID of the static values method that every Java enum has. The ID is
		/// resolved on the first call to Values.
		/// </summary>
		static IntPtr id_values;
		[Register ("values", "()[Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;", "")]
		public static unsafe Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceCharacteristic;");
			try {
				// The Java values method returns a fresh array of all constants in declaration
				// order. GetArray turns it into a managed array of wrappers typed as this class,
				// and TransferLocalRef releases the Java array's local reference. The cast is
				// needed because GetArray returns a general array type.
				return (Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceCharacteristic));
			} finally {
			}
		}

	}
}
