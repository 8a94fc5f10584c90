/*
 * Employee job history with current and pending supervisor data, plus per-row change tracking
 * through flags and a map of new values.
 */
using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace JobInformationModel
    {
        public class JobInformation
        {
            public int EmployeeId { get; set; }
            /// <summary>
            /// currentSupervisor and pendingNewSupervisor are public fields, not properties, unlike
            /// the rest of the class. pendingNewSupervisor is a loose name-to-value map with no
            /// fixed keys.
            /// </summary>
            public Supervisor currentSupervisor;
            public IDictionary<string, object> pendingNewSupervisor;
            public string Comments { get; set; }
            public List<EmployeeJob> Jobs { get; set; }
        }

        public class Supervisor
        {
            public int empUID { get; set; }
            public string name { get; set; }
        }

        public class EmployeeJob
        {
            public int Id { get; set; }
            public int EmployeeId { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime? StopDate { get; set; }
            public string Location { get; set; }
            public int LocationID { get; set; }
            public string Division { get; set; }
            public int DivisionID { get; set; }
            public string Department { get; set; }
            public int DeptID { get; set; }
            public string JobTitle { get; set; }
            public int JobID { get; set; }
            public string JobClass { get; set; }
            public int? LockSequenceNumber { get; set; }
            public string LastModifiedBy { get; set; }
            public DateTime? LastModifiedDate { get; set; }
            /// <summary>
            /// Derived, not stored: true when any of IsNew, IsDeleted or IsDirty is set. For
            /// example, IsNew false, IsDeleted false and IsDirty true give true, and clearing all
            /// three gives false.
            /// </summary>
            public bool IsPending => IsNew || IsDeleted || IsDirty;
            public bool IsNew { get; set; }
            public bool IsDeleted { get; set; }
            public bool IsDirty { get; set; }
            /// <summary>
            /// NewValues is a free-form map from name to value; nothing here checks its keys
            /// against the properties above.
            /// </summary>
            public Dictionary<string, object> NewValues { get; set; }
        }
    }
}
