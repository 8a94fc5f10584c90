/*
 * Declares callbacks for ISecureProfile objects, for one discovered, one lost and a list updated.
 * Unlike the beacon listeners, no region or namespace is passed with them.
 */
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
	/// <summary>
	/// Binds to Java SecureProfileListener.
	/// </summary>
	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/SecureProfileListener", "", "Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISecureProfileListenerInvoker")]
	public interface ISecureProfileListener : global::Android.Runtime.IJavaObject
	{

		/// <summary>
		/// p0 is the single ISecureProfile that was discovered.
		/// </summary>
		[global::Android.Runtime.Register ("onProfileDiscovered", "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V", "GetOnProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISecureProfileListenerInvoker, ObraRio")]
		void OnProfileDiscovered (Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0);

		/// <summary>
		/// p0 is the single ISecureProfile that was lost.
		/// </summary>
		[global::Android.Runtime.Register ("onProfileLost", "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V", "GetOnProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISecureProfileListenerInvoker, ObraRio")]
		void OnProfileLost (Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0);

		/// <summary>
		/// p0 comes from a java.util.List, and it is the only argument.
		/// </summary>
		[global::Android.Runtime.Register ("onProfilesUpdated", "(Ljava/util/List;)V", "GetOnProfilesUpdated_Ljava_util_List_Handler:Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISecureProfileListenerInvoker, ObraRio")]
		void OnProfilesUpdated (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> p0);

	}
}
