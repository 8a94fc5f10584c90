/*
 * Flat record of pay figures that uses decimal for every amount, rate and hours value, so they
 * avoid binary floating-point rounding. No member is computed from another, so annual, monthly and
 * per-period figures agree only if whoever fills them keeps them consistent.
 */
namespace FenteRio.Data.Models.Base
{
    namespace PayInformationModel
    {
        #region PayInformation

        public class PayInformation
        {
            public string PayFrequency { get; set; }
            public decimal PayPeriodSalary { get; set; }
            public decimal AnnualSalary { get; set; }
            public decimal MonthlySalary { get; set; }
            public decimal HourlyRate { get; set; }
            public decimal StandardHours { get; set; }
            public decimal PayPeriodHours { get; set; }
            public string EmploymentType { get; set; }
        }

        #endregion

    }
}
