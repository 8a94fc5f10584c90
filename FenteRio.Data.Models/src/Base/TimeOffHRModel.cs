/*
 * Carries an employee's leave picture and leave requests. TimeOffModelHR groups available
 * balances, pending items and scheduled items as of one date, and LeaveRequestHR holds one request
 * with its list of leave types. Amounts in AvailableLeaveAmountHR are decimal?, so a missing
 * amount stays distinct from zero, while quantities on pending and scheduled items are strings.
 * Only LeaveRequestHR has a constructor, so every other class starts with null strings and lists.
 */
using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace TimeOffHRModel
    {
        public class TimeOffModelHR
        {
            public DateTime AsOfDate { get; set; }

            public bool IncludePendingChanges { get; set; }

            public string LeaveUnit { get; set; }

            public string AvailableLeaveInstructions { get; set; }

            public string PendingLeaveInstructions { get; set; }

            public string ScheduledLeaveInstructions { get; set; }

            /// <summary>
            /// Null until assigned; an empty list and a null list are different states here.
            /// </summary>
            public List<AvailableLeaveAmountHR> AvailableLeave { get; set; }

            public List<PendingLeaveItemHR> PendingLeave { get; set; }

            public List<ScheduledLeaveItemHR> ScheduledLeave { get; set; }

            public bool ReadOnly { get; set; }

            public bool ShowLeaveRequestButton { get; set; }

            public bool ShowRequestLeave { get; set; }
        }

        public class AvailableLeaveAmountHR
        {
            public string LeaveType { get; set; }

            public DateTime PeriodStartDate { get; set; }

            public decimal? CarryoverAmount { get; set; }

            public decimal? AccruedAmount { get; set; }

            public decimal? TakenAmount { get; set; }

            public decimal? AdjustedAmount { get; set; }

            /// <summary>
            /// Stored as given; nothing computes it from the carryover, accrued, taken and adjusted
            /// amounts.
            /// </summary>
            public decimal? AvailableAmount { get; set; }

            /// <summary>
            /// A string, so any ordering on it compares text, placing "10" before "9".
            /// </summary>
            public string UIOrder { get; set; }
        }

        public class PendingLeaveItemHR
        {
            /// <summary>
            /// Pending items carry Token while scheduled items carry CancelToken; the two classes
            /// are otherwise parallel.
            /// </summary>
            public string Token { get; set; }

            public string LeaveType { get; set; }

            public DateTime StartDate { get; set; }

            public DateTime EndDate { get; set; }

            public string LeaveQuantity { get; set; }

            public string EmployeeComment { get; set; }
        }

        public class ScheduledLeaveItemHR
        {
            public string CancelToken { get; set; }

            public string LeaveType { get; set; }

            public DateTime StartDate { get; set; }

            public DateTime EndDate { get; set; }

            public string LeaveQuantity { get; set; }

            public string Comments { get; set; }
        }

        public class LeaveRequestHR
        {
            public string LeaveToken { get; set; }

            public string LeaveUnits { get; set; }

            public string LeaveType { get; set; }

            public DateTime StartDate { get; set; }

            public DateTime EndDate { get; set; }

            public string LeaveAmount { get; set; }

            public string Comment { get; set; }

            public string ErrorMessage { get; set; }

            public bool WasWarned { get; set; }

            public List<LeaveTypeHR> LeaveTypes { get; set; }

            public bool CalculateLeave { get; set; }

            public LeaveRequestHR()
            {
                // The chained assignment runs right to left and sets all five strings to "", while
                // LeaveUnits and LeaveTypes stay null.
                LeaveToken = Comment = ErrorMessage = LeaveAmount = LeaveType = "";
                // DateTime.Today is local midnight with Kind Local, so a request created at 15:40
                // starts and ends on the same day at 00:00.
                StartDate = EndDate = DateTime.Today;
            }
        }

        public class LeaveTypeHR
        {
            public string LeaveTypeName { get; set; }

            public string TypeToken { get; set; }
        }
    }
}
