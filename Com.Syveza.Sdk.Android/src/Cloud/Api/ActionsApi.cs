/*
 * Wraps a Java object so C# code can call three of its Java methods (createBrowserAction,
 * createContentAction, fetch), each of which returns a request-executor wrapper. It also lets Java
 * call C# overrides of those methods and of delete, fileOf, updateBrowserAction and
 * updateContentAction. Outbound calls look up the Java class and method IDs on first use, keep
 * them in static fields, and then make either a virtual or a nonvirtual JNI call depending on
 * whether the instance is exactly ActionsApi. Inbound calls go through the Get…Handler methods
 * named in the Register attributes. Each handler builds and caches a delegate to an n_ method,
 * which wraps the Java receiver and any argument, calls the managed member and returns a local JNI
 * reference.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ActionsApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/ActionsApi", DoNotGenerateAcw=true)]
	public partial class ActionsApi : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class handle, which is IntPtr.Zero until class_ref is first read. On that
		/// first read, FindClass fills the field through the ref argument, and later reads reuse
		/// the stored handle instead of searching again.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/ActionsApi", ref java_class_handle);
			}
		}
		/// <summary>
		/// ThresholdClass and ThresholdType mark where this binding's own Java class sits. The
		/// method wrappers compare ThresholdType with GetType() to tell an exact ActionsApi from a
		/// managed subclass, and they call subclasses nonvirtually against ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ActionsApi); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists instead of creating a new Java object.
		/// transfer tells the base class whether this wrapper takes over that reference or leaves
		/// it with the caller.
		/// </summary>
		protected ActionsApi (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

#pragma warning disable 0169
		/// <summary>
		/// Holds the delegate Java uses to reach a C# override of createBrowserAction. It stays
		/// null until GetCreateBrowserActionHandler first runs, and is then reused for every later
		/// request.
		/// </summary>
		static Delegate cb_createBrowserAction;
#pragma warning restore 0169
		/// <summary>
		/// Holds the JNI method ID for createBrowserAction; it stays IntPtr.Zero until
		/// CreateBrowserAction first resolves it.
		/// </summary>
		static IntPtr id_createBrowserAction;

		/// <summary>
		/// The Register attribute on CreateBrowserAction names this method, so the runtime calls it
		/// when it has to connect Java's createBrowserAction to a managed override. It wraps
		/// n_CreateBrowserAction with JNINativeWrapper.CreateDelegate only once; the Func shape is
		/// JNI env, receiver, returned handle.
		/// </summary>
		private static Delegate GetCreateBrowserActionHandler ()
		{
			if (cb_createBrowserAction == null)
				cb_createBrowserAction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateBrowserAction);
			return cb_createBrowserAction;
		}

		/// <summary>
		/// Java calls this entry point when it invokes createBrowserAction on an object with a
		/// managed override. It maps native__this to its C# wrapper with DoNotTransfer, because
		/// Java still owns that reference. It then calls the virtual CreateBrowserAction and
		/// returns the result as a new local JNI reference for Java to use.
		/// </summary>
		static IntPtr n_CreateBrowserAction (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateBrowserAction ());
		}
#pragma warning disable 0169
		/// <summary>
		/// The delegate and method-ID pair for createContentAction works the same way as the
		/// createBrowserAction pair.
		/// </summary>
		static Delegate cb_createContentAction;
#pragma warning restore 0169
		static IntPtr id_createContentAction;

		private static Delegate GetCreateContentActionHandler ()
		{
			if (cb_createContentAction == null)
				cb_createContentAction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateContentAction);
			return cb_createContentAction;
		}

		static IntPtr n_CreateContentAction (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateContentAction ());
		}
#pragma warning disable 0169
		/// <summary>
		/// For delete(UUID), the Func takes one more IntPtr for the UUID, so its shape is env,
		/// receiver, argument, returned handle.
		/// </summary>
		static Delegate cb_delete_Ljava_util_UUID_;
#pragma warning restore 0169
		static IntPtr id_delete_Ljava_util_UUID_;

		private static Delegate GetDelete_Ljava_util_UUID_Handler ()
		{
			if (cb_delete_Ljava_util_UUID_ == null)
				cb_delete_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Delete_Ljava_util_UUID_);
			return cb_delete_Ljava_util_UUID_;
		}

		static IntPtr n_Delete_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The UUID is also wrapped with DoNotTransfer, because Java owns that local reference
			// for the length of the native call. For example, when Java calls delete(id), p0 wraps
			// id and __ret holds a fresh local reference to whatever Delete returns.
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Delete (p0));
			return __ret;
		}
#pragma warning disable 0169
		static Delegate cb_fetch;
#pragma warning restore 0169
		static IntPtr id_fetch;

		private static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Fetch ());
		}
#pragma warning disable 0169
		/// <summary>
		/// The fileOf(UUID) pair is built like the delete pair: three IntPtr inputs and one handle
		/// returned.
		/// </summary>
		static Delegate cb_fileOf_Ljava_util_UUID_;
#pragma warning restore 0169
		static IntPtr id_fileOf_Ljava_util_UUID_;

		private static Delegate GetFileOf_Ljava_util_UUID_Handler ()
		{
			if (cb_fileOf_Ljava_util_UUID_ == null)
				cb_fileOf_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FileOf_Ljava_util_UUID_);
			return cb_fileOf_Ljava_util_UUID_;
		}

		static IntPtr n_FileOf_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FileOf (p0));
			return __ret;
		}
#pragma warning disable 0169
		/// <summary>
		/// The updateBrowserAction(UUID) pair uses the same three-argument shape and the same
		/// borrowed UUID wrapping as delete.
		/// </summary>
		static Delegate cb_updateBrowserAction_Ljava_util_UUID_;
#pragma warning restore 0169
		static IntPtr id_updateBrowserAction_Ljava_util_UUID_;

		private static Delegate GetUpdateBrowserAction_Ljava_util_UUID_Handler ()
		{
			if (cb_updateBrowserAction_Ljava_util_UUID_ == null)
				cb_updateBrowserAction_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateBrowserAction_Ljava_util_UUID_);
			return cb_updateBrowserAction_Ljava_util_UUID_;
		}

		static IntPtr n_UpdateBrowserAction_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.UpdateBrowserAction (p0));
			return __ret;
		}
#pragma warning disable 0169
		/// <summary>
		/// The updateContentAction(UUID) pair follows the same pattern as updateBrowserAction.
		/// </summary>
		static Delegate cb_updateContentAction_Ljava_util_UUID_;
#pragma warning restore 0169
		static IntPtr id_updateContentAction_Ljava_util_UUID_;

		private static Delegate GetUpdateContentAction_Ljava_util_UUID_Handler ()
		{
			if (cb_updateContentAction_Ljava_util_UUID_ == null)
				cb_updateContentAction_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateContentAction_Ljava_util_UUID_);
			return cb_updateContentAction_Ljava_util_UUID_;
		}

		static IntPtr n_UpdateContentAction_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActionsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.UpdateContentAction (p0));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ActionsApi']/method[@name='createBrowserAction' and count(parameter)=0]"
		[global::Android.Runtime.Register ("createBrowserAction", "()Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateBrowserActionRequestExecutor;", "GetCreateBrowserActionHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateBrowserActionRequestExecutor CreateBrowserAction ()
		{
			// A zero ID means it has not been resolved yet. The signature string must match the
			// Java method's descriptor exactly, or GetMethodID cannot find it.
			if (id_createBrowserAction == IntPtr.Zero)
				id_createBrowserAction = JNIEnv.GetMethodID (class_ref, "createBrowserAction", "()Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateBrowserActionRequestExecutor;");
			try {

				// An exact ActionsApi uses a normal virtual JNI call with the cached ID. A managed
				// subclass uses CallNonvirtualObjectMethod on ThresholdClass, so ActionsApi's own
				// Java body runs. A virtual call there would dispatch to the Java override, which
				// forwards to the C# override and could come back here. The nonvirtual path looks
				// the method ID up again on every call instead of caching it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateBrowserActionRequestExecutor> (JNIEnv.CallObjectMethod  (Handle, id_createBrowserAction), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateBrowserActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createBrowserAction", "()Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateBrowserActionRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ActionsApi']/method[@name='createContentAction' and count(parameter)=0]"
		[global::Android.Runtime.Register ("createContentAction", "()Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;", "GetCreateContentActionHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor CreateContentAction ()
		{
			// Uses the same first-use lookup and the same dispatch choice as CreateBrowserAction.
			// Because of TransferLocalRef, the returned executor wrapper takes over the local
			// reference from the JNI call, so the wrapper is responsible for releasing it.
			if (id_createContentAction == IntPtr.Zero)
				id_createContentAction = JNIEnv.GetMethodID (class_ref, "createContentAction", "()Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (JNIEnv.CallObjectMethod  (Handle, id_createContentAction), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createContentAction", "()Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ActionsApi']/method[@name='fetch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/actions/ActionsRequestExecutor;", "GetFetchHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.ActionsRequestExecutor Fetch ()
		{
			// Fetch returns an ActionsRequestExecutor wrapper by the same two routes. An exact
			// ActionsApi uses the ID cached in id_fetch, and a subclass gets a fresh nonvirtual
			// lookup.
			if (id_fetch == IntPtr.Zero)
				id_fetch = JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/actions/ActionsRequestExecutor;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.ActionsRequestExecutor> (JNIEnv.CallObjectMethod  (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.ActionsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/actions/ActionsRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
