/*
 * Binds a Java class whose registerToken can run managed code: Java calls n_RegisterToken...,
 * which passes a string to the instance's RegisterToken and returns the resulting create-request
 * executor.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='NotificationsApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/NotificationsApi", DoNotGenerateAcw=true)]
	public partial class NotificationsApi : global::Java.Lang.Object {

		internal	static	IntPtr java_class_handle;
		internal new 	static	IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/NotificationsApi", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (NotificationsApi); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells whether the wrapper owns
		/// javaReference.
		/// </summary>
		protected NotificationsApi (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static Delegate cb_registerToken_Ljava_lang_String_;
		static IntPtr id_registerToken_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built once and cached in a static field for later requests.
		/// </summary>
		static Delegate GetRegisterToken_Ljava_lang_String_Handler ()
		{
			if (cb_registerToken_Ljava_lang_String_ == null)
				cb_registerToken_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RegisterToken_Ljava_lang_String_);
			return cb_registerToken_Ljava_lang_String_;
		}

		/// <summary>
		/// GetString copies the Java string into a managed string, and DoNotTransfer leaves the
		/// caller's reference untouched; the executor goes back as a new local reference for Java
		/// to own.
		/// </summary>
		static IntPtr n_RegisterToken_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.NotificationsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.NotificationsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications.NotificationsCreateRequestExecutor __ret = __this.RegisterToken (p0);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

	}
}
