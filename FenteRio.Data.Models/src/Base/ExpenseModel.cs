/*
 * Plain data shapes for expense sheets, their line items and the category, type and charge-source
 * lookups, with no logic beyond date handling. Every nullable date property here stores its value
 * through DateTime.SpecifyKind with DateTimeKind.Utc. After assignment the Kind is Utc, but the
 * clock value is left unchanged, and null passes through as null. ExpensePostObject pairs one
 * sheet with one detail so both travel together in a single object.
 */
using System;
using System.Collections.ObjectModel;

namespace FenteRio.Data.Models.Base
{
    namespace ExpenseModel
    {
        /// <summary>
        /// Header of an expense sheet with employee identity, period bounds, total amount and
        /// approval status. The status is held both as text in cApprovalStatus and as a number in
        /// nApprovalStatus; the two are set independently and nothing here keeps them in step.
        /// </summary>
        public class ExpenseSheet
        {
            public int iExpenseSheetSeq { get; set; }
            public string cExpenseSheetDescription { get; set; }
            private DateTime? _dExpensePeriodStart;
            public DateTime? dExpensePeriodStart 
            {
                get => _dExpensePeriodStart;
                // SpecifyKind relabels without converting: a value of 09:00 with Kind Local is
                // stored as 09:00 with Kind Utc, not shifted by the local offset. Assigning null
                // keeps the field null.
                set => _dExpensePeriodStart = value.HasValue ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc): value;
            }
            private DateTime? _dExpensePeriodEnd;
            public DateTime? dExpensePeriodEnd
            {
                get => _dExpensePeriodEnd;
                set => _dExpensePeriodEnd = value.HasValue ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : value;
            }
            public int iExpensePeriodSeq { get; set; }
            public int iEmployeeSeq { get; set; }
            public string cEmployeeID { get; set; }
            public string cEmployeeFirstName { get; set; }
            public string cEmployeeLastName { get; set; }
            public decimal nExpenseSheetAmount { get; set; }
            public string cApprovalStatus { get; set; }
            public int nApprovalStatus { get; set; }
            public GroupModel.GroupValue SubmitGroupValue { get; set; }
        }

        /// <summary>
        /// Holds only a start and an end date; nothing here checks that dStartDate is on or before
        /// dEndDate.
        /// </summary>
        public class ExpensePeriod
        {
            private DateTime? _dStartDate;
            public DateTime? dStartDate
            {
                get => _dStartDate;
                set => _dStartDate = value.HasValue ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : value;
            }
            private DateTime? _dEndDate;
            public DateTime? dEndDate
            {
                get => _dEndDate;
                set => _dEndDate = value.HasValue ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : value;
            }
        }

        /// <summary>
        /// One line item of a sheet. Category, type and charge source each appear twice, as display
        /// text and as a sequence number; no setter derives one from the other, so callers must
        /// fill both.
        /// </summary>
        public class ExpenseDetail
        {
            public int iExpenseSeq { get; set; }
            public int iExpenseSheetSeq { get; set; }
            public string cExpenseDescription { get; set; }
            private DateTime? _dExpenseDate;
            public DateTime? dExpenseDate
            {
                get => _dExpenseDate;
                set => _dExpenseDate = value.HasValue ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : value;
            }
            public decimal nExpenseValue { get; set; }
            public decimal nExpenseAmount { get; set; }
            public string cExpenseCategory { get; set; }
            public string cExpenseType { get; set; }
            public string cExpenseChargeSource { get; set; }
            public int iExpenseCategorySeq { get; set; }
            public int iExpenseTypeSeq { get; set; }
            public int iExpenseChargeSourceSeq { get; set; }
            public ObservableCollection<GroupModel.GroupValue> GroupValueList { get; set; }
            public string cAttachmentFileName { get; set; }
            /// <summary>
            /// The attachment's raw bytes are carried inside the detail, so the object's size grows
            /// with the attached file.
            /// </summary>
            public byte[] AttachmentData { get; set; }
            private DateTime? _dAttachmentDate;
            public DateTime? dAttachmentDate
            {
                get => _dAttachmentDate;
                set => _dAttachmentDate = value.HasValue ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : value;
            }
            public string cNotes { get; set; }
        }

        /// <summary>
        /// Declares no members.
        /// </summary>
        public class ExpenseSummary
        {

        }

        public class ExpenseCategory
        {
            public int iSeq { get; set; }
            public string cCode { get; set; }
            public string cDescription { get; set; }
        }

        public class ExpenseType
        {
            public int iSeq { get; set; }
            public string cCode { get; set; }
            public string cDescription { get; set; }
            /// <summary>
            /// ExpenseType is the only lookup here that carries nFactor, a decimal held beside the
            /// code and description.
            /// </summary>
            public decimal nFactor { get; set; }
        }

        public class ExpenseChargeSource
        {
            public int iSeq { get; set; }
            public string cCode { get; set; }
            public string cDescription { get; set; }
        }

        public class ExpensePostObject
        {
            public ExpenseSheet ExpenseSheet { get; set; }
            public ExpenseDetail ExpenseDetail { get; set; }
        }
    }
}
