/*
 * Exposes the three constants of a Java enum (CLOUD, LOCAL and PROXIMITY_SDK) to C# through JNI.
 * Each constant property looks up its JNI field ID on first use and caches it. It then reads the
 * static Java field through class_ref and wraps the returned reference in a managed
 * TriggerExecutorType. Values calls the Java static values() method the same way and turns the
 * result into a managed array. Every lookup goes through class_ref, which finds and caches the
 * Java class on first use, so no setup call is needed first.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Model
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='TriggerExecutorType']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/TriggerExecutorType", DoNotGenerateAcw=true)]
	public sealed class TriggerExecutorType : global::Java.Lang.Enum {
		/// <summary>
		/// JNI field ID of the Java CLOUD constant. It is zero until Cloud is first read and is
		/// reused after that; the LOCAL and PROXIMITY_SDK IDs below work the same way.
		/// </summary>
		static IntPtr CLOUD_jfieldId;

		static IntPtr LOCAL_jfieldId;

		static IntPtr PROXIMITY_SDK_jfieldId;

		/// <summary>
		/// Cached Java class reference that class_ref passes to FindClass by ref, so the class is
		/// looked up by name only once.
		/// </summary>
		internal static IntPtr java_class_handle;

		static IntPtr id_valueOf_Ljava_lang_String_;

		static IntPtr id_values;


		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='TriggerExecutorType']/field[@name='CLOUD']"
		[Register ("CLOUD")]
		public static Com.Syveza.Sdk.Android.Common.Model.TriggerExecutorType Cloud {
			get {
				// A zero ID means no lookup has happened yet. The type signature must match the
				// Java field exactly or the lookup fails.
				if (CLOUD_jfieldId == IntPtr.Zero)
					CLOUD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLOUD", "Lcom/syveza/sdk/android/common/model/TriggerExecutorType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CLOUD_jfieldId);
				// TransferLocalRef hands the local JNI reference to the wrapper, which takes over
				// releasing it.
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.TriggerExecutorType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='TriggerExecutorType']/field[@name='LOCAL']"
		[Register ("LOCAL")]
		public static Com.Syveza.Sdk.Android.Common.Model.TriggerExecutorType Local {
			get {
				if (LOCAL_jfieldId == IntPtr.Zero)
					LOCAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOCAL", "Lcom/syveza/sdk/android/common/model/TriggerExecutorType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOCAL_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.TriggerExecutorType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='TriggerExecutorType']/field[@name='PROXIMITY_SDK']"
		[Register ("PROXIMITY_SDK")]
		public static Com.Syveza.Sdk.Android.Common.Model.TriggerExecutorType ProximitySdk {
			get {
				if (PROXIMITY_SDK_jfieldId == IntPtr.Zero)
					PROXIMITY_SDK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PROXIMITY_SDK", "Lcom/syveza/sdk/android/common/model/TriggerExecutorType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PROXIMITY_SDK_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.TriggerExecutorType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/TriggerExecutorType", ref java_class_handle);
			}
		}

		/// <summary>
		/// Internal, so instances come only from wrapping existing Java references, as the getters
		/// and Values do.
		/// </summary>
		internal TriggerExecutorType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TriggerExecutorType); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='TriggerExecutorType']/method[@name='values']"
		[Register ("values", "()[Lcom/syveza/sdk/android/common/model/TriggerExecutorType;", "")]
		public static Com.Syveza.Sdk.Android.Common.Model.TriggerExecutorType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/common/model/TriggerExecutorType;");
			// Java's values() returns a new array on each call, so each call here builds a new
			// managed array of wrappers.
			IntPtr __ret = JNIEnv.CallStaticObjectMethod (class_ref, id_values);
			return (Com.Syveza.Sdk.Android.Common.Model.TriggerExecutorType[]) JNIEnv.GetArray (__ret, JniHandleOwnership.TransferLocalRef, typeof (Com.Syveza.Sdk.Android.Common.Model.TriggerExecutorType));
		}
	}
}
