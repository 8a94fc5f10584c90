// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='ErrorCause']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/ErrorCause", DoNotGenerateAcw=true)]
	public partial class ErrorCause : global::Java.Lang.Object {
		/// <summary>
		/// Cache for the Java class reference, shared by every ErrorCause instance; it stays
		/// IntPtr.Zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass resolves the class by its JNI name on the first read and stores it in
		/// java_class_handle, so later reads reuse it; the slash-separated name must match the Java
		/// class exactly or the lookup fails.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/ErrorCause", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base Java.Lang.Object reads these two overrides to learn which Java class and which
		/// .NET type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ErrorCause); }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a Java object; transfer tells the
		/// wrapper whether it takes over that reference. Because the constructor is protected, only
		/// subclasses and the runtime's activation reach it.
		/// </summary>
		protected ErrorCause (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='WriteListener.WriteResponse']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/WriteListener$WriteResponse", DoNotGenerateAcw=true)]
	public sealed partial class WriteListenerWriteResponse : global::Java.Lang.Object {
		/// <summary>
		/// The $ in the JNI name marks WriteResponse as a class nested in WriteListener; the .NET
		/// name flattens the two into one.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/WriteListener$WriteResponse", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WriteListenerWriteResponse); }
		}

		/// <summary>
		/// Internal on a sealed class, so code outside this assembly gets instances only when the
		/// runtime wraps handles that Java returns.
		/// </summary>
		internal WriteListenerWriteResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID for getExtra, IntPtr.Zero until Extra is first read and then reused by every
		/// instance.
		/// </summary>
		static IntPtr id_getExtra;
		public unsafe string Extra {
			// Metadata.xml XPath method reference: getter getExtra
			[Register ("getExtra", "()Ljava/lang/String;", "")]
			get {
				// The lookup runs lazily, by name and descriptor; ()Ljava/lang/String; means no
				// arguments and a java.lang.String result.
				if (id_getExtra == IntPtr.Zero)
					id_getExtra = JNIEnv.GetMethodID (class_ref, "getExtra", "()Ljava/lang/String;");
				try {
					// GetString turns the returned local reference into a .NET string and, with
					// TransferLocalRef, releases that reference; a null Java result gives null.
					// The empty finally has nothing to release because no argument references are
					// made.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getExtra), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getUnixTimestamp;
		public unsafe long UnixTimestamp {
			// Metadata.xml XPath method reference: getter getUnixTimestamp
			[Register ("getUnixTimestamp", "()J", "")]
			get {
				// The descriptor ()J means a Java long, which maps one to one onto a C# long; the
				// value is returned with no unit conversion.
				if (id_getUnixTimestamp == IntPtr.Zero)
					id_getUnixTimestamp = JNIEnv.GetMethodID (class_ref, "getUnixTimestamp", "()J");
				try {
					return JNIEnv.CallLongMethod  (((global::Java.Lang.Object) this).Handle, id_getUnixTimestamp);
				} finally {
				}
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='SyncableSyvezaDeviceConnectionImpl']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl", DoNotGenerateAcw=true)]
	public partial class SyncableSyvezaDeviceConnectionImpl : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SyncableSyvezaDeviceConnectionImpl); }
		}

		/// <summary>
		/// Beyond the wrapper plumbing this class has no members here; it serves as the outer type
		/// of the two listener classes that the invoker's ApplyConfig, ApplySecureConfig and
		/// Overwrite… methods take as parameters.
		/// </summary>
		protected SyncableSyvezaDeviceConnectionImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='SyncableSyvezaDeviceConnectionImpl.SyncWriteListener']"
		[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener", DoNotGenerateAcw=true)]
		public partial class SyncWriteListener : global::Java.Lang.Object {
			/// <summary>
			/// Each nested class keeps its own handle cache, separate from the outer class's,
			/// because the JNI name with $SyncWriteListener is a distinct Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SyncWriteListener); }
			}

			protected SyncWriteListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='SyncableSyvezaDeviceConnectionImpl.SyncWriteBatchListener']"
		[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteBatchListener", DoNotGenerateAcw=true)]
		public partial class SyncWriteBatchListener : global::Java.Lang.Object {
			/// <summary>
			/// ApplyConfig takes this batch type, while ApplySecureConfig and the Overwrite…
			/// methods take SyncWriteListener; each JNI descriptor names one of the two, so they
			/// can't stand in for each other.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteBatchListener", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SyncWriteBatchListener); }
			}

			protected SyncWriteBatchListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}

	[Register ("com/syveza/sdk/android/ble/connection/AuthorizationCallback", "", "Com.Syveza.Sdk.Android.Ble.Connection.IAuthorizationCallbackInvoker")]
	public partial interface IAuthorizationCallback : IJavaObject {
	}

	[Register ("com/syveza/sdk/android/ble/connection/ChangeCharacteristicListener", "", "Com.Syveza.Sdk.Android.Ble.Connection.IChangeCharacteristicListenerInvoker")]
	public partial interface IChangeCharacteristicListener : IJavaObject {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/class[@name='SyvezaDeviceConnectionFactory']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/connection/SyvezaDeviceConnectionFactory", DoNotGenerateAcw=true)]
	public sealed partial class SyvezaDeviceConnectionFactory : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/ble/connection/SyvezaDeviceConnectionFactory", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SyvezaDeviceConnectionFactory); }
		}

		/// <summary>
		/// Internal, as for WriteListenerWriteResponse; callers use the factory through its static
		/// Create.
		/// </summary>
		internal SyvezaDeviceConnectionFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static method ID for create, resolved once against class_ref because create is a static
		/// Java method.
		/// </summary>
		static IntPtr id_create_Landroid_content_Context_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Lcom_obrario_android_ble_connection_SyvezaDeviceConnection_ConnectionListener_;
		[Register ("create", "(Landroid/content/Context;Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;Lcom/syveza/sdk/android/ble/connection/SyvezaDeviceConnection$ConnectionListener;)Lcom/syveza/sdk/android/ble/connection/SyvezaDeviceConnection;", "")]
		public static unsafe global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnection Create (global::Android.Content.Context p0, global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice p1, global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionConnectionListener p2)
		{
			// The descriptor lists Context, RemoteBluetoothDevice and
			// SyvezaDeviceConnection$ConnectionListener in that order and returns
			// SyvezaDeviceConnection; the three JValue slots below must follow the same order.
			if (id_create_Landroid_content_Context_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Lcom_obrario_android_ble_connection_SyvezaDeviceConnection_ConnectionListener_ == IntPtr.Zero)
				id_create_Landroid_content_Context_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Lcom_obrario_android_ble_connection_SyvezaDeviceConnection_ConnectionListener_ = JNIEnv.GetStaticMethodID (class_ref, "create", "(Landroid/content/Context;Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;Lcom/syveza/sdk/android/ble/connection/SyvezaDeviceConnection$ConnectionListener;)Lcom/syveza/sdk/android/ble/connection/SyvezaDeviceConnection;");
			try {
				// stackalloc keeps the argument array on the stack for this call only; each JValue
				// holds the Java handle of its argument.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// GetObject with TransferLocalRef takes over the returned local reference and
				// yields an ISyvezaDeviceConnection, building an invoker when no .NET peer exists
				// for that Java object.
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnection> (JNIEnv.CallStaticObjectMethod  (class_ref, id_create_Landroid_content_Context_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Lcom_obrario_android_ble_connection_SyvezaDeviceConnection_ConnectionListener_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

}
