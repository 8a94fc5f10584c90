/*
 * Shows a logout page whose bindings come from a fresh LogoutViewModel, and passes the logout
 * itself to App.Logout from an event handler.
 */
using System;
using FenteRio.ViewModels;
using CommonUI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using ZXing.Mobile;
using FenteRio.DataAccess;
using FenteRio.Data;
using CommonUI;
using System.Net.Http;
using PortableResources;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace FenteRio.Views
{
	[XamlCompilation(XamlCompilationOptions.Skip)]
	public partial class LogoutView : ContentPage    
    {
        public LogoutView()
        {
            InitializeComponent();
            BindingContext = new LogoutViewModel();
            // Uses the localized Back resource as this page's back-button title rather than a
            // longer page title.
            NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);
        }

        /// <summary>
        /// Sender and arguments are ignored; the standard event-handler signature lets it be
        /// attached to a control event.
        /// </summary>
        void LogOut(object sender, EventArgs args)
        {
            App.Logout();
        }
    }
}
