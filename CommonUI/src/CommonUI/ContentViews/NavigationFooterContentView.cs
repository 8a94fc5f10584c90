using System;
using Xamarin.Forms;
using PortableResources.Resources;
using CommonUI.Controls;

namespace CommonUI.ContentViews
{
    /// <summary>
    /// Footer of pages that hide the navigation bar: a Home button that goes back to the first page.
    /// </summary>
    public class NavigationFooterContentView : ContentView
    {
        public NavigationFooterContentView()
        {
            var homeButton = new NOVAButton { Text = AppResources.Home, HorizontalOptions = LayoutOptions.Center };
            homeButton.Clicked += async (sender, e) =>
            {
                try
                {
                    await Navigation.PopToRootAsync();
                }
                catch (Exception ex)
                {
                    FenteRio.DataAccess.Tools.PostError(ex, "");
                }
            };

            Content = homeButton;
        }
    }
}
