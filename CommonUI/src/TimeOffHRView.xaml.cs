/*
 * Backs a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CommonUI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeOffHRView : ContentPage
    {
        public TimeOffHRView()
        {
            // Builds the XAML-declared controls, so it must run before any code uses them.
            InitializeComponent();
        }
    }
}
