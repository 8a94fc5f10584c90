// Members of PlaceCoordinates that its other piece lacks, in the binding generator's form (the handlers they name are in PlaceCoordinates.cs).
using System;

using Android.OS;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Syveza.Sdk.Android.Common.Model {

	partial class PlaceCoordinates {
		/// <summary>
		/// Hands dest and the flags to the Java writeToParcel of this object; the Register entry
		/// maps Java's writeToParcel with signature (Landroid/os/Parcel;I)V to this member.
		/// </summary>
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel dest, global::Android.OS.ParcelableWriteFlags flags)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			try {
				// Two stack-allocated JValue slots, filled in the order of the JNI signature: the
				// Parcel reference first, then the flags as a plain int.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (dest);
				__args [1] = new JValue ((int) flags);
				// For a subclass the method ID is looked up on ThresholdClass at every call
				// instead of cached, and the non-virtual call keeps a base call from re-entering
				// the override.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToParcel", "(Landroid/os/Parcel;I)V"), __args);
			} finally {
			}
		}
	}
}
