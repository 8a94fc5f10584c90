/*
 * Describes a benefits summary as a tree of data objects. BenefitSummary holds plan-type groups
 * and total costs; each group pairs a plan type with plan-and-enrollment pairs, and each
 * enrollment lists its dependents. ShowCostsOptionsTypes gives bit values that can be combined to
 * choose which costs are shown. Most money fields are nullable decimals, so a missing amount stays
 * null rather than becoming zero.
 */
using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace BenefitSummaryModel
    {
        #region Benefit Summary

        public class BenefitSummary
        {
            /// <summary>
            /// The list keeps whatever order it was filled in. UIOrder on the plan type is a
            /// separate value, and nothing here sorts by it.
            /// </summary>
            public List<BenefitsSummaryEnrollmentPlansDto> GroupedEnrollmentPlans { get; set; }

            public SummaryTotalCostsDto TotalCostDetails { get; set; }

            /// <summary>
            /// Can hold a combination of bits; test one part with a mask, e.g. (ShowCostsOptions
            /// &amp; ShowCostsOptionsTypes.CompanyContributions) != 0.
            /// </summary>
            public ShowCostsOptionsTypes ShowCostsOptions { get; set; }
        }

        public class BenefitsSummaryEnrollmentPlansDto
        {
            public BenefitsSummaryPlanTypeDto PlanType { get; set; }

            public List<PlanEnrollmentDto> EnrollmentPlans { get; set; }
        }

        public class BenefitsSummaryPlanTypeDto
        {
            public int Id { get; set; }

            public string Name { get; set; }

            public int UIOrder { get; set; }
        }

        /// <summary>
        /// Pairs a plan with its enrollment; either side may be null, since nothing here requires
        /// them.
        /// </summary>
        public class PlanEnrollmentDto
        {
            public PlanDto Plan { get; set; }

            public EnrollmentDto Enrollment { get; set; }
        }

        public class PlanDto
        {
            public int Id { get; set; }

            public string TokenizedId { get; set; }

            public string TokenizedPlanTypeId { get; set; }

            public string Name { get; set; }

            public string Type { get; set; }

            public string CarrierName { get; set; }

            public List<string> CustomFields { get; set; }
        }

        public class EnrollmentDto
        {
            public DateTime? ProofOfGoodHealth { get; set; }

            public decimal? AmountApproved { get; set; }

            public bool? IsCoverageReducedDueToNoEOI { get; set; }

            public decimal? AgeReducedVolume { get; set; }

            public string PayPeriod { get; set; }

            /// <summary>
            /// Each per-paycheck amount is stored, not computed. Employee 40 and company 60 do not
            /// make TotalPerPayCheck 100 unless a caller sets it.
            /// </summary>
            public decimal? EmployeeContributionPerPayCheck { get; set; }

            public decimal? CompanyContributionPerPayCheck { get; set; }

            public decimal? TotalPerPayCheck { get; set; }

            /// <summary>
            /// Not nullable, unlike the other dates here, so an unset start reads as
            /// DateTime.MinValue.
            /// </summary>
            public DateTime StartDate { get; set; }

            public decimal? Volume { get; set; }

            public decimal? SpouseVolume { get; set; }

            public decimal? VolumePerChild { get; set; }

            /// <summary>
            /// Typed as IEnumerable, so it may be a lazy sequence; take a list copy before
            /// enumerating more than once.
            /// </summary>
            public IEnumerable<DependentDto> Dependents { get; set; }

            public List<string> CustomFields { get; set; }
        }

        public class DependentDto
        {
            public int DependentId { get; set; }

            public string FullName { get; set; }

            public string Relation { get; set; }

            public bool IsStudent { get; set; }

            public DateTime? BirthDate { get; set; }
        }

        /// <summary>
        /// The totals are also stored values; nothing here adds them up from the enrollments.
        /// </summary>
        public class SummaryTotalCostsDto
        {
            public decimal? EmployeeTotalPerPaycheck { get; set; }

            public decimal? CompanyTotalPerPaycheck { get; set; }

            public decimal? BenefitsTotalPerPaycheck { get; set; }

            public decimal? EmployeeTotalPerYear { get; set; }

            public decimal? CompanyTotalPerYear { get; set; }

            public decimal? BenefitsTotalPerYear { get; set; }
        }

        public enum ShowCostsOptionsTypes
        {
            /// <summary>
            /// The values are powers of two so they can be OR-ed together. None is 0, so it tests
            /// false against every mask, and the last member is 1 | 2 | 4 = 7, with every bit set.
            /// </summary>
            None = 0,

            // To show employee contributions per paycheck
            // and employee contributions per year
            EmployeeContributions = 1,

            // To show company contributions per paycheck
            // and company contributions per year
            CompanyContributions = 2,

            // To show total premium
            // per paycheck and paycheck contributions
            // total premium = employee contributions + company contributions
            TotalPremium = 4,

            // To show employee contributions per paycheck
            // and employee contributions per year
            // And To show company contributions per paycheck
            // and company contributions per year
            // And To show total premium
            // per paycheck and paycheck contributions
            // total premium = employee contributions + company contributions
            EmployeeCompanyContributionsAndTotalPremium = EmployeeContributions | CompanyContributions | TotalPremium
        }
        #endregion
    }

}
