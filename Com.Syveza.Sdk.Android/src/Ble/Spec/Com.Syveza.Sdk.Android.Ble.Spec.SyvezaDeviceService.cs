/*
 * Exposes the constants of a Java enum in the com.syveza.sdk.android.ble.spec package to C#
 * through JNI, with one static property per constant, per-instance accessors for Id and Name, and
 * a static Values call. Each constant property gets the shared class handle through class_ref,
 * looks up its own field ID once and caches it in a static IntPtr, then reads the Java static
 * field and wraps the returned reference as a managed SyvezaDeviceService. The instance accessors
 * follow the same pattern with method IDs, calling Java on this object's Handle. No managed copy
 * of the constants is kept, so each access goes back to Java.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Spec {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/spec/SyvezaDeviceService", DoNotGenerateAcw=true)]
	public sealed class SyvezaDeviceService : global::Java.Lang.Enum {


		/// <summary>
		/// Cached JNI field ID for the Java BATTERY_LEVEL field, where IntPtr.Zero means it has not
		/// been looked up yet. Each constant keeps its own cache field, so adding a constant needs
		/// a new field, a name string and a signature together.
		/// </summary>
		static IntPtr BATTERY_LEVEL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='BATTERY_LEVEL']"
		[Register ("BATTERY_LEVEL")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService BatteryLevel {
			get {
				// The lookup happens only on first use. Two threads may race here and both store
				// the ID, which is harmless because a field ID stays the same while the class is
				// loaded. If the name or the type descriptor does not match the Java field, the
				// lookup fails and the getter throws instead of returning.
				if (BATTERY_LEVEL_jfieldId == IntPtr.Zero)
					BATTERY_LEVEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BATTERY_LEVEL", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				// The field is read on every access rather than stored, so the result is whatever
				// object the Java static field holds at that moment. The call returns a JNI local
				// reference.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BATTERY_LEVEL_jfieldId);
				// TransferLocalRef hands that local reference to GetObject, which takes over
				// releasing it, so the getter must not release it itself.
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Uses the same lazy cache as BatteryLevel, keyed to CONTROL. The string passed to
		/// GetStaticFieldID, not the property name, decides which Java field is read.
		/// </summary>
		static IntPtr CONTROL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='CONTROL']"
		[Register ("CONTROL")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService Control {
			get {
				if (CONTROL_jfieldId == IntPtr.Zero)
					CONTROL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONTROL", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONTROL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CURRENT_TIME_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='CURRENT_TIME']"
		[Register ("CURRENT_TIME")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService CurrentTime {
			get {
				// As with every constant here, the descriptor names the enum type itself, so the
				// value read is a SyvezaDeviceService reference that GetObject can wrap as this
				// type.
				if (CURRENT_TIME_jfieldId == IntPtr.Zero)
					CURRENT_TIME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CURRENT_TIME", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CURRENT_TIME_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DEVICE_INFORMATION_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='DEVICE_INFORMATION']"
		[Register ("DEVICE_INFORMATION")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService DeviceInformation {
			get {
				if (DEVICE_INFORMATION_jfieldId == IntPtr.Zero)
					DEVICE_INFORMATION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_INFORMATION", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEVICE_INFORMATION_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DFU_SERVICE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='DFU_SERVICE']"
		[Register ("DFU_SERVICE")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService DfuService {
			get {
				if (DFU_SERVICE_jfieldId == IntPtr.Zero)
					DFU_SERVICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DFU_SERVICE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DFU_SERVICE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID cache for GATEWAY_WIFI_NETWORKS_SERVICE. The managed property name drops the
		/// underscores, but the lookup uses the Java spelling in the literal below, and that
		/// spelling must match exactly.
		/// </summary>
		static IntPtr GATEWAY_WIFI_NETWORKS_SERVICE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='GATEWAY_WIFI_NETWORKS_SERVICE']"
		[Register ("GATEWAY_WIFI_NETWORKS_SERVICE")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService GatewayWifiNetworksService {
			get {
				if (GATEWAY_WIFI_NETWORKS_SERVICE_jfieldId == IntPtr.Zero)
					GATEWAY_WIFI_NETWORKS_SERVICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GATEWAY_WIFI_NETWORKS_SERVICE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GATEWAY_WIFI_NETWORKS_SERVICE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr GENERIC_ACCESS_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='GENERIC_ACCESS']"
		[Register ("GENERIC_ACCESS")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService GenericAccess {
			get {
				if (GENERIC_ACCESS_jfieldId == IntPtr.Zero)
					GENERIC_ACCESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GENERIC_ACCESS", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GENERIC_ACCESS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr GENERIC_ATTRIBUTE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='GENERIC_ATTRIBUTE']"
		[Register ("GENERIC_ATTRIBUTE")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService GenericAttribute {
			get {
				if (GENERIC_ATTRIBUTE_jfieldId == IntPtr.Zero)
					GENERIC_ATTRIBUTE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GENERIC_ATTRIBUTE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GENERIC_ATTRIBUTE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The constants SYVEZA_DFU_SERVICE and DFU_SERVICE are separate Java constants, and they
		/// are looked up by different field names.
		/// </summary>
		static IntPtr SYVEZA_DFU_SERVICE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='SYVEZA_DFU_SERVICE']"
		[Register ("SYVEZA_DFU_SERVICE")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService SyvezaDfuService {
			get {
				if (SYVEZA_DFU_SERVICE_jfieldId == IntPtr.Zero)
					SYVEZA_DFU_SERVICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYVEZA_DFU_SERVICE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYVEZA_DFU_SERVICE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The constants SYVEZA_SENSORS_SERVICE and SENSORS_SERVICE are likewise separate Java
		/// constants.
		/// </summary>
		static IntPtr SYVEZA_SENSORS_SERVICE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='SYVEZA_SENSORS_SERVICE']"
		[Register ("SYVEZA_SENSORS_SERVICE")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService SyvezaSensorsService {
			get {
				if (SYVEZA_SENSORS_SERVICE_jfieldId == IntPtr.Zero)
					SYVEZA_SENSORS_SERVICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYVEZA_SENSORS_SERVICE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYVEZA_SENSORS_SERVICE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PROXIMITY_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='PROXIMITY']"
		[Register ("PROXIMITY")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService Proximity {
			get {
				if (PROXIMITY_jfieldId == IntPtr.Zero)
					PROXIMITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PROXIMITY", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PROXIMITY_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SECURE_CONFIGURATION_SERVICE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='SECURE_CONFIGURATION_SERVICE']"
		[Register ("SECURE_CONFIGURATION_SERVICE")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService SecureConfigurationService {
			get {
				if (SECURE_CONFIGURATION_SERVICE_jfieldId == IntPtr.Zero)
					SECURE_CONFIGURATION_SERVICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SECURE_CONFIGURATION_SERVICE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SECURE_CONFIGURATION_SERVICE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SENSORS_SERVICE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='SENSORS_SERVICE']"
		[Register ("SENSORS_SERVICE")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService SensorsService {
			get {
				if (SENSORS_SERVICE_jfieldId == IntPtr.Zero)
					SENSORS_SERVICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SENSORS_SERVICE", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SENSORS_SERVICE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TIMERS_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='TIMERS']"
		[Register ("TIMERS")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService Timers {
			get {
				if (TIMERS_jfieldId == IntPtr.Zero)
					TIMERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TIMERS", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TIMERS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This is the last constant accessor. The members after it handle the class handle,
		/// wrapper construction and calls made on a single constant.
		/// </summary>
		static IntPtr TX_POWER_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/field[@name='TX_POWER']"
		[Register ("TX_POWER")]
		public static global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService TxPower {
			get {
				if (TX_POWER_jfieldId == IntPtr.Zero)
					TX_POWER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TX_POWER", "Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TX_POWER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Holds the Java class handle after the first FindClass call and is zero until then. It is
		/// internal, so other code in this assembly shares the same handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle through the ref parameter on first use and
				// returns the stored handle afterwards. This lets every accessor call class_ref
				// before each JNI lookup without repeating the class search.
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/spec/SyvezaDeviceService", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base class which Java class this wrapper binds, reusing the
		/// cached class handle.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Paired with ThresholdClass, this names the managed type whose members map onto that Java
		/// class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SyvezaDeviceService); }
		}

		/// <summary>
		/// Wraps an existing Java reference, with transfer saying how the wrapper treats the
		/// handle. There is no public constructor, so code outside this assembly gets instances
		/// from the constant properties, Values or GetObject.
		/// </summary>
		internal SyvezaDeviceService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getId;
		public unsafe global::Java.Util.UUID Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/util/UUID;", "GetGetIdHandler")]
			get {
				// Method IDs are resolved against the class, not the instance, so one cached ID
				// serves every constant. Like the field IDs, it is looked up once and then reused.
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/util/UUID;");
				try {
					// Calls getId on this constant's Java object through its Handle and wraps the
					// returned java.util.UUID local reference, handing ownership of that reference
					// to the wrapper.
					return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getName;
		public unsafe string Name {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/method[@name='getName' and count(parameter)=0]"
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {
					// GetString converts the returned java.lang.String into a managed string and,
					// under TransferLocalRef, releases the local reference. The caller gets a
					// plain string with no Java handle to manage.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getName), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_valueOf_Ljava_util_UUID_;
		/// <summary>
		/// Cache for the static values method ID. Unlike the instance accessors, it is resolved
		/// with GetStaticMethodID and called on the class handle, because no instance is needed.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.spec']/class[@name='SyvezaDeviceService']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;", "")]
		public static unsafe global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/ble/spec/SyvezaDeviceService;");
			try {
				// The Java call returns a new array holding all constants in the Java enum's
				// declaration order. GetArray copies it into a managed SyvezaDeviceService array,
				// wraps each element and releases the array's local reference, so changing the
				// returned managed array does not affect the Java enum.
				return (global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaDeviceService));
			} finally {
			}
		}

	}
}
