// Members of FalseSDKEqualsBuilder that its other piece lacks, in the binding generator's form (the handlers they name are in SDKEqualsBuilder.java.cs).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Util {

	partial class SDKEqualsBuilder {
		partial class FalseSDKEqualsBuilder {
			/// <summary>
			/// Forwards the two bools to the Java equals(ZZ) overload on this object's Java peer
			/// and wraps the builder Java returns; the comparison itself happens entirely on the
			/// Java side.
			/// </summary>
			public override unsafe SDKEqualsBuilder Equals (bool p0, bool p1)
			{
				// The method ID is looked up on first use and kept in a static field, so later
				// calls skip the lookup. If two threads race here, they only repeat the lookup,
				// because a class's method ID for a given signature does not change.
				if (id_equals_ZZ == IntPtr.Zero)
					id_equals_ZZ = JNIEnv.GetMethodID (class_ref, "equals", "(ZZ)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;");
				try {
					// Two stack slots, one per argument, last only for this call, so nothing needs
					// freeing afterwards.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					// TransferLocalRef hands the returned local reference to the wrapper that
					// GetObject produces, so this method releases nothing itself.
					return global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_equals_ZZ, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Java char is 16-bit like C# char, so each value crosses unchanged under the C
			/// signature letter.
			/// </summary>
			public override unsafe SDKEqualsBuilder Equals (char p0, char p1)
			{
				if (id_equals_CC == IntPtr.Zero)
					id_equals_CC = JNIEnv.GetMethodID (class_ref, "equals", "(CC)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					return global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_equals_CC, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// D is the JNI letter for double, and the values go over as 64-bit floating point with
			/// no conversion.
			/// </summary>
			public override unsafe SDKEqualsBuilder Equals (double p0, double p1)
			{
				if (id_equals_DD == IntPtr.Zero)
					id_equals_DD = JNIEnv.GetMethodID (class_ref, "equals", "(DD)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					return global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_equals_DD, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// F selects the float overload. Passing a float here keeps Java from running the
			/// double one, which has its own method ID.
			/// </summary>
			public override unsafe SDKEqualsBuilder Equals (float p0, float p1)
			{
				if (id_equals_FF == IntPtr.Zero)
					id_equals_FF = JNIEnv.GetMethodID (class_ref, "equals", "(FF)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					return global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_equals_FF, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			public override unsafe SDKEqualsBuilder Equals (int p0, int p1)
			{
				if (id_equals_II == IntPtr.Zero)
					id_equals_II = JNIEnv.GetMethodID (class_ref, "equals", "(II)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					return global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_equals_II, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// JValue takes each wrapper's existing Java handle, so no new local references are
			/// made and the finally block has nothing to release.
			/// </summary>
			public override unsafe SDKEqualsBuilder Equals (global::Java.Lang.Object p0, global::Java.Lang.Object p1)
			{
				if (id_equals_Ljava_lang_Object_Ljava_lang_Object_ == IntPtr.Zero)
					id_equals_Ljava_lang_Object_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;Ljava/lang/Object;)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					return global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_equals_Ljava_lang_Object_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Arrays cannot cross as they are: each one is copied into a new Java array before the
			/// call and copied back after it.
			/// </summary>
			public override unsafe SDKEqualsBuilder Equals (global::Java.Lang.Object[] p0, global::Java.Lang.Object[] p1)
			{
				if (id_equals_arrayLjava_lang_Object_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_equals_arrayLjava_lang_Object_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "([Ljava/lang/Object;[Ljava/lang/Object;)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;");
				// These local references are created outside the try block and released inside its
				// finally block.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				IntPtr native_p1 = JNIEnv.NewArray (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);
					return global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_equals_arrayLjava_lang_Object_arrayLjava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Cleanup is skipped for a null array. For a non-null one, CopyArray first
					// writes back into the managed array any elements the Java call replaced. Only
					// then is the local reference deleted, because the copy reads through it.
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
					// The second array is checked on its own, so a null first array does not skip
					// the second array's cleanup.
					if (p1 != null) {
						JNIEnv.CopyArray (native_p1, p1);
						JNIEnv.DeleteLocalRef (native_p1);
					}
				}
			}

			/// <summary>
			/// Accepts any System.Collections.ICollection and converts each one to a Java
			/// collection before calling equals(Collection, Collection).
			/// </summary>
			public override unsafe SDKEqualsBuilder Equals (global::System.Collections.ICollection p0, global::System.Collections.ICollection p1)
			{
				if (id_equals_Ljava_util_Collection_Ljava_util_Collection_ == IntPtr.Zero)
					id_equals_Ljava_util_Collection_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/util/Collection;Ljava/util/Collection;)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;");
				IntPtr native_p0 = global::Android.Runtime.JavaCollection.ToLocalJniHandle (p0);
				IntPtr native_p1 = global::Android.Runtime.JavaCollection.ToLocalJniHandle (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);
					return global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_equals_Ljava_util_Collection_Ljava_util_Collection_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Both converted references are released whether or not the call throws, and
					// nothing is copied back into the managed collections.
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// J is the JNI letter for long, which is 64-bit on both sides.
			/// </summary>
			public override unsafe SDKEqualsBuilder Equals (long p0, long p1)
			{
				if (id_equals_JJ == IntPtr.Zero)
					id_equals_JJ = JNIEnv.GetMethodID (class_ref, "equals", "(JJ)Lcom/syveza/sdk/android/common/util/SDKEqualsBuilder;");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					return global::Java.Lang.Object.GetObject<SDKEqualsBuilder> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_equals_JJ, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
