namespace FenteRio.Data.Models.Base
{
    /// <summary>
    /// Container for shift detail shapes.
    /// </summary>
    namespace ShiftModel
    {
        public class ShiftDetailView
        {
            public int ShiftNumber { get; set; }
            public int ShiftType { get; set; }
            public int ShiftCycle { get; set; }

            /// <summary>
            /// used for weekly or biweekly, represent each day of week
            /// </summary>
            public int DayList { get; set; }

            /// <summary>
            /// used for weekly or biweekly, false means this day is not a workday
            /// </summary>
            public bool WorkdaySelected { get; set; }
            /// <summary>
            /// Day bounds as minutes; for example 480 and 1020 would be 08:00 and 17:00 if counted
            /// from midnight.
            /// </summary>
            public int DayStartMins { get; set; }
            public int DayEndMins { get; set; }
        }
    }
}
