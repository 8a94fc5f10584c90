/*
 * Exposes three Java types from the com.syveza.sdk.android.common.model package to C# through JNI:
 * two Java enums whose constants are read as static fields, and a coordinates class that
 * implements Parcelable. Most members follow the same path. The Java class is resolved through
 * FindClass into a cached handle, a field or method ID is looked up on first use and kept in a
 * static IntPtr, the call goes through JNIEnv, and the returned local reference is wrapped as a
 * managed object. GeoCoordinates also supplies n_* callbacks, so Java code calling its methods on
 * a C# subclass instance reaches the C# overrides.
 */
using System;
using Android.Runtime;


namespace Com.Syveza.Sdk.Android.Common.Model {
	
	
	// Metadata.xml XPath enum reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='FirmwareType']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/FirmwareType", DoNotGenerateAcw=true)]
	public sealed class FirmwareType : global::Java.Lang.Enum {
		/// <summary>
		/// Cache slot that FindClass fills on its first call and reuses afterwards, because
		/// class_ref passes it by ref, so the class lookup runs once per type. The new modifier
		/// hides the base Java.Lang.Enum slot, so this binding keeps a handle for its own Java
		/// class.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java enum instance, as GetObject does in the constant getters below;
		/// transfer decides whether the wrapper takes over the incoming JNI reference or only
		/// borrows it.
		/// </summary>
		internal FirmwareType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		/// <summary>
		/// Method ID for the static values() method, zero until Values is first called.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='FirmwareType']/field[@name='ALL']"
		[global::Android.Runtime.Register ("ALL")]
		public static Com.Syveza.Sdk.Android.Common.Model.FirmwareType All {
			// The field ID is looked up only while the cached ID is still zero, so the JNI lookup
			// happens once, but the constant itself is read from Java on every access rather than
			// cached.
			get {
				if (ALL_jfieldId == IntPtr.Zero)
					ALL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALL", "Lcom/syveza/sdk/android/common/model/FirmwareType;");
				// GetStaticObjectField returns a JNI local reference that must end up owned by
				// something.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ALL_jfieldId);
				// TransferLocalRef hands that local reference to GetObject, so the wrapper takes
				// responsibility for it and the caller must not release it again.
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.FirmwareType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Zero until All is first read, then holds the JNI field ID of the ALL constant for the
		/// rest of the process.
		/// </summary>
		static IntPtr ALL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='FirmwareType']/field[@name='NONSCHEDULED']"
		[global::Android.Runtime.Register ("NONSCHEDULED")]
		public static Com.Syveza.Sdk.Android.Common.Model.FirmwareType Nonscheduled {
			// Same lazy-ID pattern as All, reading the NONSCHEDULED constant with the enum's own
			// type as the field signature.
			get {
				if (NONSCHEDULED_jfieldId == IntPtr.Zero)
					NONSCHEDULED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONSCHEDULED", "Lcom/syveza/sdk/android/common/model/FirmwareType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONSCHEDULED_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.FirmwareType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr NONSCHEDULED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='FirmwareType']/field[@name='SCHEDULED']"
		[global::Android.Runtime.Register ("SCHEDULED")]
		public static Com.Syveza.Sdk.Android.Common.Model.FirmwareType Scheduled {
			// Same lazy-ID pattern as All, reading the SCHEDULED constant.
			get {
				if (SCHEDULED_jfieldId == IntPtr.Zero)
					SCHEDULED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCHEDULED", "Lcom/syveza/sdk/android/common/model/FirmwareType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCHEDULED_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.FirmwareType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr SCHEDULED_jfieldId;

		/// <summary>
		/// Resolves the Java class by its slash-separated JNI name; every field, method and ID
		/// lookup in this type goes through it, so a wrong name here would break all of them at
		/// their first use.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/FirmwareType", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base Java.Lang.Object which Java class this wrapper binds; for a sealed enum
		/// it is always the same class as class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Paired with ThresholdClass; the base class uses the two together to decide which Java
		/// class an instance of this managed type corresponds to.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (FirmwareType); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='FirmwareType']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/syveza/sdk/android/common/model/FirmwareType;", "")]
		public static unsafe Com.Syveza.Sdk.Android.Common.Model.FirmwareType[] Values ()
		{
			// The signature ()[L...; means no arguments and a Java array of FirmwareType as the
			// result; it must match the Java method exactly or the lookup fails.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/common/model/FirmwareType;");
			try {
				// GetArray turns the returned Java array into a managed FirmwareType array,
				// wrapping each element, and takes over the local array reference. An enum with
				// three constants yields an array of length three, in the Java declaration order.
				return (Com.Syveza.Sdk.Android.Common.Model.FirmwareType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Syveza.Sdk.Android.Common.Model.FirmwareType));
			} finally {
			}
		}

	}
}


namespace Com.Syveza.Sdk.Android.Common.Model {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/GeoCoordinates", DoNotGenerateAcw=true)]
	public partial class GeoCoordinates : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Common.Model.ICoordinates, global::Android.OS.IParcelable {
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/field[@name='CREATOR']"
		[global::Android.Runtime.Register ("CREATOR")]
		public static new global::Android.OS.IParcelableCreator Creator {
			// Reads the static CREATOR field of the Java class, the Parcelable.Creator that
			// Android uses to rebuild a GeoCoordinates from a Parcel. The field ID is cached after
			// the first read, and the object is fetched anew each time.
			get {
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Zero until Creator is first read.
		/// </summary>
		static IntPtr CREATOR_jfieldId;

		/// <summary>
		/// Hides the base class slot so that GeoCoordinates caches the handle of its own Java
		/// class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every ID lookup and every non-virtual call in this class resolves against this class
		/// reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/GeoCoordinates", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used by the getters below in the non-virtual branch, so that the Java GeoCoordinates
		/// method is called even when this object is a C# subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every getter: only an exact GeoCoordinates instance takes the
		/// plain virtual-call branch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (GeoCoordinates); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for instance one returned from Java, instead of
		/// creating a new one; it is protected so subclasses can chain to it.
		/// </summary>
		protected GeoCoordinates (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the Java constructor taking eight doubles; (DDDDDDDD)V is its JNI
		/// signature, eight double parameters and a void result.
		/// </summary>
		static IntPtr id_ctor_DDDDDDDD;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/constructor[@name='GeoCoordinates' and count(parameter)=8 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='double'] and parameter[4][@type='double'] and parameter[5][@type='double'] and parameter[6][@type='double'] and parameter[7][@type='double'] and parameter[8][@type='double']]"
		[Register (".ctor", "(DDDDDDDD)V", "")]
		public unsafe GeoCoordinates (double p0, double p1, double p2, double p3, double p4, double p5, double p6, double p7)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given IntPtr.Zero, so Handle is normally still zero here. A
			// nonzero handle means a Java peer is already attached, and the method returns so that
			// no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The eight values go into a stack array in order p0 to p7; JNI passes arguments
				// by position, so this order must match the parameter order of the Java
				// constructor.
				JValue* __args = stackalloc JValue [8];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				__args [6] = new JValue (p6);
				__args [7] = new JValue (p7);
				// For a C# subclass, the Java object is created from the subclass's own Java type,
				// found from GetType() and matched by the signature string, so that Java calls on
				// it can reach the C# overrides.
				if (GetType () != typeof (GeoCoordinates)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(DDDDDDDD)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// Creation happens in two steps. StartCreateInstance allocates the Java object
					// and SetHandle binds it to this wrapper, and only then does
					// FinishCreateInstance run the Java constructor, so any callback made during
					// construction already finds this C# object.
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(DDDDDDDD)V", __args);
					return;
				}

				// Exact-type path: the constructor ID is looked up once and reused for every later
				// GeoCoordinates created directly.
				if (id_ctor_DDDDDDDD == IntPtr.Zero)
					id_ctor_DDDDDDDD = JNIEnv.GetMethodID (class_ref, "<init>", "(DDDDDDDD)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_DDDDDDDD, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_DDDDDDDD, __args);
			} finally {
			}
		}

		static IntPtr id_ctor_Landroid_os_Parcel_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/constructor[@name='GeoCoordinates' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
		[Register (".ctor", "(Landroid/os/Parcel;)V", "")]
		public unsafe GeoCoordinates (global::Android.OS.Parcel p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// A null Parcel is passed to Java as a null reference (IntPtr.Zero); no managed check
			// rejects it before the Java constructor runs.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Same subclass routing as the eight-double constructor, with the one-argument Parcel
			// signature.
			if (GetType () != typeof (GeoCoordinates)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/os/Parcel;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/os/Parcel;)V", __args);
				return;
			}

			if (id_ctor_Landroid_os_Parcel_ == IntPtr.Zero)
				id_ctor_Landroid_os_Parcel_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/os/Parcel;)V");
			// Binds the allocated Java object before the constructor body runs, with the same
			// ordering reason as in the eight-double constructor.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_os_Parcel_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_os_Parcel_, __args);
		}

		/// <summary>
		/// Holds the delegate that Java invokes for getType on a C# subclass; it is built at most
		/// once and then kept alive here, so it is not collected while Java still holds it.
		/// </summary>
		static Delegate cb_getType;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method through the name given in the Register attribute on the
		/// Type getter. JNINativeWrapper.CreateDelegate wraps n_GetType so that managed exceptions
		/// are handled before control returns to Java.
		/// </summary>
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Java calls this with its environment pointer and the Java object. The existing C# peer
		/// is looked up with DoNotTransfer because the reference is only borrowed, its virtual Type
		/// is read, and the result goes back to Java as a fresh local reference.
		/// </summary>
		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Type);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until Type is first read; used only in the exact-type branch.
		/// </summary>
		static IntPtr id_getType;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/method[@name='getType' and count(parameter)=0]"
		public virtual unsafe global::Com.Syveza.Sdk.Android.Common.Model.CoordinatesType Type {
			// Coordinates$Type in the signature names a nested Java type, which the C# side
			// exposes as CoordinatesType.
			[Register ("getType", "()Lcom/syveza/sdk/android/common/model/Coordinates$Type;", "GetGetTypeHandler")]
			get {
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lcom/syveza/sdk/android/common/model/Coordinates$Type;");
				try {

					// For a plain GeoCoordinates, a normal virtual call is made. For a C#
					// subclass, a virtual call would route back into the C# override and recurse,
					// so CallNonvirtualObjectMethod calls the Java GeoCoordinates implementation
					// directly. That method ID is looked up again on each such call rather than
					// cached.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.CoordinatesType> (JNIEnv.CallObjectMethod (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.CoordinatesType> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Lcom/syveza/sdk/android/common/model/Coordinates$Type;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback pattern as getType, but for a double result, so there is no JNI reference
		/// to convert on the way back.
		/// </summary>
		static Delegate cb_getX1;
#pragma warning disable 0169
		static Delegate GetGetX1Handler ()
		{
			if (cb_getX1 == null)
				cb_getX1 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetX1);
			return cb_getX1;
		}

		/// <summary>
		/// Reads the virtual X1 on the C# peer, so a subclass override decides what Java receives.
		/// </summary>
		static double n_GetX1 (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.X1;
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until X1 is first read.
		/// </summary>
		static IntPtr id_getX1;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/method[@name='getX1' and count(parameter)=0]"
		public virtual unsafe double X1 {
			[Register ("getX1", "()D", "GetGetX1Handler")]
			get {
				if (id_getX1 == IntPtr.Zero)
					id_getX1 = JNIEnv.GetMethodID (class_ref, "getX1", "()D");
				try {

					// The same two-branch dispatch as Type. Here the result is a primitive double
					// returned straight from JNI with no wrapping or ownership transfer.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getX1);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getX1", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback and lookup pattern as X1, for getX2.
		/// </summary>
		static Delegate cb_getX2;
#pragma warning disable 0169
		static Delegate GetGetX2Handler ()
		{
			if (cb_getX2 == null)
				cb_getX2 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetX2);
			return cb_getX2;
		}

		static double n_GetX2 (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.X2;
		}
#pragma warning restore 0169

		static IntPtr id_getX2;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/method[@name='getX2' and count(parameter)=0]"
		public virtual unsafe double X2 {
			[Register ("getX2", "()D", "GetGetX2Handler")]
			get {
				if (id_getX2 == IntPtr.Zero)
					id_getX2 = JNIEnv.GetMethodID (class_ref, "getX2", "()D");
				try {

					// Exact type calls getX2 virtually; a subclass calls the GeoCoordinates
					// version non-virtually to avoid recursion.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getX2);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getX2", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback and lookup pattern as X1, for getX3.
		/// </summary>
		static Delegate cb_getX3;
#pragma warning disable 0169
		static Delegate GetGetX3Handler ()
		{
			if (cb_getX3 == null)
				cb_getX3 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetX3);
			return cb_getX3;
		}

		static double n_GetX3 (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.X3;
		}
#pragma warning restore 0169

		static IntPtr id_getX3;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/method[@name='getX3' and count(parameter)=0]"
		public virtual unsafe double X3 {
			[Register ("getX3", "()D", "GetGetX3Handler")]
			get {
				if (id_getX3 == IntPtr.Zero)
					id_getX3 = JNIEnv.GetMethodID (class_ref, "getX3", "()D");
				try {

					// Same two-branch dispatch as X1, for getX3.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getX3);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getX3", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback and lookup pattern as X1, for getX4.
		/// </summary>
		static Delegate cb_getX4;
#pragma warning disable 0169
		static Delegate GetGetX4Handler ()
		{
			if (cb_getX4 == null)
				cb_getX4 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetX4);
			return cb_getX4;
		}

		static double n_GetX4 (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.X4;
		}
#pragma warning restore 0169

		static IntPtr id_getX4;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/method[@name='getX4' and count(parameter)=0]"
		public virtual unsafe double X4 {
			[Register ("getX4", "()D", "GetGetX4Handler")]
			get {
				if (id_getX4 == IntPtr.Zero)
					id_getX4 = JNIEnv.GetMethodID (class_ref, "getX4", "()D");
				try {

					// Same two-branch dispatch as X1, for getX4.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getX4);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getX4", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback and lookup pattern as X1, for getY1.
		/// </summary>
		static Delegate cb_getY1;
#pragma warning disable 0169
		static Delegate GetGetY1Handler ()
		{
			if (cb_getY1 == null)
				cb_getY1 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetY1);
			return cb_getY1;
		}

		static double n_GetY1 (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Y1;
		}
#pragma warning restore 0169

		static IntPtr id_getY1;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/method[@name='getY1' and count(parameter)=0]"
		public virtual unsafe double Y1 {
			[Register ("getY1", "()D", "GetGetY1Handler")]
			get {
				if (id_getY1 == IntPtr.Zero)
					id_getY1 = JNIEnv.GetMethodID (class_ref, "getY1", "()D");
				try {

					// Same two-branch dispatch as X1, for getY1.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getY1);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getY1", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback and lookup pattern as X1, for getY2.
		/// </summary>
		static Delegate cb_getY2;
#pragma warning disable 0169
		static Delegate GetGetY2Handler ()
		{
			if (cb_getY2 == null)
				cb_getY2 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetY2);
			return cb_getY2;
		}

		static double n_GetY2 (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Y2;
		}
#pragma warning restore 0169

		static IntPtr id_getY2;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/method[@name='getY2' and count(parameter)=0]"
		public virtual unsafe double Y2 {
			[Register ("getY2", "()D", "GetGetY2Handler")]
			get {
				if (id_getY2 == IntPtr.Zero)
					id_getY2 = JNIEnv.GetMethodID (class_ref, "getY2", "()D");
				try {

					// Same two-branch dispatch as X1, for getY2.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getY2);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getY2", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback and lookup pattern as X1, for getY3.
		/// </summary>
		static Delegate cb_getY3;
#pragma warning disable 0169
		static Delegate GetGetY3Handler ()
		{
			if (cb_getY3 == null)
				cb_getY3 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetY3);
			return cb_getY3;
		}

		static double n_GetY3 (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Y3;
		}
#pragma warning restore 0169

		static IntPtr id_getY3;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/method[@name='getY3' and count(parameter)=0]"
		public virtual unsafe double Y3 {
			[Register ("getY3", "()D", "GetGetY3Handler")]
			get {
				if (id_getY3 == IntPtr.Zero)
					id_getY3 = JNIEnv.GetMethodID (class_ref, "getY3", "()D");
				try {

					// Same two-branch dispatch as X1, for getY3.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getY3);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getY3", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback and lookup pattern as X1, for getY4.
		/// </summary>
		static Delegate cb_getY4;
#pragma warning disable 0169
		static Delegate GetGetY4Handler ()
		{
			if (cb_getY4 == null)
				cb_getY4 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetY4);
			return cb_getY4;
		}

		static double n_GetY4 (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Y4;
		}
#pragma warning restore 0169

		static IntPtr id_getY4;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/method[@name='getY4' and count(parameter)=0]"
		public virtual unsafe double Y4 {
			[Register ("getY4", "()D", "GetGetY4Handler")]
			get {
				if (id_getY4 == IntPtr.Zero)
					id_getY4 = JNIEnv.GetMethodID (class_ref, "getY4", "()D");
				try {

					// Same two-branch dispatch as X1, for getY4.
					if (GetType () == ThresholdType)
						return JNIEnv.CallDoubleMethod (Handle, id_getY4);
					else
						return JNIEnv.CallNonvirtualDoubleMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getY4", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate that Java invokes for describeContents when the object is a C# subclass; it is
		/// created at most once.
		/// </summary>
		static Delegate cb_describeContents;
#pragma warning disable 0169
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		/// <summary>
		/// Forwards to the virtual DescribeContents on the C# peer and returns its int to Java
		/// unchanged.
		/// </summary>
		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		static IntPtr id_describeContents;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='GeoCoordinates']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public unsafe virtual int DescribeContents ()
		{
			// Part of the Parcelable contract: the int of content flags comes back from Java as
			// is, without any managed interpretation.
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			try {

				// Same exact-type test as the getters; a subclass calls the Java GeoCoordinates
				// version non-virtually.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_describeContents);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "describeContents", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate that Java invokes for writeToParcel on a C# subclass; the Action type reflects
		/// the void return.
		/// </summary>
		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// The Parcel arrives as a borrowed reference, so it is wrapped with DoNotTransfer and the
		/// wrapper does not release it. The int flags are cast straight to ParcelableWriteFlags, so
		/// any bits Java sets pass through unchanged.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
		{
			Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.GeoCoordinates> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.ParcelableWriteFlags p1 = (global::Android.OS.ParcelableWriteFlags) native_p1;
			// Calls WriteToParcel on the C# peer, so a subclass override performs the write.
			__this.WriteToParcel (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
	}
}


namespace Com.Syveza.Sdk.Android.Common.Model {
	
	
	// Metadata.xml XPath enum reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='HttpMethod']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/HttpMethod", DoNotGenerateAcw=true)]
	public sealed class HttpMethod : global::Java.Lang.Enum {
		/// <summary>
		/// Cache slot for the HttpMethod Java class, filled by FindClass through class_ref on first
		/// use and hiding the base enum slot, as in FirmwareType.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java HttpMethod constant when GetObject builds a managed peer for it.
		/// </summary>
		internal HttpMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		/// <summary>
		/// Zero until Values is first called.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='HttpMethod']/field[@name='DELETE']"
		[global::Android.Runtime.Register ("DELETE")]
		public static Com.Syveza.Sdk.Android.Common.Model.HttpMethod Delete {
			// Same lazy field-ID pattern as the FirmwareType constants; the DELETE constant is
			// fetched from Java on each access.
			get {
				if (DELETE_jfieldId == IntPtr.Zero)
					DELETE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DELETE", "Lcom/syveza/sdk/android/common/model/HttpMethod;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DELETE_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.HttpMethod> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr DELETE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='HttpMethod']/field[@name='GET']"
		[global::Android.Runtime.Register ("GET")]
		public static Com.Syveza.Sdk.Android.Common.Model.HttpMethod Get {
			// Same pattern for GET; only the field name differs, and the field signature is the
			// HttpMethod type.
			get {
				if (GET_jfieldId == IntPtr.Zero)
					GET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GET", "Lcom/syveza/sdk/android/common/model/HttpMethod;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GET_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.HttpMethod> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr GET_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='HttpMethod']/field[@name='POST']"
		[global::Android.Runtime.Register ("POST")]
		public static Com.Syveza.Sdk.Android.Common.Model.HttpMethod Post {
			// Same pattern for POST.
			get {
				if (POST_jfieldId == IntPtr.Zero)
					POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "POST", "Lcom/syveza/sdk/android/common/model/HttpMethod;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, POST_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.HttpMethod> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr POST_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='HttpMethod']/field[@name='PUT']"
		[global::Android.Runtime.Register ("PUT")]
		public static Com.Syveza.Sdk.Android.Common.Model.HttpMethod Put {
			// Same pattern for PUT.
			get {
				if (PUT_jfieldId == IntPtr.Zero)
					PUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PUT", "Lcom/syveza/sdk/android/common/model/HttpMethod;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PUT_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.HttpMethod> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr PUT_jfieldId;

		/// <summary>
		/// Every constant getter and Values resolve against this class; the JNI name must match the
		/// Java class exactly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/model/HttpMethod", ref java_class_handle);
			}
		}

		/// <summary>
		/// For this sealed enum, ThresholdClass is always the class from class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (HttpMethod); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='HttpMethod']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/syveza/sdk/android/common/model/HttpMethod;", "")]
		public static unsafe Com.Syveza.Sdk.Android.Common.Model.HttpMethod[] Values ()
		{
			// The signature means no arguments and a Java array of HttpMethod as the result.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/syveza/sdk/android/common/model/HttpMethod;");
			try {
				// Converts the returned Java array into a managed HttpMethod array in Java
				// declaration order; with four constants it has length four.
				return (Com.Syveza.Sdk.Android.Common.Model.HttpMethod[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Syveza.Sdk.Android.Common.Model.HttpMethod));
			} finally {
			}
		}

	}
}
