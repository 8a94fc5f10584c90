/*
 * Lets Java call into .NET overrides of a Java executor class, and lets .NET call back into that
 * class's Java `params` method. For each Java method there is a delegate, created on first request
 * and kept in a static cb_ field. The delegate finds the managed wrapper for the Java `this`,
 * converts the JNI arguments to managed objects and calls the managed method. It then returns the
 * resulting executor as a local JNI handle. Array arguments are written back to the Java array
 * after the call, so element changes made on the managed side reach Java.
 */
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using System;


namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor", DoNotGenerateAcw=true)]
	public partial class DevicesRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesBaseRequestExecutor {

		/// <summary>
		/// Holds the Java class reference that JNIEnv.FindClass fills in on the first read of
		/// class_ref; later reads reuse it instead of looking the class up again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared with by Params: the Java class whose own `params` implementation is called
		/// non-virtually when the runtime type is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Params compares GetType() against this to tell an instance of exactly this class from a
		/// managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DevicesRequestExecutor); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer states whether this wrapper takes over the
		/// passed reference or leaves it with the caller.
		/// </summary>
		protected DevicesRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for the Access callback; null until the handler below first runs.
		/// </summary>
		static Delegate cb_access_arrayLcom_obrario_android_common_model_Access_;
		static IntPtr id_access_arrayLcom_obrario_android_common_model_Access_;
		/// <summary>
		/// Builds the delegate once through JNINativeWrapper.CreateDelegate and returns that same
		/// instance on every later call, so the Java side keeps getting one stable callback.
		/// </summary>
		private static Delegate GetAccess_arrayLcom_obrario_android_common_model_Access_Handler ()
		{
			if (cb_access_arrayLcom_obrario_android_common_model_Access_ == null)
				cb_access_arrayLcom_obrario_android_common_model_Access_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Access_arrayLcom_obrario_android_common_model_Access_);
			return cb_access_arrayLcom_obrario_android_common_model_Access_;
		}

		/// <summary>
		/// Resolves the wrapper for the Java object without taking ownership, reads the Java
		/// Access[] into a managed array, runs the managed Access, and hands the result back to
		/// Java as a local reference.
		/// </summary>
		private static IntPtr n_Access_arrayLcom_obrario_android_common_model_Access_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Access[] p0 = (global::Com.Syveza.Sdk.Android.Common.Model.Access[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Syveza.Sdk.Android.Common.Model.Access));
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __ret = __this.Access (p0);
			// The return handle is made before the copy-back below, but both use objects already
			// produced by Access, so the order does not change the result.
			IntPtr __rsval = JNIEnv.ToLocalJniHandle (__ret);
			// Writes the managed array's elements back into the Java array so that changes Access
			// made to p0 are visible to the Java caller; a null p0 leaves nothing to copy.
			if (p0 != null)
				JNIEnv.CopyArray<global::Com.Syveza.Sdk.Android.Common.Model.Access>(p0, native_p0);
			return __rsval;
		}

		static Delegate cb_managerIds_Ljava_util_List_;
		static IntPtr id_managerIds_Ljava_util_List_;
		private static Delegate GetManagerIds_Ljava_util_List_Handler ()
		{
			if (cb_managerIds_Ljava_util_List_ == null)
				cb_managerIds_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ManagerIds_Ljava_util_List_);
			return cb_managerIds_Ljava_util_List_;
		}

		/// <summary>
		/// List overload of ManagerIds: the Java list is taken as an IList of UUID, and unlike the
		/// array overloads no copy-back step follows the call.
		/// </summary>
		private static IntPtr n_ManagerIds_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Java.Util.UUID> p0 = global::Android.Runtime.JavaList<global::Java.Util.UUID>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __ret = __this.ManagerIds (p0);
			IntPtr __rsval = JNIEnv.ToLocalJniHandle (__ret);
			return __rsval;
		}

		static Delegate cb_managerIds_arrayLjava_util_UUID_;
		static IntPtr id_managerIds_arrayLjava_util_UUID_;
		private static Delegate GetManagerIds_arrayLjava_util_UUID_Handler ()
		{
			if (cb_managerIds_arrayLjava_util_UUID_ == null)
				cb_managerIds_arrayLjava_util_UUID_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ManagerIds_arrayLjava_util_UUID_);
			return cb_managerIds_arrayLjava_util_UUID_;
		}

		/// <summary>
		/// Array overload of ManagerIds, marshalled like Access: read the UUID[] in, call
		/// ManagerIds, return the executor, then copy the array elements back to Java.
		/// </summary>
		private static IntPtr n_ManagerIds_arrayLjava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID[] p0 = (global::Java.Util.UUID[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.UUID));
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __ret = __this.ManagerIds (p0);
			IntPtr __rsval = JNIEnv.ToLocalJniHandle (__ret);
			if (p0 != null)
				JNIEnv.CopyArray<global::Java.Util.UUID>(p0, native_p0);
			return __rsval;
		}

		static Delegate cb_params;
		static IntPtr id_params;
		private static Delegate GetParamsHandler ()
		{
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		/// <summary>
		/// Called from Java; converts the managed Params result into a Java Map and returns it as a
		/// local reference.
		/// </summary>
		private static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}

		[global::Android.Runtime.Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// The method ID is looked up once and cached in id_params; only the non-virtual branch
			// below looks up its ID on each call.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// An instance of exactly this class gets a normal virtual call, so Java-side
				// overrides apply. A managed subclass gets a non-virtual call to this class's Java
				// method instead. Without that, a subclass override calling base.Params would be
				// sent back through Java into its own override.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_profile_Lcom_obrario_android_common_profile_DeviceProfile_;
		static IntPtr id_profile_Lcom_obrario_android_common_profile_DeviceProfile_;
		private static Delegate GetProfile_Lcom_obrario_android_common_profile_DeviceProfile_Handler ()
		{
			if (cb_profile_Lcom_obrario_android_common_profile_DeviceProfile_ == null)
				cb_profile_Lcom_obrario_android_common_profile_DeviceProfile_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Profile_Lcom_obrario_android_common_profile_DeviceProfile_);
			return cb_profile_Lcom_obrario_android_common_profile_DeviceProfile_;
		}

		/// <summary>
		/// Converts the single Java DeviceProfile argument to its managed wrapper without taking
		/// ownership, calls Profile, and returns the executor as a local handle.
		/// </summary>
		private static IntPtr n_Profile_Lcom_obrario_android_common_profile_DeviceProfile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __ret = __this.Profile (p0);
			IntPtr __rsval = JNIEnv.ToLocalJniHandle (__ret);
			return __rsval;
		}

		static Delegate cb_type_Lcom_obrario_android_common_model_DeviceType_;
		static IntPtr id_type_Lcom_obrario_android_common_model_DeviceType_;
		private static Delegate GetType_Lcom_obrario_android_common_model_DeviceType_Handler ()
		{
			if (cb_type_Lcom_obrario_android_common_model_DeviceType_ == null)
				cb_type_Lcom_obrario_android_common_model_DeviceType_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Type_Lcom_obrario_android_common_model_DeviceType_);
			return cb_type_Lcom_obrario_android_common_model_DeviceType_;
		}

		/// <summary>
		/// Same path as Profile, for a single DeviceType argument passed to Type.
		/// </summary>
		private static IntPtr n_Type_Lcom_obrario_android_common_model_DeviceType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.DeviceType p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.DeviceType> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __ret = __this.Type (p0);
			IntPtr __rsval = JNIEnv.ToLocalJniHandle (__ret);
			return __rsval;
		}

		static Delegate cb_unassignedFor_Ljava_util_UUID_;
		static IntPtr id_unassignedFor_Ljava_util_UUID_;
		private static Delegate GetUnassignedFor_Ljava_util_UUID_Handler ()
		{
			if (cb_unassignedFor_Ljava_util_UUID_ == null)
				cb_unassignedFor_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_UnassignedFor_Ljava_util_UUID_);
			return cb_unassignedFor_Ljava_util_UUID_;
		}

		/// <summary>
		/// Converts the one Java UUID argument to a managed UUID, calls UnassignedFor, and returns
		/// the resulting executor to Java.
		/// </summary>
		private static IntPtr n_UnassignedFor_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __ret = __this.UnassignedFor (p0);
			IntPtr __rsval = JNIEnv.ToLocalJniHandle (__ret);
			return __rsval;
		}

		static Delegate cb_withIds_arrayLjava_lang_String_;
		static IntPtr id_withIds_arrayLjava_lang_String_;
		private static Delegate GetWithIds_arrayLjava_lang_String_Handler ()
		{
			if (cb_withIds_arrayLjava_lang_String_ == null)
				cb_withIds_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithIds_arrayLjava_lang_String_);
			return cb_withIds_arrayLjava_lang_String_;
		}

		/// <summary>
		/// String-array overload of WithIds: Java strings are read into string[], and after the
		/// call the non-generic CopyArray writes the managed strings back into the Java array.
		/// </summary>
		private static IntPtr n_WithIds_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __ret = __this.WithIds (p0);
			IntPtr __rsval = JNIEnv.ToLocalJniHandle (__ret);
			// Skipped when p0 is null, since there is then no array to update.
			if (p0 != null)
				JNIEnv.CopyArray(p0, native_p0);
			return __rsval;
		}

		static Delegate cb_withIds_Ljava_util_List_;
		static IntPtr id_withIds_Ljava_util_List_;
		private static Delegate GetWithIds_Ljava_util_List_Handler ()
		{
			if (cb_withIds_Ljava_util_List_ == null)
				cb_withIds_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithIds_Ljava_util_List_);
			return cb_withIds_Ljava_util_List_;
		}

		/// <summary>
		/// List overload of WithIds: the Java list arrives as an IList of string, and no copy-back
		/// step follows the call.
		/// </summary>
		private static IntPtr n_WithIds_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor __ret = __this.WithIds (p0);
			IntPtr __rsval = JNIEnv.ToLocalJniHandle (__ret);
			return __rsval;
		}

	}
}
