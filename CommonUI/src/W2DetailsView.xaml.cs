using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CommonUI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class W2DetailsView : ContentPage
    {
    }
}
