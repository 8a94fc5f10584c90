/*
 * Row shape for listing offline punches: employee sequence, name, punch type and a nullable
 * timestamp.
 */
namespace FenteRio.Data.Models.Base
{
    using System;

    namespace OfflinePunchModel
    {
        public class ViewOfflinePunches
        {
            public int iEmpSeq { get; set; }
            public string EmpName { get; set; }
            /// <summary>
            /// A non-null value is only relabelled as UTC and its clock time is not shifted, so a
            /// local 08:00 stays 08:00 and now reads as 08:00 UTC; null is stored as is.
            /// </summary>
            public DateTime? dPunchTimeStamp { get { return _dPunchTimeStamp; } set { if (value.HasValue) { _dPunchTimeStamp = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc); } else { _dPunchTimeStamp = value; } } }
            public string PunchType { get; set; }

            /// <summary>
            /// Punch Time Stamp, Time Zone dependant
            /// </summary>
            private DateTime? _dPunchTimeStamp;
        }
    }
}
