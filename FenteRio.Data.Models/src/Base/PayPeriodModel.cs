/*
 * Describes pay periods. PayPeriod is one nullable date range with an enum tag, FullPayPeriod
 * bundles a description, an initial period, a period-type enum, a list of policy numbers and a
 * list of periods, and PayCycleDescription labels a cycle with a sequence and index. PayPeriod's
 * dates are relabelled to UTC kind on every set, so readers get a UTC-kind value or null.
 */
namespace FenteRio.Data.Models.Base
{
    using FenteRio.Data.Enumerations;
    using System;
    using System.Collections.Generic;

    namespace PayPeriodModel
    {
        public class PayPeriod
        {
            /// <summary>
            /// Uses member <see cref="_dStartDate"/>
            /// </summary>
            public DateTime? dStartDate
            {
                get { return _dStartDate; }
                set
                {
                    // SpecifyKind only changes the Kind flag and keeps the ticks, so 08:00 local
                    // stays 08:00, now marked UTC.
                    if (value.HasValue)
                    {
                        _dStartDate =
                            DateTime.SpecifyKind(
                                (DateTime)value,
                                DateTimeKind.Utc);
                    }
                    else
                    {
                        // Null passes through, so a cleared start date reads back as null rather
                        // than DateTime.MinValue.
                        _dStartDate = value;
                    }
                }
            }

            /// <summary>
            /// Uses member <see cref="_dEndDate"/>
            /// </summary>
            public DateTime? dEndDate
            {
                get { return _dEndDate; }
                set
                {
                    // Same relabelling as the start date; nothing checks that the end falls on or
                    // after the start.
                    if (value.HasValue)
                    {
                        _dEndDate =
                            DateTime.SpecifyKind(
                                (DateTime)value,
                                DateTimeKind.Utc);
                    }
                    else
                    {
                        _dEndDate = value;
                    }
                }
            }

            /// <summary>
            /// Qualified because inside this class the bare name PayPeriod resolves to the class
            /// itself, not to the enumeration.
            /// </summary>
            public Enumerations.PayPeriod PayPeriodEnum { get; set; }

            /// <summary>
            /// Start Date, Time Zone dependant
            /// </summary>
            private DateTime? _dStartDate;

            /// <summary>
            /// End Date, Time Zone dependant
            /// </summary>
            private DateTime? _dEndDate;
        }

        public class PayCycleDescription
        {
            public string cDescription { get; set; }

            // Members the data access and the app read and set.
            public int iSeq { get; set; }
            public int iPayPeriodIndex { get; set; }
        }

        public class FullPayPeriod
        {
            public string cDescription { get; set; }

            /// <summary>
            /// A separate reference; nothing here requires it to also appear in PayPeriodList.
            /// </summary>
            public PayPeriod InitialPayPeriod { get; set; }

            public PayPeriodType PayPeriodTypeEnum { get; set; }

            public List<int> PayPolicyList { get; set; }

            public List<PayPeriod> PayPeriodList { get; set; }
        }
    }
}
