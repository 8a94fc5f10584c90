/*
 * Defines emergency contact data. A list DTO pairs an edit config with its contacts. Each
 * EmergencyContact carries contact values, audit values and three change flags that IsPending
 * combines. FieldConfiguration is a separate name-and-enabled pair that the other types here do
 * not reference.
 */
using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace EmergencyContactModel
    {
        public class EmergencyContactListDto
        {
            public EmergencyContactConfig Config { get; set; }
            public List<EmergencyContact> Data { get; set; }
        }

        public class EmergencyContactConfig
        {
            public bool AllowEdit { get; set; }
            public List<EmergencyContactField> FieldList { get; set; }
        }

        public class EmergencyContactField
        {
            public string Name { get; set; }
            public string Text { get; set; }
        }

        public class EmergencyContact
        {
            public int EmployeeUid { get; set; }
            public int Id { get; set; }

            //Default Fields
            public string Name { get; set; }
            public string WorkPhone { get; set; }
            public String Relationship { get; set; }
            public string HomePhone { get; set; }
            public string OtherPhone { get; set; }

            //Admin fields
            public string LastModifiedBy { get; set; }
            /// <summary>
            /// LastModifiedDate and LockSequenceNumber are nullable, so either can be absent,
            /// unlike the int Id and Int16 CompanyId, which read 0 when unset.
            /// </summary>
            public DateTime? LastModifiedDate { get; set; }
            public int? LockSequenceNumber { get; set; }
            public Int16 CompanyId { get; set; }

            //Custom & Required Fields
            public bool IsPending { get => this.IsNew || this.IsDeleted || this.IsDirty; }
            /// <summary>
            /// The three flags default to false, and IsPending is their OR, computed on each read.
            /// Setting only IsDeleted makes IsPending true; clearing all three makes it false.
            /// </summary>
            public bool IsNew { get; set; } = false;
            public bool IsDeleted { get; set; } = false;
            public bool IsDirty { get; set; } = false;
            /// <summary>
            /// Maps names to string values and has no initializer, so it is null until assigned.
            /// </summary>
            public Dictionary<string, string> NewValues { get; set; }
            public string IdToken { get; set; } 
        }

        public class FieldConfiguration
        {
            public string Name { get; set; }
            public bool Enabled { get; set; }
        }
    }
}
