/*
 * Employee profile editing page that creates its own EmployeeProfileViewModel, binds to it and
 * loads its data at construction. A TextChanged handler caps each text entry at a per-field length
 * by dropping the last character once the limit is passed. View-model messages are subscribed on
 * Appearing and removed on Disappearing, so alerts, navigation pops and punch-upload results are
 * handled only while the page is shown. A failure in setup or in a handler is posted through the
 * view model and shown as a generic error alert.
 */
using System;
using System.Collections.Generic;
using FenteRio.ViewModels;
using Xamarin.Forms;
using CommonUI;
using PortableResources.Resources;
using CommonUI.ViewModels;
using FenteRio.Models;
using CommonUI.Controls;
using Xamarin.Forms.Xaml;

namespace FenteRio.Views
{
    public partial class EmployeeProfileView : ContentPage
    {
        /// <summary>
        /// Created in the constructor and also used as the BindingContext; the handlers and catch
        /// blocks report errors through it.
        /// </summary>
        private EmployeeProfileViewModel _viewModel;

        public EmployeeProfileView()
        {
            try
            {
                InitializeComponent();
                NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);

                // The view model is given this page's Navigation and becomes the binding context
                // before LoadData runs.
                _viewModel = new EmployeeProfileViewModel(Navigation);
                BindingContext = _viewModel;
                _viewModel.LoadData();

                // On iOS the navigation bar is hidden for this page.
                if (_viewModel.isIOS)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                #region Assign Events
                // Add field limit count to entry box.
                Email_Entry.TextChanged += Email_Entry_TextChanged;
                // Both phone numbers and the emergency number share one handler and so one
                // 20-character cap.
                Phone1_Entry.TextChanged += Phone_Entry_TextChanged;
                Phone2_Entry.TextChanged += Phone_Entry_TextChanged;
                Emergency_Entry.TextChanged += Phone_Entry_TextChanged;
                Contact_Entry.TextChanged += Contact_Entry_TextChanged;
                Relationship_Entry.TextChanged += Relationship_Entry_TextChanged;
                // Both address lines and the city share the address handler and its 25-character
                // cap.
                Address1_Entry.TextChanged += Address_Entry_TextChanged;
                Address2_Entry.TextChanged += Address_Entry_TextChanged;
                City_Entry.TextChanged += Address_Entry_TextChanged;
                State_Entry.TextChanged += State_Entry_TextChanged;
                Zip_Entry.TextChanged += Zip_Entry_TextChanged;
                Country_Entry.TextChanged += Country_Entry_TextChanged;

                // Runs on every appearance: it pushes the title to the view model and the shared
                // app title, subscribes to messages, then lets the view model choose the hamburger
                // or back control for this page.
                Appearing += (sender, e) =>
                {
                    _viewModel.MenuTitle = Title;
                    CommonUI.App.LoadTitle(Title);
                    SubscribeMessages();

                    _viewModel.SetHamburgerOrBackVisibility(this);
                };

                // Pairs with the subscription in Appearing, so each appearance holds one set of
                // subscriptions and no alerts fire while the page is off screen.
                Disappearing += (sender, e) =>
                {
                    UnsubscribeMessages();
                };
                #endregion
            }
            catch (Exception ex)
            {
                // _viewModel may still be null here if InitializeComponent or the view model
                // constructor threw, hence the null-conditional call.
                _viewModel?.PostError(ex);
                // The alert is deferred to Appearing so it shows once the page is on screen; it
                // runs alongside any Appearing handler attached before the failure.
                Appearing += (sender, e) =>
                {
                    DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                };
            }
        }

        #region private methods 
        /// <summary>
        /// Caps the email entry at 235 characters by removing the final character whenever the text
        /// grows past that length.
        /// </summary>
        private void Email_Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                string textFromEntry = entry.Text;

                // Example: a 236th character gives length 236, so Remove(235) keeps characters 0
                // to 234 and writes 235 back. Assigning entry.Text raises TextChanged again, so a
                // longer paste is trimmed one character per call until it reaches 235.
                if (textFromEntry.Length > 235)
                {
                    textFromEntry = textFromEntry.Remove(textFromEntry.Length - 1);
                    entry.Text = textFromEntry;
                }
            }
            catch (Exception ex)
            {
                // Errors are posted to the view model and then shown to the user as a generic
                // alert rather than rethrown.
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
        /// <summary>
        /// Same trimming rule with a 20-character cap, serving the two phone entries and the
        /// emergency entry.
        /// </summary>
        private void Phone_Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                string textFromEntry = entry.Text;

                if (textFromEntry.Length > 20)
                {
                    textFromEntry = textFromEntry.Remove(textFromEntry.Length - 1);
                    entry.Text = textFromEntry;
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
        /// <summary>
        /// Caps the contact name at 25 characters; the address handler uses the same limit but is a
        /// separate method.
        /// </summary>
        private void Contact_Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                string textFromEntry = entry.Text;

                if (textFromEntry.Length > 25)
                {
                    textFromEntry = textFromEntry.Remove(textFromEntry.Length - 1);
                    entry.Text = textFromEntry;
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
        private void Address_Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                string textFromEntry = entry.Text;

                if (textFromEntry.Length > 25)
                {
                    textFromEntry = textFromEntry.Remove(textFromEntry.Length - 1);
                    entry.Text = textFromEntry;
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
        /// <summary>
        /// Caps the relationship entry at 16 characters.
        /// </summary>
        private void Relationship_Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                string textFromEntry = entry.Text;

                if (textFromEntry.Length > 16)
                {
                    textFromEntry = textFromEntry.Remove(textFromEntry.Length - 1);
                    entry.Text = textFromEntry;
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
        /// <summary>
        /// Caps the state entry at 10 characters, the same limit as country.
        /// </summary>
        private void State_Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                string textFromEntry = entry.Text;

                if (textFromEntry.Length > 10)
                {
                    textFromEntry = textFromEntry.Remove(textFromEntry.Length - 1);
                    entry.Text = textFromEntry;
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
        /// <summary>
        /// Caps the zip entry at 15 characters.
        /// </summary>
        private void Zip_Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                string textFromEntry = entry.Text;

                if (textFromEntry.Length > 15)
                {
                    textFromEntry = textFromEntry.Remove(textFromEntry.Length - 1);
                    entry.Text = textFromEntry;
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
        /// <summary>
        /// Caps the country entry at 10 characters.
        /// </summary>
        private void Country_Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                string textFromEntry = entry.Text;

                if (textFromEntry.Length > 10)
                {
                    textFromEntry = textFromEntry.Remove(textFromEntry.Length - 1);
                    entry.Text = textFromEntry;
                }
            }
            catch (Exception ex)
            {
                _viewModel.PostError(ex);
                DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
            }
        }
        #endregion

        #region This section handles page messages subscribing and unsubscribing
        /// <summary>
        /// Each call adds subscriptions, so it must be balanced by UnsubscribeMessages before it
        /// runs again.
        /// </summary>
        void SubscribeMessages()
        {
            // A save result from EmployeeProfileViewModel carries its message text, shown under
            // the Messages caption.
            MessagingCenter.Subscribe<EmployeeProfileViewModel, string>(this, "SaveProfile", (sender, arg) =>
            {
                DisplayAlert(AppResources.Messages, arg, AppResources.OK);
            });

            // Keyed to the BaseViewModel sender type, so error text sent through the shared base
            // class reaches this page.
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (sender, arg) =>
            {
                DisplayAlert(AppResources.Error, arg, AppResources.OK);
            });
            // The Hamburger message pops this page off the navigation stack.
            MessagingCenter.Subscribe<EmployeeProfileViewModel>(this, "Hamburger", async (sender) =>
            {
                await Navigation.PopAsync();
            });
            // Offline punch upload results arrive under the base view model type: success carries
            // its own text, while failure uses a fixed localized message.
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "PostOfflinePunchSuccess", (sender, arg) =>
            {
                DisplayAlert(AppResources.Success, arg, AppResources.OK);
            });
            MessagingCenter.Subscribe<BaseViewModel>(this, "PostOfflinePunchError", (sender) =>
            {
                DisplayAlert(AppResources.Error, AppResources.PunchesUploadedErrorAlert, AppResources.OK);
            });
        }
        /// <summary>
        /// Each Unsubscribe repeats the message name and type arguments of its Subscribe call,
        /// which is what identifies the subscription to remove.
        /// </summary>
        void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<EmployeeProfileViewModel, string>(this, "SaveProfile");
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<EmployeeProfileViewModel>(this, "Hamburger");
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "PostOfflinePunchSuccess");
            MessagingCenter.Unsubscribe<BaseViewModel>(this, "PostOfflinePunchError");
        }
        #endregion
    }
}
