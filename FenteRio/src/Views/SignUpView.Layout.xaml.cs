/*
 * Builds the sign-up page's visual tree in code. A four-row grid holds a header, a scroll area
 * with three step panels whose visibility binds to Page1, Page2 and Page3, a Back/Next button row,
 * and a busy overlay spanning every row and column. Static helpers translate text and set grid
 * cells and sizes.
 */
using CommonUI.ContentViews;
using CommonUI.Controls;
using CommonUI.Converters.Shared;
using CommonUI.Effects;
using CommonUI.Resources;
using Xamarin.Forms;

namespace FenteRio.Views
{
    public partial class SignUpView : ContentPage
    {
        private void InitializeComponent()
        {
            // Page resources
            var reverseBooleanConverter = new ReverseBooleanConverter();
            var titleFontSize = new OnPlatform<Font>
            {
                Android = Font.SystemFontOfSize(22),
                iOS = Font.SystemFontOfSize(22),
                WinPhone = Font.SystemFontOfSize(18)
            };
            var titleLabelStyle = new Style(typeof(Label)) { BaseResourceKey = "TitleStyle" };
            titleLabelStyle.Setters.Add(new Setter { Property = Label.FontProperty, Value = titleFontSize });

            Resources = new ResourceDictionary
            {
                { "ReverseBooleanConverter", reverseBooleanConverter },
                { "ByteArrayToImageConverter", new ByteArrayToImageConverter() },
                { "TextTypeConverter", new CommonUI.Converters.Shared.TextTypeConverter() },
                { "TitleFontSize", titleFontSize },
                { "TitleLabel", titleLabelStyle }
            };

            // Main layout
            var mainGrid = new NOVAGrid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            AddRows(mainGrid, "Auto", "Auto", "*", "Auto");
            AddColumns(mainGrid, "1", "2*", "4*", "2*", "1");

            // Header
            var headerGrid = new NOVAGrid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Place(headerGrid, 1, 0, 5);

            var pageHeader = new PageHeaderContentView { PageTitle = TranslateText("SignUp") };
            pageHeader.SetValue(PageHeaderContentView.ShowBackButtonProperty, true);
            Grid.SetRow(pageHeader, 0);
            headerGrid.Children.Add(pageHeader);
            mainGrid.Children.Add(headerGrid);

            // Content
            var contentScroll = new NOVAScrollView();
            Place(contentScroll, 2, 0, 5);

            var contentGrid = new NOVAGrid();
            AddRows(contentGrid, "*");

            // Page 1: client ID
            var page1Grid = new NOVAGrid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 5,
                Padding = new Thickness(3),
                BackgroundColor = Color.Transparent
            };
            Place(page1Grid, 0, 0);
            page1Grid.SetBinding(VisualElement.IsVisibleProperty, "Page1");

            var clientIdGrid = new NOVAGrid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Color.Transparent
            };
            Place(clientIdGrid, 0, 0);
            AddRows(clientIdGrid, "45", "1");
            AddColumns(clientIdGrid, "*", "16", "5*", "*");

            var clientIdImage = new NOVAImage
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 20,
                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile("ClientID.png")
            };
            Place(clientIdImage, 0, 1);
            clientIdGrid.Children.Add(clientIdImage);

            var clientIdContent = new NOVAContentView { Padding = new Thickness(8, 0, 0, 0) };
            Place(clientIdContent, 0, 2);

            ClientIDEntry = new NOVAEntry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                AutomationId = "aid_clientId_textbox",
                FontSize = 18,
                BackgroundColor = Color.Transparent
            };
            ClientIDEntry.SetBinding(Entry.TextProperty, "cClientId");
            ClientIDEntry.SetBinding(Entry.PlaceholderProperty, "ClientIDLabel");
            ClientIDEntry.SetValue(NOVAEntry.DisableBorderProperty, true);
            ClientIDEntry.SetValue(NOVAEntry.BorderColorProperty, Color.Transparent);
            ClientIDEntry.SetValue(NOVAEntry.FocusBackgroundColorProperty, Color.Transparent);
            clientIdContent.Content = ClientIDEntry;
            clientIdGrid.Children.Add(clientIdContent);

            var clientIdLine = new NOVABoxView { HeightRequest = 1, Color = Color.DarkGray };
            Place(clientIdLine, 1, 1, 2);
            clientIdGrid.Children.Add(clientIdLine);

            page1Grid.Children.Add(clientIdGrid);
            contentGrid.Children.Add(page1Grid);

            // Page 2: field list
            var page2Grid = new NOVAGrid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 5,
                Padding = new Thickness(3),
                BackgroundColor = Color.Transparent
            };
            Place(page2Grid, 0, 0);
            page2Grid.SetBinding(VisualElement.IsVisibleProperty, "Page2");
            AddRows(page2Grid, "Auto", "1", "*");
            page2Grid.Effects.Add(new SafeAreaBottomPaddingEffect());

            var fieldListGrid = new NOVAGrid { RowSpacing = 0 };
            Grid.SetRow(fieldListGrid, 0);
            AddRows(fieldListGrid, "Auto", "*");
            AddColumns(fieldListGrid, "*");

            var fieldListScroll = new NOVAScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Place(fieldListScroll, 1, 0);

            var fieldListStack = new StackLayout { Orientation = StackOrientation.Vertical };

            var fieldList = new NOVAStackLayout { Orientation = StackOrientation.Vertical };
            fieldList.SetBinding(BindableLayout.ItemsSourceProperty, "FieldList");
            fieldList.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsReadOnly", converter: reverseBooleanConverter));

            var fieldTemplate = new DataTemplate();
            var templateLoader = new FieldListItemTemplate
            {
                parentValues = new object[]
                {
                    fieldTemplate, fieldList, fieldListStack, fieldListScroll, fieldListGrid,
                    page2Grid, contentGrid, contentScroll, mainGrid, this
                },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)fieldTemplate).LoadTemplate = templateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(fieldList, fieldTemplate);

            fieldListStack.Children.Add(fieldList);
            fieldListScroll.Content = fieldListStack;
            fieldListGrid.Children.Add(fieldListScroll);
            page2Grid.Children.Add(fieldListGrid);
            contentGrid.Children.Add(page2Grid);

            // Page 3: user and password
            var page3Grid = new NOVAGrid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 5,
                Padding = new Thickness(3),
                BackgroundColor = Color.Transparent
            };
            Place(page3Grid, 0, 0);
            page3Grid.SetBinding(VisualElement.IsVisibleProperty, "Page3");
            AddRows(page3Grid, "12", "Auto", "12", "Auto", "10", "Auto", "10", "Auto", "10", "Auto");
            AddColumns(page3Grid, "2", "*", "*", "2");

            // Welcome row
            var welcomeGrid = new NOVAGrid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Color.Transparent
            };
            Place(welcomeGrid, 1, 0, 4);
            AddRows(welcomeGrid, "45");
            AddColumns(welcomeGrid, "20", "auto", "5", "*", "20");

            var welcomeLabel = new NOVALabel
            {
                AutomationId = "aid_useridtitle_label",
                FontSize = 20,
                Text = TranslateText("Welcome"),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Place(welcomeLabel, 0, 1);
            welcomeGrid.Children.Add(welcomeLabel);

            var userNameLabel = new NOVALabel
            {
                AutomationId = "aid_userid_label",
                FontSize = 20,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Place(userNameLabel, 0, 3);
            userNameLabel.SetBinding(Label.TextProperty, "UserName");
            welcomeGrid.Children.Add(userNameLabel);
            page3Grid.Children.Add(welcomeGrid);

            // Sign-up message row
            var messageGrid = new NOVAGrid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Color.Transparent
            };
            Place(messageGrid, 3, 0, 4);
            AddRows(messageGrid, "100");
            AddColumns(messageGrid, "20", "auto", "20");

            var messageLabel = new NOVALabel
            {
                LineBreakMode = LineBreakMode.WordWrap,
                AutomationId = "aid_signupmessage_label",
                FontSize = 14,
                Text = TranslateText("SignUpMessage"),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Place(messageLabel, 0, 1);
            messageGrid.Children.Add(messageLabel);
            page3Grid.Children.Add(messageGrid);

            // User ID row
            var userIdGrid = new NOVAGrid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Color.Transparent
            };
            Place(userIdGrid, 5, 0, 4);
            AddRows(userIdGrid, "45");
            AddColumns(userIdGrid, "20", "auto", "5", "*", "20");

            var userIdTitleLabel = new NOVALabel
            {
                AutomationId = "aid_useridtitle_label",
                FontSize = 18,
                Text = TranslateText("UserID", "{0}:"),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Place(userIdTitleLabel, 0, 1);
            userIdGrid.Children.Add(userIdTitleLabel);

            var userIdLabel = new NOVALabel
            {
                AutomationId = "aid_userid_label",
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Place(userIdLabel, 0, 3);
            userIdLabel.SetBinding(Label.TextProperty, "UserID");
            userIdGrid.Children.Add(userIdLabel);
            page3Grid.Children.Add(userIdGrid);

            // Password row
            var passwordGrid = new NOVAGrid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Color.Transparent
            };
            Place(passwordGrid, 7, 0, 4);
            AddRows(passwordGrid, "45", "1");
            AddColumns(passwordGrid, "20", "16", "*", "20");

            var passwordImage = new NOVAImage
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 20,
                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile("Password.png")
            };
            Place(passwordImage, 0, 1);
            passwordGrid.Children.Add(passwordImage);

            var passwordContent = new NOVAContentView { Padding = new Thickness(8, 0, 0, 0) };
            Place(passwordContent, 0, 2);

            PasswordEntry = new NOVAEntry
            {
                VerticalOptions = LayoutOptions.Center,
                AutomationId = "aid_password_textbox",
                IsPassword = true,
                Placeholder = TranslateText("Password"),
                FontSize = 18,
                BackgroundColor = Color.Transparent
            };
            PasswordEntry.SetBinding(Entry.TextProperty, "cPassword");
            PasswordEntry.SetValue(NOVAEntry.DisableBorderProperty, true);
            PasswordEntry.SetValue(NOVAEntry.BorderColorProperty, Color.Transparent);
            PasswordEntry.SetValue(NOVAEntry.FocusBackgroundColorProperty, Color.Transparent);
            passwordContent.Content = PasswordEntry;
            passwordGrid.Children.Add(passwordContent);

            var passwordLine = new NOVABoxView { HeightRequest = 1, Color = Color.DarkGray };
            Place(passwordLine, 1, 1, 2);
            passwordGrid.Children.Add(passwordLine);
            page3Grid.Children.Add(passwordGrid);

            // Verify password row
            var verifyPasswordGrid = new NOVAGrid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Color.Transparent
            };
            Place(verifyPasswordGrid, 9, 0, 4);
            AddRows(verifyPasswordGrid, "45", "1");
            AddColumns(verifyPasswordGrid, "20", "16", "*", "20");

            var verifyPasswordImage = new NOVAImage
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 20,
                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile("Password.png")
            };
            Place(verifyPasswordImage, 0, 1);
            verifyPasswordGrid.Children.Add(verifyPasswordImage);

            var verifyPasswordContent = new NOVAContentView { Padding = new Thickness(8, 0, 0, 0) };
            Place(verifyPasswordContent, 0, 2);

            VerifyPasswordEntry = new NOVAEntry
            {
                VerticalOptions = LayoutOptions.Center,
                AutomationId = "aid_verifypassword_textbox",
                IsPassword = true,
                Placeholder = TranslateText("VerifyPassword"),
                FontSize = 18,
                BackgroundColor = Color.Transparent
            };
            VerifyPasswordEntry.SetBinding(Entry.TextProperty, "cVerifyPassword");
            VerifyPasswordEntry.SetValue(NOVAEntry.DisableBorderProperty, true);
            VerifyPasswordEntry.SetValue(NOVAEntry.BorderColorProperty, Color.Transparent);
            VerifyPasswordEntry.SetValue(NOVAEntry.FocusBackgroundColorProperty, Color.Transparent);
            verifyPasswordContent.Content = VerifyPasswordEntry;
            verifyPasswordGrid.Children.Add(verifyPasswordContent);

            var verifyPasswordLine = new NOVABoxView { HeightRequest = 1, Color = Color.DarkGray };
            Place(verifyPasswordLine, 1, 1, 2);
            verifyPasswordGrid.Children.Add(verifyPasswordLine);
            page3Grid.Children.Add(verifyPasswordGrid);

            contentGrid.Children.Add(page3Grid);
            contentScroll.Content = contentGrid;
            mainGrid.Children.Add(contentScroll);

            // Button row
            int buttonRadius = Device.RuntimePlatform == Device.iOS ? 18
                : Device.RuntimePlatform == Device.Android ? 23 : 0;

            ButtonRow = new NOVAGrid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Place(ButtonRow, 3, 0, 5);
            AddRows(ButtonRow, "1", "Auto", "5");
            AddColumns(ButtonRow, "2", "*", "2*", "*", "2");

            BackButton = new NOVAButton
            {
                AutomationId = "aid_back_button",
                Text = TranslateText("Back"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Place(BackButton, 1, 1);
            BackButton.SetBinding(VisualElement.IsVisibleProperty, "btnBack");
            BackButton.SetBinding(Button.CommandProperty, "cmdBack");
            BackButton.SetValue(Button.BorderRadiusProperty, buttonRadius);
            ButtonRow.Children.Add(BackButton);

            NextButton = new NOVAButton
            {
                AutomationId = "aid_next_button",
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Place(NextButton, 1, 3);
            NextButton.SetBinding(Button.TextProperty, "txtNext");
            NextButton.SetBinding(VisualElement.IsVisibleProperty, "btnNext");
            NextButton.SetBinding(Button.CommandProperty, "cmdNext");
            NextButton.SetValue(Button.BorderRadiusProperty, buttonRadius);
            ButtonRow.Children.Add(NextButton);
            mainGrid.Children.Add(ButtonRow);

            // Busy overlay
            var busyLayout = new RelativeLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(busyLayout, 0);
            Grid.SetRowSpan(busyLayout, 4);
            Grid.SetColumn(busyLayout, 0);
            Grid.SetColumnSpan(busyLayout, 5);
            busyLayout.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");

            var busyIndicator = new ActivityIndicator
            {
                WidthRequest = 50,
                HeightRequest = 50,
                Color = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            busyIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            busyLayout.Children.Add(busyIndicator,
                Constraint.RelativeToParent(parent => parent.Width * 0.5 - 25),
                Constraint.RelativeToParent(parent => parent.Height * 0.5 - 25));
            mainGrid.Children.Add(busyLayout);

            Content = mainGrid;
        }

        private static string TranslateText(string key, string stringFormat = null)
        {
            // The markup extension is used directly, with a null service provider.
            var extension = new TranslateExtension { Text = key };
            if (stringFormat != null)
                extension.StringFormat = stringFormat;
            return (string)((Xamarin.Forms.Xaml.IMarkupExtension)extension).ProvideValue(null);
        }

        private static void Place(BindableObject view, int row, int column, int columnSpan = 1)
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            // A span of 1 is the grid default, so it is only set when wider.
            if (columnSpan > 1)
                Grid.SetColumnSpan(view, columnSpan);
        }

        private static void AddRows(Grid grid, params string[] heights)
        {
            // Strings such as "Auto", "*", "2*" or "45" are parsed as they would be in XAML.
            var converter = new GridLengthTypeConverter();
            foreach (string height in heights)
                grid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)converter.ConvertFromInvariantString(height) });
        }

        private static void AddColumns(Grid grid, params string[] widths)
        {
            var converter = new GridLengthTypeConverter();
            foreach (string width in widths)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)converter.ConvertFromInvariantString(width) });
        }
    }
}
