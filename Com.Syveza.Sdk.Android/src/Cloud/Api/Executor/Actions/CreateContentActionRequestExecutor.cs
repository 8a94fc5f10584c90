/*
 * Exposes a Java executor class to managed code and adds the hooks that let managed subclasses
 * override its Java methods. Calls from C# into CheckPreconditions, Execute and Params find a
 * cached Java method ID and invoke the Java method through JNI. Their results come back as
 * wrappers that own the returned local references. Calls from Java into overridden methods arrive
 * through the static n_ functions, which the runtime binds using the handler names in each
 * Register attribute. Each n_ function wraps the raw handles, runs the managed method and turns
 * its result back into a JNI handle. Every cache (class handle, method IDs, delegates) is filled
 * on first use and then reused.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions
{
    [global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor", DoNotGenerateAcw=true)]
    public partial class CreateContentActionRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateActionRequestExecutor
    {
        /// <summary>
        /// Caches the Java class reference that class_ref resolves; it is declared new so this type
        /// keeps its own handle instead of sharing the base class's.
        /// </summary>
        internal static new global::System.IntPtr java_class_handle;
        internal static new global::System.IntPtr class_ref {
            get {
                // FindClass fills java_class_handle on the first call and returns the stored
                // handle afterwards, so the lookup by class name happens once.
                return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor", ref java_class_handle);
            }
        }

        /// <summary>
        /// Used together with ThresholdType to choose between virtual and nonvirtual Java calls; it
        /// names the Java class whose own implementation a managed subclass reaches through base
        /// calls.
        /// </summary>
        protected override global::System.IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// When the runtime type equals this value, the methods below let Java dispatch virtually;
        /// any other runtime type is a managed subclass, and they call this class's Java
        /// implementation directly.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (CreateContentActionRequestExecutor); }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer tells the wrapper whether it takes over the
        /// handle passed in or must leave it to the caller.
        /// </summary>
        protected CreateContentActionRequestExecutor (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Holds the delegate handed to Java for checkPreconditions; it is created once by the
        /// handler below, and this static reference stops it from being collected.
        /// </summary>
        static global::System.Delegate cb_checkPreconditions;
#pragma warning disable 0169
        /// <summary>
        /// The runtime finds this method by the name given in the Register attribute on
        /// CheckPreconditions, which is why nothing in this class calls it directly; the delegate
        /// is built only on the first request.
        /// </summary>
        static global::System.Delegate GetCheckPreconditionsHandler ()
        {
            if (cb_checkPreconditions == null)
                cb_checkPreconditions = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr>) n_CheckPreconditions);
            return cb_checkPreconditions;
        }

        /// <summary>
        /// Entry point for Java calling checkPreconditions on an object whose managed type
        /// overrides it; it recovers the managed wrapper from the raw pointer and runs the
        /// override.
        /// </summary>
        static void n_CheckPreconditions (global::System.IntPtr jnienv, global::System.IntPtr native__this)
        {
            // DoNotTransfer is used because the reference belongs to the JNI call; the wrapper
            // must not release it.
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.CheckPreconditions ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for checkPreconditions on this class, looked up once and then reused by the
        /// virtual-call path.
        /// </summary>
        static IntPtr id_checkPreconditions;
        /// <summary>
        /// Called from C#, this forwards to the Java checkPreconditions of the wrapped object
        /// through JNI.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("checkPreconditions", "()V", "GetCheckPreconditionsHandler")]
        protected override unsafe void CheckPreconditions ()
        {
            if (id_checkPreconditions == IntPtr.Zero)
                id_checkPreconditions = JNIEnv.GetMethodID (class_ref, "checkPreconditions", "()V");
            try {

                // An exact-type instance gets a virtual call so Java-side overrides apply. A
                // managed subclass gets a nonvirtual call to this class's Java method instead,
                // because a virtual call would be routed back to its managed override and recurse
                // without end. The nonvirtual path looks up its method ID on every call rather
                // than caching it.
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_checkPreconditions);
                else
                    JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkPreconditions", "()V"));
            } finally {
            }
        }

        /// <summary>
        /// Cached delegate for Java's no-argument execute, built on first request by
        /// GetExecuteHandler.
        /// </summary>
        static Delegate cb_execute;
#pragma warning disable 0169
        static Delegate GetExecuteHandler ()
        {
            if (cb_execute == null)
                cb_execute = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Execute);
            return cb_execute;
        }

        /// <summary>
        /// Handles Java calls to execute on an overriding managed object and hands the resulting
        /// Action back to Java as a new local reference.
        /// </summary>
        static IntPtr n_Execute (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Execute ());
        }
#pragma warning restore 0169

        static IntPtr id_execute;
        /// <summary>
        /// Runs the Java execute and returns its Action; the result is a wrapper that takes
        /// ownership of the returned local reference, or null when Java returns null.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("execute", "()Lcom/syveza/sdk/android/common/model/Action;", "GetExecuteHandler")]
        public virtual unsafe global::Com.Syveza.Sdk.Android.Common.Model.Action Execute ()
        {
            if (id_execute == IntPtr.Zero)
                id_execute = JNIEnv.GetMethodID (class_ref, "execute", "()Lcom/syveza/sdk/android/common/model/Action;");
            try {

                // Makes the same virtual-or-nonvirtual choice as CheckPreconditions, which keeps a
                // managed override's base call from recursing into itself.
                if (((object) this).GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Action> (JNIEnv.CallObjectMethod  (Handle, id_execute), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Action> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "execute", "()Lcom/syveza/sdk/android/common/model/Action;")), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }


        /// <summary>
        /// Delegate for the execute overload that takes a callback; this class handles only the
        /// Java-to-managed direction of that overload.
        /// </summary>
        static Delegate cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_;
#pragma warning disable 0169
        static Delegate GetExecute_Lcom_obrario_android_cloud_response_CloudCallback_Handler ()
        {
            if (cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_ == null)
                cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Execute_Lcom_obrario_android_cloud_response_CloudCallback_);
            return cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_;
        }

        static void n_Execute_Lcom_obrario_android_cloud_response_CloudCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The callback is resolved to its managed interface wrapper without taking ownership
            // of Java's reference; the overload returns nothing, so no handle is sent back.
            global::Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Execute (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate for the forDevices overload that takes a Java String array.
        /// </summary>
        static Delegate cb_forDevices_arrayLjava_lang_String_;
#pragma warning disable 0169
        static Delegate GetForDevices_arrayLjava_lang_String_Handler ()
        {
            if (cb_forDevices_arrayLjava_lang_String_ == null)
                cb_forDevices_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForDevices_arrayLjava_lang_String_);
            return cb_forDevices_arrayLjava_lang_String_;
        }

        static IntPtr n_ForDevices_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // GetArray copies the Java array into a new managed string array, so edits the managed
            // method makes touch only that copy until the copy-back below.
            string[] p0 = (string[]) global::Android.Runtime.JNIEnv.GetArray (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (string));
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ForDevices (p0));
            // Writes the managed array's elements back into the Java array so changes made by
            // ForDevices reach the Java caller. For example, if the override sets p0[0] to another
            // string, the Java array holds that string after return. When p0 is null there is
            // nothing to copy back.
            if (p0 != null)
                global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate for the forDevices overload that takes a java.util.List.
        /// </summary>
        static Delegate cb_forDevices_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetForDevices_Ljava_util_List_Handler ()
        {
            if (cb_forDevices_Ljava_util_List_ == null)
                cb_forDevices_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForDevices_Ljava_util_List_);
            return cb_forDevices_Ljava_util_List_;
        }

        static IntPtr n_ForDevices_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The list is wrapped as an IList<string> over Java's list rather than copied, so this
            // overload has no copy-back step like the array overload.
            global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ForDevices (p0));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate for multipart; its boolean argument arrives as a plain bool and needs no
        /// conversion.
        /// </summary>
        static Delegate cb_multipart_Z;
#pragma warning disable 0169
        static Delegate GetMultipart_ZHandler ()
        {
            if (cb_multipart_Z == null)
                cb_multipart_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_Multipart_Z);
            return cb_multipart_Z;
        }

        /// <summary>
        /// Passes the flag straight to the managed Multipart and returns its result to Java as a
        /// new local reference.
        /// </summary>
        static IntPtr n_Multipart_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Multipart (p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate for the params callback, built on first request.
        /// </summary>
        static Delegate cb_params;
#pragma warning disable 0169
        static Delegate GetParamsHandler ()
        {
            if (cb_params == null)
                cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
            return cb_params;
        }

        static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaDictionary converts the managed dictionary into a Java Map and returns a local
            // reference to it for the Java caller.
            return JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID cache for params; the Map returned by Java is wrapped with TransferLocalRef,
        /// so the dictionary takes over releasing that reference.
        /// </summary>
        static IntPtr id_params;
        [global::Android.Runtime.RegisterAttribute ("params", "()Ljava/util/Map;", "GetParamsHandler")]
        protected override unsafe global::System.Collections.Generic.IDictionary<string, string> Params ()
        {
            if (id_params == IntPtr.Zero)
                id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
            try {

                if (((object) this).GetType () == ThresholdType)
                    return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }


        /// <summary>
        /// Delegate for withMediaFile.
        /// </summary>
        static Delegate cb_withMediaFile_Ljava_io_File_;
#pragma warning disable 0169
        static Delegate GetWithMediaFile_Ljava_io_File_Handler ()
        {
            if (cb_withMediaFile_Ljava_io_File_ == null)
                cb_withMediaFile_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithMediaFile_Ljava_io_File_);
            return cb_withMediaFile_Ljava_io_File_;
        }

        static IntPtr n_WithMediaFile_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The java.io.File argument is wrapped as Java.IO.File without taking over Java's
            // reference.
            global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithMediaFile (p0));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Delegate for withProximity.
        /// </summary>
        static Delegate cb_withProximity_Lcom_obrario_android_common_Proximity_;
#pragma warning disable 0169
        static Delegate GetWithProximity_Lcom_obrario_android_common_Proximity_Handler ()
        {
            if (cb_withProximity_Lcom_obrario_android_common_Proximity_ == null)
                cb_withProximity_Lcom_obrario_android_common_Proximity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithProximity_Lcom_obrario_android_common_Proximity_);
            return cb_withProximity_Lcom_obrario_android_common_Proximity_;
        }

        static IntPtr n_WithProximity_Lcom_obrario_android_common_Proximity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.CreateContentActionRequestExecutor> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // The Proximity argument is wrapped in the same way, and the method's result goes back
            // to Java as a new local reference.
            global::Com.Syveza.Sdk.Android.Common.Proximity p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Proximity> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithProximity (p0));
            return __ret;
        }
#pragma warning restore 0169
    }
}
