/*
 * Exposes the constants of the Java enum PropertyID to .NET code as static properties that each
 * return a managed wrapper around the matching Java constant. Every member resolves its JNI handle
 * lazily: the Java class through class_ref, and each field or method ID through its own static
 * IntPtr, which stays IntPtr.Zero until the first access fills it. After that, each read still
 * crosses into Java to fetch the current object or value. Only the lookup is cached. The instance
 * getters DataType and Value call Java methods on this wrapper's Handle. Values() returns the
 * whole set of constants as a managed array.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Security.Property;

/// <summary>
/// The Register name must match the Java class path exactly, because the runtime uses it to pair
/// this wrapper with its Java type. DoNotGenerateAcw=true stops an Android Callable Wrapper from
/// being produced, since the Java class already exists.
/// </summary>
[Register ("com/syveza/sdk/android/ble/security/property/PropertyID", DoNotGenerateAcw=true)]
public sealed class PropertyID : Java.Lang.Enum
{
    /// <summary>
    /// Holds the cached JNI field ID for ACTIVE_PROFILE. IntPtr.Zero means it has not been looked
    /// up yet. The other *_jfieldId fields below follow the same rule, each for the constant it
    /// names.
    /// </summary>
    static IntPtr ACTIVE_PROFILE_jfieldId;

    static IntPtr API_KEY_jfieldId;

    static IntPtr BEACON_ID_jfieldId;

    static IntPtr BEACON_PACKETS_MASK_jfieldId;

    static IntPtr EDDY_EID_SCALER_jfieldId;

    static IntPtr INSTANCE_ID_jfieldId;

    static IntPtr INTERVAL_jfieldId;

    static IntPtr LIGHT_SENSOR_HIST_jfieldId;

    static IntPtr LIGHT_SENSOR_SAMPLING_INTERVAL_jfieldId;

    static IntPtr LIGHT_SENSOR_THRESHOLD_jfieldId;

    static IntPtr MAJOR_jfieldId;

    static IntPtr MINOR_jfieldId;

    static IntPtr MOVE_SUSPEND_TIMEOUT_jfieldId;

    static IntPtr NAME_jfieldId;

    static IntPtr NAMESPACE_ID_jfieldId;

    static IntPtr POWER_SAVER_FEATURES_MASK_jfieldId;

    static IntPtr PROXIMITY_UUID_jfieldId;

    static IntPtr REF_TX_0M_jfieldId;

    static IntPtr REF_TX_1M_jfieldId;

    static IntPtr SET_PASSWORD_jfieldId;

    static IntPtr SHUFFLE_INTERVAL_jfieldId;

    static IntPtr TERMINATING_jfieldId;

    static IntPtr TX_POWER_jfieldId;

    static IntPtr URL_jfieldId;

    static IntPtr WIFI_PASS_jfieldId;

    static IntPtr WIFI_PROTOCOL_jfieldId;

    static IntPtr WIFI_SSID_jfieldId;

    static IntPtr WIFI_USER_jfieldId;

    /// <summary>
    /// Every property from here to WifiUser has the same shape, and only the Java field name
    /// differs. Each read fetches the static field again, so nothing but the field ID is kept on
    /// the managed side.
    /// </summary>
    [Register ("ACTIVE_PROFILE")]
    public static PropertyID ActiveProfile {
        get {
            // Looks up the field ID only on first use. A JNI field ID stays valid while its class
            // is loaded, so one lookup serves every later read.
            if (ACTIVE_PROFILE_jfieldId == IntPtr.Zero)
                ACTIVE_PROFILE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACTIVE_PROFILE", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            // GetStaticObjectField returns a JNI local reference to the Java enum constant. Local
            // references are limited in number and must be released.
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ACTIVE_PROFILE_jfieldId);
            // TransferLocalRef hands the local reference to GetObject, which takes ownership and
            // releases it after finding or creating the managed PropertyID. Without it, the local
            // reference would stay alive until the JNI frame ends.
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// The string passed to GetStaticFieldID must match the Java field name exactly. A mismatch
    /// only shows up when GetStaticFieldID runs on the first read of this property, not when the
    /// project is built.
    /// </summary>
    [Register ("API_KEY")]
    public static PropertyID ApiKey {
        get {
            // The descriptor "Lcom/.../PropertyID;" declares that the field's type is PropertyID
            // itself, which is how Java enum constants are stored.
            if (API_KEY_jfieldId == IntPtr.Zero)
                API_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "API_KEY", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, API_KEY_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads the BEACON_ID constant, using BEACON_ID_jfieldId as its cache.
    /// </summary>
    [Register ("BEACON_ID")]
    public static PropertyID BeaconId {
        get {
            if (BEACON_ID_jfieldId == IntPtr.Zero)
                BEACON_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEACON_ID", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BEACON_ID_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("BEACON_PACKETS_MASK")]
    public static PropertyID BeaconPacketsMask {
        get {
            if (BEACON_PACKETS_MASK_jfieldId == IntPtr.Zero)
                BEACON_PACKETS_MASK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEACON_PACKETS_MASK", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BEACON_PACKETS_MASK_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads EDDY_EID_SCALER. The managed name only changes casing, and the Java name in the string
    /// is what the lookup uses.
    /// </summary>
    [Register ("EDDY_EID_SCALER")]
    public static PropertyID EddyEidScaler {
        get {
            if (EDDY_EID_SCALER_jfieldId == IntPtr.Zero)
                EDDY_EID_SCALER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDDY_EID_SCALER", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EDDY_EID_SCALER_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("INSTANCE_ID")]
    public static PropertyID InstanceId {
        get {
            if (INSTANCE_ID_jfieldId == IntPtr.Zero)
                INSTANCE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INSTANCE_ID", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INSTANCE_ID_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads the INTERVAL constant through the same lazy field-ID lookup.
    /// </summary>
    [Register ("INTERVAL")]
    public static PropertyID Interval {
        get {
            if (INTERVAL_jfieldId == IntPtr.Zero)
                INTERVAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INTERVAL", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INTERVAL_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("LIGHT_SENSOR_HIST")]
    public static PropertyID LightSensorHist {
        get {
            if (LIGHT_SENSOR_HIST_jfieldId == IntPtr.Zero)
                LIGHT_SENSOR_HIST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIGHT_SENSOR_HIST", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LIGHT_SENSOR_HIST_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("LIGHT_SENSOR_SAMPLING_INTERVAL")]
    public static PropertyID LightSensorSamplingInterval {
        get {
            if (LIGHT_SENSOR_SAMPLING_INTERVAL_jfieldId == IntPtr.Zero)
                LIGHT_SENSOR_SAMPLING_INTERVAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIGHT_SENSOR_SAMPLING_INTERVAL", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LIGHT_SENSOR_SAMPLING_INTERVAL_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("LIGHT_SENSOR_THRESHOLD")]
    public static PropertyID LightSensorThreshold {
        get {
            if (LIGHT_SENSOR_THRESHOLD_jfieldId == IntPtr.Zero)
                LIGHT_SENSOR_THRESHOLD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIGHT_SENSOR_THRESHOLD", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LIGHT_SENSOR_THRESHOLD_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads the MAJOR constant. Its neighbour MINOR has its own separate cache field.
    /// </summary>
    [Register ("MAJOR")]
    public static PropertyID Major {
        get {
            if (MAJOR_jfieldId == IntPtr.Zero)
                MAJOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAJOR", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAJOR_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("MINOR")]
    public static PropertyID Minor {
        get {
            if (MINOR_jfieldId == IntPtr.Zero)
                MINOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINOR", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINOR_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("MOVE_SUSPEND_TIMEOUT")]
    public static PropertyID MoveSuspendTimeout {
        get {
            if (MOVE_SUSPEND_TIMEOUT_jfieldId == IntPtr.Zero)
                MOVE_SUSPEND_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MOVE_SUSPEND_TIMEOUT", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MOVE_SUSPEND_TIMEOUT_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// The static Name property returns the NAME constant.
    /// </summary>
    [Register ("NAME")]
    public static PropertyID Name {
        get {
            if (NAME_jfieldId == IntPtr.Zero)
                NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAME", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NAME_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("NAMESPACE_ID")]
    public static PropertyID NamespaceId {
        get {
            if (NAMESPACE_ID_jfieldId == IntPtr.Zero)
                NAMESPACE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAMESPACE_ID", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NAMESPACE_ID_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("POWER_SAVER_FEATURES_MASK")]
    public static PropertyID PowerSaverFeaturesMask {
        get {
            if (POWER_SAVER_FEATURES_MASK_jfieldId == IntPtr.Zero)
                POWER_SAVER_FEATURES_MASK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "POWER_SAVER_FEATURES_MASK", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, POWER_SAVER_FEATURES_MASK_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads the PROXIMITY_UUID constant.
    /// </summary>
    [Register ("PROXIMITY_UUID")]
    public static PropertyID ProximityUuid {
        get {
            if (PROXIMITY_UUID_jfieldId == IntPtr.Zero)
                PROXIMITY_UUID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PROXIMITY_UUID", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PROXIMITY_UUID_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// RefTx0m and RefTx1m read two distinct Java fields, REF_TX_0M and REF_TX_1M.
    /// </summary>
    [Register ("REF_TX_0M")]
    public static PropertyID RefTx0m {
        get {
            if (REF_TX_0M_jfieldId == IntPtr.Zero)
                REF_TX_0M_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REF_TX_0M", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, REF_TX_0M_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("REF_TX_1M")]
    public static PropertyID RefTx1m {
        get {
            if (REF_TX_1M_jfieldId == IntPtr.Zero)
                REF_TX_1M_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REF_TX_1M", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, REF_TX_1M_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// SetPassword is a property that returns the SET_PASSWORD constant. It does not perform any
    /// action.
    /// </summary>
    [Register ("SET_PASSWORD")]
    public static PropertyID SetPassword {
        get {
            if (SET_PASSWORD_jfieldId == IntPtr.Zero)
                SET_PASSWORD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SET_PASSWORD", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SET_PASSWORD_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("SHUFFLE_INTERVAL")]
    public static PropertyID ShuffleInterval {
        get {
            if (SHUFFLE_INTERVAL_jfieldId == IntPtr.Zero)
                SHUFFLE_INTERVAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SHUFFLE_INTERVAL", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SHUFFLE_INTERVAL_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads the TERMINATING constant the same way as the others.
    /// </summary>
    [Register ("TERMINATING")]
    public static PropertyID Terminating {
        get {
            if (TERMINATING_jfieldId == IntPtr.Zero)
                TERMINATING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TERMINATING", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TERMINATING_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("TX_POWER")]
    public static PropertyID TxPower {
        get {
            if (TX_POWER_jfieldId == IntPtr.Zero)
                TX_POWER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TX_POWER", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TX_POWER_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads the URL constant.
    /// </summary>
    [Register ("URL")]
    public static PropertyID Url {
        get {
            if (URL_jfieldId == IntPtr.Zero)
                URL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "URL", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, URL_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads WIFI_PASS. The WIFI_* group below each reads its own field.
    /// </summary>
    [Register ("WIFI_PASS")]
    public static PropertyID WifiPass {
        get {
            if (WIFI_PASS_jfieldId == IntPtr.Zero)
                WIFI_PASS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WIFI_PASS", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WIFI_PASS_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("WIFI_PROTOCOL")]
    public static PropertyID WifiProtocol {
        get {
            if (WIFI_PROTOCOL_jfieldId == IntPtr.Zero)
                WIFI_PROTOCOL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WIFI_PROTOCOL", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WIFI_PROTOCOL_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register ("WIFI_SSID")]
    public static PropertyID WifiSsid {
        get {
            if (WIFI_SSID_jfieldId == IntPtr.Zero)
                WIFI_SSID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WIFI_SSID", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WIFI_SSID_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads WIFI_USER, the last constant exposed here.
    /// </summary>
    [Register ("WIFI_USER")]
    public static PropertyID WifiUser {
        get {
            if (WIFI_USER_jfieldId == IntPtr.Zero)
                WIFI_USER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WIFI_USER", "Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
            IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WIFI_USER_jfieldId);
            return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID> (__ret, JniHandleOwnership.TransferLocalRef);
        }
    }
    /// <summary>
    /// Cache for the Java class handle that FindClass fills in. The new modifier hides the base
    /// class's field of the same name, so this type resolves its own Java class instead of
    /// java.lang.Enum.
    /// </summary>
    internal static new IntPtr java_class_handle;
    /// <summary>
    /// Every ID lookup and static call in this class goes through here. Passing java_class_handle
    /// by ref lets FindClass store the handle it resolves and hand it back on later calls.
    /// </summary>
    internal static new IntPtr class_ref {
        get {
            return JNIEnv.FindClass ("com/syveza/sdk/android/ble/security/property/PropertyID", ref java_class_handle);
        }
    }

    /// <summary>
    /// Tells the Java.Lang.Object machinery which Java class corresponds to this managed type. This
    /// class is sealed, so that class is always PropertyID.
    /// </summary>
    protected override IntPtr ThresholdClass {
        get { return class_ref; }
    }

    /// <summary>
    /// The managed counterpart of ThresholdClass. Together the two let the runtime check whether an
    /// instance's managed type is exactly this wrapper.
    /// </summary>
    protected override global::System.Type ThresholdType {
        get { return typeof (PropertyID); }
    }

    /// <summary>
    /// No public constructor exists, because Java enum constants cannot be created from managed
    /// code. GetObject uses this constructor to wrap an existing reference. The transfer argument
    /// says whether the wrapper takes ownership of javaReference.
    /// </summary>
    internal PropertyID (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    /// <summary>
    /// Method ID for getDataType, looked up on first use of DataType.
    /// </summary>
    static IntPtr id_getDataType;
    /// <summary>
    /// Calls getDataType on this constant's Java object and wraps the returned reference as a
    /// PropertyDataType. TransferLocalRef releases the local reference after wrapping. A plain
    /// virtual call is enough here because the class is sealed and no managed subclass can override
    /// it.
    /// </summary>
    public PropertyDataType DataType {
        [Register ("getDataType", "()Lcom/syveza/sdk/android/ble/security/property/PropertyDataType;", "GetGetDataTypeHandler")]
        get {
            if (id_getDataType == IntPtr.Zero)
                id_getDataType = JNIEnv.GetMethodID (class_ref, "getDataType", "()Lcom/syveza/sdk/android/ble/security/property/PropertyDataType;");
            try {
                return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyDataType> (JNIEnv.CallObjectMethod (Handle, id_getDataType), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
    }

    static IntPtr id_getValue;
    /// <summary>
    /// The JNI signature "()S" means getValue returns a Java short, which maps directly to C#
    /// short.
    /// </summary>
    public short Value {
        [Register ("getValue", "()S", "GetGetValueHandler")]
        get {
            if (id_getValue == IntPtr.Zero)
                id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()S");
            try {
                // CallShortMethod returns a primitive, so unlike the object getters there is no
                // local reference to release.
                return JNIEnv.CallShortMethod (Handle, id_getValue);
            } finally {
            }
        }
    }

    static IntPtr id_of_S;

    static IntPtr id_valueOf_Ljava_lang_String_;

    /// <summary>
    /// Method ID for the static values() method, cached after the first call to Values().
    /// </summary>
    static IntPtr id_values;
    /// <summary>
    /// Each call invokes Java's values(), which returns a new array of all constants.
    /// JNIEnv.GetArray then converts it into a managed PropertyID[] whose elements are wrappers for
    /// those constants.
    /// </summary>
    [Register ("values", "()[Lcom/syveza/sdk/android/ble/security/property/PropertyID;", "")]
    public static unsafe global::Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID[] Values()
    {
        if (id_values == IntPtr.Zero)
            id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/ble/security/property/PropertyID;");
        try {
            // CallStaticObjectMethod returns a local reference to the Java array. TransferLocalRef
            // lets GetArray release it once the managed array has been built.
            return (Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Syveza.Sdk.Android.Ble.Security.Property.PropertyID));
        } finally {
        }
    }
}
