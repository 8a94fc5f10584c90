/*
 * Models employment history. An information object holds hire and seniority dates, audit values
 * and a list of EmployeeEmployment entries. Each entry has a start date, an optional stop date and
 * pending-change flags.
 */
using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace EmploymentInformationModel
    {
        public class EmployeeEmploymentInformation
        {
            public DateTime? HireDate { get; set; }
            public DateTime? AdjustedSeniorityDate { get; set; }
            public List<EmployeeEmployment> History { get; set; }
            public string ServiceLengthNote { get; set; }
            public string LastModifiedBy { get; set; }
            public DateTime? LastModifiedDate { get; set; }
        }

        public class EmployeeEmployment
        {
            public int Id { get; set; }
            public int EmployeeId { get; set; }
            public DateTime StartDate { get; set; }
            /// <summary>
            /// StopDate is nullable while StartDate is not, so an entry can leave StopDate null,
            /// and an unset StartDate reads DateTime.MinValue.
            /// </summary>
            public DateTime? StopDate { get; set; }
            public string EmploymentStatusDescription { get; set; }
            public string LastModifiedBy { get; set; }
            public DateTime? LastModifiedDate { get; set; }

            /// <summary>
            /// ORs the three flags on each read. Unlike EmergencyContact, NewValues here maps to
            /// object, so stored values can keep non-string types.
            /// </summary>
            public bool IsPending { get => this.IsNew || this.IsDeleted || this.IsDirty; }
            public bool IsNew { get; set; } = false;
            public bool IsDeleted { get; set; } = false;
            public bool IsDirty { get; set; } = false;
            public Dictionary<string, object> NewValues { get; set; }
        }
    }
}
