/*
 * Extends Schedule with time-off request state, so a request carries the base work date, start,
 * end, meal and punch times with their UTC relabeling. It adds status, comments, requested and
 * available hours, approval-level numbers and display flags. dRequestedDate follows the same
 * setter pattern: values are marked Utc without changing the clock time, and null is kept.
 */
using System;

namespace FenteRio.Data.Models.Base
{
    namespace TimeOffRequestModel
    {
        public class TimeOffRequest : ScheduleModel.Schedule
        {
            public int iStatus { get; set; }

            public string cEmployeeComment { get; set; }

            public string cSupervisorComment { get; set; }

            /// <summary>
            /// Requested and available hours are doubles set independently; nothing here compares
            /// them or derives one from the other.
            /// </summary>
            public double nHoursRequested { get; set; }

            public double nHoursAvailable { get; set; }

            private DateTime? _dRequestedDate;
            public DateTime? dRequestedDate { 
                get => _dRequestedDate; 
                set
                {
                    if (value.HasValue)
                    {
                        // SpecifyKind relabels only, so 10:15 local is kept as 10:15 Utc.
                        _dRequestedDate = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _dRequestedDate = value;
                    }
                }    
            }

            public int iApprovalLevel { get; set; }

            public int iPreviousApprovedUserSeq { get; set; }

            public bool IsTimeSheetClosed { get; set; }

            public int iEmpAccess { get; set; }

            /// <summary>
            /// Nullable, so an absent value stays distinct from zero.
            /// </summary>
            public decimal? nPayPolicy { get; set; }

            public int iEmpApprovalLevel { get; set; }

            // Members the data access and the app read and set.
            public int iSeq { get; set; }
            public int iEmpSeq { get; set; }
            public int iApprRecSeq { get; set; }
            public int nPayCodeID { get; set; }
            public string cEmployeeFullName { get; set; }
            public string cPaycode { get; set; }
            public string cLevelCaption { get; set; }
            public string cApproverEmpId { get; set; }
            public string cApproverEmpName { get; set; }
            public string cRecType { get; set; }
            public string cRowColor { get; set; }
            /// <summary>
            /// Plain flags that start false on a new request.
            /// </summary>
            public bool IsShowSelect { get; set; }
            public bool IsUndoShowSelect { get; set; }
            public bool IsToday { get; set; }
            public bool IsTodayLastRecord { get; set; }
        }
    }
}
