/*
 * Loads one paycheck through App.Context, records its sequence in App.LastPaycheckSeq and turns
 * four current totals into categories. LoadData builds each category with CreateCategory, then
 * fills the three bound collections from the same category objects, so chart slices, legend
 * entries and detail rows share instances. The collections are replaced on each load, never edited
 * in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.PaycheckModel;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// One paycheck split into net pay, taxes and deductions: ChartData feeds the donut chart,
    /// PayCategoriesList its legend and PaycheckDetails the amounts list.
    /// </summary>
    public class PaycheckDetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// A plain List sends no item changes, so LoadData assigns a new list to redraw the chart.
        /// </summary>
        private List<PayChartDataModel> _ChartData = new List<PayChartDataModel>();
        public List<PayChartDataModel> ChartData
        {
            get { return _ChartData; }
            set { _ChartData = value; OnPropertyChanged("ChartData"); }
        }

        private ObservableCollection<PayChartDataModel> _PayCategoriesList = new ObservableCollection<PayChartDataModel>();
        public ObservableCollection<PayChartDataModel> PayCategoriesList
        {
            get { return _PayCategoriesList; }
            set { _PayCategoriesList = value; OnPropertyChanged("PayCategoriesList"); }
        }

        private ObservableCollection<PaycheckDetailRow> _PaycheckDetails = new ObservableCollection<PaycheckDetailRow>();
        public ObservableCollection<PaycheckDetailRow> PaycheckDetails
        {
            get { return _PaycheckDetails; }
            set { _PaycheckDetails = value; OnPropertyChanged("PaycheckDetails"); }
        }

        public PaycheckDetailsViewModel(INavigation pNavigation)
        {
            _navigation = pNavigation;
            // Set once here from the runtime platform; nothing else in this class changes it.
            isIOS = Device.RuntimePlatform == Device.iOS;
        }

        /// <summary>
        /// Reads the paycheck pPaycheckSeq and builds the categories. Each category's percentage
        /// is its share of the current earnings; with no earnings every share is 0%. Categories of
        /// zero are left out of the chart but kept in the list.
        /// </summary>
        public async Task LoadData(int pPaycheckSeq)
        {
            try
            {
                IsBusy = true;
                var response = await App.Context.GetPaycheckDetails(pPaycheckSeq);
                // Busy is cleared as soon as the request returns, before the categories are built.
                IsBusy = false;

                // A success that has no data also lands here; DisplayError then gets Success,
                // which GetErrorMessage maps to the unexpected-error text.
                if (response._errorCode != ErrorCodes.Success || response.Data == null)
                {
                    DisplayError(response._errorCode);
                    return;
                }

                var detail = response.Data;
                // Stored only after a good read, so a failed load keeps the previous sequence.
                App.LastPaycheckSeq = pPaycheckSeq;

                var categories = new List<PayChartDataModel>();
                // All four percentages use current earnings as their base; earnings of 2000 with
                // net pay of 1500 gives "75%".
                decimal gross = detail.totalCurEarnings;
                categories.Add(CreateCategory("Net Pay", detail.totalCurrentNetPay, gross, "#4CAF50"));
                categories.Add(CreateCategory("Taxes", detail.totalCurTax, gross, "#F44336"));
                categories.Add(CreateCategory("Pre-Tax Deductions", detail.totalCurPretaxDeductions, gross, "#FF9800"));
                categories.Add(CreateCategory("After-Tax Deductions", detail.totalCurAftertaxDeductions, gross, "#2196F3"));

                // Only positive values reach the chart; a zero or negative category stays in the
                // legend and in the detail rows.
                ChartData = categories.Where(c => c.Value > 0).ToList();
                PayCategoriesList = new ObservableCollection<PayChartDataModel>(categories);
                // Amounts go back to whole cents for LongToDecimalConverter; a value of 1234.56
                // becomes 123456.
                PaycheckDetails = new ObservableCollection<PaycheckDetailRow>(
                    categories.Select(c => new PaycheckDetailRow { PayCategory = c, Amount = (long)Math.Round((decimal)c.Value * 100m) }));
            }
            catch (Exception ex)
            {
                IsBusy = false;
                PostError(ex);
            }
        }

        private PayChartDataModel CreateCategory(string pName, decimal pAmount, decimal pGross, string pColor)
        {
            // Zero earnings give 0 rather than a division by zero; 312.50 of 1250 is 25. The share
            // is rounded half away from zero, so 12.5 shows as "13%", and the shown shares need
            // not add up to 100%.
            double percent = pGross != 0 ? (double)(pAmount / pGross * 100m) : 0;
            return new PayChartDataModel
            {
                Name = pName,
                Value = (double)pAmount,
                PercentageValue = Math.Round(percent, MidpointRounding.AwayFromZero).ToString("0") + "%",
                Color = pColor
            };
        }
    }
}
