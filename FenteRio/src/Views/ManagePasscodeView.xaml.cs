/*
 * Hosts the passcode-management page. It creates a ManagePasscodeViewModel that receives the
 * page's Navigation and serves as BindingContext, and it hides the navigation bar when the view
 * model reports iOS. On each appearance it copies the page title into the view model and
 * CommonUI.App, reloads data, then listens for a "Hamburger" message that pops this page.
 * Disappearing removes that subscription, so it lives only while the page is shown.
 */
using CommonUI;
using CommonUI.Controls;
using FenteRio.ViewModels;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using FenteRio;
using FenteRio.Data;
using System.Linq;
using Plugin.DeviceInfo;
using PortableResources;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace FenteRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class ManagePasscodeView : ContentPage
    {
        /// <summary>
        /// Kept in a field so the Appearing handler reaches the same instance that was set as
        /// BindingContext.
        /// </summary>
        ManagePasscodeViewModel _viewModel;

        public ManagePasscodeView()
        {
            InitializeComponent();

            _viewModel = new ManagePasscodeViewModel(Navigation);            
            BindingContext = _viewModel;

            if (_viewModel.isIOS)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
            // Ensure back button doesn't get a long title
            NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

            // Take over Appearing and Disppearing events
            this.Appearing += (object sender, EventArgs e) =>
            {
                _viewModel.MenuTitle = this.Title;
                CommonUI.App.LoadTitle(this.Title);

                // Call Model's Appearing
                _viewModel.LoadData();

                // Each Appearing subscription is matched by an unsubscribe on Disappearing, so
                // repeated visits do not stack duplicate handlers.
                SubscribeMessages();
            };

            this.Disappearing += (object sender, EventArgs e) =>
            {
                UnsubscribeMessages();
            };

        }

        void SubscribeMessages()
        {
            // Only messages sent by a ManagePasscodeViewModel match, and the page is the
            // subscriber key that UnsubscribeMessages uses to remove it.
            MessagingCenter.Subscribe<ManagePasscodeViewModel>(this, "Hamburger", async (sender) =>
            {
                // Seems to avoid weird crash which pops all pages on backstack
                if (Navigation.NavigationStack != null && Navigation.NavigationStack.Count > 0)
                {
                    await this.Navigation.PopAsync();
                }
            }
            );
        }
        void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<ManagePasscodeViewModel>(this, "Hamburger");
        }
    }
}
