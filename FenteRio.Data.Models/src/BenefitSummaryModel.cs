/*
 * Extends the base benefit summary models with display state and derived values for the mobile
 * app. A BenefitSummary holds groups, each group holds plan enrollments, and each enrollment pairs
 * a plan with its EnrollmentDto. A group's flags are computed from its own plans. A plan's flags
 * classify its type code and derive warning, information, custom field and dependent text from its
 * enrollment. Of these values, only the group's expanded state raises change notifications.
 */
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenteRio.Data.Models.Base;


namespace FenteRio.Data.Models
{
    
    namespace BenefitSummaryModel
    {

        //Custom BenefitSummary model for the mobile app, uses inheritance
        public class BenefitSummary : Base.BenefitSummaryModel.BenefitSummary
        {
            public List<BenefitsSummaryEnrollmentPlansDto> GroupedEnrollmentPlans { get; set; }
        }

        //Custom GroupEnrollment plans model for the mobile app, uses inheritance
        public class BenefitsSummaryEnrollmentPlansDto : Base.BenefitSummaryModel.BenefitsSummaryEnrollmentPlansDto, INotifyPropertyChanged
        {
            private bool _isExpanded;
            public List<PlanEnrollmentDto> EnrollmentPlans { get; set; }

            /// <summary>
            /// Raises PropertyChanged with the name "isExpanded" on every set, even when the value
            /// has not changed.
            /// </summary>
            public bool isExpanded
            {
                get { return _isExpanded; }
                set
                {
                    _isExpanded = value;
                    OnPropertyChanged();
                }
            }

            /// <summary>
            /// False when EnrollmentPlans is null or empty. It is recomputed on each read and never
            /// announced through PropertyChanged.
            /// </summary>
            public bool hasEnrollmentPlans
            {
                get
                {
                    if (EnrollmentPlans?.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            public bool HasWarning
            {
                // True when any plan reports HasWarning. If EnrollmentPlans is null, Count gives
                // null and null > 0 is false.
                get { return EnrollmentPlans?.Count(x => x.HasWarning) > 0 ? true : false; }
            }

            public bool isVisible { get; set; } = true;

            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(
                [CallerMemberName] string propertyName = null)
            {

                // Copying the handler to a local first means a subscriber removed between the null
                // check and the call cannot cause a null invocation.
                var changed = PropertyChanged;
                if (changed == null)
                    return;

                changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        //Custom PlanEnrollment model for the mobile app, uses inheritance
        public class PlanEnrollmentDto : Base.BenefitSummaryModel.PlanEnrollmentDto
        {
            public EnrollmentDto Enrollment { get; set; }

            /// <summary>
            /// Each type flag compares Plan.Type to fixed codes with an exact, case-sensitive
            /// match. The code lists do not overlap, so at most one of the five category flags is
            /// true, and an unlisted code leaves all of them false.
            /// </summary>
            public bool IsHealthPlanType
            {
                get
                {
                    switch (Plan.Type)
                    {
                        case "M":
                        case "V":
                        case "D":
                        case "H":
                        case "P":
                            return true;
                    }
                    return false;
                }
            }

            public bool IsLifeADDOrRetirementPlanType
            {
                get
                {
                    switch (Plan.Type)
                    {
                        case "I":
                        case "J":
                        case "J1":
                        case "J2":
                        case "J3":
                        case "K":
                            return true;
                    }
                    return false;
                }
            }

            public bool IsDisabilityPlanType
            {
                get
                {
                    switch (Plan.Type)
                    {
                        case "X":
                        case "S":
                            return true;
                    }
                    return false;
                }
            }

            public bool IsSection125PlanType
            {
                get { return Plan.Type == "C" ? true : false; }
            }

            public bool IsCustomPlanType
            {
                get { return Plan.Type == "E" ? true : false; }
            }

            public bool HasWarning
            {
                get
                {
                    // A warning arises only for disability plans whose enrollment has
                    // IsCoverageReducedDueToNoEOI set to true. Enrollment must be set for such
                    // plans, or this read throws.
                    if (IsDisabilityPlanType)
                    {
                        if (Enrollment.IsCoverageReducedDueToNoEOI == true)
                            return true;
                        else
                            return false;
                    }
                    return false;
                }
            }

            public bool HasInformation
            {
                get
                {
                    if (IsDisabilityPlanType)
                    {
                        // The reduction flag must be exactly false, so HasWarning and
                        // HasInformation are never both true. ProofOfGoodHealth must also have a
                        // value.
                        if (Enrollment.IsCoverageReducedDueToNoEOI == false && Enrollment.ProofOfGoodHealth.HasValue)
                            return true;
                        else
                            return false;
                    }
                    return false;
                }
            }

            public bool HasMessage
            {
                get { return HasWarning || HasInformation ? true : false; }
            }

            public string Message { get; set; }

            public List<KeyValuePair<string, string>> CustomFieldList
            {
                get
                {
                    // Pairs each entry of Plan.CustomFields with the enrollment entry at the same
                    // index, building a new list on each read. If either list is null the result
                    // is empty, and Enrollment.CustomFields needs at least as many entries as
                    // Plan.CustomFields.
                    List<KeyValuePair<string, string>> cfList = new List<KeyValuePair<string, string>>();
                    if (Plan.CustomFields != null && Enrollment.CustomFields != null)
                    {
                        for (int i = 0; i < Plan.CustomFields.Count; i++)
                        {
                            cfList.Add(new KeyValuePair<string, string>(Plan.CustomFields[i], Enrollment.CustomFields[i]));
                        }
                    }
                    return cfList;
                }
            }

            public string DependentNames
            {
                get
                {
                    // Joins the dependents' FullName values with ", ". Null Dependents yields an
                    // empty string.
                    string names = "";
                    if (Enrollment.Dependents != null)
                    {
                        names = string.Join(", ", Enrollment.Dependents.Select(x => x.FullName));
                    }
                    return names;
                }
            }

            public string DependentCoverages
            {
                get
                {
                    string coverages = "";
                    if (Enrollment.Dependents != null)
                    {
                        // For relation C or CO a dependent adds the per-child volume, and for S, E
                        // or P it adds the spouse volume. Each amount is formatted as currency for
                        // the current culture and followed by the name in parentheses, with ", "
                        // before each entry after the first. For example, a per-child volume of
                        // 5000 and two children give "$5,000.00 (name1), $5,000.00 (name2)" under
                        // en-US. A null volume leaves only the parenthesised name.
                        foreach (var dep in Enrollment.Dependents)
                        {
                            if (coverages != "")
                                coverages += ", ";
                            //Coverage Amount (Dependent named)
                            if (dep.Relation == "C" || dep.Relation == "CO")
                                coverages += Enrollment.VolumePerChild?.ToString("C") + " (" + dep.FullName + ")";
                            else if (dep.Relation == "S" || dep.Relation == "E" || dep.Relation == "P")
                                coverages += Enrollment.SpouseVolume?.ToString("C") + " (" + dep.FullName + ")";
                        }
                    }
                    return coverages;
                }
            }

            public bool HasDependents
            {
                // An empty Dependents list also gives false, because joining no names yields an
                // empty string.
                get { return DependentNames != "" ? true : false; }
            }
        }

        //Custom Enrollment model for the mobile app, uses inheritance
        public class EnrollmentDto : Base.BenefitSummaryModel.EnrollmentDto
        {
            public decimal? Coverage { get; set; }
            public string PayPeriodDescription { get; set; }
        }
    }
}
