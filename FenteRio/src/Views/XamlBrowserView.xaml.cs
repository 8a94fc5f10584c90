/*
 * Displays the given XAML as plain label text on a page with a localized back button title.
 */
using Xamarin.Forms;
using FenteRio.ViewModels;
using PortableResources.Resources;

namespace FenteRio.Views
{
    public partial class XamlBrowserView : ContentPage
    {
        public XamlBrowserView(string xaml)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.Back);

            label.Text = xaml;
        }
    }
}
