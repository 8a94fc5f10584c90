/*
 * Keeps process-wide static flags that mark which data categories are due for syncing, along with
 * a 20-character group string. SetAllStatus sets most flags and the group string together.
 * LockoutSchedule and the three FirstSyncAfterAuthentication flags are never changed by it and
 * keep whatever value they were last given directly.
 */
namespace FenteRio.DataAccess
{
    using Geolocator = Plugin.Geolocator;
    using Location = Plugin.Geolocator.Abstractions;
    using System;

    public class DataSyncStatus
    {
        #region Constructors

        public DataSyncStatus()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every category flag starts true, so all categories are flagged when the process starts.
        /// </summary>
        public static bool Employee = true;
        public static bool Group = true;
        public static bool Schedule = true;
        public static bool GlobalLockout = true;
        public static bool EmployeeLockout = true;
        public static bool PublicMessage = true;
        public static bool PrivateMessage = true;
        public static bool FunctionKey = true;
        public static bool LockoutSchedule = true;
        public static bool ClockProfile = true;
        public static bool GroupAccess = true;
        public static bool GroupEmployee = true;
        public static bool DeviceTime = true;
        public static bool ScheduleTemplate = true;
        public static bool ScheduleRequest = true;
        public static bool EmployeePunchLockout = true;
        public static bool ReasonCode = true;
        public static bool MultiClockLockout = true;
        public static bool EmployeeImage = true;
        public static bool SyncAll = true;
        /// <summary>
        /// These start false, and SetAllStatus never resets them.
        /// </summary>
        public static bool FunctionKey_FirstSyncAfterAuthentication = false;
        public static bool ClockProfile_FirstSyncAfterAuthentication = false;
        public static bool Group_FirstSyncAfterAuthentication = false;
        /// <summary>
        /// SetAllStatus keeps this at 20 characters, all '1' when status is true and all '0' when
        /// it is false.
        /// </summary>
        public static string GroupValue = "11111111111111111111";
        public static bool PayPolicy = true;

        #endregion

        #region Methode

        /// <summary>
        /// Assigns status to each category flag except LockoutSchedule and the
        /// FirstSyncAfterAuthentication flags, then sets GroupValue to match. Any exception is
        /// posted, not thrown.
        /// </summary>
        public static void SetAllStatus(bool status)
        {
            try
            {
                Employee = status;
                Group = status;
                Schedule = status;
                GlobalLockout = status;
                EmployeeLockout = status;
                PublicMessage = status;
                PrivateMessage = status;
                FunctionKey = status;
                ClockProfile = status;
                DeviceTime = status;
                ScheduleTemplate = status;
                ScheduleRequest = status;
                EmployeePunchLockout = status;
                ReasonCode = status;
                MultiClockLockout = status;
                PayPolicy = status;
                GroupAccess = status;
                GroupEmployee = status;
                EmployeeImage = status;
                SyncAll = status;

                if (status)
                    GroupValue = "11111111111111111111";
                else
                    GroupValue = "00000000000000000000";
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        #endregion
    }
}
