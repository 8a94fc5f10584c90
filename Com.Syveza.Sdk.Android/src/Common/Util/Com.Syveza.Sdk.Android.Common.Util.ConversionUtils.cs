/*
 * Wraps the Java class ConversionUtils in a C# type that derives from Java.Lang.Object and finds
 * its Java class lazily through class_ref.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Util {
	/// <summary>
	/// DoNotGenerateAcw=true means no Java wrapper class is produced, so the named Java class must
	/// be present at run time.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/common/util/ConversionUtils", DoNotGenerateAcw=true)]
	public sealed class ConversionUtils : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		static IntPtr id_asInt_B;
		static IntPtr id_asInt_arrayB;
		static IntPtr id_asIntFromLittleEndianBytes_arrayB;
		static IntPtr id_contains_arrayBI;
		static IntPtr id_containsScanResponse_arrayB;
		static IntPtr id_convert_Ljava_io_File_;
		static IntPtr id_convert_Ljava_util_UUID_;
		static IntPtr id_convertPowerLevel_I;
		static IntPtr id_doesArrayBeginWith_arrayBarrayB;
		static IntPtr id_doesArrayContainSubset_arrayBarrayBI;
		static IntPtr id_extractSubdata_arrayBII;
		static IntPtr id_fromPowerLevelToDbm_I;
		static IntPtr id_hexStringToByteArray_Ljava_lang_String_;
		static IntPtr id_invert_arrayB;
		static IntPtr id_to2ByteArray_I;
		static IntPtr id_toPowerLevel_arrayB;
		static IntPtr id_toPowerLevel_I;
		static IntPtr id_toUUID_arrayB;
		/// <summary>
		/// There is no public constructor, so instances come from wrapping an existing Java handle.
		/// </summary>
		internal ConversionUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The first read calls FindClass and stores the handle in java_class_handle, and later
		/// reads return that stored handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/common/util/ConversionUtils", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConversionUtils); }
		}
	}
}
