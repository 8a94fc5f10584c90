using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CommonUI.Views
{
    public partial class PaycheckDetailsView : ContentPage
    {
    }
}
