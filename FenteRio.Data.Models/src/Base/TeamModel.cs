/*
 * Defines sqlite-net table classes for teams, team-employee links, transfer templates and
 * template-group links, plus non-key members the app fills in. Each class has an auto-incremented
 * int key. The other classes hold iTeamSeq and iTransferTemplateSeq values that match these keys
 * by name, but no foreign-key attribute enforces the link. TransferTemplate also carries its
 * GroupValue children through a SQLiteNetExtensions one-to-many relation and relabels its two
 * timestamps as UTC on set.
 */
using System;
using System.Collections.Generic;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace FenteRio.Data.Models.Base
{
    namespace TeamModel
    {
        public class Team
        {
            /// <summary>
            /// AutoIncrement makes SQLite assign the key on insert, and sqlite-net writes the new
            /// value back to this property; a fresh object holds 0 until then.
            /// </summary>
            [PrimaryKey, AutoIncrement]
            public int iTeamSeq { get; set; }
            public string cTeamName { get; set; }
            public string cTeamNameTextColor { get; set; }

            // Members the data access and the app read and set.
            public int iEmpCount { get; set; }
            public string cRowColor { get; set; }
        }
        public class TeamEmployeeRelation
        {
            [PrimaryKey, AutoIncrement]
            public int iTeamEmployeeRelationSeq { get; set; }
            /// <summary>
            /// A plain int column; nothing here checks that the team or employee exists.
            /// </summary>
            public int iTeamSeq { get; set; }
            public int iEmployeeSeq { get; set; }
            public int iAdditionalEmployeeSeq { get; set; }
            public string LastPunchStatusImage { get; set; }
            public string LastPunchStatusTime { get; set; }

            // Members the data access and the app read and set.
            public string TeamId { get; set; }
            public string EmployeeId { get; set; }
            /// <summary>
            /// No setter logic, so unlike the template timestamps this keeps the Kind it is given.
            /// </summary>
            public DateTime StampDate { get; set; }
            public bool IsActive { get; set; }
            public bool IsDeleted { get; set; }
        }

        public class TransferTemplate
        {
            [PrimaryKey, AutoIncrement]
            public int iTransferTemplateSeq { get; set; }
            public int iTeamSeq { get; set; }
            public string cTemplateName { get; set; }

            private DateTime _tCreatedDate;
            public DateTime tCreatedDate { 
                get => _tCreatedDate; 
                set
                {
                    // Relabels without converting, and this applies to any assignment, including
                    // values set when a row is loaded, so both timestamps always come back marked
                    // Utc.
                    _tCreatedDate = System.DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }    
            }

            private DateTime _tLastModifiedDate;
            public DateTime tLastModifiedDate { 
                get => _tLastModifiedDate; 
                set
                {
                    _tLastModifiedDate = System.DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }    
            }

            /// <summary>
            /// With the extension's WithChildren calls, the cascade flags load, insert and delete
            /// this list together with the template; plain sqlite-net calls do not touch it.
            /// </summary>
            [OneToMany(CascadeOperations = CascadeOperation.CascadeRead | CascadeOperation.CascadeInsert | CascadeOperation.CascadeDelete)]
            public List<GroupModel.GroupValue> GroupValueList { get; set; }

            // Members the data access and the app read and set.
            public int iEmployeeSeq { get; set; }
            public string cTemplateText { get; set; }
            public string cTeamDescription { get; set; }
            public bool IsActive { get; set; }
        }

        public class TemplateGroupRelation
        {
            [PrimaryKey, AutoIncrement]
            public int iTemplateGroupRelationSeq { get; set; }
            /// <summary>
            /// Links a template to a group value by plain int columns only, so deleting either side
            /// leaves this row in place unless other code removes it.
            /// </summary>
            public int iTransferTemplateSeq { get; set; }
            public int iGroupNumber { get; set; }
            public int iGroupValueSeq { get; set; }
        }
    }
}
