/*
 * Exposes a Java enum to C# through JNI: each static property reads one named static field of the
 * Java class and wraps the returned object as a managed SubscriptionPlan. The Java class
 * reference, each field ID and the method ID for values are looked up on first use and kept in
 * static fields, so later reads skip the lookup. Values calls the Java static values method and
 * converts the returned Java array into a managed array. Instances come only from wrapping
 * existing Java handles, since the only constructor takes a handle.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Model
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='SubscriptionPlan']"
	[global::Android.Runtime.Register("com/syveza/sdk/android/common/model/SubscriptionPlan", DoNotGenerateAcw=true)]
	public sealed class SubscriptionPlan : global::Java.Lang.Enum
	{
		/// <summary>
		/// Holds the JNI field ID for FLEET_MANAGEMENT, where zero means it has not been looked up
		/// yet; every constant below follows the same pattern with its own ID field.
		/// </summary>
		static IntPtr FLEET_MANAGEMENT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='SubscriptionPlan']/field[@name='FLEET_MANAGEMENT']"
		[Register ("FLEET_MANAGEMENT")]
		public static global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan FleetManagement {
			get {
				// The lookup goes through class_ref, so the first read of any constant also
				// resolves the Java class. The type descriptor must match the Java field's
				// declared type exactly, or the lookup fails.
				if (FLEET_MANAGEMENT_jfieldId == IntPtr.Zero)
					FLEET_MANAGEMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLEET_MANAGEMENT", "Lcom/syveza/sdk/android/common/model/SubscriptionPlan;");
				// The result is a JNI local reference to the Java enum object held in that static
				// field.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FLEET_MANAGEMENT_jfieldId);
				// TransferLocalRef hands the local reference to the managed wrapper, which becomes
				// responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr FREE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='SubscriptionPlan']/field[@name='FREE']"
		[Register ("FREE")]
		public static global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan Free {
			get {
				if (FREE_jfieldId == IntPtr.Zero)
					FREE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FREE", "Lcom/syveza/sdk/android/common/model/SubscriptionPlan;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FREE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LEGACY_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='SubscriptionPlan']/field[@name='LEGACY']"
		[Register ("LEGACY")]
		public static global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan Legacy {
			get {
				if (LEGACY_jfieldId == IntPtr.Zero)
					LEGACY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEGACY", "Lcom/syveza/sdk/android/common/model/SubscriptionPlan;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEGACY_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LOCATION_ENGINE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='SubscriptionPlan']/field[@name='LOCATION_ENGINE']"
		[Register ("LOCATION_ENGINE")]
		public static global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan LocationEngine {
			get {
				if (LOCATION_ENGINE_jfieldId == IntPtr.Zero)
					LOCATION_ENGINE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOCATION_ENGINE", "Lcom/syveza/sdk/android/common/model/SubscriptionPlan;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOCATION_ENGINE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MANAGEMENT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='SubscriptionPlan']/field[@name='MANAGEMENT']"
		[Register ("MANAGEMENT")]
		public static global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan Management {
			get {
				if (MANAGEMENT_jfieldId == IntPtr.Zero)
					MANAGEMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MANAGEMENT", "Lcom/syveza/sdk/android/common/model/SubscriptionPlan;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MANAGEMENT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr NONE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='SubscriptionPlan']/field[@name='NONE']"
		[Register ("NONE")]
		public static global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan None {
			get {
				if (NONE_jfieldId == IntPtr.Zero)
					NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/syveza/sdk/android/common/model/SubscriptionPlan;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr NOT_APPLICABLE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='SubscriptionPlan']/field[@name='NOT_APPLICABLE']"
		[Register ("NOT_APPLICABLE")]
		public static global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan NotApplicable {
			get {
				if (NOT_APPLICABLE_jfieldId == IntPtr.Zero)
					NOT_APPLICABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NOT_APPLICABLE", "Lcom/syveza/sdk/android/common/model/SubscriptionPlan;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NOT_APPLICABLE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Filled by FindClass on the first read of class_ref and reused afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass takes java_class_handle by ref so it can store the resolved class there, which
		/// lets the field and method lookups share one class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/SubscriptionPlan", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SubscriptionPlan); }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped, as GetObject and GetArray do in this
		/// class; transfer says who owns javaReference and so who must release it.
		/// </summary>
		internal SubscriptionPlan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
		}

		static IntPtr id_fromString_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='SubscriptionPlan']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/syveza/sdk/android/common/model/SubscriptionPlan;", "")]
		public static unsafe global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan[] Values ()
		{
			// Same lazy caching as the field IDs, using id_values, which is declared at the end of
			// the class.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/common/model/SubscriptionPlan;");
			try {

				// CallStaticObjectMethod returns a local reference to a Java array; GetArray
				// builds a managed SubscriptionPlan array with one wrapper per element and,
				// through TransferLocalRef, takes ownership of that array reference. The
				// descriptor passed above must match the Java method's signature for the lookup to
				// succeed.
				return (global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Syveza.Sdk.Android.Common.Model.SubscriptionPlan));
			} finally {
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		/// <summary>
		/// Stays zero until the first call to Values stores the method ID here.
		/// </summary>
		static IntPtr id_values;
	}
}
