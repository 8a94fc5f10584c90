/*
 * Runs the registration screen. The constructor builds a RegisterViewModel, also stores it in the
 * static registerViewModel, binds it, and hooks focus handlers: focusing an entry clears its
 * placeholder, and leaving it restores the prompt text and a transparent background. While the
 * page is visible it holds MessagingCenter subscriptions, and on each Appearing it checks
 * IsDeviceValid and sends UntrustedDevice to itself if the check fails. A Picker message fills a
 * radio control with the view model's contact templates. Picking one runs the same derivation in
 * three handlers: the template's index yields the masked email or phone value, the part the user
 * must complete, and the prompt text, all written back to the view model.
 */
using System;
using Xamarin.Forms;
using PortableResources;
using FenteRio.ViewModels;
using FenteRio.Interface;
using CommonUI.Interface;
using ILoginManager = FenteRio.Interface.ILoginManager;
using CommonUI.Controls;
using CommonUI.ControlBases;
using CommonUI.ViewModels;

namespace FenteRio.Views
{
	public partial class RegisterView : ContentPage
	{
        /// <summary>
        /// viewModel is the instance bound to this page; the static registerViewModel holds the
        /// same instance and is replaced whenever a new RegisterView is constructed.
        /// </summary>
        RegisterViewModel viewModel;
        public static RegisterViewModel registerViewModel;

        public RegisterView(ILoginManager ILM, string ClientId, int PageNumber)
		{
            try
            {
                InitializeComponent();

                // Device.OnPlatform returns its third argument only on the Windows platform, so
                // this handler, the Assets logo path and the pRadioButton2 list apply there alone.
                if (Device.OnPlatform(false, false, true))
                {
                    pRadioButton2.SelectionChanged += PRadioButton2_SelectionChanged;
                }

                viewModel = new RegisterViewModel(ILM, ClientId, PageNumber, this.Navigation);

                registerViewModel = viewModel;
                
                BindingContext = viewModel;

                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

                //event handlers for 'change placeholder text' effect when focusing into the entry boxes
                ClientIDEntry.Focused += Entry_Focused;
                IDEntry.Focused += Entry_Focused;
                PasswordEntry.Focused += Entry_Focused;
                SecurityCodeEntry.Focused += Entry_Focused;

                //event handlers for 'regain placeholder text' effect when moving the focus to elsewhere
                ClientIDEntry.Unfocused += ClientIDEntry_Unfocused;
                IDEntry.Unfocused += IDEntry_Unfocused;
                PasswordEntry.Unfocused += PasswordEntry_Unfocused;
                SecurityCodeEntry.Unfocused += SecurityCodeEntry_Unfocused;

				LoadingNOVALogo();

            }
			catch (Exception e)
            {  
				// viewModel is still null here if InitializeComponent or the view model
				// constructor threw, so the error is only posted when it exists.
				viewModel?.PostError(e);

				this.Appearing += (sender, e2) =>
				{
                    this.DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
				};
            }

            // These handlers are attached outside the try, so they are added even when
            // construction failed. UntrustedDevice is sent after SubscribeMessages has run, which
            // lets this page's own handler show the alert.
            this.Appearing += (sender, e) =>
            {
                SubscribeMessages();

                if (!viewModel.IsDeviceValid())
                {
                    MessagingCenter.Send<RegisterViewModel>(viewModel, "UntrustedDevice");
                }
            };

            this.Disappearing += (sender, e) =>
            {
                UnsubscribeMessages();
            };
		}

        void PRadioButton2_SelectionChanged(ISelectable selectedItem)
        {
			try
			{
                if (selectedItem == null)
                    return;
                
				// The selected label is looked up in cTemplate1, and the resulting index is reused
				// in nTemplate1 and cTemplate, so the three must line up entry for entry. A label
				// that is not found gives -1, the indexing throws, and the catch posts the error
				// and shows the alert.
				viewModel.nTemplateCode = Array.IndexOf(viewModel.cTemplate1, selectedItem.Label);
				// Type 0 marks an email template (nEmailOrPhone 1); types 1 and 2 mark a phone
				// template (nEmailOrPhone 2); any other type leaves nEmailOrPhone unchanged.
				if (viewModel.nTemplate1[viewModel.nTemplateCode] == 0)
					viewModel.nEmailOrPhone = 1;
				else if (viewModel.nTemplate1[viewModel.nTemplateCode] == 1 || viewModel.nTemplate1[viewModel.nTemplateCode] == 2)
					viewModel.nEmailOrPhone = 2;
				viewModel.cTemplateSelected = viewModel.cTemplate[viewModel.nTemplateCode];
				string cholder = viewModel.cTemplateSelected;
				viewModel.cEntered = "";
				viewModel.btnNext = false;

				// Only the phone prompt uses the last two characters; a template shorter than two
				// characters throws here.
				string cLastTwoChars = cholder.Substring(cholder.Length - 2);
				if (viewModel.nEmailOrPhone == 1)
				{
					viewModel.EmailOnly = true;

					// Example: for a template whose text before '@' is "ab***", main is "ab***",
					// cMaskValue is "***", cMaskValue1 is "ab***", and the prompt quotes "ab". A
					// template without '@' makes IndexOf return -1 and Substring throw.
					string main = cholder.Substring(0, cholder.IndexOf("@"));
					viewModel.cMaskValue = main.Substring(2);
					viewModel.cMaskValue1 = main;

					string eText = main.Substring(0, 2);

					viewModel.cEntered = eText;
					viewModel.txtSend = "To verify that this is your email address, complete the hidden part including '" + eText + "', and click 'Next' to receive your code:";
				}
				else
				{
					viewModel.EmailOnly = false;
					// Example: for a template "XXXXXX1289", cMaskValue and cMaskValue1 are "1289",
					// and the prompt names "89" as the last two digits.
					viewModel.cMaskValue = cholder.Substring(cholder.Length - 4);
					viewModel.cMaskValue1 = viewModel.cMaskValue;
					viewModel.txtSend = "To verify that this is your phone number, enter the last 4 digits including " + cLastTwoChars + ", and click 'Next' to receive your code:";
				}

				// In both branches cEntered ends up as cMaskValue1, replacing the two-character
				// eText set earlier: the full text before '@' for email, or the last four
				// characters for phone.
				viewModel.cEntered = viewModel.cMaskValue1;
				                
				

			}
			catch (Exception e)
			{
				viewModel.PostError(e);
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
			}
        }

        /// <summary>
        /// On Windows the logo is loaded from the Assets folder; on other platforms it is loaded by
        /// bare file name.
        /// </summary>
        void LoadingNOVALogo()
        {
            if (Device.OnPlatform(false, false, true))
            {
                imgNOVALogo.Source = ImageSource.FromFile("Assets/NOVA3DLogo.png");
            }
            else
            {
                imgNOVALogo.Source = ImageSource.FromFile("NOVA3DLogo.png");
            }
        }

        /// <summary>
        /// This runs on every appearance, alongside the Appearing handlers added in the
        /// constructor, and hides the navigation bar on all platforms.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
			NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// Unlike the other two selection handlers, this one takes the index from
        /// pRadioButton2.SelectedIndex and does not set nEmailOrPhone, so the email or phone branch
        /// follows the value already held by the view model.
        /// </summary>
        void OnRadio2Selected(ISelectable item)
        {
            try
            {
                viewModel.nTemplateCode = pRadioButton2.SelectedIndex;
                viewModel.cTemplateSelected = viewModel.cTemplate[viewModel.nTemplateCode];
                string cholder = viewModel.cTemplateSelected;
                viewModel.cEntered = "";
                viewModel.btnNext = false;

				string cLastTwoChars = cholder.Substring(cholder.Length - 2);
				if (viewModel.nEmailOrPhone == 1)
                {
                    viewModel.EmailOnly = true;

                    string main = cholder.Substring(0, cholder.IndexOf("@"));
                    viewModel.cMaskValue = main.Substring(2);
                    viewModel.cMaskValue1 = main;

					string eText = main.Substring(0, 2);

                    viewModel.cEntered = eText;
					viewModel.txtSend = "To verify that this is your email address, complete the hidden part including '" + eText + "', and click 'Next' to receive your code:";

                }
                else
                {
                    viewModel.EmailOnly = false;
                    viewModel.cMaskValue = cholder.Substring(cholder.Length - 4);
                    viewModel.cMaskValue1 = viewModel.cMaskValue;
                    viewModel.txtSend = "To verify that this is your phone number, enter the last 4 digits including " + cLastTwoChars + ", and click 'Next' to receive your code:";
                    
                }

                viewModel.cEntered = viewModel.cMaskValue1;
            }
			catch (Exception e)
			{
				viewModel.PostError(e);
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
			}
        }

        /// <summary>
        /// The cast expects a NOVAEntry; any other sender throws, and the error is posted without
        /// an alert.
        /// </summary>
        void Entry_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                ((NOVAEntry)sender).Placeholder = "";
            }
            catch (Exception ex)
            {
                viewModel.PostError(ex);
            }
        }

        void ClientIDEntry_Unfocused(object sender, FocusEventArgs e)
        {
			try
    		{
                // Leaving an entry restores its prompt text and clears its background; the four
                // unfocus handlers differ only in the prompt resource they use.
                NOVAEntry ClientIDEntry = (NOVAEntry)sender;
                ClientIDEntry.Placeholder = PortableResources.Resources.AppResources.EnterClientID;
                ClientIDEntry.BackgroundColor = Color.Transparent;


    		}
			catch (Exception ex)
			{
                viewModel.PostError(ex);
			}
        }

        void IDEntry_Unfocused(object sender, FocusEventArgs e)
        {
			try
			{
                NOVAEntry IDEntry = (NOVAEntry)sender;
                IDEntry.Placeholder = PortableResources.Resources.AppResources.EnterLoginID;
                IDEntry.BackgroundColor = Color.Transparent;

			}
			catch (Exception ex)
			{
                viewModel.PostError(ex);
			}
        }

        void PasswordEntry_Unfocused(object sender, FocusEventArgs e)
        {
			try
			{
                NOVAEntry PasswodEntry = (NOVAEntry)sender;
                PasswodEntry.Placeholder = PortableResources.Resources.AppResources.EnterPassword;
                PasswodEntry.BackgroundColor = Color.Transparent;

			}
			catch (Exception ex)
			{
                viewModel.PostError(ex);
			}
        }

        void SecurityCodeEntry_Unfocused(object sender, FocusEventArgs e)
        {
			try
			{
                NOVAEntry SecurityEntry = (NOVAEntry)sender;
                SecurityEntry.Placeholder = PortableResources.Resources.AppResources.EnterSecurityCode;
                SecurityEntry.BackgroundColor = Color.Transparent;

			}
			catch (Exception ex)
			{
                viewModel.PostError(ex);
			}
        }

        void OnRadioSelected(object sender, int e)
        {
            try
            {
				NOVARadioButton rButton = sender as NOVARadioButton;

				// Senders that are not a NOVARadioButton, and buttons whose Id is -1, are ignored.
				// Otherwise the button text is looked up in cTemplate1, just as the label is in
				// PRadioButton2_SelectionChanged.
				if (rButton == null || rButton.Id == -1)
                {
					return;
                }
				
				viewModel.nTemplateCode = Array.IndexOf(viewModel.cTemplate1, rButton.Text);

                if (viewModel.nTemplate1[viewModel.nTemplateCode] == 0)
                {
                    viewModel.nEmailOrPhone = 1;
                }
                else if (viewModel.nTemplate1[viewModel.nTemplateCode] == 1 || viewModel.nTemplate1[viewModel.nTemplateCode] == 2) {
                    viewModel.nEmailOrPhone = 2;
                }

                viewModel.cTemplateSelected = viewModel.cTemplate[viewModel.nTemplateCode];

                string cTemplString = viewModel.cTemplateSelected;
                viewModel.cEntered = "";
                viewModel.btnNext = false;

                string cLastTwoChars = cTemplString.Substring(cTemplString.Length - 2);


				if (viewModel.nEmailOrPhone == 1)
                {
                    viewModel.EmailOnly = true;

                    string main = cTemplString.Substring(0, cTemplString.IndexOf("@"));
                    viewModel.cMaskValue = main.Substring(2);
                    viewModel.cMaskValue1 = main;

                    string eText = main.Substring(0, 2);

                    viewModel.cEntered = eText;
					viewModel.txtSend = "To verify that this is your email address, complete the hidden part including '" + eText + "', and click 'Next' to receive your code:";

                }
                else
                {
                    viewModel.EmailOnly = false;
                    viewModel.cMaskValue = cTemplString.Substring(cTemplString.Length - 4);
                    viewModel.cMaskValue1 = viewModel.cMaskValue;
                    viewModel.txtSend = "To verify that this is your phone number, enter the last 4 digits including " + cLastTwoChars + ", and click 'Next' to receive your code:";

                }

                viewModel.cEntered = viewModel.cMaskValue1;
            }
            catch (Exception h)
            {
                viewModel.PostError(h);
                DisplayAlert(PortableResources.Resources.AppResources.Error, PortableResources.Resources.AppResources.UnexpectedErrorMsg, PortableResources.Resources.AppResources.OK);
            }
        }

		void SubscribeMessages()
		{
			//subscribe to error messages
			MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", async (sender, arg) =>
			{
				await DisplayAlert(PortableResources.Resources.AppResources.Error, arg, PortableResources.Resources.AppResources.OK);

                // The check runs after the user dismisses the alert; a message containing "please
                // update" in any letter case then opens the app store through the view model.
                if (arg != null && arg.ToLower().Contains("please update"))
				{
                    viewModel.LaunchAppStore();
                }
			});

            //subscribe to Picker messages

            MessagingCenter.Subscribe<RegisterViewModel>(this, "Picker", (sender) =>
            {

                if (Device.OnPlatform(false, false, true))
                {
                    // On Windows the option group is built from cTemplate1 only if it is still
                    // empty and templates exist. On other platforms the selection is reset to -1
                    // before RadioButtonList's values are loaded.
                    if (viewModel.OptionGroup.Count <= 0 && viewModel.cTemplate1.Length > 0)
                    {
                        viewModel.OptionGroup = viewModel.GetOptionGroup(viewModel.cTemplate1);
                    }

					pRadioButton2.ItemsSource = viewModel.OptionGroup;
                    uwpRadioButtonRow.IsVisible = true;
                    pRadioButton2.IsVisible = true;
                }
                else
                {
                    pRadioButton.SelectedIndex = -1;
                    pRadioButton.ItemsSource = viewModel.RadioButtonList.Values;
                }
            });

            // subcribe to Error messages
            MessagingCenter.Subscribe<RegisterViewModel>(this, "Error", (sender) =>
            {
                // Unlike ErrorMessage, this alert reads its text from viewModel.errorMessage and
                // uses fixed English captions instead of resources.
                DisplayAlert("Error", viewModel.errorMessage, "OK");
            });

            // subcribe to UntrustedDevice messages
            MessagingCenter.Subscribe<RegisterViewModel>(this, "UntrustedDevice", (sender) =>
            {
                DisplayAlert(PortableResources.Resources.AppResources.UntrustedDevice, PortableResources.Resources.AppResources.UntrustedDeviceMsg, PortableResources.Resources.AppResources.OK);
            });
		}

        void UnsubscribeMessages()
        {
            // Each Unsubscribe repeats the sender and argument types of its Subscribe, because
            // MessagingCenter needs those types to find the subscription.
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<RegisterViewModel>(this, "Picker");
            MessagingCenter.Unsubscribe<RegisterViewModel>(this, "Error");
            MessagingCenter.Unsubscribe<RegisterViewModel>(this, "UntrustedDevice");
        }

	}
}
