// Stand-in for Microcharts.Forms.ChartView of the Microcharts.Forms package (not served here): a Forms
// view with a bindable Chart, so XAML can host it and bind the chart. Nothing is drawn.
using Xamarin.Forms;

namespace Microcharts.Forms
{
    public class ChartView : View
    {
        public static readonly BindableProperty ChartProperty =
            BindableProperty.Create(nameof(Chart), typeof(Chart), typeof(ChartView), null);

        public Chart Chart
        {
            get { return (Chart)GetValue(ChartProperty); }
            set { SetValue(ChartProperty, value); }
        }
    }
}
