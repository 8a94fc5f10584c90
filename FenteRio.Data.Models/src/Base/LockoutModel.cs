/*
 * Clock-in and clock-out lockout settings at employee, global, punch and multi-clock level. Only
 * EmployeeMultiClockLockout carries a sqlite-net attribute, with cID as its primary key, so a
 * local table of it holds one row per cID.
 */
using SQLite;
using System;

namespace FenteRio.Data.Models.Base
{
    namespace LockoutModel
    {
        public class EmployeeLockout
        {
            public int iEmployeeSeq { get; set; }
            public int nLockoutType { get; set; }
            public bool lLockIn { get; set; }
            public bool lLockOut { get; set; }
            public int nGraceIn { get; set; }
            public int nGraceOut { get; set; }
        }

		public class GlobalLockout
        {
			public int nLockoutType { get; set; }
            public string cLockMessage { get; set; }
            public bool lLockIn { get; set; }
            public bool lLockOut { get; set; }
            public int nGraceIn { get; set; }
            public int nGraceOut { get; set; }

            /// <summary>
            /// Start and end minutes are stored as separate ints for each of the seven days,
            /// fourteen properties in all, and their range is not checked.
            /// </summary>
            public int nSunStartMinutes { get; set; }
            public int nSunEndMinutes { get; set; }
            public int nMonStartMinutes { get; set; }
            public int nMonEndMinutes { get; set; }
            public int nTueStartMinutes { get; set; }
            public int nTueEndMinutes { get; set; }
            public int nWedStartMinutes { get; set; }
            public int nWedEndMinutes { get; set; }
            public int nThuStartMinutes { get; set; }
            public int nThuEndMinutes { get; set; }
            public int nFriStartMinutes { get; set; }
            public int nFriEndMinutes { get; set; }
            public int nSatStartMinutes { get; set; }
            public int nSatEndMinutes { get; set; }
        }

        public class EmployeePunchLockout
        {
            public string cID { get; set; }
            public bool lPunchLock { get; set; }
            public int nLockoutMinimumMinute { get; set; }
            public int nLockoutMaximumNinute { get; set; }
            public string cLockoutMessage { get; set; }
        }

        public class EmployeeMultiClockLockout
        {
            [PrimaryKey]
            public string cID { get; set; }
            private DateTime _tLastOutPunch;
            /// <summary>
            /// The setter relabels the value with Kind Utc via SpecifyKind without shifting the
            /// clock time. The field starts as default(DateTime) with Kind Unspecified, so until
            /// the setter runs, the getter returns that unlabelled minimum value.
            /// </summary>
            public DateTime tLastOutPunch
            {
                get => _tLastOutPunch;
                set
                {
                    _tLastOutPunch = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
            }
        }
    }
}
