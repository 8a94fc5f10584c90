/*
 * Defines schedule data in four shapes. ScheduleTemplate uses TimeSpan times of day with minute
 * counts. Schedule covers one employee's work date with nullable start, end, meal and punch times.
 * LockoutSchedule has a date and time range with an employee list string, and ShiftSettingV2 holds
 * flat shift limits. Each DateTime property with a custom setter marks its value as UTC through
 * DateTime.SpecifyKind, which changes only the Kind, not the clock time, and passes null through.
 * Auto-property dates such as dSchedDate and DRESTRICTCYCLESTART keep whatever Kind they are
 * given. No class validates or derives one member from another.
 */
using System;
using System.Collections.ObjectModel;

namespace FenteRio.Data.Models.Base
{
    namespace ScheduleModel
    {
        /// <summary>
        /// The times here are TimeSpan values, which carry no Kind, so the UTC relabeling used by
        /// Schedule does not apply; every member is a plain auto-property.
        /// </summary>
        public  class ScheduleTemplate
        {
            public int iScheduleTemplateSeq { get; set; }

            public string cExpression { get; set; }

            public int nPayCode { get; set; }

            public string cExpCode { get; set; }

            public TimeSpan tStartTime { get; set; }

            public TimeSpan tEndTime { get; set; }

            /// <summary>
            /// The minute counts sit beside tStartTime and tEndTime with no code deriving one from
            /// the other, so each is set on its own and nothing keeps them in step.
            /// </summary>
            public int nStartMinutes { get; set; }

            public int nEndMinutes { get; set; }

            /// <summary>
            /// A double, so fractional hours such as 7.5 are held directly; nothing here computes
            /// it from the start and end values.
            /// </summary>
            public double nHours { get; set; }

            public int iEmployeeSeq { get; set; }

            public bool lInOutReferenceTimes { get; set; }

            /// <summary>
            /// Null until assigned; the collection raises change events on add and remove, but
            /// replacing the whole property raises none.
            /// </summary>
            public ObservableCollection<GroupModel.GroupValue> GroupValueList { get; set; }

            /// <summary>
            /// The meal members follow the same pattern as the day times: TimeSpan values beside
            /// separate minute counts, all set independently.
            /// </summary>
            public TimeSpan tMealStartTime { get; set; }
            public TimeSpan tMealEndTime { get; set; }
            public int nMealStartMinutes { get; set; }
            public int nMealEndMinutes { get; set; }
            public int nMealMinutes { get; set; }
            
            /// <summary>
            /// Plain flags and strings that start as false and null on a new template.
            /// </summary>
            public bool isFMLAPaycode { get; set; }
            public string cPayCodeApprovalLevel { get; set; }
            public string Moreinfo { get; set; }
            public bool IsPaycodeAvailable { get; set; }
        }

        /// <summary>
        /// Schedule is the base of TimeOffRequest, so every property and setter rule here also
        /// applies to time-off requests.
        /// </summary>
        public class Schedule
        {
            private DateTime _dWorkDate;
            /// <summary>
            /// Non-nullable, so the setter relabels every assignment; a Schedule whose date is
            /// never set keeps DateTime.MinValue with Kind Unspecified, because the field's default
            /// never passes through the setter.
            /// </summary>
            public DateTime dWorkDate
            {
                get => _dWorkDate; 
                set
                {
                    // No time-zone conversion happens: a value of 09:00 with Kind Local is stored
                    // as 09:00 Utc, not as the UTC instant it stood for.
                    _dWorkDate = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
            }

            public int iScheduleSeq { get; set; }
            public int iEmployeeSeq { get; set; }
            public string cEmployeeID { get; set; }
            public string cEmployeeFirstName { get; set; }
            public string cEmployeeLastName { get; set; }
            public int nPayCode { get; set; }
            public string cExpCode { get; set; }

            private DateTime? _tStartTime;
            public DateTime? tStartTime { 
                get => _tStartTime; 
                set
                {
                    // HasValue guards the call because SpecifyKind takes a non-nullable DateTime;
                    // null is stored unchanged.
                    if (value.HasValue)
                    {
                        _tStartTime = System.DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _tStartTime = value;
                    }
                }    
            }

            private DateTime? _tEndTime;
            /// <summary>
            /// Nothing checks tEndTime against tStartTime, so an end earlier than the start is
            /// stored as given.
            /// </summary>
            public DateTime? tEndTime { 
                get => _tEndTime; 
                set
                {
                    if (value.HasValue)
                    {
                        _tEndTime = System.DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _tEndTime = value;
                    }
                }    
            }
            /// <summary>
            /// A plain count; it is not recomputed when tMealStartTime or tMealEndTime change.
            /// </summary>
            public int nMealMinutes { get; set; }


            private DateTime? _tMealStartTime;
            public DateTime? tMealStartTime { 
                get => _tMealStartTime; 
                set
                {
                    if (value.HasValue)
                    {
                        _tMealStartTime = System.DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _tMealStartTime = value;
                    }
                }    
            }

            private DateTime? _tMealEndTime;
            public DateTime? tMealEndTime { 
                get => _tMealEndTime; 
                set
                {
                    if (value.HasValue)
                    {
                        _tMealEndTime = System.DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _tMealEndTime = value;
                    }
                }    
            }

            /// <summary>
            /// Null until assigned, as on ScheduleTemplate; both classes share the same GroupValue
            /// element type.
            /// </summary>
            public ObservableCollection<GroupModel.GroupValue> GroupValueList { get; set; }

            private DateTime? _tInPunchTime;
            /// <summary>
            /// Same nullable UTC-relabel pattern as the other times.
            /// </summary>
            public DateTime? tInPunchTime { 
                get => _tInPunchTime; 
                set
                {
                    if (value.HasValue)
                    {
                        _tInPunchTime = System.DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _tInPunchTime = value;
                    }
                }    
            }

            public int iOpenScheduleType { get; set; }
            public int iOpenScheduleStatus { get; set; }
            public int iOpenScheduleRequestStatus { get; set; }

            // Members the data access and the app read and set.
            public string cEmployeeFullName { get; set; }
            public string cPaycode { get; set; }
            public string cRowColor { get; set; }
            /// <summary>
            /// Unlike dWorkDate, this auto-property has no setter logic and keeps whatever Kind it
            /// is given.
            /// </summary>
            public DateTime dSchedDate { get; set; }
            /// <summary>
            /// Plain flags that start false on a new object.
            /// </summary>
            public bool isSelected { get; set; }
            public bool lShowLineSeparator { get; set; }
            public bool ShowEndDate { get; set; }
        }

        /// <summary>
        /// Repeats Schedule's time setters but does not derive from it, so a change to one class's
        /// setter pattern does not reach the other.
        /// </summary>
        public class LockoutSchedule
        {
            public int iScheduleSeq { get; set; }

            private DateTime? _dWorkDate;
            /// <summary>
            /// Nullable here, unlike Schedule.dWorkDate, so a lockout may carry no date at all.
            /// </summary>
            public DateTime? dWorkDate { 
                get => _dWorkDate; 
                set
                {
                    if (value.HasValue)
                    {
                        _dWorkDate = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _dWorkDate = value;
                    }
                }    
            }

            public int iEmployeeSeq { get; set; }

            private DateTime? _tStartTime;
            public DateTime? tStartTime { 
                get => _tStartTime; 
                set
                {
                    if (value.HasValue)
                    {
                        _tStartTime = System.DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _tStartTime = value;
                    }
                }    
            }

            private DateTime? _tEndTime;
            public DateTime? tEndTime { 
                get => _tEndTime; 
                set
                {
                    if (value.HasValue)
                    {
                        _tEndTime = System.DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _tEndTime = value;
                    }
                }    
            }

            private DateTime? _tMealStartTime;
            public DateTime? tMealStartTime { 
                get => _tMealStartTime; 
                set
                {
                    if (value.HasValue)
                    {
                        _tMealStartTime = System.DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _tMealStartTime = value;
                    }
                }    
            }

            private DateTime? _tMealEndTime;
            public DateTime? tMealEndTime { 
                get => _tMealEndTime; 
                set
                {
                    if (value.HasValue)
                    {
                        _tMealEndTime = System.DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _tMealEndTime = value;
                    }
                }    
            }

            /// <summary>
            /// Nullable, so an absent pay code stays distinct from 0, unlike the int nPayCode on
            /// Schedule and ScheduleTemplate.
            /// </summary>
            public int? PayCode { get; set; }

            /// <summary>
            /// Employee sequences the lockout applies to, comma separated.
            /// </summary>
            public string cEmployeeSeqs { get; set; }
        }

        /// <summary>
        /// All members are plain auto-properties with no validation, so any ranges or links between
        /// them come from the code that fills the object.
        /// </summary>
        public class ShiftSettingV2
        {
            public decimal NSHIFTNUM { get; set; }

            public string MSHIFTINFO { get; set; }

            public int ILIMMETHOD { get; set; }

            public int IYESTLIMMETHOD { get; set; }

            public int IYESTMISSPNCHACTION { get; set; }

            public int ITODAYLIMMETHOD { get; set; }

            public int ITODAYMISSPNCHACTION { get; set; }

            public bool LLIMEXCLUDEOT { get; set; }

            public bool LADVSCHLIMIT { get; set; }

            public bool LPREVENTOVERTIME { get; set; }

            public bool LDAILYSCHRESTRICT { get; set; }

            public decimal NDAILYMAXHRS { get; set; }

            public bool LMINBREAKHRS { get; set; }

            public decimal NMINBREAKHRS { get; set; }

            public bool LWEEKSCHRESTRICT { get; set; }

            public decimal NWEEKMAXHRS { get; set; }

            public bool LMISCRESTRICT { get; set; }

            public int IMISCRESTRICTTYPE { get; set; }

            public decimal NMISCMAXHRS { get; set; }

            public int IRESTRICTCYCLEDAYS { get; set; }

            /// <summary>
            /// No setter logic, so unlike the Schedule times this date keeps the Kind it is given.
            /// </summary>
            public DateTime DRESTRICTCYCLESTART { get; set; }

            /// <summary>
            /// bool? gives a third, unset state besides true and false; the nullable decimals below
            /// likewise keep null apart from zero.
            /// </summary>
            public bool? LKELLYDAYS { get; set; }

            public decimal NKELLYWDAY { get; set; }

            public decimal NKELLYPC { get; set; }

            public decimal NKELLYTIMETYPE { get; set; }

            public decimal? NKELLYREFIN { get; set; }

            public decimal? NKELLYREFOUT { get; set; }

            public int? IKELLYREFENDDAY { get; set; }

            public decimal? NKELLYREFHRS { get; set; }

            public bool LKELLYSKIPSCHGEN { get; set; }

            public decimal? NLUNCHMET { get; set; }

            public decimal? NLUCH1HR { get; set; }

            public decimal? NLUCH2HR { get; set; }

            public decimal? NLUCH3HR { get; set; }

            public decimal? NLUCH4HR { get; set; }
        }
    }
}
