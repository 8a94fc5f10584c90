/*
 * Defines two accrual records: Accrual, one posted line with hour totals, and AccrualPost, a
 * flatter row that also holds carry and balance limits. Accrual forces its two dates to UTC kind
 * in their setters, while AccrualPost keeps a nullable date with no such handling.
 */
using System;

namespace FenteRio.Data.Models.Base
{
    namespace AccrualModel
    {

        #region Class Definitions for Accrual
        /// <summary>
        /// Class used to host Accrual properties
        /// </summary>
        public class Accrual
        {
            /// <summary>
            /// These backing fields exist so the setters can change Kind. Until a setter runs, they
            /// hold default(DateTime), which is DateTime.MinValue with Kind Unspecified, not Utc.
            /// </summary>
            private DateTime _dPostDate;
            private DateTime _dActivityDate;
            #region Accrual Properties
            public int iAccrualSeq { get; set; }
            public string cAccrualCode { get; set; }
            public int nPayCode { get; set; }
            public string cExpCode { get; set; }
            public DateTime dPostDate
            {
                get { return _dPostDate; }
                // SpecifyKind relabels the value without shifting it, so a local 09:00 becomes
                // 09:00 UTC rather than being converted by the device offset. A caller that needs
                // a real conversion must call ToUniversalTime before assigning.
                set { _dPostDate = DateTime.SpecifyKind(value, DateTimeKind.Utc); }
            }
            public decimal nAvailableHours { get; set; }
            public decimal nCarryHours { get; set; }
            public decimal nAccHours { get; set; }
            public decimal nUsedHours { get; set; }
            public decimal nEarnedHours { get; set; }
            public decimal nAdjustHours { get; set; }
            public string cPostType { get; set; }
            public DateTime dActivityDate
            {
                get { return _dActivityDate; }
                set { _dActivityDate = DateTime.SpecifyKind(value, DateTimeKind.Utc); }
            }
            public string cNotes { get; set; }

            public bool isForecast { get; set; }
            #endregion
        }
        #endregion

        #region Class Definitions for AccrualPost
        /// <summary>
        /// Class used to host Accrual Post properties
        /// </summary>
        public class AccrualPost
        {
            #region Accrual Properties
            public int iid { get; set; }
            public int iEmpSeq { get; set; }
            public string cEmpID { get; set; }
            public string cCode { get; set; }
            public int nPayCode { get; set; }
            public string cPcExpCode { get; set; }
            public string cPcDescript { get; set; }
            /// <summary>
            /// Nullable and stored as given, so its Kind is whatever the caller supplied; it gets
            /// no UTC relabel as in Accrual.
            /// </summary>
            public DateTime? dDate { get; set; }
            public decimal nAvailable { get; set; }
            public decimal nCarry { get; set; }
            public decimal nAnnuCut { get; set; }
            public decimal nAdj_Hr { get; set; }
            public decimal nMax_Carry { get; set; }
            /// <summary>
            /// lNeg_Bal and nNeg_Bal are separate members of different types; setting one does not
            /// update the other.
            /// </summary>
            public bool lNeg_Bal { get; set; }
            public decimal nMaxBal { get; set; }
            public decimal nMaxNegBal { get; set; }
            public int nNeg_Bal { get; set; }
            public string mSecondPC { get; set; }
            #endregion
        }
        #endregion
    }
}
