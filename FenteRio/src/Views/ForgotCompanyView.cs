/*
 * Sets up a page titled from localized resources, with its navigation bar hidden, whose back image
 * pops it off the navigation stack on a single tap.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenteRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotCompanyView : ContentPage
    {
        public ForgotCompanyView()
        {
            InitializeComponent ();
            // With the bar hidden, tapping BackImage is the page's on-screen way back.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);
            Title = PortableResources.Resources.AppResources.CompanyID;

            TapGestureRecognizer back = new TapGestureRecognizer();
            back.NumberOfTapsRequired = 1;
            back.Tapped += (sender, args) =>
            {
                // Returns to the page that pushed this one.
                Navigation.PopAsync();
            };
            BackImage.GestureRecognizers.Add(back);
        }
    }
}
