/*
 * Holds pay-policy settings in two unrelated shapes. PayPolicy carries current and previous date
 * ranges, each relabelled to UTC kind on set, plus integer, boolean, string and decimal settings
 * that nothing here validates or cross-checks. PayPolicyV2 holds only nullable decimals and two
 * nullable dates, all as auto-properties, so its dates keep whatever Kind the caller supplies.
 * Neither class references the other and no conversion between them lives here.
 */
namespace FenteRio.Data.Models.Base
{
    using System;

    namespace PayPolicyModel
    {
        public class PayPolicy
        {
            /// <summary>
            /// Uses member <see cref="_dCurrentStartDate"/>
            /// </summary>
            public DateTime? dCurrentStartDate
            {
                get { return _dCurrentStartDate; }
                set
                {
                    // Only non-null values are relabelled; SpecifyKind keeps the ticks, so a local
                    // 17:30 becomes 17:30 UTC, not a converted time.
                    if (value.HasValue)
                    {
                        _dCurrentStartDate =
                            DateTime.SpecifyKind(
                                (DateTime)value,
                                DateTimeKind.Utc);
                    }
                    else
                    {
                        // Null is kept, so an unset current start reads back as null instead of
                        // DateTime.MinValue.
                        _dCurrentStartDate = value;
                    }
                }
            }

            /// <summary>
            /// Uses member <see cref="_dCurrentEndDate"/>
            /// </summary>
            public DateTime? dCurrentEndDate
            {
                get { return _dCurrentEndDate; }
                set
                {
                    // Same rule as the start: relabel a value, keep null; nothing checks the end
                    // against the start.
                    if (value.HasValue)
                    {
                        _dCurrentEndDate =
                            DateTime.SpecifyKind(
                                (DateTime)value,
                                DateTimeKind.Utc);
                    }
                    else
                    {
                        _dCurrentEndDate = value;
                    }
                }
            }

            /// <summary>
            /// Uses member <see cref="_dPreviousStartDate"/>
            /// </summary>
            public DateTime? dPreviousStartDate
            {
                get { return _dPreviousStartDate; }
                set
                {
                    // The previous range is stored apart from the current one; nothing checks that
                    // it ends before the current range begins.
                    if (value.HasValue)
                    {
                        _dPreviousStartDate =
                            DateTime.SpecifyKind(
                                (DateTime)value,
                                DateTimeKind.Utc);
                    }
                    else
                    {
                        _dPreviousStartDate = value;
                    }
                }
            }

            /// <summary>
            /// Uses member <see cref="_dPreviousEndDate"/>
            /// </summary>
            public DateTime? dPreviousEndDate
            {
                get { return _dPreviousEndDate; }
                set
                {
                    // Relabelled like the other three dates, so all four read back with UTC kind
                    // or null.
                    if (value.HasValue)
                    {
                        _dPreviousEndDate =
                            DateTime.SpecifyKind(
                                (DateTime)value,
                                DateTimeKind.Utc);
                    }
                    else
                    {
                        _dPreviousEndDate = value;
                    }
                }
            }

            public int iPayPolicySeq { get; set; }

            public int nPayPolicy { get; set; }

            public string cDescription { get; set; }

            public int nPayPeriodType { get; set; }

            /// <summary>
            /// The flag and the meal settings below are independent properties; clearing the flag
            /// leaves the other values as they were.
            /// </summary>
            public bool lMealLock { get; set; }

            public int nMealStartGrace { get; set; }

            public int nMealLockDuration { get; set; }

            public string cMealMessage { get; set; }

            /// <summary>
            /// Turning this off does not reset the min and max values below.
            /// </summary>
            public bool lOffClockLockout { get; set; }

            /// <summary>
            /// Min and max are separate ints; nothing here checks that the minimum does not exceed
            /// the maximum.
            /// </summary>
            public int nOffClockLockoutMin { get; set; }

            public int nOffClockLockoutMax { get; set; }

            public bool lMultiOffClockLockout { get; set; }

            public bool lMultiMealLockout { get; set; }

            public int WorkdayExpansion { get; set; }

            public int WorkdayDefinition { get; set; }

            public int BeforeStartWorkdayMins { get; set; }

            public int AfterEndWorkdayMins { get; set; }

            /// <summary>
            /// MaxCrossDayHrs is stored whatever this flag says; nothing here ties the two.
            /// </summary>
            public bool MaxCrossDayEnabled { get; set; }

            /// <summary>
            /// Decimal, so a fractional value such as 12.5 is stored exactly.
            /// </summary>
            public decimal MaxCrossDayHrs { get; set; }

            /// <summary>
            /// Current Start Date, Time Zone dependant
            /// </summary>
            private DateTime? _dCurrentStartDate;

            /// <summary>
            /// Current End Date, Time Zone dependant
            /// </summary>
            private DateTime? _dCurrentEndDate;

            /// <summary>
            /// Previous Start Date, Time Zone dependant
            /// </summary>
            private DateTime? _dPreviousStartDate;

            /// <summary>
            /// Previous End Date, Time Zone dependant
            /// </summary>
            private DateTime? _dPreviousEndDate;

            // Members the data access and the app read and set.
            public string cPayPolicy { get; set; }
        }

        /// <summary>
        /// Every member is nullable, so an absent setting stays null instead of reading as zero.
        /// nPayPolicy is decimal? here but int in PayPolicy, so copying across needs an explicit
        /// cast, which drops any fraction and throws OverflowException outside the int range.
        /// </summary>
        public class PayPolicyV2
        {
            public decimal? nPayPolicy { get; set; }

            public decimal? nAppWkOt { get; set; }

            public decimal? nMaxWkReg { get; set; }

            public decimal? nMaxWkOt1 { get; set; }

            public decimal? nMaxWkOt2 { get; set; }

            public decimal? nMaxWkOt3 { get; set; }

            public decimal? nMaxWkOt4 { get; set; }

            public decimal? nMaxWkOt5 { get; set; }

            public decimal? nOtCycLetp { get; set; }

            public decimal? nOtCycle { get; set; }

            /// <summary>
            /// Unlike PayPolicy's dates these are plain auto-properties, so Local, Unspecified or
            /// Utc kind is kept exactly as given.
            /// </summary>
            public DateTime? dPayRefer { get; set; }

            public DateTime? dOtPayRefer { get; set; }
        }
    }
}
