/*
 * Shows a test page bound to a TestViewModel, set only after InitData completes; the constructor
 * starts LoadData without awaiting it.
 */
using Xamarin.Forms;
using FenteRio.ViewModels;
using PortableResources.Resources;

namespace FenteRio.Views
{
    public partial class TestView : ContentPage
    {
        public TestView()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.Back);
            LoadData();
        }

        private async void LoadData()
        {
            var viewModel = new TestViewModel();
            await viewModel.InitData();
            BindingContext = viewModel;
        }
    }
}
