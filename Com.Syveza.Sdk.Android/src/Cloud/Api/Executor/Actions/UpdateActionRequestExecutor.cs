/*
 * Binds an abstract Java executor with two protected fields, id and proximity, and two overridable
 * methods, checkPreconditions and params. The properties read and write the Java fields directly
 * through cached field IDs, so their values are shared with Java code working on the same object.
 * checkPreconditions has no body here: Java calls reach a concrete managed subclass's
 * implementation through n_CheckPreconditions. params follows the usual pattern of a cached method
 * ID plus a Java-to-managed callback.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions
{
    [global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/actions/UpdateActionRequestExecutor", DoNotGenerateAcw=true)]
    public abstract class UpdateActionRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor
    {
        /// <summary>
        /// Field ID for id, resolved against this class the first time either accessor runs.
        /// </summary>
        static IntPtr id_jfieldId;
        [global::Android.Runtime.RegisterAttribute ("id")]
        protected global::Java.Util.UUID Id
        {
            // Each read fetches the current Java value, so changes made from Java are seen; the
            // UUID wrapper takes ownership of the local reference, or is null when the field is
            // null.
            get {
                if (id_jfieldId == IntPtr.Zero)
                    id_jfieldId = JNIEnv.GetFieldID (class_ref, "id", "Ljava/util/UUID;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, id_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            // The local reference made for the value is deleted in finally, so it is released even
            // if SetField throws; the Java field keeps its own reference to the object.
            set {
                if (id_jfieldId == IntPtr.Zero)
                    id_jfieldId = JNIEnv.GetFieldID (class_ref, "id", "Ljava/util/UUID;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, id_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field ID for proximity, cached the same way as id_jfieldId.
        /// </summary>
        static IntPtr proximity_jfieldId;
        [global::Android.Runtime.RegisterAttribute ("proximity")]
        protected global::Com.Syveza.Sdk.Android.Common.Proximity Proximity
        {
            // Reads the current Java field on every access and wraps it, taking ownership of the
            // local reference.
            get {
                if (proximity_jfieldId == IntPtr.Zero)
                    proximity_jfieldId = JNIEnv.GetFieldID (class_ref, "proximity", "Lcom/syveza/sdk/android/common/Proximity;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, proximity_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Proximity> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            // Follows the same create, set, delete order as the id setter.
            set {
                if (proximity_jfieldId == IntPtr.Zero)
                    proximity_jfieldId = JNIEnv.GetFieldID (class_ref, "proximity", "Lcom/syveza/sdk/android/common/Proximity;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, proximity_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Declared new so field and method lookups in this type resolve against this Java class
        /// rather than the base class.
        /// </summary>
        internal static new global::System.IntPtr java_class_handle;
        internal static new global::System.IntPtr class_ref {
            get {
                return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/actions/UpdateActionRequestExecutor", ref java_class_handle);
            }
        }

        protected override global::System.IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (UpdateActionRequestExecutor); }
        }

        /// <summary>
        /// Only subclasses can call this; it wraps an existing Java object with the given handle
        /// ownership.
        /// </summary>
        protected UpdateActionRequestExecutor (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static Delegate cb_checkPreconditions;
#pragma warning disable 0169
        static Delegate GetCheckPreconditionsHandler ()
        {
            if (cb_checkPreconditions == null)
                cb_checkPreconditions = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CheckPreconditions);
            return cb_checkPreconditions;
        }

        /// <summary>
        /// Java calls to checkPreconditions land here and run the concrete managed subclass's
        /// implementation.
        /// </summary>
        static void n_CheckPreconditions (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CheckPreconditions ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Concrete subclasses must implement this; the Register attribute ties it to Java's
        /// checkPreconditions through GetCheckPreconditionsHandler.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("checkPreconditions", "()V", "GetCheckPreconditionsHandler")]
        protected abstract void CheckPreconditions ();

        static Delegate cb_params;
#pragma warning disable 0169
        static Delegate GetParamsHandler ()
        {
            if (cb_params == null)
                cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
            return cb_params;
        }

        /// <summary>
        /// Handles Java calls to params on an overriding managed object and returns its dictionary
        /// to Java as a Map.
        /// </summary>
        static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
        }
#pragma warning restore 0169

        static IntPtr id_params;
        [global::Android.Runtime.RegisterAttribute ("params", "()Ljava/util/Map;", "GetParamsHandler")]
        protected override unsafe global::System.Collections.Generic.IDictionary<string, string> Params ()
        {
            if (id_params == IntPtr.Zero)
                id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
            try {

                // Dispatches virtually when the runtime type equals ThresholdType; otherwise it
                // makes a nonvirtual call to this class's Java params, which keeps a subclass's
                // base call from recursing into its own override.
                if (((object) this).GetType () == ThresholdType)
                    return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
    }
}
