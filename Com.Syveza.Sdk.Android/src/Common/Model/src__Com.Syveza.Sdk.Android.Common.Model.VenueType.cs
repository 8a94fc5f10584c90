/*
 * Exposes the Java enum com.syveza.sdk.android.common.model.VenueType to C# through JNI. Each
 * static property reads one Java enum constant and wraps it, and Values() returns all of the
 * constants as a managed array. Every member first resolves the Java class through class_ref, then
 * looks up a field or method ID once and keeps it in a static field so later calls skip that
 * lookup. Instances are never created here: the constructor only wraps a Java reference that
 * already exists.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='VenueType']"
	[Register ("com/syveza/sdk/android/common/model/VenueType", DoNotGenerateAcw=true)]
	public sealed class VenueType : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='VenueType']/field[@name='PRIVATE']"
		[Register ("PRIVATE")]
		public static global::Com.Syveza.Sdk.Android.Common.Model.VenueType Private {
			get {
				// A zero ID means the field has not been resolved yet, so the lookup runs only on
				// the first read and the stored ID is reused after that.
				if (PRIVATE_jfieldId == IntPtr.Zero)
					PRIVATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE", "Lcom/syveza/sdk/android/common/model/VenueType;");
				// The constant is fetched from Java on every read. The local reference it comes
				// back as is handed to GetObject with TransferLocalRef, so the wrapper takes it
				// over instead of leaving it to pile up.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.VenueType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr PRIVATE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='VenueType']/field[@name='SHARED']"
		[Register ("SHARED")]
		public static global::Com.Syveza.Sdk.Android.Common.Model.VenueType Shared {
			get {
				if (SHARED_jfieldId == IntPtr.Zero)
					SHARED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SHARED", "Lcom/syveza/sdk/android/common/model/VenueType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SHARED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.VenueType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr SHARED_jfieldId;

		/// <summary>
		/// FindClass fills this through its ref argument, so the class is searched for once and
		/// class_ref returns the stored handle afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/VenueType", ref java_class_handle);
			}
		}
		
		internal VenueType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this wrapper
		/// binds, which the Java.Lang.Object base uses when it dispatches calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (VenueType); }
		}

		static IntPtr id_valueOf_Ljava_lang_String_;

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='VenueType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/syveza/sdk/android/common/model/VenueType;", "")]
		public static unsafe global::Com.Syveza.Sdk.Android.Common.Model.VenueType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/common/model/VenueType;");
			try {
				// Java's values() builds a fresh array. GetArray turns it into a managed
				// VenueType[] of wrappers, and TransferLocalRef releases the array's local
				// reference once it is read.
				return (Com.Syveza.Sdk.Android.Common.Model.VenueType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (VenueType));
			} finally {
			}
		}
	}
}
