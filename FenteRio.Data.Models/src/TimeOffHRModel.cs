namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of TimeOffHRModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace TimeOffHRModel
    {
        public class TimeOffModelHR : Base.TimeOffHRModel.TimeOffModelHR
        {
        }

        public class AvailableLeaveAmountHR : Base.TimeOffHRModel.AvailableLeaveAmountHR
        {
        }

        public class PendingLeaveItemHR : Base.TimeOffHRModel.PendingLeaveItemHR
        {
        }

        public class ScheduledLeaveItemHR : Base.TimeOffHRModel.ScheduledLeaveItemHR
        {
        }

        public class LeaveRequestHR : Base.TimeOffHRModel.LeaveRequestHR
        {
        }

        public class LeaveTypeHR : Base.TimeOffHRModel.LeaveTypeHR
        {
        }
    }
}
