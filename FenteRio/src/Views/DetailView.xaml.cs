/*
 * Page that binds its XAML controls to the Employee passed in and gives the back button a
 * localized caption.
 */
using FenteRio.Models;
using Xamarin.Forms;
using CommonUI;

namespace FenteRio.Views
{
    public partial class DetailView : ContentPage
    {
        public DetailView(Employee Employee)
        {
            InitializeComponent();
            BindingContext = Employee;
            NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

        }
    }
}
