/*
 * Exposes the base FMLA models in this namespace, and most classes add nothing. FMLACasesSummary
 * adds a row color. FMLACasesDetail adds a row color, a checkbox string and three flags derived
 * from cTaskOwner. The request, eligibility, balance, rule search and form data classes are plain
 * subclasses, so any field or behaviour they carry comes from their base types.
 */
using FenteRio.Data.Models.Base;

namespace FenteRio.Data.Models
{
    
    namespace FMLAModel
    {

        #region FMLAReasonCode

        public class FMLAReasonCode : Base.FMLAModel.FMLAReasonCode
        {
        }

        #endregion FMLAReasonCode

        #region FMLACases

        public class FMLACases : Base.FMLAModel.FMLACases
        {
        }

        #endregion FMLACases

        #region FMLACasesSummary

        /// <summary>
        /// Adds only a row color string, stored and returned as given.
        /// </summary>
        public class FMLACasesSummary : Base.FMLAModel.FMLACasesSummary
        {
            private string _rowColor;
            public string rowColor
            {
                set { _rowColor = value; }
                get { return _rowColor; }
            }
        }

        #endregion FMLACasesSummary

        #region FMLACasesDetail

        /// <summary>
        /// Its rowColor and CheckBox1 are plain stored strings with no validation. Its TaskOwner
        /// flags are computed from cTaskOwner on every read.
        /// </summary>
        public class FMLACasesDetail : Base.FMLAModel.FMLACasesDetail
        {
            private string _rowColor;
            private string _CheckBox1;
            
            public string rowColor
            {
                set { _rowColor = value; }
                get { return _rowColor; }
            }

            public string CheckBox1
            {
                set { _CheckBox1 = value; }
                get { return _CheckBox1; }
            }

            /// <summary>
            /// True only when cTaskOwner equals 0. The setter discards its value, so assigning the
            /// flag has no effect and it always reflects cTaskOwner. At most one of the three
            /// TaskOwner flags is true, and a cTaskOwner outside 0 to 2 leaves all three false.
            /// </summary>
            public bool TaskOwner0
            {
                get
                {
                    if(cTaskOwner == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                set
                {

                }
                
            }

            /// <summary>
            /// True only when cTaskOwner equals 1, and assignments are ignored in the same way.
            /// </summary>
            public bool TaskOwner1
            {
                get
                {
                    if (cTaskOwner == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                set
                {

                }

            }

            /// <summary>
            /// True only when cTaskOwner equals 2, and assignments are ignored in the same way.
            /// </summary>
            public bool TaskOwner2
            {
                get
                {
                    if (cTaskOwner == 2)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                set
                {

                }

            }
        }

        #endregion FMLACasesDetail

        #region FMLARequestFields

        public class FMLARequestFields : Base.FMLAModel.FMLARequestFields
        {

        }

        #endregion FMLARequestFields

        #region RequestTypeInfo

        public class requestTypeInfo : Base.FMLAModel.requestTypeInfo
        {
        }

        #endregion RequestTypeInfo

        #region RequestDateInfo

        public class requestDateInfo : Base.FMLAModel.requestDateInfo
        {
        }

        #endregion RequestDateInfo

        #region RequestAbsenceTypeInfo

        public class requestAbsenceTypeInfo : Base.FMLAModel.requestAbsenceTypeInfo
        {
        }

        #endregion RequestAbsenceTypeInfo

        #region FMLARequestEligibilityInfo

        public class FMLARequestEligibilityInfo : Base.FMLAModel.FMLARequestEligibilityInfo
        {
        }

        #endregion FMLARequestEligibilityInfo

        #region EmployeeEligibility

        public class EmployeeEligibility : Base.FMLAModel.EmployeeEligibility
        {
        }

        #endregion EmployeeEligibility

        #region ServiceMonths

        public class ServiceMonths : Base.FMLAModel.ServiceMonths
        {
        }

        #endregion ServiceMonths

        #region WorkHours

        public class WorkHours : Base.FMLAModel.WorkHours
        {
        }

        #endregion WorkHours

        #region AvailableBalance

        public class AvailableBalance : Base.FMLAModel.AvailableBalance
        {
        }

        #endregion AvailableBalance

        #region FMLARuleSearchResult

        public class FMLARuleSearchResult : Base.FMLAModel.FMLARuleSearchResult
        {
        }

        #endregion FMLARuleSearchResult

        #region FMLARequestFormData

        public class FMLARequestFormData : Base.FMLAModel.FMLARequestFormData
        {
        }

        #endregion FMLARequestFormData
    }
}
