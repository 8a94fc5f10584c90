/*
 * Exposes a Java equality-builder class to C# through JNI. Each comparison overload pairs an
 * abstract managed Equals with a static callback that Java can invoke. The callback finds the
 * managed instance for the native handle, runs the override, and returns a local reference to the
 * builder it yields. Start gets an instance from Java's static start method, and Result returns
 * the boolean from Java's result. The nested FalseSDKEqualsBuilder and SDKEqualsBuilderInvoker
 * both call result on the Java object through a cached method ID, and every class reference and ID
 * is looked up once and then shared statically.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Util {
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/util/SDKEqualsBuilder", DoNotGenerateAcw=true)]
	public abstract partial class SDKEqualsBuilder : global::Java.Lang.Object {

		/// <summary>
		/// Holds the JNI class reference; FindClass fills it through the ref argument on first use,
		/// so later reads of class_ref skip the lookup. The new modifier keeps this slot separate
		/// from the one in Java.Lang.Object.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/SDKEqualsBuilder", ref java_class_handle);
			}
		}

		/// <summary>
		/// Report the Java class and managed type this wrapper stands for, which the
		/// Java.Lang.Object runtime consults when it invokes Java methods for an instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SDKEqualsBuilder); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes ownership of
		/// that handle (TransferLocalRef, as in Start) or leaves it with the caller
		/// (DoNotTransfer).
		/// </summary>
		protected SDKEqualsBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Kept in a static field once created, so every later request returns the same delegate
		/// and it stays reachable for native callers.
		/// </summary>
		static Delegate cb_equals_ZZ;
		/// <summary>
		/// Named in the Register attribute below, which is how the runtime finds the callback for
		/// Java's equals(boolean, boolean).
		/// </summary>
		static Delegate GetEquals_ZZHandler ()
		{
			if (cb_equals_ZZ == null)
				cb_equals_ZZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool, IntPtr>) n_Equals_ZZ);
			return cb_equals_ZZ;
		}

		/// <summary>
		/// Java-to-managed entry point: native__this is resolved with DoNotTransfer because the JNI
		/// caller still owns that reference, and the returned builder is turned into a local JNI
		/// handle Java can use as its return value.
		/// </summary>
		static IntPtr n_Equals_ZZ (IntPtr jnienv, IntPtr native__this, bool p0, bool p1)
		{
			SDKEqualsBuilder __this = global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Equals (p0, p1));
		}

		/// <summary>
		/// In the JNI signature Z means boolean and the trailing L...; is the builder type
		/// returned, so Java sees equals(boolean, boolean) returning SDKEqualsBuilder.
		/// </summary>
		[Register ("equals", "(ZZ)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;", "GetEquals_ZZHandler")]
		public abstract SDKEqualsBuilder Equals (bool p0, bool p1);

		/// <summary>
		/// Same pattern for the char overload (JNI letter C).
		/// </summary>
		static Delegate cb_equals_CC;
		static Delegate GetEquals_CCHandler ()
		{
			if (cb_equals_CC == null)
				cb_equals_CC = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, char, char, IntPtr>) n_Equals_CC);
			return cb_equals_CC;
		}

		/// <summary>
		/// Primitive arguments such as char cross JNI by value, so no conversion is needed before
		/// calling the override.
		/// </summary>
		static IntPtr n_Equals_CC (IntPtr jnienv, IntPtr native__this, char p0, char p1)
		{
			SDKEqualsBuilder __this = global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Equals (p0, p1));
		}

		[Register ("equals", "(CC)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;", "GetEquals_CCHandler")]
		public abstract SDKEqualsBuilder Equals (char p0, char p1);

		/// <summary>
		/// Same pattern for the double overload (JNI letter D).
		/// </summary>
		static Delegate cb_equals_DD;
		static Delegate GetEquals_DDHandler ()
		{
			if (cb_equals_DD == null)
				cb_equals_DD = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, double, IntPtr>) n_Equals_DD);
			return cb_equals_DD;
		}

		static IntPtr n_Equals_DD (IntPtr jnienv, IntPtr native__this, double p0, double p1)
		{
			SDKEqualsBuilder __this = global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Equals (p0, p1));
		}

		[Register ("equals", "(DD)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;", "GetEquals_DDHandler")]
		public abstract SDKEqualsBuilder Equals (double p0, double p1);

		/// <summary>
		/// Same pattern for the float overload (JNI letter F).
		/// </summary>
		static Delegate cb_equals_FF;
		static Delegate GetEquals_FFHandler ()
		{
			if (cb_equals_FF == null)
				cb_equals_FF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float, IntPtr>) n_Equals_FF);
			return cb_equals_FF;
		}

		static IntPtr n_Equals_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			SDKEqualsBuilder __this = global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Equals (p0, p1));
		}

		[Register ("equals", "(FF)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;", "GetEquals_FFHandler")]
		public abstract SDKEqualsBuilder Equals (float p0, float p1);

		/// <summary>
		/// Same pattern for the int overload (JNI letter I).
		/// </summary>
		static Delegate cb_equals_II;
		static Delegate GetEquals_IIHandler ()
		{
			if (cb_equals_II == null)
				cb_equals_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_Equals_II);
			return cb_equals_II;
		}

		static IntPtr n_Equals_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			SDKEqualsBuilder __this = global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Equals (p0, p1));
		}

		[Register ("equals", "(II)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;", "GetEquals_IIHandler")]
		public abstract SDKEqualsBuilder Equals (int p0, int p1);

		/// <summary>
		/// Delegate for the overload that takes two java.lang.Object references.
		/// </summary>
		static Delegate cb_equals_Ljava_lang_Object_Ljava_lang_Object_;
		static Delegate GetEquals_Ljava_lang_Object_Ljava_lang_Object_Handler ()
		{
			if (cb_equals_Ljava_lang_Object_Ljava_lang_Object_ == null)
				cb_equals_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Equals_Ljava_lang_Object_Ljava_lang_Object_);
			return cb_equals_Ljava_lang_Object_Ljava_lang_Object_;
		}

		/// <summary>
		/// Unlike the primitive callbacks, both arguments arrive as raw handles and are wrapped as
		/// Java.Lang.Object with DoNotTransfer before the override sees them, since Java still owns
		/// those references.
		/// </summary>
		static IntPtr n_Equals_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SDKEqualsBuilder __this = global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Equals (p0, p1));
			return __ret;
		}

		[Register ("equals", "(Ljava/lang/Object;Ljava/lang/Object;)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;", "GetEquals_Ljava_lang_Object_Ljava_lang_Object_Handler")]
		public abstract SDKEqualsBuilder Equals (global::Java.Lang.Object p0, global::Java.Lang.Object p1);

		/// <summary>
		/// Delegate for the overload comparing two Object arrays.
		/// </summary>
		static Delegate cb_equals_arrayLjava_lang_Object_arrayLjava_lang_Object_;
		static Delegate GetEquals_arrayLjava_lang_Object_arrayLjava_lang_Object_Handler ()
		{
			if (cb_equals_arrayLjava_lang_Object_arrayLjava_lang_Object_ == null)
				cb_equals_arrayLjava_lang_Object_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Equals_arrayLjava_lang_Object_arrayLjava_lang_Object_);
			return cb_equals_arrayLjava_lang_Object_arrayLjava_lang_Object_;
		}

		/// <summary>
		/// Java arrays are read into managed arrays before the call. Afterward, each non-null
		/// managed array is copied back into its Java array, so element changes the override makes
		/// are visible to Java.
		/// </summary>
		static IntPtr n_Equals_arrayLjava_lang_Object_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SDKEqualsBuilder __this = global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object[] p0 = (global::Java.Lang.Object[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			global::Java.Lang.Object[] p1 = (global::Java.Lang.Object[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Equals (p0, p1));
			// A null argument array gives a null managed array, and the copy-back is skipped for
			// it.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}

		[Register ("equals", "([Ljava/lang/Object;[Ljava/lang/Object;)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;", "GetEquals_arrayLjava_lang_Object_arrayLjava_lang_Object_Handler")]
		public abstract SDKEqualsBuilder Equals (global::Java.Lang.Object[] p0, global::Java.Lang.Object[] p1);

		/// <summary>
		/// Delegate for the overload comparing two java.util.Collection values.
		/// </summary>
		static Delegate cb_equals_Ljava_util_Collection_Ljava_util_Collection_;
		static Delegate GetEquals_Ljava_util_Collection_Ljava_util_Collection_Handler ()
		{
			if (cb_equals_Ljava_util_Collection_Ljava_util_Collection_ == null)
				cb_equals_Ljava_util_Collection_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Equals_Ljava_util_Collection_Ljava_util_Collection_);
			return cb_equals_Ljava_util_Collection_Ljava_util_Collection_;
		}

		/// <summary>
		/// Both collections are exposed as System.Collections.ICollection wrappers over the Java
		/// objects, and no copy-back follows.
		/// </summary>
		static IntPtr n_Equals_Ljava_util_Collection_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			SDKEqualsBuilder __this = global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.ICollection p0 = global::Android.Runtime.JavaCollection.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.ICollection p1 = global::Android.Runtime.JavaCollection.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Equals (p0, p1));
			return __ret;
		}

		[Register ("equals", "(Ljava/util/Collection;Ljava/util/Collection;)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;", "GetEquals_Ljava_util_Collection_Ljava_util_Collection_Handler")]
		public abstract SDKEqualsBuilder Equals (global::System.Collections.ICollection p0, global::System.Collections.ICollection p1);

		/// <summary>
		/// Same pattern for the long overload; JNI uses the letter J for long.
		/// </summary>
		static Delegate cb_equals_JJ;
		static Delegate GetEquals_JJHandler ()
		{
			if (cb_equals_JJ == null)
				cb_equals_JJ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long, IntPtr>) n_Equals_JJ);
			return cb_equals_JJ;
		}

		/// <summary>
		/// The long values pass straight through, just like the other primitive overloads.
		/// </summary>
		static IntPtr n_Equals_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
		{
			SDKEqualsBuilder __this = global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Equals (p0, p1));
		}

		[Register ("equals", "(JJ)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;", "GetEquals_JJHandler")]
		public abstract SDKEqualsBuilder Equals (long p0, long p1);

		/// <summary>
		/// Delegate for Java's result(), whose signature ()Z takes nothing and returns boolean.
		/// </summary>
		static Delegate cb_result;
		static Delegate GetResultHandler ()
		{
			if (cb_result == null)
				cb_result = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Result);
			return cb_result;
		}

		/// <summary>
		/// A boolean return is a JNI primitive, so the override's value is returned directly with
		/// no handle conversion.
		/// </summary>
		static bool n_Result (IntPtr jnienv, IntPtr native__this)
		{
			SDKEqualsBuilder __this = global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Result ();
		}

		[Register ("result", "()Z", "GetResultHandler")]
		public abstract bool Result ();

		/// <summary>
		/// Static method ID for start, looked up once against this class and then reused.
		/// </summary>
		static IntPtr id_start;
		[Register ("start", "()Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;", "")]
		public static unsafe SDKEqualsBuilder Start ()
		{
			if (id_start == IntPtr.Zero)
				id_start = JNIEnv.GetStaticMethodID (class_ref, "start", "()Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;");
			try {

				// CallStaticObjectMethod returns a local reference, and TransferLocalRef hands it
				// to the wrapper GetObject returns, so the caller has no reference of its own to
				// release.
				return global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_start), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register ("com/syveza/sdk/android/common/util/SDKEqualsBuilder$FalseSDKEqualsBuilder", DoNotGenerateAcw=true)]
		public sealed partial class FalseSDKEqualsBuilder : global::Com.Syveza.Sdk.Android.Common.Util.SDKEqualsBuilder {

			/// <summary>
			/// Separate class handle so lookups in this nested type target the Java class
			/// SDKEqualsBuilder$FalseSDKEqualsBuilder and not the outer class.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/SDKEqualsBuilder$FalseSDKEqualsBuilder", ref java_class_handle);
				}
			}

			/// <summary>
			/// Internal, so wrappers of this type come only from existing Java references handled
			/// inside this assembly.
			/// </summary>
			internal FalseSDKEqualsBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (FalseSDKEqualsBuilder); }
			}

			/// <summary>
			/// Slots for JNI method IDs, one per Java method, each starting as IntPtr.Zero.
			/// </summary>
			static IntPtr id_equals_ZZ;
			static IntPtr id_equals_CC;
			static IntPtr id_equals_DD;
			static IntPtr id_equals_FF;
			static IntPtr id_equals_II;
			static IntPtr id_equals_Ljava_lang_Object_Ljava_lang_Object_;
			static IntPtr id_equals_arrayLjava_lang_Object_arrayLjava_lang_Object_;
			static IntPtr id_equals_Ljava_util_Collection_Ljava_util_Collection_;
			static IntPtr id_equals_JJ;
			static IntPtr id_result;

			[Register ("result", "()Z", "")]
			public override unsafe bool Result ()
			{
				// The ID is resolved against this nested class's own class_ref on the first call
				// and cached for every later one.
				if (id_result == IntPtr.Zero)
					id_result = JNIEnv.GetMethodID (class_ref, "result", "()Z");
				try {
					// Calls result on this object's Java instance and returns the boolean as-is.
					return JNIEnv.CallBooleanMethod (Handle, id_result);
				} finally {
				}
			}

		}
	}

	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/util/SDKEqualsBuilder", DoNotGenerateAcw=true)]
	internal partial class SDKEqualsBuilderInvoker : SDKEqualsBuilder {

		/// <summary>
		/// Concrete subclass that wraps a Java reference of the abstract class so it can be used
		/// from C#.
		/// </summary>
		public SDKEqualsBuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Only ThresholdType is overridden; ThresholdClass is inherited, so this type reports the
		/// base SDKEqualsBuilder Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SDKEqualsBuilderInvoker); }
		}

		static IntPtr id_equals_ZZ;
		static IntPtr id_equals_CC;
		static IntPtr id_equals_DD;
		static IntPtr id_equals_FF;
		static IntPtr id_equals_II;
		static IntPtr id_equals_Ljava_lang_Object_Ljava_lang_Object_;
		static IntPtr id_equals_arrayLjava_lang_Object_arrayLjava_lang_Object_;
		static IntPtr id_equals_Ljava_util_Collection_Ljava_util_Collection_;
		static IntPtr id_equals_JJ;
		static IntPtr id_result;
		[Register ("result", "()Z", "GetResultHandler")]
		public override unsafe bool Result ()
		{
			// Here class_ref is the outer SDKEqualsBuilder class, so the ID belongs to the
			// abstract Java method, and calling it on Handle runs the Java object's own
			// implementation of result.
			if (id_result == IntPtr.Zero)
				id_result = JNIEnv.GetMethodID (class_ref, "result", "()Z");
			try {
				return JNIEnv.CallBooleanMethod (Handle, id_result);
			} finally {
			}
		}

	}
}
