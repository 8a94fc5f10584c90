/*
 * Shared view models reach these calls through DependencyService; BaseViewModel uses the action
 * bar call and the offline punch counter and upload.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using FenteRio.Data.Models.GroupModel;

namespace CommonUI.Interface
{
    /// <summary>
    /// Platform services of the head (action bar, location, beacons, offline punches).
    /// </summary>
    public interface ITools
    {
        /// <summary>
        /// BaseViewModel.SetHamburgerOrBackVisibility passes true when the page's navigation stack
        /// holds one page or none.
        /// </summary>
        void ChangeActionBarTitle(bool MainMenu);
        void HideActionBarBack();
        /// <summary>
        /// Takes an int such as OrientationMode.Portrait, which is 1.
        /// </summary>
        void SetOrientation(int Type);

        bool GetLocationMode();
        string GetAutoTimeMode();
        Tuple<string, string> GetLocalTimeZone();
        string[] GetCellTowerData();
        bool CheckMockedLocation();
        void SetGeofence(ObservableCollection<GroupValue> GroupList, double radius);

        void BeaconNearByStatus();
        void ChangeBeaconRegions(bool IsEmpty);
        void RefreshBeaconNearByStatus(bool IsStop);
        void SetBeaconScan(bool IsAutoPunchEnable, bool IsBeaconEmpTracking, bool IsGPSEmpTracking);
        void ResetBeaconScan();
        void StartRangingBeacons();
        string GetBeaconResult(int Type);
        void UpdateBeaconsSetting(bool IsBeaconShuffled, string SN, string UUID, string MajorID, bool IsAutoPunchBeacon, string TransmissionPower = "5", bool IsTransmissionPowerDifferent = false);
        int AccessBeaconsStatus(bool IsSetDefault);

        /// <summary>
        /// BaseViewModel skips the upload when this is zero and, after PostOfflinePunches, treats a
        /// zero count as full success; the awaited int is the uploaded count it puts in the success
        /// message.
        /// </summary>
        int GetOfflinePunchCounter();
        Task<int> PostOfflinePunches();
        void SetAutoPostPunchInformation(string Field, string value);

        Task ClearSSOCookie();
    }
}
