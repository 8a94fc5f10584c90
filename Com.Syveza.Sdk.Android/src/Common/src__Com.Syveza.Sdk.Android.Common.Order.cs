/*
 * Exposes the Java enum com.syveza.sdk.android.common.Order, with its ASC and DESC constants, to
 * C# through JNI. Each constant is a static property that fetches the Java field and wraps it, and
 * Values() returns both constants as a managed array. All members rely on class_ref for the class
 * handle and look up their field or method ID only on first use.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common']/class[@name='Order']"
	[Register ("com/syveza/sdk/android/common/Order", DoNotGenerateAcw=true)]
	public sealed class Order : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common']/class[@name='Order']/field[@name='ASC']"
		[Register ("ASC")]
		public static global::Com.Syveza.Sdk.Android.Common.Order Asc {
			get {
				// Zero marks an unresolved ID; once the lookup succeeds, the ID is stored and
				// reused.
				if (ASC_jfieldId == IntPtr.Zero)
					ASC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ASC", "Lcom/syveza/sdk/android/common/Order;");
				// The value is read fresh from Java on each access, and the returned local
				// reference is owned by GetObject afterwards because of TransferLocalRef.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ASC_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Order> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr ASC_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common']/class[@name='Order']/field[@name='DESC']"
		[Register ("DESC")]
		public static global::Com.Syveza.Sdk.Android.Common.Order Desc {
			get {
				if (DESC_jfieldId == IntPtr.Zero)
					DESC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DESC", "Lcom/syveza/sdk/android/common/Order;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DESC_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Order> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr DESC_jfieldId;

		/// <summary>
		/// FindClass stores the class handle here through ref, so searching for the class by name
		/// is not repeated.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/Order", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Only wraps an existing Java reference; transfer says whether the wrapper owns it.
		/// </summary>
		internal Order (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// These two overrides give the base class the Java class and managed type this wrapper is
		/// bound to, for use when it dispatches calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (Order); }
		}

		static IntPtr id_valueOf_Ljava_lang_String_;

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common']/class[@name='Order']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/syveza/sdk/android/common/Order;", "")]
		public static unsafe global::Com.Syveza.Sdk.Android.Common.Order[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/common/Order;");
			try {
				// GetArray converts the Java array from values() into an Order[] of wrappers and
				// frees its local reference.
				return (Com.Syveza.Sdk.Android.Common.Order[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Order));
			} finally {
			}
		}
	}
}
