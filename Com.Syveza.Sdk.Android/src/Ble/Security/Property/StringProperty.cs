/*
 * Wraps the Java StringProperty, a subclass of AbstractProperty, in both directions. The
 * overriding getters Size, Value and GetBytes call into Java. The n_* callbacks, and the
 * Get*Handler methods that the Register attributes name, let Java calls on these methods reach the
 * managed overrides. Each getter checks whether the object's runtime type is exactly
 * StringProperty to decide between a virtual and a nonvirtual Java call.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Security.Property;

[Register ("com/syveza/sdk/android/ble/security/property/StringProperty", DoNotGenerateAcw=true)]
public class StringProperty : AbstractProperty
{
    /// <summary>
    /// The new modifier hides AbstractProperty's handle, so class_ref resolves StringProperty
    /// itself rather than the base class.
    /// </summary>
    internal static new IntPtr java_class_handle;
    internal static new IntPtr class_ref {
        get {
            return JNIEnv.FindClass ("com/syveza/sdk/android/ble/security/property/StringProperty", ref java_class_handle);
        }
    }

    /// <summary>
    /// Wraps an existing Java reference. Because this constructor is protected, managed subclasses
    /// can chain to it.
    /// </summary>
    protected StringProperty (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    /// <summary>
    /// These Threshold members identify StringProperty as the Java class bound to this exact
    /// managed type. The getters below compare against them.
    /// </summary>
    protected override IntPtr ThresholdClass {
        get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
        get { return typeof (StringProperty); }
    }

    static IntPtr id_ctor_Lcom_obrario_android_ble_security_property_PropertyID_Ljava_lang_String_;
    static IntPtr id_ctor_Lcom_obrario_android_ble_security_property_PropertyID_arrayB;

    static Delegate cb_getSize;
#pragma warning disable 0169
    /// <summary>
    /// Creates the JNI-callable delegate for n_GetSize once and caches it in cb_getSize. The
    /// runtime finds this method through the handler name given in Size's Register attribute.
    /// </summary>
    static Delegate GetGetSizeHandler ()
    {
        if (cb_getSize == null)
            cb_getSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte>) n_GetSize);
        return cb_getSize;
    }

    /// <summary>
    /// Entry point for Java calls to getSize on this object. DoNotTransfer is used because the
    /// reference belongs to the Java caller and must not be released here. The call then goes
    /// through the managed Size property, so any override in a subclass runs.
    /// </summary>
    static sbyte n_GetSize (IntPtr jnienv, IntPtr native__this)
    {
        global::Com.Syveza.Sdk.Android.Ble.Security.Property.StringProperty __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.StringProperty> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        return __this.Size;
    }
#pragma warning restore 0169

    static IntPtr id_getSize;
    public override sbyte Size {
        [Register ("getSize", "()B", "GetGetSizeHandler")]
        get {
            if (id_getSize == IntPtr.Zero)
                id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()B");
            try {
                // When the runtime type is exactly StringProperty, a normal virtual call reaches
                // Java's getSize. When it is a managed subclass overriding Size, for example one
                // whose override calls base.Size, a virtual call would dispatch back into that
                // override and loop. In that case the nonvirtual call runs StringProperty's own
                // Java implementation instead.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallByteMethod (Handle, id_getSize);
                else
                    return JNIEnv.CallNonvirtualByteMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSize", "()B"));
            } finally {
            }
        }
    }

    static Delegate cb_getValue;
#pragma warning disable 0169
    static Delegate GetGetValueHandler ()
    {
        if (cb_getValue == null)
            cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetValue);
        return cb_getValue;
    }

    static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
    {
        global::Com.Syveza.Sdk.Android.Ble.Security.Property.StringProperty __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.StringProperty> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        // ToLocalJniHandle turns the managed result into a local reference, which is what Java
        // expects as the return value of the native method.
        return JNIEnv.ToLocalJniHandle (__this.Value);
    }
#pragma warning restore 0169

    static IntPtr id_getValue;
    public override global::Java.Lang.Object Value {
        [Register ("getValue", "()Ljava/lang/Object;", "GetGetValueHandler")]
        get {
            if (id_getValue == IntPtr.Zero)
                id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()Ljava/lang/Object;");
            try {
                // Uses the same virtual-or-nonvirtual rule as Size. The returned object's local
                // reference is handed over to GetObject either way.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getValue), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
    }

    static Delegate cb_getBytes;
#pragma warning disable 0169
    static Delegate GetGetBytesHandler ()
    {
        if (cb_getBytes == null)
            cb_getBytes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBytes);
        return cb_getBytes;
    }

    static IntPtr n_GetBytes (IntPtr jnienv, IntPtr native__this)
    {
        global::Com.Syveza.Sdk.Android.Ble.Security.Property.StringProperty __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Security.Property.StringProperty> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        // The managed byte[] cannot be returned to Java directly. NewArray builds a Java byte[]
        // from it and returns that array's handle.
        return JNIEnv.NewArray (__this.GetBytes ());
    }
#pragma warning restore 0169

    static IntPtr id_getBytes;
    [Register ("getBytes", "()[B", "GetGetBytesHandler")]
    public override unsafe byte[] GetBytes()
    {
        if (id_getBytes == IntPtr.Zero)
            id_getBytes = JNIEnv.GetMethodID (class_ref, "getBytes", "()[B");
        try {
            // Uses the same dispatch rule as Size. GetArray converts the Java byte[] into a
            // managed byte[] and releases the local reference.
            if (GetType () == ThresholdType)
                return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getBytes), JniHandleOwnership.TransferLocalRef, typeof (byte));
            else
                return (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBytes", "()[B")), JniHandleOwnership.TransferLocalRef, typeof (byte));
        } finally {
        }
    }

}
