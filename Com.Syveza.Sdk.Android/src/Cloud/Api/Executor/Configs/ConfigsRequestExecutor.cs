/*
 * Wraps a Java config-request executor and routes Java calls for its filter steps (profile, device
 * type and two forms of id lists) into managed overrides. The Java class is found once and cached
 * for the threshold properties, which mark where Java dispatch stops. Each step has a cached
 * delegate getter and a static entry point that maps the receiver and argument handles to managed
 * objects, calls Profile, Type or WithIds, and converts the returned executor into a local
 * reference for Java.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

using JActivity = Android.App.Activity;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.configs']/class[@name='ConfigsRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor", DoNotGenerateAcw=true)]
	public partial class ConfigsRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.PaginatedRequestExecutor {
		/// <summary>
		/// Set by the first class_ref read through JNIEnv.FindClass and reused afterwards, so the
		/// class search runs only while the handle is still empty.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor", ref java_class_handle);
			}
		}

		/// <summary>
		/// Both threshold members name this class, telling the base peer logic which Java class and
		/// managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConfigsRequestExecutor); }
		}

		/// <summary>
		/// Used when a Java object already exists; transfer decides whether this wrapper owns
		/// javaReference or only borrows it.
		/// </summary>
		protected ConfigsRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_profile_Lcom_obrario_android_common_profile_DeviceProfile_;
		static IntPtr id_profile_Lcom_obrario_android_common_profile_DeviceProfile_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first call and keeps it in the static field, so repeated
		/// lookups return the same instance.
		/// </summary>
		static Delegate GetProfile_Lcom_obrario_android_common_profile_DeviceProfile_Handler ()
		{
			if (cb_profile_Lcom_obrario_android_common_profile_DeviceProfile_ == null)
				cb_profile_Lcom_obrario_android_common_profile_DeviceProfile_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Profile_Lcom_obrario_android_common_profile_DeviceProfile_);
			return cb_profile_Lcom_obrario_android_common_profile_DeviceProfile_;
		}

		/// <summary>
		/// Resolves this executor and the DeviceProfile argument from JNI handles without taking
		/// their references, calls Profile, and turns the returned executor into a local reference
		/// that Java receives.
		/// </summary>
		static IntPtr n_Profile_Lcom_obrario_android_common_profile_DeviceProfile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ConfigsRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ConfigsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Profile (p0));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_type_Lcom_obrario_android_common_model_DeviceType_;
		static IntPtr id_type_Lcom_obrario_android_common_model_DeviceType_;
#pragma warning disable 0169
		static Delegate GetType_Lcom_obrario_android_common_model_DeviceType_Handler ()
		{
			if (cb_type_Lcom_obrario_android_common_model_DeviceType_ == null)
				cb_type_Lcom_obrario_android_common_model_DeviceType_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Type_Lcom_obrario_android_common_model_DeviceType_);
			return cb_type_Lcom_obrario_android_common_model_DeviceType_;
		}

		/// <summary>
		/// Works like the profile entry point but passes a DeviceType to Type; the result follows
		/// the same local-reference conversion.
		/// </summary>
		static IntPtr n_Type_Lcom_obrario_android_common_model_DeviceType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ConfigsRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ConfigsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.DeviceType p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.DeviceType> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Type (p0));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_withIds_arrayLjava_lang_String_;
		static IntPtr id_withIds_arrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithIds_arrayLjava_lang_String_Handler ()
		{
			if (cb_withIds_arrayLjava_lang_String_ == null)
				cb_withIds_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithIds_arrayLjava_lang_String_);
			return cb_withIds_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string array into a managed string[], hands it to WithIds, and keeps
		/// the result handle before any copy-back so the returned executor is fixed first.
		/// </summary>
		static IntPtr n_WithIds_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ConfigsRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ConfigsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithIds (p0));
			// Copies the managed elements back into the Java array, so changes made inside WithIds
			// are seen by the Java caller; a null array skips this step.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_withIds_Ljava_util_List_;
		static IntPtr id_withIds_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetWithIds_Ljava_util_List_Handler ()
		{
			if (cb_withIds_Ljava_util_List_ == null)
				cb_withIds_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithIds_Ljava_util_List_);
			return cb_withIds_Ljava_util_List_;
		}

		/// <summary>
		/// The list overload reads the argument as a string list and returns straight after calling
		/// WithIds, with no copy-back step.
		/// </summary>
		static IntPtr n_WithIds_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ConfigsRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ConfigsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithIds (p0));
			return __ret;
		}
#pragma warning restore 0169
	}
}
