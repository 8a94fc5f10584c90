// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Config']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Config", DoNotGenerateAcw=true)]
	public sealed partial class Config : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class reference for Config. It starts at zero and is passed by ref, so
		/// FindClass can fill it on the first lookup and hand it back afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every Config member reads this to get the class for method ID lookups. The lookup by
		/// name therefore happens only while the cached handle is still zero.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Config", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the runtime base class the Java class this wrapper stands for. It is paired with
		/// ThresholdType below, so both name the same type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Config); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, and Build reaches it through GetObject. The
		/// transfer value tells the base whether it takes over the given reference.
		/// </summary>
		internal Config (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Config.Builder']"
		[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Config$Builder", DoNotGenerateAcw=true)]
		public sealed partial class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Builder keeps its own class cache, separate from Config's even though the field has
			/// the same name, because the nested class is a different Java type.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// The dollar sign is the JNI form for a nested Java class, so this names
					// Builder inside Config, not a top-level class.
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Config$Builder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Caches the JNI ID of the Java constructor that takes no arguments. It is looked up
			/// on the first managed construction that gets past the checks below.
			/// </summary>
			static IntPtr id_ctor;

			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base was given IntPtr.Zero, so Handle is set here only if a Java peer was
				// attached before this body ran. Returning then keeps a second Java object from
				// being made.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				try {
					if (((object) this).GetType () != typeof (Builder)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (((object) this).GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
						return;
					}

					// "<init>" is the JNI name for a constructor, and "()V" means no arguments and
					// a void return.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Creation runs in two steps. StartCreateInstance allocates the Java object
					// and SetHandle adopts its local reference, then FinishCreateInstance runs the
					// Java constructor on it.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// The field is static, so the method ID is looked up once and shared by every Builder.
			/// JNI method IDs belong to the class, not to an instance.
			/// </summary>
			static IntPtr id_shuffled_Z;
			[Register ("shuffled", "(Z)Lcom/syveza/sdk/android/common/model/Config$Builder;", "")]
			public unsafe global::Com.Syveza.Sdk.Android.Common.Model.Config.Builder Shuffled (bool p0)
			{
				// The zero check makes the lookup lazy: the first call to Shuffled pays for
				// GetMethodID, and later calls reuse the stored ID.
				if (id_shuffled_Z == IntPtr.Zero)
					id_shuffled_Z = JNIEnv.GetMethodID (class_ref, "shuffled", "(Z)Lcom/syveza/sdk/android/common/model/Config$Builder;");
				try {
					// The argument array lives on the stack only for this call. It is sized to the
					// single parameter in the Java signature "(Z)".
					JValue* __args = stackalloc JValue [1];
					// The bool becomes a JNI jboolean, matching the Z in the signature.
					__args [0] = new JValue (p0);
					// Returns a Builder wrapper over the builder that Java hands back, so setter
					// calls can be chained. TransferLocalRef gives GetObject the call's local
					// reference to release.
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_shuffled_Z, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Same lazy ID cache as Shuffled, keyed to the proximity overload that takes a
			/// java.util.UUID.
			/// </summary>
			static IntPtr id_proximity_Ljava_util_UUID_;
			[Register ("proximity", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/common/model/Config$Builder;", "")]
			public unsafe global::Com.Syveza.Sdk.Android.Common.Model.Config.Builder Proximity (global::Java.Util.UUID p0)
			{
				if (id_proximity_Ljava_util_UUID_ == IntPtr.Zero)
					id_proximity_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "proximity", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/common/model/Config$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// The UUID crosses as a reference to its Java object, held in the JValue for
					// the length of the call, not as a managed value.
					__args [0] = new JValue (p0);
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_proximity_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// major takes a Java int (signature I), so p0 goes across as a 32-bit jint with its
			/// value unchanged.
			/// </summary>
			static IntPtr id_major_I;
			[Register ("major", "(I)Lcom/syveza/sdk/android/common/model/Config$Builder;", "")]
			public unsafe global::Com.Syveza.Sdk.Android.Common.Model.Config.Builder Major (int p0)
			{
				if (id_major_I == IntPtr.Zero)
					id_major_I = JNIEnv.GetMethodID (class_ref, "major", "(I)Lcom/syveza/sdk/android/common/model/Config$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_major_I, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// No range check is made here on the power value; p0 goes straight to Java as a jint,
			/// like Major's argument.
			/// </summary>
			static IntPtr id_txPower_I;
			[Register ("txPower", "(I)Lcom/syveza/sdk/android/common/model/Config$Builder;", "")]
			public unsafe global::Com.Syveza.Sdk.Android.Common.Model.Config.Builder TxPower (int p0)
			{
				if (id_txPower_I == IntPtr.Zero)
					id_txPower_I = JNIEnv.GetMethodID (class_ref, "txPower", "(I)Lcom/syveza/sdk/android/common/model/Config$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config.Builder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_txPower_I, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Ends the chain. The Java builder's build result comes back as a Config wrapper, made
			/// through Config's internal constructor.
			/// </summary>
			static IntPtr id_build;
			[Register ("build", "()Lcom/syveza/sdk/android/common/model/Config;", "")]
			public unsafe global::Com.Syveza.Sdk.Android.Common.Model.Config Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/syveza/sdk/android/common/model/Config;");
				try {
					// build takes no arguments, so this uses the CallObjectMethod overload without
					// an argument array.
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_build), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		/// <summary>
		/// Method ID cache for the getter, shared by all Config wrappers rather than held per
		/// instance.
		/// </summary>
		static IntPtr id_getSecureRequest;
		public unsafe string SecureRequest {
			// Metadata.xml XPath method reference: getter getSecureRequest
			[Register ("getSecureRequest", "()Ljava/lang/String;", "")]
			get {
				if (id_getSecureRequest == IntPtr.Zero)
					id_getSecureRequest = JNIEnv.GetMethodID (class_ref, "getSecureRequest", "()Ljava/lang/String;");
				try {
					// GetString turns the returned jstring into a managed string and, with
					// TransferLocalRef, releases the local reference. A Java null comes back as
					// null.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getSecureRequest), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the ID of applySecureResponse. Its signature takes a String and a long and
		/// returns void.
		/// </summary>
		static IntPtr id_applySecureResponse_Ljava_lang_String_J;
		[Register ("applySecureResponse", "(Ljava/lang/String;J)V", "")]
		public unsafe void ApplySecureResponse (string p0, long p1)
		{
			if (id_applySecureResponse_Ljava_lang_String_J == IntPtr.Zero)
				id_applySecureResponse_Ljava_lang_String_J = JNIEnv.GetMethodID (class_ref, "applySecureResponse", "(Ljava/lang/String;J)V");
			// NewString makes a Java string whose local reference is owned here, so it has to be
			// deleted once the call is done.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Two slots, filled in Java parameter order: the string reference first, then the
				// long.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// p1 goes across as a 64-bit jlong, the J in the signature.
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_applySecureResponse_Ljava_lang_String_J, __args);
			} finally {
				// Runs even if the Java call throws, so the local reference from NewString does
				// not pile up in the thread's local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='DeviceType']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/DeviceType", DoNotGenerateAcw=true)]
	public sealed partial class DeviceType : global::Java.Lang.Enum {
		/// <summary>
		/// Class handle cache for the DeviceType binding, which wraps a Java enum through
		/// Java.Lang.Enum.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/DeviceType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DeviceType); }
		}

		/// <summary>
		/// Wraps an existing enum constant; the Beacon getter creates its wrappers through this
		/// constructor.
		/// </summary>
		internal DeviceType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the JNI field ID of the static BEACON constant, not the constant itself.
		/// </summary>
		static IntPtr BEACON_jfieldId;

		[Register ("BEACON")]
		public static DeviceType Beacon {
			get {
				// Only the field ID is cached, so each read of Beacon fetches the static field
				// from Java again.
				if (BEACON_jfieldId == IntPtr.Zero)
					BEACON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEACON", "Lcom/syveza/sdk/android/common/model/DeviceType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BEACON_jfieldId);
				// The fetched local reference is handed to GetObject, which releases it once the
				// wrapper holds the object.
				return global::Java.Lang.Object.GetObject<DeviceType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Coordinates.Type']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Coordinates$Type", DoNotGenerateAcw=true)]
	public sealed partial class CoordinatesType : global::Java.Lang.Enum {
		/// <summary>
		/// Class handle cache for Type, the nested enum inside Coordinates, which this binding
		/// exposes as CoordinatesType.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Coordinates$Type", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CoordinatesType); }
		}

		/// <summary>
		/// Wraps a CoordinatesType reference received from Java; the class binds no constants or
		/// methods of its own here.
		/// </summary>
		internal CoordinatesType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='SecureCommandType']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/SecureCommandType", DoNotGenerateAcw=true)]
	public sealed partial class SecureCommandType : global::Java.Lang.Enum {
		/// <summary>
		/// Class handle cache for the SecureCommandType enum, found by its full package path.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/SecureCommandType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SecureCommandType); }
		}

		/// <summary>
		/// Like CoordinatesType, this only wraps a reference obtained elsewhere, since no constants
		/// of the enum are bound in this class.
		/// </summary>
		internal SecureCommandType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Firmware']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Firmware", DoNotGenerateAcw=true)]
	public partial class Firmware : global::Java.Lang.Object {
		/// <summary>
		/// Firmware is not sealed, unlike the classes above, so its wrapping constructor below is
		/// protected rather than internal.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Firmware", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Firmware); }
		}

		/// <summary>
		/// Protected so a managed subclass can wrap a Java reference; the binding adds no members
		/// to Firmware.
		/// </summary>
		protected Firmware (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Access']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Access", DoNotGenerateAcw=true)]
	public partial class Access : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Access", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Access); }
		}

		/// <summary>
		/// With no bound members, an Access wrapper can only be held and passed back to Java, not
		/// queried from managed code.
		/// </summary>
		protected Access (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Action']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Action", DoNotGenerateAcw=true)]
	public partial class Action : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Action", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			// typeof (Action) resolves to this class, not System.Action, because the enclosing
			// namespace is searched before the using directive for System.
			get { return typeof (Action); }
		}

		protected Action (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Activity']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Activity", DoNotGenerateAcw=true)]
	public partial class Activity : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The path names the SDK's own Activity class in its model package, not the
				// Android framework's Activity.
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Activity", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Activity); }
		}

		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Device']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Device", DoNotGenerateAcw=true)]
	public partial class Device : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Device", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Device); }
		}

		/// <summary>
		/// Device binds only its class lookup and this protected wrapping constructor.
		/// </summary>
		protected Device (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Manager']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Manager", DoNotGenerateAcw=true)]
	public partial class Manager : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Manager", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Manager); }
		}

		/// <summary>
		/// Manager follows the same pattern: a cached class reference, the two threshold overrides,
		/// and a protected constructor for existing references.
		/// </summary>
		protected Manager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Model']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Model", DoNotGenerateAcw=true)]
	public partial class Model : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Model", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Model); }
		}

		/// <summary>
		/// Model, like the other unsealed types here, exposes no Java methods through this binding.
		/// </summary>
		protected Model (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Place']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Place", DoNotGenerateAcw=true)]
	public partial class Place : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Place", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Place); }
		}

		/// <summary>
		/// Place objects reach managed code only as references wrapped by this constructor or by a
		/// subclass calling it.
		/// </summary>
		protected Place (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Preset']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Preset", DoNotGenerateAcw=true)]
	public partial class Preset : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Preset", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Preset); }
		}

		/// <summary>
		/// Preset is bound as an opaque wrapper; its Java state stays on the Java side.
		/// </summary>
		protected Preset (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Receiver']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Receiver", DoNotGenerateAcw=true)]
	public partial class Receiver : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Receiver", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Receiver); }
		}

		/// <summary>
		/// Receiver has no bound members, so whatever it holds is reached only by passing it back
		/// to Java.
		/// </summary>
		protected Receiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='Trigger']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/Trigger", DoNotGenerateAcw=true)]
	public partial class Trigger : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/Trigger", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Trigger); }
		}

		/// <summary>
		/// Trigger, the last opaque model wrapper, is built the same way as Firmware, Access and
		/// the others.
		/// </summary>
		protected Trigger (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

}
