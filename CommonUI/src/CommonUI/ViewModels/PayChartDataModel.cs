namespace CommonUI.ViewModels
{
    /// <summary>
    /// One slice of the paycheck donut chart: Value is the amount, PercentageValue the text shown
    /// for it and Color a hex colour.
    /// </summary>
    public class PayChartDataModel
    {
        public double Value { get; set; }
        public string Name { get; set; }
        public string PercentageValue { get; set; }
        public string Color { get; set; }
    }
}
