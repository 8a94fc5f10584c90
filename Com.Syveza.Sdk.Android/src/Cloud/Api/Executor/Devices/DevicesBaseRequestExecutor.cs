/*
 * Gives managed subclasses typed access to four protected Java fields of an abstract paginated
 * executor: an Access array, a UUID array of manager IDs, a DeviceProfile and a DeviceType. Each
 * property resolves its field ID on first use and keeps it in a static. Reading a field returns a
 * wrapper that takes over the local reference, and writing creates a temporary local reference
 * that is deleted after the set. DevicesBaseRequestExecutorInvoker is the concrete type the
 * runtime can instantiate when a Java object of this abstract class has to be wrapped.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/devices/DevicesBaseRequestExecutor", DoNotGenerateAcw = true)]
	public abstract class DevicesBaseRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.PaginatedRequestExecutor {
		/// <summary>
		/// Field ID for access, used by both the getter and the setter; zero means it has not been
		/// looked up yet.
		/// </summary>
		static IntPtr access_jfieldId;
		[Register ("access")]
		protected global::System.Collections.Generic.IList<global::Com.Syveza.Sdk.Android.Common.Model.Access> Access {
			get {
				if (access_jfieldId == IntPtr.Zero)
					access_jfieldId = JNIEnv.GetFieldID (class_ref, "access", "[Lcom/syveza/sdk/android/common/model/Access;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, access_jfieldId);
				// The Java array is exposed as an IList wrapper, and TransferLocalRef gives that
				// wrapper ownership of the local reference from GetObjectField.
				return global::Android.Runtime.JavaArray<global::Com.Syveza.Sdk.Android.Common.Model.Access>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (access_jfieldId == IntPtr.Zero)
					access_jfieldId = JNIEnv.GetFieldID (class_ref, "access", "[Lcom/syveza/sdk/android/common/model/Access;");
				// The temporary local reference is deleted in finally, so it is freed even when
				// SetField throws; after a successful set, the Java field holds its own reference
				// to the array.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Com.Syveza.Sdk.Android.Common.Model.Access>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, access_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr managerIds_jfieldId;
		[Register ("managerIds")]
		protected global::System.Collections.Generic.IList<global::Java.Util.UUID> ManagerIds {
			get {
				if (managerIds_jfieldId == IntPtr.Zero)
					managerIds_jfieldId = JNIEnv.GetFieldID (class_ref, "managerIds", "[Ljava/util/UUID;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, managerIds_jfieldId);
				return global::Android.Runtime.JavaArray<global::Java.Util.UUID>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (managerIds_jfieldId == IntPtr.Zero)
					managerIds_jfieldId = JNIEnv.GetFieldID (class_ref, "managerIds", "[Ljava/util/UUID;");
				// As with Access, the local array reference exists only for the SetField call and
				// is released in finally.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Java.Util.UUID>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, managerIds_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr profile_jfieldId;
		[Register ("profile")]
		protected global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile Profile {
			get {
				if (profile_jfieldId == IntPtr.Zero)
					profile_jfieldId = JNIEnv.GetFieldID (class_ref, "profile", "Lcom/syveza/sdk/android/common/profile/DeviceProfile;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, profile_jfieldId);
				// GetObject returns the managed DeviceProfile wrapper and takes over the local
				// reference read from the field.
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (profile_jfieldId == IntPtr.Zero)
					profile_jfieldId = JNIEnv.GetFieldID (class_ref, "profile", "Lcom/syveza/sdk/android/common/profile/DeviceProfile;");
				// The profile object itself is stored in the field; only the local reference
				// created here is deleted afterwards.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, profile_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr type_jfieldId;
		[Register ("type")]
		protected global::Com.Syveza.Sdk.Android.Common.Model.DeviceType Type {
			get {
				if (type_jfieldId == IntPtr.Zero)
					type_jfieldId = JNIEnv.GetFieldID (class_ref, "type", "Lcom/syveza/sdk/android/common/model/DeviceType;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, type_jfieldId);
				// Same ownership rule as Profile: the wrapper takes the local reference from
				// GetObjectField.
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.DeviceType>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (type_jfieldId == IntPtr.Zero)
					type_jfieldId = JNIEnv.GetFieldID (class_ref, "type", "Lcom/syveza/sdk/android/common/model/DeviceType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, type_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Class handle cache used by class_ref, which every field-ID lookup above also relies on.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/devices/DevicesBaseRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DevicesBaseRequestExecutor); }
		}

		protected DevicesBaseRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) 
			: base (javaReference, transfer)
		{
		}

	}

	/// <summary>
	/// Registered under the same Java class as the abstract type, so Java instances of that class
	/// can be wrapped by this concrete subclass.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/devices/DevicesBaseRequestExecutor", DoNotGenerateAcw = true)]
	internal class DevicesBaseRequestExecutorInvoker : DevicesBaseRequestExecutor {

		public DevicesBaseRequestExecutorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returning the invoker's own type keeps a GetType() == ThresholdType check true for
		/// invoker instances, so they are treated as the binding itself rather than as a managed
		/// subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DevicesBaseRequestExecutorInvoker); }
		}

	}
}
