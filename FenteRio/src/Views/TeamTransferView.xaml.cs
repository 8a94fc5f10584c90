/*
 * Hosts the team transfer screen. Each constructor builds a TeamTransferViewModel from the team,
 * function key and employee lists, loads its data and binds it, then ties message handling to the
 * page's lifecycle. SubscribeMessages runs on every Appearing and UnsubscribeMessages on every
 * Disappearing, so the view model's MessagingCenter messages turn into alerts, focus changes,
 * navigation or a confirmed punch only while the page is showing. Quantity entries are checked
 * when they lose focus, and text that does not parse or has a leading or trailing dot is cleared.
 * If construction fails, the error is posted through the view model when it exists and an alert is
 * shown once the page appears.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using CommonUI.ViewModels;
using FenteRio.Data.Models.TeamModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.ViewModels;
using PortableResources.Resources;
using CommonUI; 

namespace FenteRio.Views
{
    public partial class TeamTransferView : ContentPage
    {

        #region "  -- Private Members --  "
        /// <summary>
        /// Created in a constructor and used by every handler. It stays null if construction fails
        /// before it is assigned, which is why the catch blocks and the quantity check guard
        /// against null.
        /// </summary>
        private TeamTransferViewModel _viewModel;
        #endregion


        #region "  -- Constructors --  "
        /// <summary>
        /// Builds the page when no separate employee list is given; the scanned list and configured
        /// group values go straight to the view model.
        /// </summary>
        public TeamTransferView(Team pTeamRecord = null, FunctionKey pFunctionKeyObj = null, ObservableCollection<TeamEmployee> pScanEmployeeList = null, string ConfiguredGroupValues = "")
        {
            try
            {
                InitializeComponent();
                _viewModel = new TeamTransferViewModel(Navigation, pTeamRecord, pFunctionKeyObj, pScanEmployeeList, ConfiguredGroupValues);
                NavigationPage.SetBackButtonTitle(this, AppResources.Back);
                // In both constructors this is set before LoadData runs.
                _viewModel.IsShowNote = pFunctionKeyObj.IsEnableNote;
                _viewModel.LoadData();

                // The navigation bar is hidden only when the view model reports iOS; on other
                // platforms it stays.
                if (_viewModel.isIOS)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                } // end if

                // Bound after LoadData, so the bindings first read values that are already loaded.
                BindingContext = _viewModel;

                Appearing += (sender, e) =>
                {
                    // The title is copied on each appearance, so MenuTitle follows whatever the
                    // page's title is at that moment.
                    _viewModel.MenuTitle = Title;
                    // Not from Menu
                    if (!CommonUI.App.EntryFromMenu) // check if this page was launched from Menu
                    {
                        CommonUI.App.LoadTitle(Title);
                    }
                    else
                    {
                        // Reset EntryFromMenu
                        CommonUI.App.EntryFromMenu = false;
                    } // end if

                    // Subscribing on every appearance and unsubscribing on every disappearance
                    // keeps one set of handlers live, so alerts do not repeat after the page has
                    // been shown several times.
                    SubscribeMessages();
                };

                Disappearing += (sender, e) =>
                {
                    UnsubscribeMessages();
                };


            }
            catch (Exception ex)
            {
                // The view model may not exist yet if the failure came from InitializeComponent or
                // the view model's constructor, hence the null-conditional call.
                _viewModel?.PostError(ex);
                // The alert waits for Appearing because the page is not on screen while its
                // constructor runs.
                Appearing += (sender, e) =>
                {
                    DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                };
            }

        }

        // this one is for Transfer after scanning
        public TeamTransferView(Team pTeamRecord, FunctionKey pFunctionKeyObj, ObservableCollection<TeamEmployee> pScanEmployeeList, ObservableCollection<TeamEmployee> pEmployeeList, string ConfiguredGroupValues = "")
        {
            // Same setup as the first constructor, but the view model also receives the full
            // employee list beside the scanned one. Only the group values have a default here.
            try
            {
                InitializeComponent();
                _viewModel = new TeamTransferViewModel(Navigation, pTeamRecord, pFunctionKeyObj, pScanEmployeeList, pEmployeeList, ConfiguredGroupValues);

                _viewModel.IsShowNote = pFunctionKeyObj.IsEnableNote;
                NavigationPage.SetBackButtonTitle(this, AppResources.Back);
                _viewModel.LoadData();

                if (_viewModel.isIOS)
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                } // end if

                BindingContext = _viewModel;  //binding source
                
                Appearing += (sender, e) =>
                {
                    _viewModel.MenuTitle = Title;
                    // Not from Menu
                    if (!CommonUI.App.EntryFromMenu) // check if this page was launched from Menu
                    {
                        CommonUI.App.LoadTitle(Title);
                    }
                    else
                    {
                        // Reset EntryFromMenu
                        CommonUI.App.EntryFromMenu = false;
                    } // end if

                    SubscribeMessages();
                };

                Disappearing += (sender, e) =>
                {
                    UnsubscribeMessages();
                };

            }
            catch (Exception ex)
            {
                _viewModel?.PostError(ex);
                Appearing += (sender, e) =>
                {
                    DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                };
            }


        }
        #endregion

        #region "  -- Methods --  "
        /// <summary>
        /// Awaits the alert before popping, so the page closes only after the user dismisses the
        /// lockout message.
        /// </summary>
        private async void LockedOutAction()
        {
            await this.DisplayAlert(AppResources.Error, AppResources.PunchLockedOutMsg, AppResources.OK);
            await this.Navigation.PopAsync();
        }

        /// <summary>
        /// Every subscription here has a matching Unsubscribe in UnsubscribeMessages with the same
        /// message name and type arguments, and the two lists must be kept in step.
        /// </summary>
        private void SubscribeMessages()
        {
            // Registered against BaseViewModel, so an ErrorMessage sent by any sender of that type
            // or a subclass reaches this page, not only one from this page's view model.
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (sender, arg) =>
            {
                this.DisplayAlert(AppResources.Error, arg, AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamTransferViewModel, string>(this, "TeamTransferSuccess", (sender, args) =>
            {
                this.DisplayAlert(AppResources.Messages, args, AppResources.OK);
            });

            // TeamTransferError is subscribed twice. MessagingCenter tells the two apart by
            // argument type, so a send with a string shows that text and a send without an
            // argument shows the stock TeamTransferError resource.
            MessagingCenter.Subscribe<TeamTransferViewModel, string>(this, "TeamTransferError", (sender, args) =>
            {
                this.DisplayAlert(AppResources.Error, args, AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamTransferViewModel>(this, "TeamTransferError", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.TeamTransferError, AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamTransferViewModel>(this, "TeamTemplateDeleteSuccess", (sender) =>
            {
                this.DisplayAlert(AppResources.Success, AppResources.TeamTemplateDeleteMsg, AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamTransferViewModel>(this, "TeamTemplateDeleteError", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.TeamTemplateDeleteErrorAlert, AppResources.OK);
            });
         
            MessagingCenter.Subscribe<TeamTransferViewModel>(this, "GPSLockoutError", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.PunchLockedOutMsg, AppResources.OK);
            });

            // A Hamburger message from this view model pops this page off the navigation stack.
            MessagingCenter.Subscribe<TeamTransferViewModel>(this, "Hamburger", async sender =>
            {
                await Navigation.PopAsync();
            }); //end message
            
            // The alert's title and text come from the view model's cMessage1 and cMessage2, not
            // from the message; the string argument carries only the values passed on to
            // ConfirmRealPunch.
            MessagingCenter.Subscribe<TeamTransferViewModel, string>(this, "Confirm", async (sender, arg) =>
            {

                string cMsg_1 = _viewModel.cMessage1;
                string cMsg_2 = _viewModel.cMessage2;

                if (await DisplayAlert(cMsg_1, cMsg_2, AppResources.Yes, AppResources.No) == true)
                {
                    // A No answer or a null argument ends here without a punch.
                    if (arg != null)
                    {
                        // Split values
                        List<string> cScheduleValues = arg.Split(';').ToList();

                        // Check 
                        if (cScheduleValues.Count > 3) {
                            // The argument is split on ';' and must have at least four parts. For
                            // example, "a;b;c;d" passes a, b, c and d in that order; parts after
                            // the fourth are ignored, and fewer than four does nothing.
                            await _viewModel.ConfirmRealPunch(cScheduleValues[0], cScheduleValues[1], cScheduleValues[2], cScheduleValues[3]);
                        }

                    } // end if
                } // end if
            }); //end message
            
            MessagingCenter.Subscribe<TeamTransferViewModel>(this, "PunchWithoutLocation", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.PunchWithoutLocation, AppResources.OK);
            });

            MessagingCenter.Subscribe<TeamTransferViewModel>(this, "MockedLocation", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.MockedLocation, AppResources.OK);
            });


            // Each field error raises an alert and also moves focus to the related control so the
            // user can fill it in.
            MessagingCenter.Subscribe<TeamTransferViewModel>(this, "QtyGoodMsgError", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.PleaseEnterField, AppResources.OK);
                QtyGoodMsg1.Focus();

            }); //end message

            MessagingCenter.Subscribe<TeamTransferViewModel>(this, "QtyScrapMsgError", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.PleaseEnterField, AppResources.OK);
                QtyScrapMsg1.Focus();

            }); //end message

            MessagingCenter.Subscribe<TeamTransferViewModel>(this, "ReasonCodeError", (sender) =>
            {
                this.DisplayAlert(AppResources.Error, AppResources.PleaseEnterField, AppResources.OK);
                ReasonCodePicker.Focus();

            }); //end message
        
        
        }

        /// <summary>
        /// Removes each subscription made in SubscribeMessages. The type arguments must match
        /// exactly, or that handler stays registered.
        /// </summary>
        private void UnsubscribeMessages()
        {
            MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
            MessagingCenter.Unsubscribe<TeamTransferViewModel, string>(this, "TeamTransferSuccess");
            MessagingCenter.Unsubscribe<TeamTransferViewModel, string>(this, "TeamTransferError");
            // Each TeamTransferError registration needs its own call because they differ in
            // argument type.
            MessagingCenter.Unsubscribe<TeamTransferViewModel>(this, "TeamTransferError");
            MessagingCenter.Unsubscribe<TeamTransferViewModel>(this, "TeamTemplateDeleteSuccess");
            MessagingCenter.Unsubscribe<TeamTransferViewModel>(this, "TeamTemplateDeleteError");
            MessagingCenter.Unsubscribe<TeamTransferViewModel>(this, "GPSLockoutError");
            MessagingCenter.Unsubscribe<TeamTransferViewModel>(this, "Hamburger");
            MessagingCenter.Unsubscribe<TeamTransferViewModel, string>(this, "Confirm");
            MessagingCenter.Unsubscribe<TeamTransferViewModel>(this, "PunchWithoutLocation");
            MessagingCenter.Unsubscribe<TeamTransferViewModel>(this, "MockedLocation");

            MessagingCenter.Unsubscribe<TeamTransferViewModel>(this, "QtyGoodMsgError");
            MessagingCenter.Unsubscribe<TeamTransferViewModel>(this, "QtyScrapMsgError");
            MessagingCenter.Unsubscribe<TeamTransferViewModel>(this, "ReasonCodeError");


        }

        /// <summary>
        /// Runs when the good-quantity entry loses focus; 1 selects that branch of
        /// CheckQTYGoodNScrapeInput.
        /// </summary>
        private void QTYGood_Unfocused(object sender, FocusEventArgs e)
        {
            CheckQTYGoodNScrapeInput(1);
        }

        /// <summary>
        /// Runs when the scrap-quantity entry loses focus; 2 selects the scrap branch.
        /// </summary>
        private void QtyScrap_Unfocused(object sender, FocusEventArgs e)
        {
            CheckQTYGoodNScrapeInput(2);
        }

        /// <summary>
        /// Type 1 checks the good quantity and 2 the scrap quantity; any other value, or a field
        /// that is not displayed, does nothing. Invalid text is cleared from the entry control
        /// rather than reported.
        /// </summary>
        private void CheckQTYGoodNScrapeInput(int Type)
        {
            try
            {

                if (_viewModel != null)
                {

                    // Set when the first '.' is the first or last character. Either case clears
                    // the text even though Double.TryParse would accept it.
                    Boolean IsFindDecimal = false;  

                    if (Type == 1)  //QtyGood
                    {
                        if (_viewModel.DisplayQtyGoodMsg)
                        {
                            double _QTY = 0;

                            // Reject a "." at the start or at the end
                            if (_viewModel.QtyGoodMsgText.Length > 0)
                            { 
                                int _indxcomma = _viewModel.QtyGoodMsgText.IndexOf(".");

                                if (_indxcomma >= 0) // found "."
                                {
                                    if (_indxcomma > 0)
                                    {
                                        // Turns the dot's index into its distance from the end.
                                        // For "12.", length 3 minus index 2 gives 1 and the text
                                        // is rejected; for "1.5", 3 minus 1 gives 2 and the text
                                        // is kept.
                                        _indxcomma = (_viewModel.QtyGoodMsgText.Length - _indxcomma);
                                        if (_indxcomma <= 1)
                                        {
                                            IsFindDecimal = true;
                                        }
                                    }
                                    else
                                    {
                                        // Index 0 means a leading dot, as in ".5".
                                        IsFindDecimal = true;
                                    }

                                }
                            
                            }

                            
                            // Clears the text if it fails to parse as a double under the current
                            // culture or the dot check failed. For example, "abc" fails the parse,
                            // and an empty string also fails and is simply set to empty again.
                            if ((!Double.TryParse(_viewModel.QtyGoodMsgText, out _QTY)) || (IsFindDecimal == true))
                            { 
                                QtyGoodMsg1.Text = "";
                            }
                        }

                    }
                    else if (Type == 2)  //QtyScrape
                    {
                        if (_viewModel.DisplayQtyScrapMsg)
                        {
                            double _QTY = 0;

                            // Reject a "." at the start or at the end
                            if (_viewModel.QtyScrapMsgText.Length > 0)
                            {
                                // Applies the same dot rule as the good quantity, to the scrap
                                // text.
                                int _indxcomma = _viewModel.QtyScrapMsgText.IndexOf(".");

                                if (_indxcomma >= 0) // found "."
                                {
                                    if (_indxcomma > 0)
                                    {
                                        _indxcomma = (_viewModel.QtyScrapMsgText.Length - _indxcomma);
                                        if (_indxcomma <= 1)
                                        {
                                            IsFindDecimal = true;
                                        }
                                    }
                                    else
                                    {
                                        IsFindDecimal = true;
                                    }

                                }

                            }


                            // Clears the scrap entry under the same two conditions as the good
                            // quantity.
                            if ((!Double.TryParse(_viewModel.QtyScrapMsgText, out _QTY)) || (IsFindDecimal == true)){
                                QtyScrapMsg1.Text = "";
                            }
                        }
                    }            
                }
            }
            catch (Exception ex)
            {
                // _viewModel is non-null here, because everything that can throw runs inside the
                // null-checked branch above.
                _viewModel.PostError(ex);
            }
        
        }
        #endregion


    }
}
