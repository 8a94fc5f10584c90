/*
 * Code-behind for the HR settings page: it builds an HRSettingsViewModel over the page's
 * Navigation, binds it, and reloads its data whenever the page appears. Appearing also copies the
 * title and first toolbar item's text into shared app state and the view model, then subscribes to
 * the view model's "Hamburger" message, which pops the page; Disappearing drops that subscription.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FenteRio.Data.Enumerations;
using FenteRio.ViewModels;
using PortableResources.Resources;
using FenteRio.Data.Models.EmployeeModel;

namespace FenteRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HRSettingsView : ContentPage
    {
        private HRSettingsViewModel _viewModel;

        public HRSettingsView()
        {
            InitializeComponent();
            
            _viewModel = new HRSettingsViewModel(Navigation);

            if (_viewModel.GetDeviceOSType() == DeviceOSType.iOS)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }

            BindingContext = _viewModel;

            NavigationPage.SetBackButtonTitle(this, AppResources.Back);
            // Appearing handlers run on every appearance, not only the first, so data reloads each
            // time the page is shown.
            Appearing += delegate {
                _viewModel.LoadData();
            };

            // The command repeats Appearing's reload and title and toolbar updates, but does not
            // subscribe to messages.
            this.ToolbarItems.Add(new ToolbarItem { Command = new Command(() =>
            {
                _viewModel.LoadData();
                App.Context.ToolbarRightItemText = ToolbarItems[0].Text;

                CommonUI.App.LoadTitle(this.Title);

            }) });

            BindingContext = _viewModel;

            if (_viewModel.isIOS)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }

            Appearing += delegate
            {
                App.Context.ToolbarRightItemText = ToolbarItems[0].Text;
                CommonUI.App.LoadTitle(this.Title);

                _viewModel.MenuTitle = this.Title;

                _viewModel.LoadData();

                SubscribeMessages();
            };

            Disappearing += delegate
            {
                UnsubscribeMessages();
            };
        }

        /// <summary>
        /// The cast uses as, so a tapped item of another type reaches RefreshOrderList as null.
        /// </summary>
        public void OnItemSelected(object sender, ItemTappedEventArgs args)
        {
            HRProfileFieldListItem selectedItem = args.Item as HRProfileFieldListItem;
            _viewModel.RefreshOrderList(selectedItem);
        }

        private void SubscribeMessages()
        {
            // This pops the page only while it is on screen.
            MessagingCenter.Subscribe<HRSettingsViewModel>(this, "Hamburger", async (sender) =>
            {
                await Navigation.PopAsync();
            });
        }

        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<HRSettingsViewModel>(this, "Hamburger");
        }
    }
}
