/*
 * Builds a header for pages without a navigation bar as a vertical stack: a horizontal row holding
 * the back button, the title, the employee picture and the messages button, with a one-unit
 * separator line below it. The header's own bindable properties drive the row. PageTitle,
 * ShowBackButton, BackButtonCommand and ShowNotificationButton reach the child views through
 * bindings whose source is the header itself, while ShowEmployeeImage goes through a change
 * callback that loads the picture. Both buttons work on the header's Navigation stack and pass any
 * exception to FenteRio.DataAccess.Tools.PostError, so it does not escape the async handler.
 */
using System;
using System.IO;
using System.Windows.Input;
using Xamarin.Forms;
using PortableResources.Resources;
using CommonUI.Controls;

namespace CommonUI.ContentViews
{
    /// <summary>
    /// Header of pages that hide the navigation bar: an optional back button (BackButtonCommand,
    /// else back a page), the page title, the employee's picture and a button that opens the
    /// messages.
    /// </summary>
    public class PageHeaderContentView : ContentView
    {
        #region Bindable properties
        public static readonly BindableProperty PageTitleProperty =
            BindableProperty.Create(nameof(PageTitle), typeof(string), typeof(PageHeaderContentView), string.Empty);
        public string PageTitle
        {
            get { return (string)GetValue(PageTitleProperty); }
            set { SetValue(PageTitleProperty, value); }
        }

        public static readonly BindableProperty ShowBackButtonProperty =
            BindableProperty.Create(nameof(ShowBackButton), typeof(bool), typeof(PageHeaderContentView), false);
        public bool ShowBackButton
        {
            get { return (bool)GetValue(ShowBackButtonProperty); }
            set { SetValue(ShowBackButtonProperty, value); }
        }

        /// <summary>
        /// When set, this command takes the place of the back button's default pop; the Clicked
        /// handler below tests it for null.
        /// </summary>
        public static readonly BindableProperty BackButtonCommandProperty =
            BindableProperty.Create(nameof(BackButtonCommand), typeof(ICommand), typeof(PageHeaderContentView), null);
        public ICommand BackButtonCommand
        {
            get { return (ICommand)GetValue(BackButtonCommandProperty); }
            set { SetValue(BackButtonCommandProperty, value); }
        }

        /// <summary>
        /// Defaults to false, and the change callback runs only when the value really changes, so a
        /// header that never sets it true keeps the picture hidden without reading the profile.
        /// </summary>
        public static readonly BindableProperty ShowEmployeeImageProperty =
            BindableProperty.Create(nameof(ShowEmployeeImage), typeof(bool), typeof(PageHeaderContentView), false, propertyChanged: OnShowEmployeeImageChanged);
        public bool ShowEmployeeImage
        {
            get { return (bool)GetValue(ShowEmployeeImageProperty); }
            set { SetValue(ShowEmployeeImageProperty, value); }
        }

        public static readonly BindableProperty ShowNotificationButtonProperty =
            BindableProperty.Create(nameof(ShowNotificationButton), typeof(bool), typeof(PageHeaderContentView), false);
        public bool ShowNotificationButton
        {
            get { return (bool)GetValue(ShowNotificationButtonProperty); }
            set { SetValue(ShowNotificationButtonProperty, value); }
        }
        #endregion

        /// <summary>
        /// Kept in a field, unlike the other child views, because the static change callback can
        /// reach it only through the header instance.
        /// </summary>
        private readonly NOVAImage _employeeImage;

        public PageHeaderContentView()
        {
            var backButton = new NOVAButton { Text = AppResources.Back, HorizontalOptions = LayoutOptions.Start };
            // These bindings name the header as their source, so they follow the header's own
            // properties and not its BindingContext, which a page may set to its view model.
            backButton.SetBinding(IsVisibleProperty, new Binding(nameof(ShowBackButton), source: this));
            backButton.SetBinding(Button.CommandProperty, new Binding(nameof(BackButtonCommand), source: this));
            // Clicked is raised as well as Command. With a BackButtonCommand bound, the handler
            // returns at once and only the command acts. With none, the handler pops one page.
            backButton.Clicked += async (sender, e) =>
            {
                // Without a command of the page's, Back goes back a page.
                if (BackButtonCommand != null)
                    return;
                try
                {
                    await Navigation.PopAsync();
                }
                catch (Exception ex)
                {
                    // A failed pop goes to PostError, and the header stays where it is.
                    FenteRio.DataAccess.Tools.PostError(ex, "");
                }
            };

            var titleLabel = new NOVALabel { FontSize = 18, FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.CenterAndExpand };
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(PageTitle), source: this));
            // SetDynamicResource ties the colour to the "MenuTitleColor" resource key, so if that
            // resource is replaced at run time, the title takes the new colour.
            titleLabel.SetDynamicResource(Label.TextColorProperty, "MenuTitleColor");

            // Starts hidden; only OnShowEmployeeImageChanged makes it visible, and only once it
            // has non-empty image bytes.
            _employeeImage = new NOVAImage { HeightRequest = 32, WidthRequest = 32, IsVisible = false };

            var messagesButton = new NOVAButton { Text = AppResources.Messages, HorizontalOptions = LayoutOptions.End };
            messagesButton.SetBinding(IsVisibleProperty, new Binding(nameof(ShowNotificationButton), source: this));
            messagesButton.Clicked += async (sender, e) =>
            {
                try
                {
                    // Each tap pushes a new MessagesView onto the stack, even if one is already
                    // open below.
                    await Navigation.PushAsync(new Views.MessagesView());
                }
                catch (Exception ex)
                {
                    FenteRio.DataAccess.Tools.PostError(ex, "");
                }
            };

            var separator = new NOVABoxView { HeightRequest = 1 };
            separator.SetDynamicResource(BoxView.ColorProperty, "MenuTitleSeparatorColor");

            // Spacing 0 puts the separator directly under the row.
            Content = new NOVAStackLayout
            {
                Spacing = 0,
                Children =
                {
                    new NOVAStackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Padding = new Thickness(8, 4),
                        Children = { backButton, titleLabel, _employeeImage, messagesButton }
                    },
                    separator
                }
            };
        }

        /// <summary>
        /// The picture is the signed-in employee's stored image; without one nothing is shown.
        /// </summary>
        private static void OnShowEmployeeImageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var header = (PageHeaderContentView)bindable;
            byte[] image = null;
            // When the flag is false, the bytes stay null, so the else branch hides the picture.
            // The null-conditional chain also gives null when there is no context, profile or
            // employee.
            if ((bool)newValue)
                image = App.Context?.Profile?.Employee?.EmpImgBtye;

            // An empty array counts as no picture, just like null. The bytes are read only at the
            // moment the flag changes, so a newer stored image appears only after the flag goes
            // false and then true again.
            if (image != null && image.Length > 0)
            {
                // The factory creates a new MemoryStream over the same array each time the image
                // source asks for a stream, so no stream is shared between loads.
                header._employeeImage.Source = ImageSource.FromStream(() => new MemoryStream(image));
                header._employeeImage.IsVisible = true;
            }
            else
            {
                header._employeeImage.IsVisible = false;
            }
        }
    }
}
