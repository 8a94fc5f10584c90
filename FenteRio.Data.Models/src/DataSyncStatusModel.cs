/*
 * Holds one boolean per data kind, such as profiles, groups, employees, lockouts, policies and
 * messages, so callers can record the sync state of each kind. Every flag is a plain auto-property
 * that defaults to false.
 */
namespace FenteRio.Data.Models
{
    namespace DataSyncStatusModel
    {


        #region DataSyncStatus
        public class DataSyncStatus
        {
            public bool Profile { get; set; }

            public bool Group { get; set; }

            public bool FunctionKey { get; set; }

            public bool Employee { get; set; }

            public bool GroupValue { get; set; }

            public bool LockoutSchedule { get; set; }

            public bool GlobalLockout { get; set; }

            public bool Policy { get; set; }

            public bool GroupAccess { get; set; }

            public bool MultiClockLockout { get; set; }

            public bool PrivateMessage { get; set; }

            public bool PublicMessage { get; set; }
        }

        #endregion DataSyncStatus
    }
}
