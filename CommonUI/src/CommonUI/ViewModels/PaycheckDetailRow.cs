namespace CommonUI.ViewModels
{
    /// <summary>
    /// One line of the paycheck details list: the pay category and its amount in cents.
    /// </summary>
    public class PaycheckDetailRow
    {
        public PayChartDataModel PayCategory { get; set; }
        public long Amount { get; set; }
    }
}
