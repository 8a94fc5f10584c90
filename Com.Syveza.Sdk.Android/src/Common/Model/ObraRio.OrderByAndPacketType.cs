/*
 * Exposes two Java enum types, OrderBy and PacketType, to managed code by wrapping their Java
 * objects through JNI. Each enum constant is a static property. The property looks up the matching
 * Java static field once and caches its field ID, then reads the field on every access and wraps
 * the returned reference in a managed object. Both classes find their Java class through
 * class_ref, which every field, method and array lookup passes to JNI, so that Java class must be
 * loadable before any member is used. Values() and the instance members follow the same
 * cache-then-call pattern against Java methods instead of fields.
 */
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Common.Model;

namespace Com.Syveza.Sdk.Android.Common.Model 
{
    /// <summary>
    /// The Register path must match the Java class exactly. With DoNotGenerateAcw set, no Java
    /// wrapper class is produced, so the Java enum must already exist in the app.
    /// </summary>
    [Register("com/syveza/sdk/android/common/model/OrderBy", DoNotGenerateAcw = true)]
    public sealed class OrderBy : Java.Lang.Enum
    {
        /// <summary>
        /// Zero means the field ID has not been looked up yet. A JNI field ID stays valid while its
        /// class is loaded, so one lookup serves every later read.
        /// </summary>
        static IntPtr ALIAS_jfieldId;
        [Register ("ALIAS")]
        public static OrderBy Alias
        {
            get {
                // The lookup is not synchronized. Two threads racing on first use both resolve and
                // store the same ID, so the outcome is unchanged. If the Java class has no ALIAS
                // field with this descriptor, the lookup fails, so renaming a Java constant breaks
                // this property.
                if (ALIAS_jfieldId == IntPtr.Zero)
                    ALIAS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALIAS", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                // The field is read again on each access rather than kept as a managed object, so
                // each call reflects whatever the Java static field currently holds.
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ALIAS_jfieldId);
                // TransferLocalRef hands the local reference from the field read to GetObject,
                // which takes ownership of it, so it is not released separately here.
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Same lazy lookup-then-read pattern as Alias. The first string is the Java constant name
        /// and the descriptor names the OrderBy Java type that the field holds.
        /// </summary>
        static IntPtr CREATION_jfieldId;
        [Register ("CREATION")]
        public static OrderBy Creation
        {
            get {
                if (CREATION_jfieldId == IntPtr.Zero)
                    CREATION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATION", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATION_jfieldId);
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr FIRST_NAME_jfieldId;
        /// <summary>
        /// The Register attribute carries the Java spelling FIRST_NAME, which differs from the C#
        /// name FirstName. The attribute, not the property name, links the two.
        /// </summary>
        [Register ("FIRST_NAME")]
        public static OrderBy FirstName
        {
            get {
                if (FIRST_NAME_jfieldId == IntPtr.Zero)
                    FIRST_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FIRST_NAME", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FIRST_NAME_jfieldId);
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr LAST_NAME_jfieldId;
        [Register ("LAST_NAME")]
        public static OrderBy LastName
        {
            get {
                if (LAST_NAME_jfieldId == IntPtr.Zero)
                    LAST_NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LAST_NAME", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LAST_NAME_jfieldId);
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr LAST_UPDATE_jfieldId;
        [Register ("LAST_UPDATE")]
        public static OrderBy LastUpdate
        {
            get {
                if (LAST_UPDATE_jfieldId == IntPtr.Zero)
                    LAST_UPDATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LAST_UPDATE", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LAST_UPDATE_jfieldId);
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr MAJOR_jfieldId;
        [Register ("MAJOR")]
        public static OrderBy Major
        {
            get {
                if (MAJOR_jfieldId == IntPtr.Zero)
                    MAJOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAJOR", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAJOR_jfieldId);
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr MINOR_jfieldId;
        [Register ("MINOR")]
        public static OrderBy Minor
        {
            get {
                if (MINOR_jfieldId == IntPtr.Zero)
                    MINOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINOR", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINOR_jfieldId);
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr NAME_jfieldId;
        [Register ("NAME")]
        public static OrderBy Name
        {
            get {
                if (NAME_jfieldId == IntPtr.Zero)
                    NAME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NAME", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NAME_jfieldId);
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr PROXIMITY_jfieldId;
        [Register ("PROXIMITY")]
        public static OrderBy Proximity
        {
            get {
                if (PROXIMITY_jfieldId == IntPtr.Zero)
                    PROXIMITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PROXIMITY", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PROXIMITY_jfieldId);
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr TX_POWER_jfieldId;
        [Register ("TX_POWER")]
        public static OrderBy TxPower
        {
            get {
                if (TX_POWER_jfieldId == IntPtr.Zero)
                    TX_POWER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TX_POWER", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TX_POWER_jfieldId);
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr UNIQUE_ID_jfieldId;
        [Register ("UNIQUE_ID")]
        public static OrderBy UniqueId
        {
            get {
                if (UNIQUE_ID_jfieldId == IntPtr.Zero)
                    UNIQUE_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNIQUE_ID", "Lcom/syveza/sdk/android/common/model/OrderBy;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNIQUE_ID_jfieldId);
                return Java.Lang.Object.GetObject<OrderBy> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Starts at zero. FindClass fills it through the ref parameter on the first call and
        /// returns the stored handle on later calls, so the class is looked up once rather than on
        /// every member access.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                // Every field, method and array lookup in OrderBy goes through here, so a missing
                // Java class makes the first use of any member fail.
                return JNIEnv.FindClass("com/syveza/sdk/android/common/model/OrderBy", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
        /// which managed type this wrapper binds to.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (OrderBy); }
        }

        /// <summary>
        /// Internal, so outside code cannot build new OrderBy values. Instances come from GetObject
        /// and GetArray wrapping existing Java references, and transfer says who owns
        /// javaReference.
        /// </summary>
        internal OrderBy(IntPtr javaReference, JniHandleOwnership transfer) : 
                base(javaReference, transfer)
        {
        }

        static IntPtr id_value;
        [Register ("value", "()Ljava/lang/String;", "")]
        public string Value()
        {
            // Resolved once and cached like the field IDs. The descriptor declares an instance
            // method with no parameters that returns String.
            if (id_value == IntPtr.Zero)
                id_value = JNIEnv.GetMethodID (class_ref, "value", "()Ljava/lang/String;");
            try {
                // Invokes value() on the Java object behind Handle. GetString then turns the
                // returned java.lang.String into a managed string and takes ownership of the local
                // reference. A null Java result gives a null string.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_value), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        /// <summary>
        /// Kept apart from id_value because values() is static and must be resolved with
        /// GetStaticMethodID rather than GetMethodID.
        /// </summary>
        static IntPtr id_values;
        [Register ("values", "()[Lcom/syveza/sdk/android/common/model/OrderBy;", "")]
        public static Com.Syveza.Sdk.Android.Common.Model.OrderBy[] Values()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/common/model/OrderBy;");
            try {
                // Java enum values() returns a new array on each call. GetArray builds a managed
                // OrderBy array of wrappers from it, so changing the result does not alter the
                // enum's constants.
                return (Com.Syveza.Sdk.Android.Common.Model.OrderBy[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Syveza.Sdk.Android.Common.Model.OrderBy));
            } finally {
            }
        }

    }
}

namespace Com.Syveza.Sdk.Android.Common.Model 
{
    /// <summary>
    /// PacketType follows the same layout as OrderBy and adds an instance property, ShortName,
    /// which is read through a Java getter.
    /// </summary>
    [Register("com/syveza/sdk/android/common/model/PacketType", DoNotGenerateAcw = true)]
    public sealed class PacketType : Java.Lang.Enum
    {
        /// <summary>
        /// One cached method ID serves every PacketType instance, because method IDs belong to the
        /// class rather than to an object.
        /// </summary>
        static IntPtr id_getShortName;
        public string ShortName
        {
            [Register ("getShortName", "()Ljava/lang/String;", "GetGetShortNameHandler")]
            get {
                // Resolved on first read of ShortName from any constant. Later reads on other
                // constants reuse this ID.
                if (id_getShortName == IntPtr.Zero)
                    id_getShortName = JNIEnv.GetMethodID (class_ref, "getShortName", "()Ljava/lang/String;");
                try {
                    // Calls getShortName on the Java constant behind Handle and converts the
                    // String result. Nothing is cached on the managed side, so each read crosses
                    // into Java.
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getShortName), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Every PacketType constant below reads its own Java static field using the PacketType
        /// descriptor. Copying a descriptor from OrderBy would make the field lookup fail.
        /// </summary>
        static IntPtr EDDYSTONE_EID_jfieldId;
        [Register ("EDDYSTONE_EID")]
        public static PacketType EddystoneEid
        {
            get {
                if (EDDYSTONE_EID_jfieldId == IntPtr.Zero)
                    EDDYSTONE_EID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDDYSTONE_EID", "Lcom/syveza/sdk/android/common/model/PacketType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EDDYSTONE_EID_jfieldId);
                return Java.Lang.Object.GetObject<PacketType> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Each constant keeps its own cached ID. Sharing one slot between, say, EDDYSTONE_ETLM and
        /// EDDYSTONE_TLM would make one property return the other's constant.
        /// </summary>
        static IntPtr EDDYSTONE_ETLM_jfieldId;
        [Register ("EDDYSTONE_ETLM")]
        public static PacketType EddystoneEtlm
        {
            get {
                if (EDDYSTONE_ETLM_jfieldId == IntPtr.Zero)
                    EDDYSTONE_ETLM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDDYSTONE_ETLM", "Lcom/syveza/sdk/android/common/model/PacketType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EDDYSTONE_ETLM_jfieldId);
                return Java.Lang.Object.GetObject<PacketType> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr EDDYSTONE_TLM_jfieldId;
        [Register ("EDDYSTONE_TLM")]
        public static PacketType EddystoneTlm
        {
            get {
                if (EDDYSTONE_TLM_jfieldId == IntPtr.Zero)
                    EDDYSTONE_TLM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDDYSTONE_TLM", "Lcom/syveza/sdk/android/common/model/PacketType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EDDYSTONE_TLM_jfieldId);
                return Java.Lang.Object.GetObject<PacketType> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr EDDYSTONE_UID_jfieldId;
        [Register ("EDDYSTONE_UID")]
        public static PacketType EddystoneUid
        {
            get {
                if (EDDYSTONE_UID_jfieldId == IntPtr.Zero)
                    EDDYSTONE_UID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDDYSTONE_UID", "Lcom/syveza/sdk/android/common/model/PacketType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EDDYSTONE_UID_jfieldId);
                return Java.Lang.Object.GetObject<PacketType> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr EDDYSTONE_URL_jfieldId;
        [Register ("EDDYSTONE_URL")]
        public static PacketType EddystoneUrl
        {
            get {
                if (EDDYSTONE_URL_jfieldId == IntPtr.Zero)
                    EDDYSTONE_URL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDDYSTONE_URL", "Lcom/syveza/sdk/android/common/model/PacketType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EDDYSTONE_URL_jfieldId);
                return Java.Lang.Object.GetObject<PacketType> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The Java name IBEACON maps to the C# name Ibeacon. Only the Register string and the
        /// GetStaticFieldID name need to match the Java side.
        /// </summary>
        static IntPtr IBEACON_jfieldId;
        [Register ("IBEACON")]
        public static PacketType Ibeacon
        {
            get {
                if (IBEACON_jfieldId == IntPtr.Zero)
                    IBEACON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IBEACON", "Lcom/syveza/sdk/android/common/model/PacketType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, IBEACON_jfieldId);
                return Java.Lang.Object.GetObject<PacketType> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        static IntPtr SYVEZA_jfieldId;
        [Register ("SYVEZA")]
        public static PacketType Syveza
        {
            get {
                if (SYVEZA_jfieldId == IntPtr.Zero)
                    SYVEZA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYVEZA", "Lcom/syveza/sdk/android/common/model/PacketType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYVEZA_jfieldId);
                return Java.Lang.Object.GetObject<PacketType> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// A separate Java field from SYVEZA, with its own cached ID and its own static read on
        /// each access.
        /// </summary>
        static IntPtr SYVEZA_TLM_jfieldId;
        [Register ("SYVEZA_TLM")]
        public static PacketType SyvezaTlm
        {
            get {
                if (SYVEZA_TLM_jfieldId == IntPtr.Zero)
                    SYVEZA_TLM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYVEZA_TLM", "Lcom/syveza/sdk/android/common/model/PacketType;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYVEZA_TLM_jfieldId);
                return Java.Lang.Object.GetObject<PacketType> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// This handle belongs to PacketType alone. OrderBy keeps its own, so each Java class is
        /// found and cached separately.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass("com/syveza/sdk/android/common/model/PacketType", ref java_class_handle);
            }
        }

        /// <summary>
        /// Points the base class at the PacketType Java class, as OrderBy does for its own class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (PacketType); }
        }

        /// <summary>
        /// Like OrderBy, instances come only from wrapping existing Java references, so the set of
        /// constants is fixed by the Java enum.
        /// </summary>
        internal PacketType(IntPtr javaReference, JniHandleOwnership transfer) : 
                base(javaReference, transfer)
        {
        }

        static IntPtr id_values;
        [Register ("values", "()[Lcom/syveza/sdk/android/common/model/PacketType;", "")]
        public static Com.Syveza.Sdk.Android.Common.Model.PacketType[] Values()
        {
            // Cached like OrderBy's id_values, but resolved against the PacketType class and its
            // array descriptor.
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/common/model/PacketType;");
            try {
                // The element type passed to GetArray decides which managed wrapper each element
                // gets, so it must agree with the cast to PacketType[].
                return (Com.Syveza.Sdk.Android.Common.Model.PacketType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Syveza.Sdk.Android.Common.Model.PacketType));
            } finally {
            }
        }
    }
}
