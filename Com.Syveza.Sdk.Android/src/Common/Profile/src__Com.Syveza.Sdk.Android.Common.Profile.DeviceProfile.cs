/*
 * Exposes the Java enum com.syveza.sdk.android.common.profile.DeviceProfile to C# through JNI. Its
 * three constants are read as static properties, and Values() returns them all as a managed array.
 * Unlike a plain enum wrapper, it also exposes an instance property, ActiveProfileValue, that
 * calls a Java method on one particular constant. Every member goes through class_ref for the Java
 * class handle and resolves its field or method ID on first use, then stores that ID in a static
 * field for later calls. To use the instance property, first obtain a constant through one of the
 * static getters or Values().
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/class[@name='DeviceProfile']"
	[Register ("com/syveza/sdk/android/common/profile/DeviceProfile", DoNotGenerateAcw=true)]
	public sealed class DeviceProfile : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/class[@name='DeviceProfile']/field[@name='EDDYSTONE']"
		[Register ("EDDYSTONE")]
		public static global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile Eddystone {
			get {
				// The field ID is resolved only while it is still zero; after the first read the
				// stored ID is used directly.
				if (EDDYSTONE_jfieldId == IntPtr.Zero)
					EDDYSTONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDDYSTONE", "Lcom/syveza/sdk/android/common/profile/DeviceProfile;");
				// This returns a local reference. GetObject takes ownership of it through
				// TransferLocalRef and hands back the matching managed wrapper.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EDDYSTONE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr EDDYSTONE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/class[@name='DeviceProfile']/field[@name='IBEACON']"
		[Register ("IBEACON")]
		public static global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile Ibeacon {
			get {
				if (IBEACON_jfieldId == IntPtr.Zero)
					IBEACON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IBEACON", "Lcom/syveza/sdk/android/common/profile/DeviceProfile;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, IBEACON_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr IBEACON_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/class[@name='DeviceProfile']/field[@name='SYVEZA_SECURE']"
		[Register ("SYVEZA_SECURE")]
		public static global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile SyvezaSecure {
			get {
				if (SYVEZA_SECURE_jfieldId == IntPtr.Zero)
					SYVEZA_SECURE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYVEZA_SECURE", "Lcom/syveza/sdk/android/common/profile/DeviceProfile;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYVEZA_SECURE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr SYVEZA_SECURE_jfieldId;

		/// <summary>
		/// Receives the class handle from FindClass via ref, so the lookup by name happens once and
		/// every later member reuses it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/profile/DeviceProfile", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Wraps a Java reference that already exists. The transfer argument tells the base whether
		/// the wrapper takes over that reference, as the getters' TransferLocalRef does, or leaves
		/// it with the caller.
		/// </summary>
		internal DeviceProfile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// Tells the Java.Lang.Object base which Java class and managed type this binding stands
		/// for when it dispatches calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (DeviceProfile); }
		}

		static IntPtr id_getActiveProfileValue;
		public unsafe int ActiveProfileValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/class[@name='DeviceProfile']/method[@name='getActiveProfileValue' and count(parameter)=0]"
			[Register ("getActiveProfileValue", "()I", "GetGetActiveProfileValueHandler")]
			get {
				// This ID comes from GetMethodID rather than a static lookup because
				// getActiveProfileValue is an instance method; like the other IDs, it is resolved
				// once and kept.
				if (id_getActiveProfileValue == IntPtr.Zero)
					id_getActiveProfileValue = JNIEnv.GetMethodID (class_ref, "getActiveProfileValue", "()I");
				try {

					// The call runs on the Java object behind this wrapper's Handle, so the result
					// belongs to whichever constant the property was read from. It comes back as a
					// Java int with no further conversion.
					return JNIEnv.CallIntMethod  (Handle, id_getActiveProfileValue);
				} finally {
				}
			}
		}

		static IntPtr id_getActiveProfile_I;

		static IntPtr id_valueOf_Ljava_lang_String_;

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/class[@name='DeviceProfile']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/syveza/sdk/android/common/profile/DeviceProfile;", "")]
		public static unsafe global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/common/profile/DeviceProfile;");
			try {
				// The array returned by the static values() call is copied into a managed
				// DeviceProfile[] by GetArray, which also releases the Java array's local
				// reference because of TransferLocalRef.
				return (Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (DeviceProfile));
			} finally {
			}
		}
	}
}
