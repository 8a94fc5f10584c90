/*
 * Binds a Java enum with two constants, BEACON_DETECTED and BEACON_LOST, to C# through JNI, using
 * the same pattern as TriggerExecutorType. Each property caches its field ID on first read,
 * fetches the static field through class_ref and wraps it. Values returns a managed array built
 * from the Java values() result.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Model
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='TriggerType']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/TriggerType", DoNotGenerateAcw=true)]
	public sealed class TriggerType : global::Java.Lang.Enum {

		/// <summary>
		/// Both field IDs start at zero and are set by the first read of their property.
		/// </summary>
		static IntPtr BEACON_DETECTED_jfieldId;

		static IntPtr BEACON_LOST_jfieldId;

		/// <summary>
		/// This is separate from TriggerExecutorType's handle, since each class_ref resolves its
		/// own Java class.
		/// </summary>
		internal static IntPtr java_class_handle;

		static IntPtr id_valueOf_Ljava_lang_String_;

		static IntPtr id_values;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='TriggerType']/field[@name='BEACON_DETECTED']"
		[Register ("BEACON_DETECTED")]
		public static Com.Syveza.Sdk.Android.Common.Model.TriggerType BeaconDetected {
			get {
				if (BEACON_DETECTED_jfieldId == IntPtr.Zero)
					BEACON_DETECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEACON_DETECTED", "Lcom/syveza/sdk/android/common/model/TriggerType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BEACON_DETECTED_jfieldId);
				// The returned value is a JNI local reference, and TransferLocalRef makes the
				// wrapper responsible for it.
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.TriggerType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='TriggerType']/field[@name='BEACON_LOST']"
		[Register ("BEACON_LOST")]
		public static Com.Syveza.Sdk.Android.Common.Model.TriggerType BeaconLost {
			get {
				if (BEACON_LOST_jfieldId == IntPtr.Zero)
					BEACON_LOST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEACON_LOST", "Lcom/syveza/sdk/android/common/model/TriggerType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BEACON_LOST_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.TriggerType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/TriggerType", ref java_class_handle);
			}
		}

		internal TriggerType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TriggerType); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='TriggerType']/method[@name='values']"
		[Register ("values", "()[Lcom/syveza/sdk/android/common/model/TriggerType;", "")]
		public static Com.Syveza.Sdk.Android.Common.Model.TriggerType[] Values ()
		{
			// The signature names a no-argument method that returns an array of TriggerType,
			// matching the Register attribute above.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/common/model/TriggerType;");
			IntPtr __ret = JNIEnv.CallStaticObjectMethod (class_ref, id_values);
			// GetArray turns each Java element into a TriggerType wrapper and takes over the local
			// array reference.
			return (Com.Syveza.Sdk.Android.Common.Model.TriggerType[]) JNIEnv.GetArray (__ret, JniHandleOwnership.TransferLocalRef, typeof (Com.Syveza.Sdk.Android.Common.Model.TriggerType));
		}
	}
}
