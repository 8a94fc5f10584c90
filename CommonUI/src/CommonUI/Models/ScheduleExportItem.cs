using System;

namespace CommonUI.Models
{
    /// <summary>
    /// One schedule as exported to the device calendar (IExportSchedule).
    /// </summary>
    public class ScheduleExportItem
    {
        public string GroupDescription { get; set; }
        public string PayCode { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }
}
