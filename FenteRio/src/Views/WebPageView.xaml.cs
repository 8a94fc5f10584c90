/*
 * Shows a web page at a given URL with the navigation bar hidden. PageTitle holds the title passed
 * in and raises a property change so that bound controls can show it.
 */
using Xamarin.Forms;
using PortableResources.Resources;
using System.Resources;
using FenteRio.ViewModels;
using CommonUI.ViewModels;

namespace FenteRio.Views
{
    public partial class WebPageView : ContentPage
    {
      
        public string PageTitle
        {
            get { return _pageTitle; }
            set
            {
                _pageTitle = value;
                OnPropertyChanged("PageTitle");
            }
        }

        private string _pageTitle;

        public WebPageView(string pURL, string pTitle)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            PageTitle = pTitle;

            NavigationPage.SetBackButtonTitle(this, AppResources.Back);

            // The string converts implicitly to a URL source for the WebView.
            WebViewControl.Source = pURL;
        }

    }
}
