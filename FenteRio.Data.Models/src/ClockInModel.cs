namespace FenteRio.Data.Models
{
    /// <summary>
    /// Rows of the ClockIn lists (exception actions, schedule types, clock-in and clock-out types
    /// and reasons, exceptions) the data access fetches and hands on; no caller reads a member.
    /// </summary>
    namespace ClockInModel
    {
        public class EmployeeExceptionActions
        {
        }

        public class ClockEmployeeScheduleTypes
        {
        }

        public class ClockInTypes
        {
        }

        public class ClockOutType
        {
        }

        public class ReasonClockIn
        {
        }

        public class ReasonClockOut
        {
        }

        public class ClockException
        {
        }
    }
}
