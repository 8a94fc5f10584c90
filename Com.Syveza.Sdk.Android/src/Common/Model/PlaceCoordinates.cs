/*
 * Wraps the Java class com.syveza.sdk.android.common.model.PlaceCoordinates so managed code can
 * read its coordinate type, two X values and two Y values, and can pass it around as an Android
 * Parcelable. Each getter resolves a JNI method ID through class_ref on first use. It then calls
 * the Java method virtually, or, when the object is a managed subclass, calls the Java base
 * implementation non-virtually. The static n_* methods and their Get*Handler factories work in the
 * other direction: they turn a Java call on the peer into a call on the managed member, so managed
 * overrides are seen from Java. Every JNI ID, class handle and delegate lives in a static field
 * shared by all instances.
 */
using System;

using Android.OS;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Syveza.Sdk.Android.Common.Model
{
	 // Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='PlaceCoordinates']"
	
   [global::Android.Runtime.Register ("com/syveza/sdk/android/common/model/PlaceCoordinates", DoNotGenerateAcw=true)]
	public partial class PlaceCoordinates : Java.Lang.Object, Com.Syveza.Sdk.Android.Common.Model.ICoordinates, global::Android.OS.IParcelable
	{
		/// <summary>
		/// Field ID of the Java static CREATOR field; it stays zero until Creator is first read and
		/// is then reused.
		/// </summary>
		static System.IntPtr CREATOR_jfieldId;
		/// <summary>
		/// Class handle that FindClass fills through its ref parameter, so later reads of class_ref
		/// reuse it.
		/// </summary>
		internal static System.IntPtr java_class_handle;
		static System.IntPtr id_ctor_DDDD;
		static System.IntPtr id_ctor_Landroid_os_Parcel_;
		static System.IntPtr id_writeToParcel_Landroid_os_Parcel_I;

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the JNI reference it is given.
		/// </summary>
		protected PlaceCoordinates (System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The Parcelable contract needs a static CREATOR, which Android uses to rebuild instances
		/// from a parcel. Each read fetches the Java field again and wraps it. TransferLocalRef
		/// lets the wrapper own the local reference that GetStaticObjectField returns.
		/// </summary>
		[global::Android.Runtime.Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				if (CREATOR_jfieldId == System.IntPtr.Zero)
					CREATOR_jfieldId = global::Android.Runtime.JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				System.IntPtr __ret = global::Android.Runtime.JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__ret, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Every method ID lookup and non-virtual call in this class goes through this handle.
		/// </summary>
		internal static System.IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/common/model/PlaceCoordinates", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the boundary between this binding and managed
		/// subclasses; the getters compare GetType() against ThresholdType to choose how to call
		/// into Java.
		/// </summary>
		protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (PlaceCoordinates); }
		}

		static System.Delegate cb_getType;
		/// <summary>
		/// Named in the Register attribute on Type; the runtime calls it to obtain the native
		/// callback for getType, and the delegate is built once and cached.
		/// </summary>
		static System.Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((System.Func<System.IntPtr, System.IntPtr, System.IntPtr>) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Runs when Java calls getType on the peer. The this reference belongs to the JNI call,
		/// hence DoNotTransfer, and ToLocalJniHandle turns the managed result back into a local
		/// reference that Java can receive.
		/// </summary>
		static System.IntPtr n_GetType (System.IntPtr jnienv, System.IntPtr native__this)
		{
			PlaceCoordinates __this = global::Java.Lang.Object.GetObject<PlaceCoordinates> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Type);
		}

		static System.IntPtr id_getType;
		public virtual CoordinatesType Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='PlaceCoordinates']/method[@name='getType' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getType", "()Lcom/syveza/sdk/android/common/model/Coordinates$Type;", "GetGetTypeHandler")]
			get {
				// Method ID is resolved once for the exact class and cached for all instances.
				if (id_getType == System.IntPtr.Zero)
					id_getType = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getType", "()Lcom/syveza/sdk/android/common/model/Coordinates$Type;");
				try {
					// For a plain PlaceCoordinates the virtual call is used. For a managed
					// subclass that overrides Type, a virtual Java call would dispatch back
					// through n_GetType into that override and loop, so the Java base method is
					// called directly. The method ID in that branch is looked up again on every
					// call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<CoordinatesType> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_getType), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<CoordinatesType> (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getType", "()Lcom/syveza/sdk/android/common/model/Coordinates$Type;")), global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static System.Delegate cb_getX1;
		static System.Delegate GetGetX1Handler ()
		{
			if (cb_getX1 == null)
				cb_getX1 = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((System.Func<System.IntPtr, System.IntPtr, double>) n_GetX1);
			return cb_getX1;
		}

		/// <summary>
		/// Native callback for getX1; a double crosses JNI as a primitive, so no handle conversion
		/// is needed.
		/// </summary>
		static double n_GetX1 (System.IntPtr jnienv, System.IntPtr native__this)
		{
			PlaceCoordinates __this = global::Java.Lang.Object.GetObject<PlaceCoordinates> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.X1;
		}

		static System.IntPtr id_getX1;
		public virtual double X1 {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='PlaceCoordinates']/method[@name='getX1' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getX1", "()D", "GetGetX1Handler")]
			get {
				// "()D" is the JNI signature of a method with no arguments that returns a double.
				if (id_getX1 == System.IntPtr.Zero)
					id_getX1 = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getX1", "()D");
				try {
					// Same dispatch rule as Type: virtual for the bound class itself, non-virtual
					// to the Java base for managed subclasses.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JNIEnv.CallDoubleMethod (Handle, id_getX1);
					else
						return global::Android.Runtime.JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getX1", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler and callback for getX2, the same as for X1.
		/// </summary>
		static System.Delegate cb_getX2;
		static System.Delegate GetGetX2Handler ()
		{
			if (cb_getX2 == null)
				cb_getX2 = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((System.Func<System.IntPtr, System.IntPtr, double>) n_GetX2);
			return cb_getX2;
		}

		static double n_GetX2 (System.IntPtr jnienv, System.IntPtr native__this)
		{
			PlaceCoordinates __this = global::Java.Lang.Object.GetObject<PlaceCoordinates> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.X2;
		}

		static System.IntPtr id_getX2;
		public virtual double X2 {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='PlaceCoordinates']/method[@name='getX2' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getX2", "()D", "GetGetX2Handler")]
			get {
				if (id_getX2 == System.IntPtr.Zero)
					id_getX2 = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getX2", "()D");
				try {
					// A managed override of X2 is reached from Java through n_GetX2, not through
					// this branch.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JNIEnv.CallDoubleMethod (Handle, id_getX2);
					else
						return global::Android.Runtime.JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getX2", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler and callback for getY1; the cached delegate is shared by all instances.
		/// </summary>
		static System.Delegate cb_getY1;
		static System.Delegate GetGetY1Handler ()
		{
			if (cb_getY1 == null)
				cb_getY1 = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((System.Func<System.IntPtr, System.IntPtr, double>) n_GetY1);
			return cb_getY1;
		}

		static double n_GetY1 (System.IntPtr jnienv, System.IntPtr native__this)
		{
			PlaceCoordinates __this = global::Java.Lang.Object.GetObject<PlaceCoordinates> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.Y1;
		}

		static System.IntPtr id_getY1;
		public virtual double Y1 {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='PlaceCoordinates']/method[@name='getY1' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getY1", "()D", "GetGetY1Handler")]
			get {
				if (id_getY1 == System.IntPtr.Zero)
					id_getY1 = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getY1", "()D");
				try {
					// Same virtual or non-virtual choice as the other getters.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JNIEnv.CallDoubleMethod (Handle, id_getY1);
					else
						return global::Android.Runtime.JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getY1", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler and callback for getY2, the last of the four coordinate accessors.
		/// </summary>
		static System.Delegate cb_getY2;
		static System.Delegate GetGetY2Handler ()
		{
			if (cb_getY2 == null)
				cb_getY2 = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((System.Func<System.IntPtr, System.IntPtr, double>) n_GetY2);
			return cb_getY2;
		}

		static double n_GetY2 (System.IntPtr jnienv, System.IntPtr native__this)
		{
			PlaceCoordinates __this = global::Java.Lang.Object.GetObject<PlaceCoordinates> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.Y2;
		}

		static System.IntPtr id_getY2;
		public virtual double Y2 {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='PlaceCoordinates']/method[@name='getY2' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getY2", "()D", "GetGetY2Handler")]
			get {
				if (id_getY2 == System.IntPtr.Zero)
					id_getY2 = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "getY2", "()D");
				try {
					// Same dispatch rule; the double result is returned unchanged.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JNIEnv.CallDoubleMethod (Handle, id_getY2);
					else
						return global::Android.Runtime.JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getY2", "()D"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for describeContents, part of the Parcelable contract.
		/// </summary>
		static System.Delegate cb_describeContents;
		static System.Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((System.Func<System.IntPtr, System.IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		/// <summary>
		/// Lets Java reach a managed override of DescribeContents; the returned int is passed
		/// straight back.
		/// </summary>
		static int n_DescribeContents (System.IntPtr jnienv, System.IntPtr native__this)
		{
			PlaceCoordinates __this = global::Java.Lang.Object.GetObject<PlaceCoordinates> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}

		static System.IntPtr id_describeContents;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/class[@name='PlaceCoordinates']/method[@name='describeContents' and count(parameter)=0]"
		[global::Android.Runtime.Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual int DescribeContents ()
		{
			// "()I" is the JNI signature of a method with no arguments that returns an int.
			if (id_describeContents == System.IntPtr.Zero)
				id_describeContents = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			try {
				// Virtual for the bound class itself, non-virtual for managed subclasses, so an
				// override does not call itself through Java.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JNIEnv.CallIntMethod (Handle, id_describeContents);
				else
					return global::Android.Runtime.JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "describeContents", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// Callback cache for writeToParcel; it is an Action because the Java method returns void.
		/// </summary>
		static System.Delegate cb_writeToParcel_Landroid_os_Parcel_I;
		static System.Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((System.Action<System.IntPtr, System.IntPtr, System.IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Runs when Java serialises the peer. The parcel is wrapped with DoNotTransfer because the
		/// Java caller still owns it. The int flags are cast to ParcelableWriteFlags without a
		/// range check, so any bit pattern Java passes reaches the managed WriteToParcel unchanged.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (System.IntPtr jnienv, System.IntPtr native__this, System.IntPtr native_p0, int native_p1)
		{
			PlaceCoordinates __this = global::Java.Lang.Object.GetObject<PlaceCoordinates> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.OS.ParcelableWriteFlags p1 = (global::Android.OS.ParcelableWriteFlags) native_p1;
			__this.WriteToParcel (p0, p1);
		}
	}
}
