/*
 * Holds one compensation record for an employee: pay amounts per period, plan and grade text,
 * audit fields and edit-tracking flags. IsPending is derived from the three tracking flags, and
 * NewValues can hold changed values keyed by name.
 */
using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace CompensationInformationModel
    {

        #region Class Definitions for CompensationInformation
        public class CompensationInformation
        {
            #region Properties
            public int Id { get; set; }

            public int EmployeeId { get; set; }

            public DateTime StartDate { get; set; }

            public DateTime? StopDate { get; set; }

            public string ChangeReason { get; set; }

            public decimal? PayCheckAmount { get; set; }

            public decimal? HourlyAmount { get; set; }

            public decimal? DailyAmount { get; set; }

            public decimal? WeeklyAmount { get; set; }

            public decimal? MonthlyAmount { get; set; }

            public decimal? YearlyAmount { get; set; }

            public string SalaryUnit { get; set; }

            public string PayPeriod { get; set; }

            public decimal? HoursPerWeek { get; set; }

            public string ShiftCode { get; set; }

            public string CompensationPlan { get; set; }

            public string PayGrade { get; set; }

            public string SalaryType { get; set; }

            public string PayrollDirectory { get; set; }

            public int? DeductionFrequencyPerYear { get; set; }

            public string LastModifiedBy { get; set; }

            public DateTime? LastModifiedDate { get; set; }

            /// <summary>
            /// True when any of IsNew, IsDeleted or IsDirty is set. For example, only IsDirty true
            /// gives true, and all three false gives false. It has no setter, so clearing it means
            /// clearing the flags.
            /// </summary>
            public bool IsPending { get { return IsNew || IsDeleted || IsDirty; } }
            public bool IsNew { get; set; }
            public bool IsDeleted { get; set; }
            public bool IsDirty { get; set; }
            public Dictionary<string, object> NewValues { get; set; }
            #endregion
        }
        #endregion
    }
}
