namespace CommonUI.ViewModels
{
    /// <summary>
    /// The sub-navigation page lists the functions of one menu (SubNavigationView(MenuType)).
    /// </summary>
    public class SubNavigationViewModel : BaseViewModel
    {
        public enum MenuType
        {
            Management = 0
        }

        public MenuType Menu { get; private set; }

        public SubNavigationViewModel(Xamarin.Forms.INavigation pNavigation, MenuType pMenuType)
        {
            _navigation = pNavigation;
            Menu = pMenuType;
        }
    }
}
