/*
 * Binding for a Java paginated request executor that adds nothing beyond a constructor for
 * wrapping existing instances.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/devices/CredentialsListRequestExecutor", DoNotGenerateAcw = true)]
	public class CredentialsListRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.PaginatedRequestExecutor {

		/// <summary>
		/// Wraps a Java object that already exists; transfer says who owns its reference.
		/// </summary>
		protected CredentialsListRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) 
			: base (javaReference, transfer)
		{
		}

	}
}
