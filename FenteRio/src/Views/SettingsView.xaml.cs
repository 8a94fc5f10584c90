/*
 * Settings page that builds its view model, binds to it, and reloads its data whenever the page
 * appears.
 */
using FenteRio.ViewModels;
using PortableResources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenteRio.Views
{
    public partial class SettingsView : ContentPage
    {
        SettingsViewModel _viewModel;

        public SettingsView()
        {
            InitializeComponent();

            // The view model gets this page's Navigation, so it can move between pages from here.
            _viewModel = new SettingsViewModel(Navigation);
            BindingContext = _viewModel;

            NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

            // Runs on every appearance, including a return from another page, so the data is
            // reloaded each time.
            Appearing += (sender, e) =>
            {
                _viewModel.LoadData();
            };
        }
    }
}
