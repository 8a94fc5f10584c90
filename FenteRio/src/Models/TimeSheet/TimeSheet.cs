/*
 * Flat record for one employee's timesheet row. It holds the employee sequence, ID and names, and
 * worked, overtime and scheduled hours as doubles. The approval status is stored both as text and
 * as an integer. It also carries integer missed-punch and absence exception fields, the pay
 * policy, three group code and description pairs, three image strings and an exception text.
 */
namespace FenteRio.Models.TimeSheet
{
    public class TimeSheet
    {
        public string iEmployeeSeq { get; set; }
        public string tscEmployeeID { get; set; }
        public string tscEmployeeFirstName { get; set; }
        public string tscEmployeeLastName { get; set; }
        public double tsnWorkHours { get; set; }
        public double tsnOTHours { get; set; }
        public double tsnScheduleHours { get; set; }
        public string tscApprovalStatus { get; set; }
        public int tsnApprovalStatus { get; set; }
        public int tsnMissPunchException { get; set; }
        public int tsnAbsenceException { get; set; }
        public string tscPayPolicyDescription { get; set; }
        public string tscFirstGroupCode { get; set; }
        public string tscFirstGroupDescription { get; set; }
        public string tscSecondGroupCode { get; set; }
        public string tscSecondGroupDescription { get; set; }
        public string tscThirdGroupCode { get; set; }
        public string tscThirdGroupDescription { get; set; }
        public string tsImage1 { get; set; }
        public string tsImage2 { get; set; }
        public string tsImage3 { get; set; }
        public string tsException { get; set; }
    }
}
