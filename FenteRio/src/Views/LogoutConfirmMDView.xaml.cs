/*
 * Logout confirmation page that builds its view model from the page's Navigation and binds to it.
 * While the page is on screen it subscribes to a view-model message and shows an error alert;
 * leaving the page unsubscribes, so the alert only appears when the page is visible.
 */
using FenteRio.ViewModels;
using PortableResources.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenteRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogoutConfirmMDView : ContentPage
    {
        private LogoutConfirmMDViewModel _viewModel;
        public bool PageShownUp;

        public LogoutConfirmMDView()
        {
            // The handler reads _viewModel, which is assigned later in the constructor; this works
            // because Appearing only fires after construction.
            this.Appearing += (sender, e) =>
            {
                _viewModel.MenuTitle = this.Title;
                // EntryFromMenu acts as a one-shot flag: one appearance skips loading the title
                // and clears it, so later appearances load the title again.
                if (!CommonUI.App.EntryFromMenu)
                {
                    CommonUI.App.LoadTitle(this.Title);
                }
                else
                {
                    CommonUI.App.EntryFromMenu = false;
                }
                SubscribeMessages();

                PageShownUp = true;
            };

            this.Disappearing += (sender, e) =>
            {
                UnsubscribeMessages();

                PageShownUp = false;
            };

            InitializeComponent();

            _viewModel = new LogoutConfirmMDViewModel(Navigation);
            if (_viewModel.GetDeviceOSType() == FenteRio.Data.Enumerations.DeviceOSType.UWP)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }

            Title = AppResources.Logout;
            BindingContext = _viewModel;
        }

        void SubscribeMessages()
        {
            // The subscription is keyed by this page, the sender type and the message name, and
            // UnsubscribeMessages must use the same three to remove it.
            MessagingCenter.Subscribe<LogoutConfirmMDViewModel>(this, "WaitForDownloadingError", (sender) =>
            {
                DisplayAlert(AppResources.Error, AppResources.WaitForDownloading, AppResources.OK);
            });
        }

        void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<LogoutConfirmMDViewModel>(this, "WaitForDownloadingError");
        }
    }
}
