namespace FenteRio.Data.Models
{
    /// <summary>
    /// Values the app compares the time off approval settings and statuses with.
    /// </summary>
    namespace Helpers
    {
        /// <summary>
        /// How time off requests are approved (Access.nPayCodeRequestApprovalType): a multi-level
        /// single approver acts on requests at the level just before its own, a one level
        /// approver on any request at or below its own level.
        /// </summary>
        public enum ApprovalType
        {
            ApprovalMultiLevelSingleApprover = 1,
            ApprovalOneLevel = 2
        }

        /// <summary>
        /// The time off status filter; Approved and Declined are also the iStatus of a request
        /// (0 while it is undecided).
        /// </summary>
        public enum TimeOffRequestStatus
        {
            AllStatus = 0,
            Approved = 1,
            Declined = -1,
            ProgressivePending = 100,
            Pending = 1001
        }
    }
}
