/*
 * Extends the base expense models with display text for the mobile app. ExpenseSheet and
 * ExpenseDetail rebuild their display strings from base fields on every read, so a later read
 * returns the recomputed text, not a value passed to their setters. ExpensePeriod adds a sequence
 * and display text, and ExpenseField wraps an enumeration value. The remaining classes add no
 * members.
 */
using System;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
using SQLite;

namespace FenteRio.Data.Models
{
    namespace ExpenseModel
    {

        //Custom Expense sheet model for the mobile app, uses inheritance
        #region ExpenseSheet

        public class ExpenseSheet : Base.ExpenseModel.ExpenseSheet
        {
            private string _PeriodDate;
            private string _nExpShtAmtDecimal;
            public string rowColor { get; set; }

            /// <summary>
            /// Yields the start and end as two-digit month and day joined by " - ", with no year.
            /// The slash in the format becomes the current culture's date separator. If either date
            /// is missing, the result is an empty string.
            /// </summary>
            public string PeriodDate 
            {
                get
                {
                    _PeriodDate = "";
                    if (dExpensePeriodStart.HasValue && dExpensePeriodEnd.HasValue)
                    {
                        _PeriodDate = dExpensePeriodStart.Value.ToString("MM/dd") + " - " + dExpensePeriodEnd.Value.ToString("MM/dd");
                    }
                    return _PeriodDate;
                }
                set
                {
                    _PeriodDate = value;
                }
            }

            /// <summary>
            /// Formats nExpenseSheetAmount with exactly two decimals and rounds extra digits. For
            /// example, 12.5 gives "12.50" and 3.456 gives "3.46", using the current culture's
            /// decimal separator.
            /// </summary>
            public string nExpShtAmtDecimal
            {
                set
                {
                    _nExpShtAmtDecimal = value;
                }
                get
                {
                    _nExpShtAmtDecimal = String.Format("{0:0.00}", nExpenseSheetAmount);
                    return _nExpShtAmtDecimal;
                }
            }

        }

        #endregion ExpenseSheet

        public class ExpensePeriod : Base.ExpenseModel.ExpensePeriod
        {
            public int iSeq { get; set; }
            public string cDisplayText { get; set; }
        }

        //Custom Expense detail model for the mobile app, uses inheritance
        #region ExpenseDetail

        public class ExpenseDetail : Base.ExpenseModel.ExpenseDetail
        {
            private string _cExpGroup;
            private string _nExpAmtDecimal;

            public string rowColor { get; set; }
            

            /// <summary>
            /// Takes the description of the first GroupValueList entry. It yields an empty string
            /// when the list is empty or that description is null. GroupValueList itself must not
            /// be null.
            /// </summary>
            public string cExpGroup
            {
                get 
                {
                    if (GroupValueList.Count > 0 && GroupValueList[0].cGroupValueDescription != null)
                    {
                        _cExpGroup = GroupValueList[0].cGroupValueDescription;
                    }
                    else
                    {
                        _cExpGroup = "";
                    }
                    return _cExpGroup;
                }
                set 
                {
                    _cExpGroup = value;
                }
            }

            /// <summary>
            /// Formats nExpenseAmount the same way as the sheet total, for example 7 gives "7.00".
            /// </summary>
            public string nExpAmtDecimal
            {
                set
                {
                    _nExpAmtDecimal = value;
                }
                get
                {
                    _nExpAmtDecimal = String.Format("{0:0.00}", nExpenseAmount);
                    return _nExpAmtDecimal;
                }
            }
        }

        #endregion ExpenseDetail

        //Custom Expense Summary model for the mobile app, uses inheritance
        #region ExpenseSummary

        public class ExpenseSummary : Base.ExpenseModel.ExpenseSummary
        {
        }

        #endregion ExpenseSummary

        //Custom Expense Category model for the mobile app, uses inheritance
        #region ExpenseCategory

        public class ExpenseCategory : Base.ExpenseModel.ExpenseCategory
        {
        }

        #endregion ExpenseCategory

        //Custom Expense Type model for the mobile app, uses inheritance
        #region ExpenseType

        public class ExpenseType : Base.ExpenseModel.ExpenseType
        {
        }

        #endregion ExpenseType

        //Custom Expense Charge Source model for the mobile app, uses inheritance
        #region ExpenseChargeSource

        public class ExpenseChargeSource : Base.ExpenseModel.ExpenseChargeSource
        {
        }

        #endregion ExpenseChargeSource
        
        //Custom Expense Field model for the mobile app
        #region ExpenseField

        public class ExpenseField
        {
            private FenteRio.Data.Enumerations.ExpenseField _fieldEnum;

            public FenteRio.Data.Enumerations.ExpenseField FieldEnum
            {
                set
                {
                    _fieldEnum = value;
                }
                get { return _fieldEnum; }
            }
        }
        #endregion ExpenseField
    }
}
