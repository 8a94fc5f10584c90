/*
 * Exposes the string keys and a few byte-length limits of the Java class Constants and its nested
 * groups as C# constants, inside wrapper types that derive from Java.Lang.Object. Each const
 * carries a Register attribute naming its Java field, but its value is a C# literal, so reading it
 * never calls into Java. Each wrapper type finds its Java class lazily through class_ref, which
 * stores the class handle in that type's own java_class_handle on first use. The internal handle
 * constructors wrap Java objects the runtime already holds, and Devices, Proximity, Region and TLM
 * also have a public constructor that creates a new Java instance through JNI.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Util {
	/// <summary>
	/// Register maps this type to the named Java class, and DoNotGenerateAcw=true means no Java
	/// wrapper class is produced for it, so that Java class must already exist in the app at run
	/// time.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants", DoNotGenerateAcw=true)]
	public sealed class Constants : Java.Lang.Object {

		/// <summary>
		/// The Register argument is the Java field name, while the C# value is a compile-time
		/// literal; C# copies const values into the assemblies that use them, so a change here
		/// reaches callers only after they are rebuilt.
		/// </summary>
		[Register ("ID")]
		public const string Id = "id";

		[Register ("TIMESTAMP")]
		public const string Timestamp = "timestamp";

		[Register ("UNIQUE_ID")]
		public const string UniqueId = "uniqueId";

		/// <summary>
		/// Starts at IntPtr.Zero and is filled by JNIEnv.FindClass on the first read of class_ref;
		/// each nested class declares its own field with this name, so their handles stay separate.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Wraps an existing Java object handle, with transfer telling the base class whether the
		/// wrapper takes ownership of javaReference; Constants has no public constructor, so C#
		/// code uses it for its constants and nested types.
		/// </summary>
		internal Constants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// FindClass takes the JNI path with slashes, not dots, and writes the result through ref
		/// java_class_handle, so later reads reuse the stored handle instead of repeating the
		/// lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give Java.Lang.Object the Java class and the managed
		/// type this wrapper binds; they must name the same pair, so renaming the class means
		/// updating both.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Constants); }
		}

		/// <summary>
		/// The $ in the path is how JNI names a nested Java class, here Action inside Constants,
		/// and the C# nesting mirrors it so Constants.Action exists in both languages.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants$Action", DoNotGenerateAcw=true)]
		public sealed class Action : Java.Lang.Object {

			/// <summary>
			/// ActionType is a key, while ActionTypeBrowser and ActionTypeContent are upper-case
			/// values that sit under such a key, unlike the lower camel-case key names around them.
			/// </summary>
			[Register ("ACTION_TYPE")]
			public const string ActionType = "actionType";

			[Register ("ACTION_TYPE_BROWSER")]
			public const string ActionTypeBrowser = "BROWSER";

			[Register ("ACTION_TYPE_CONTENT")]
			public const string ActionTypeContent = "CONTENT";

			[Register ("CONTENT")]
			public const string Content = "content";

			[Register ("CONTENT_CATEGORY")]
			public const string ContentCategory = "contentCategory";

			[Register ("CONTENT_LENGTH")]
			public const string ContentLength = "contentLength";

			[Register ("CONTENT_TYPE")]
			public const string ContentType = "contentType";

			/// <summary>
			/// This value is the same "proximity" used by Config.Proximity, Devices.Proximity,
			/// Venue.Proximity and Proximity.ProximityUuid, so any of them matches the same key;
			/// inside Action the unqualified name Proximity means this string, not the nested class
			/// Constants.Proximity.
			/// </summary>
			[Register ("PROXIMITY")]
			public const string Proximity = "proximity";

			[Register ("URL")]
			public const string Url = "url";

			internal static IntPtr java_class_handle;
			internal Action (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Same lazy lookup as the outer class_ref, but for the nested path; it fills Action's
			/// own java_class_handle, not the one on Constants.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants$Action", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Constants.Action); }
			}

		}

		/// <summary>
		/// Config repeats several Devices key values (alias, interval, major, minor, proximity,
		/// shuffled, txPower, uniqueId), and the equal strings match the same entry whichever class
		/// names them.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants$Config", DoNotGenerateAcw=true)]
		public sealed class Config : Java.Lang.Object {

			[Register ("ALIAS")]
			public const string Alias = "alias";

			[Register ("INTERVAL")]
			public const string Interval = "interval";

			[Register ("MAJOR")]
			public const string Major = "major";

			[Register ("MINOR")]
			public const string Minor = "minor";

			[Register ("PROXIMITY")]
			public const string Proximity = "proximity";

			[Register ("SHUFFLED")]
			public const string Shuffled = "shuffled";

			[Register ("TX_POWER")]
			public const string TxPower = "txPower";

			/// <summary>
			/// Equal in value to the outer Constants.UniqueId; inside Config the unqualified name
			/// UniqueId refers to this one.
			/// </summary>
			[Register ("UNIQUE_ID")]
			public const string UniqueId = "uniqueId";

			internal static IntPtr java_class_handle;
			internal Config (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants$Config", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Constants.Config); }
			}

		}

		/// <summary>
		/// Devices holds the largest set of keys and is one of the four nested classes that C# code
		/// can construct directly.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants$Devices", DoNotGenerateAcw=true)]
		public sealed class Devices : Java.Lang.Object {

			[Register ("ACCESS")]
			public const string Access = "access";

			[Register ("ACCURACY")]
			public const string Accuracy = "accuracy";

			[Register ("ACTIONS_COUNT")]
			public const string ActionsCount = "actionsCount";

			[Register ("ACTIVE_PROFILE")]
			public const string ActiveProfile = "activeProfile";

			[Register ("ADDRESS")]
			public const string Address = "address";

			[Register ("ALIAS")]
			public const string Alias = "alias";

			[Register ("BATTERY")]
			public const string Battery = "battery";

			[Register ("BLE_SCAN_DURATION")]
			public const string BleScanDuration = "bleScanDuration";

			[Register ("BLE_SCAN_INTERVAL")]
			public const string BleScanInterval = "bleScanInterval";

			[Register ("BROWSER_ACTIONS")]
			public const string BrowserActions = "browserActions";

			/// <summary>
			/// This value is snake_case while its neighbours are camelCase, so values have to be
			/// copied exactly rather than derived from member names.
			/// </summary>
			[Register ("COMPANY_IDENTIFIER")]
			public const string CompanyIdentifier = "company_identifier";

			[Register ("CONTENT_ACTIONS")]
			public const string ContentActions = "contentActions";

			[Register ("CREDENTIALS")]
			public const string Credentials = "credentials";

			[Register ("DATA_SEND_INTERVAL")]
			public const string DataSendInterval = "dataSendInterval";

			/// <summary>
			/// Unlike the neighbouring members, this holds a default alias value rather than the
			/// name of a key.
			/// </summary>
			[Register ("DEFAULT_GATEWAY_ALIAS")]
			public const string DefaultGatewayAlias = "android-syveza-gateway";

			[Register ("DEFAULT_SSID_AUTH")]
			public const string DefaultSsidAuth = "defaultSSIDAuth";

			[Register ("DEFAULT_SSID_CRYPT")]
			public const string DefaultSsidCrypt = "defaultSSIDCrypt";

			[Register ("DEFAULT_SSID_NAME")]
			public const string DefaultSsidName = "defaultSSIDName";

			[Register ("DEVICE_TYPE")]
			public const string DeviceType = "deviceType";

			[Register ("FIRMWARE_REVISION")]
			public const string FirmwareRevision = "firmware";

			[Register ("FIRMWARE_VERSION")]
			public const string FirmwareVersion = "firmware";

			/// <summary>
			/// FirmwareVersionNone is the text "-1" as a string, so comparing with it takes string
			/// equality, not a numeric check.
			/// </summary>
			[Register ("FIRMWARE_VERSION_NONE")]
			public const string FirmwareVersionNone = "-1";

			[Register ("HARDWARE_REVISION")]
			public const string HardwareRevision = "hardware";

			[Register ("HASHING_POLICY")]
			public const string HashingPolicy = "hashingPolicy";

			[Register ("INTERVAL")]
			public const string Interval = "interval";

			/// <summary>
			/// The key values are abbreviated ("lat", "lng") although the members are spelled out;
			/// Venue uses the same two values.
			/// </summary>
			[Register ("LATITUDE")]
			public const string Latitude = "lat";

			[Register ("LONGITUDE")]
			public const string Longitude = "lng";

			[Register ("MAC_ADDRESS")]
			public const string MacAddress = "mac";

			[Register ("MAINTENANCE_END")]
			public const string MaintenanceEnd = "maintenanceEnd";

			[Register ("MAINTENANCE_START")]
			public const string MaintenanceStart = "maintenanceStart";

			[Register ("MAJOR")]
			public const string Major = "major";

			[Register ("MANAGER_ID")]
			public const string ManagerId = "managerId";

			[Register ("MANUFACTURER_NAME")]
			public const string ManufacturerName = "manufacturer";

			[Register ("MASTER_PASSWORD")]
			public const string MasterPassword = "masterPassword";

			[Register ("MINOR")]
			public const string Minor = "minor";

			[Register ("MODEL")]
			public const string Model = "model";

			[Register ("NAME")]
			public const string Name = "name";

			[Register ("PASSWORD")]
			public const string Password = "password";

			[Register ("PROFILES")]
			public const string Profiles = "profiles";

			[Register ("PROXIMITY")]
			public const string Proximity = "proximity";

			[Register ("RSSI")]
			public const string Rssi = "rssi";

			[Register ("SECURE")]
			public const string Secure = "secure";

			/// <summary>
			/// Here the value is "secureNamespace", while Eddystone.SecureNamespace is
			/// "secure_namespace", so the two same-named members are not interchangeable.
			/// </summary>
			[Register ("SECURE_NAMESPACE")]
			public const string SecureNamespace = "secureNamespace";

			[Register ("SECURE_PROXIMITY")]
			public const string SecureProximity = "secureProximity";

			[Register ("SHUFFLED")]
			public const string Shuffled = "shuffled";

			[Register ("SPECIFICATION")]
			public const string Specification = "specification";

			[Register ("TX_POWER")]
			public const string TxPower = "txPower";

			[Register ("WIFI_SCAN_INTERVAL")]
			public const string WifiScanInterval = "wifiScanInterval";

			[Register ("WORKING_MODE")]
			public const string WorkingMode = "workingMode";

			internal static IntPtr java_class_handle;
			/// <summary>
			/// Caches the JNI method ID of the no-argument Java constructor; it is looked up on the
			/// first construction and reused by later ones, and each constructible class keeps its
			/// own id_ctor.
			/// </summary>
			static IntPtr id_ctor;
			/// <summary>
			/// Register ties this constructor to the Java constructor with JNI signature "()V",
			/// meaning no arguments and a void return.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public Devices () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If the base constructor left a handle already set, this wrapper is already bound
				// to a Java object, so it returns early instead of creating a second one.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (Devices)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// Makes id_ctor a lazy static cache; a JNI method ID stays the same while the
					// class is loaded, so two threads racing here store the same value.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// StartCreateInstance allocates the Java object without running its
					// constructor, and SetHandle with TransferLocalRef lets the wrapper take over
					// that local reference; FinishCreateInstance then runs the constructor on
					// Handle, so Handle must be set first.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Used when Java hands back an existing Devices object; unlike the public constructor
			/// it creates nothing on the Java side.
			/// </summary>
			internal Devices (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants$Devices", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Constants.Devices); }
			}

		}

		/// <summary>
		/// Eddystone mixes snake_case string keys with int constants, and the ints are lengths in
		/// bytes according to their names, not key names.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants$Eddystone", DoNotGenerateAcw=true)]
		public sealed class Eddystone : Java.Lang.Object {

			[Register ("EID")]
			public const string Eid = "eid";

			[Register ("ENCRYPTED_TELEMETRY")]
			public const string EncryptedTelemetry = "encrypted_telemetry";

			[Register ("IDENTIFIER")]
			public const string Identifier = "identifier";

			[Register ("INSTANCE_ID")]
			public const string InstanceId = "instanceId";

			/// <summary>
			/// As an int const, 6 is copied into the code of each caller, so callers that check
			/// lengths against it keep the old limit until they are rebuilt.
			/// </summary>
			[Register ("INSTANCE_MAX_BYTES_LENGTH")]
			public const int InstanceMaxBytesLength = 6;

			[Register ("IS_SECURE")]
			public const string IsSecure = "is_secure";

			/// <summary>
			/// Going by the names, the Exact values (6 here, 4 for PasswordExactBytesLength) are
			/// meant for equality checks, and the Max values (6, 10 and 18) are meant as upper
			/// bounds.
			/// </summary>
			[Register ("MASTER_PASSWORD_EXACT_BYTES_LENGTH")]
			public const int MasterPasswordExactBytesLength = 6;

			[Register ("NAMESPACE")]
			public const string Namespace = "namespace";

			[Register ("NAMESPACE_ID")]
			public const string NamespaceId = "namespaceId";

			[Register ("NAMESPACE_MAX_BYTES_LENGTH")]
			public const int NamespaceMaxBytesLength = 10;

			[Register ("PASSWORD_EXACT_BYTES_LENGTH")]
			public const int PasswordExactBytesLength = 4;

			[Register ("SECURE_NAMESPACE")]
			public const string SecureNamespace = "secure_namespace";

			[Register ("TELEMETRY")]
			public const string Telemetry = "telemetry";

			[Register ("URL")]
			public const string Url = "url";

			[Register ("URL_MAX_BYTES_LENGTH")]
			public const int UrlMaxBytesLength = 18;

			internal static IntPtr java_class_handle;
			internal Eddystone (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants$Eddystone", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Constants.Eddystone); }
			}

		}

		/// <summary>
		/// Firmware keys; the plural Firmwares is a key, separate from this class's name.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants$Firmware", DoNotGenerateAcw=true)]
		public sealed class Firmware : Java.Lang.Object {

			[Register ("DESCRIPTION")]
			public const string Description = "description";

			[Register ("DEVICE_TYPE")]
			public const string DeviceType = "deviceType";

			[Register ("FILE")]
			public const string File = "file";

			[Register ("FIRMWARES")]
			public const string Firmwares = "firmwares";

			[Register ("IMPORTANT")]
			public const string Important = "important";

			[Register ("NAME")]
			public const string Name = "name";

			[Register ("OPTIONAL")]
			public const string Optional = "optional";

			[Register ("SCHEDULED")]
			public const string Scheduled = "scheduled";

			[Register ("UNIQUE_ID")]
			public const string UniqueId = "uniqueId";

			[Register ("URL")]
			public const string Url = "url";

			[Register ("VALID_VERSIONS")]
			public const string ValidVersions = "validVersions";

			internal static IntPtr java_class_handle;
			internal Firmware (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants$Firmware", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Constants.Firmware); }
			}

		}

		/// <summary>
		/// Manager holds key names only, and its Password value equals Devices.Password, so both
		/// match the same key.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants$Manager", DoNotGenerateAcw=true)]
		public sealed class Manager : Java.Lang.Object {

			[Register ("EMAIL")]
			public const string Email = "email";

			[Register ("FIRST_NAME")]
			public const string FirstName = "firstName";

			[Register ("LAST_NAME")]
			public const string LastName = "lastName";

			[Register ("PASSWORD")]
			public const string Password = "password";

			[Register ("ROLE")]
			public const string Role = "role";

			[Register ("SUPERVISOR_ID")]
			public const string SupervisorId = "supervisorId";

			internal static IntPtr java_class_handle;
			internal Manager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants$Manager", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Constants.Manager); }
			}

		}

		[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants$Proximity", DoNotGenerateAcw=true)]
		public sealed class Proximity : Java.Lang.Object {

			/// <summary>
			/// The member is named ProximityUuid but its value is "proximity", the same key other
			/// classes call Proximity.
			/// </summary>
			[Register ("PROXIMITY_UUID")]
			public const string ProximityUuid = "proximity";

			[Register ("SECURE_PROXIMITY_UUID")]
			public const string SecureProximityUuid = "secureProximity";

			[Register ("SHARED")]
			public const string Shared = "shared";

			[Register ("SHUFFLED")]
			public const string Shuffled = "shuffled";

			internal static IntPtr java_class_handle;
			/// <summary>
			/// Same lazy constructor-ID cache as in Devices, kept separately for this class.
			/// </summary>
			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public Proximity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same early return as in Devices, so a wrapper that is already bound never
				// allocates a second Java object.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (Proximity)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Same two-step allocate-then-construct sequence as in Devices, with the
					// handle set between the two calls.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal Proximity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants$Proximity", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Constants.Proximity); }
			}

		}

		/// <summary>
		/// Region pairs Uuid ("uuid") with SecureUuid ("secureUuid"), while Devices uses
		/// "proximity" and "secureProximity", so these keys differ across groups.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants$Region", DoNotGenerateAcw=true)]
		public sealed class Region : Java.Lang.Object {

			[Register ("IDENTIFIER")]
			public const string Identifier = "identifier";

			[Register ("MAJOR")]
			public const string Major = "major";

			[Register ("MINOR")]
			public const string Minor = "minor";

			[Register ("SECURE_UUID")]
			public const string SecureUuid = "secureUuid";

			[Register ("SHUFFLED")]
			public const string Shuffled = "shuffled";

			[Register ("UUID")]
			public const string Uuid = "uuid";

			internal static IntPtr java_class_handle;
			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public Region () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (Region)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Allocates, binds and then constructs, in the same order as Devices;
					// FinishCreateInstance needs the handle that SetHandle has just set.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal Region (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants$Region", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Constants.Region); }
			}

		}

		/// <summary>
		/// TLM key values use snake_case, like Eddystone, unlike the camelCase keys in Devices and
		/// Venue.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants$TLM", DoNotGenerateAcw=true)]
		public sealed class TLM : Java.Lang.Object {

			[Register ("BATTERY_VOLTAGE")]
			public const string BatteryVoltage = "battery_voltage";

			[Register ("PDU_COUNT")]
			public const string PduCount = "pdu_count";

			[Register ("TEMPERATURE")]
			public const string Temperature = "temperature";

			[Register ("TIME_SINCE_POWER_UP")]
			public const string TimeSincePowerUp = "time_since_power_up";

			[Register ("VERSION")]
			public const string Version = "version";

			internal static IntPtr java_class_handle;
			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public TLM () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (TLM)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Same construction sequence again; the local reference from
					// StartCreateInstance belongs to the wrapper once SetHandle returns.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal TLM (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants$TLM", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Constants.TLM); }
			}

		}

		[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/Constants$Venue", DoNotGenerateAcw=true)]
		public sealed class Venue : Java.Lang.Object {

			[Register ("COVER_TYPE")]
			public const string CoverType = "coverType";

			[Register ("DESCRIPTION")]
			public const string Description = "description";

			/// <summary>
			/// Inside Venue, Devices names this string constant and hides the nested type
			/// Constants.Devices, so code in Venue must write Constants.Devices to reach the type;
			/// Venue.Proximity likewise hides the Proximity class.
			/// </summary>
			[Register ("DEVICES")]
			public const string Devices = "devices";

			[Register ("DEVICES_COUNT")]
			public const string DevicesCount = "devicesCount";

			[Register ("IMAGE")]
			public const string Image = "image";

			[Register ("LATITUDE")]
			public const string Latitude = "lat";

			[Register ("LONGITUDE")]
			public const string Longitude = "lng";

			[Register ("MAJOR")]
			public const string Major = "major";

			[Register ("MANAGER_ID")]
			public const string ManagerId = "managerId";

			[Register ("MINOR")]
			public const string Minor = "minor";

			[Register ("NAME")]
			public const string Name = "name";

			[Register ("PROXIMITY")]
			public const string Proximity = "proximity";

			internal static IntPtr java_class_handle;
			internal Venue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Looks up the Venue nested class by its $ path and stores it in Venue's own
			/// java_class_handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/Constants$Venue", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Constants.Venue); }
			}

		}
	}
}
