/*
 * Connects the shared CommonUI screens to this app's pages. It implements the ILoginManager from
 * CommonUI.Interface, and the assembly attribute below registers it with Xamarin
 * DependencyService, so shared code can resolve it without referencing these views. Function keys
 * become views by their nCode, and punch and transfer keys pick a group or individual view from
 * App.Context.CurrentProfileType; page names select views by string. One path pushes the view onto
 * App._MainPage, the other returns it for the caller to place. Main-page and master-detail
 * requests go on to App.loginManager, while the register, login, passcode and logout calls do
 * nothing here.
 */
using CommonUI.Interface;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.CommonUIDependency))]
namespace FenteRio
{
    /// <summary>
    /// Keeps no state of its own; every call reads or forwards to the static members of App.
    /// </summary>
    public class CommonUIDependency : ILoginManager
    {
        /// <summary>
        /// Delegates to App.loginManager, so that must already be set before shared code calls
        /// this.
        /// </summary>
        public void ShowMainPage()
        {
            App.loginManager.ShowMainPage();
        }

        public void ShowRegisterPage(string ClientId, int PageNumber)
        {
            //no need to go to this page
        }

        public void ShowLoginPage(bool pShowPasswordChangedMessage, bool IsRegister, string ClientId)
        {
            //no need to go to this page
        }

        public void ShowPasscodePage()
        {
            //no need to go to this page
        }

        /// <summary>
        /// Left empty, so a logout request from the shared library changes nothing in this app.
        /// </summary>
        public void Logout()
        {
        }

        /// <summary>
        /// Pushes the view for a function key or, when the key is null, the view named by
        /// pPageName. A code or name that matches no case pushes nothing. The key mapping matches
        /// GetNOVAmobilePage(FunctionKey), which returns the page instead of pushing it, so a new
        /// key code has to be added to both.
        /// </summary>
        public async Task NavigateToNOVAmobilePage(FunctionKey pFunctionKeyObj, string pPageName)
        {
            if (pFunctionKeyObj != null)
            {
                switch (pFunctionKeyObj.nCode)
                {
                    //punch related
                    case (int)FunctionKeyCode.SWIPE_N_GO:
                    case (int)FunctionKeyCode.PUNCH_IN:
                    case (int)FunctionKeyCode.PUNCH_OUT:
                        // Only the Group and Individual profile types get a view; any other type
                        // reaches break with nothing pushed. For example, a PUNCH_IN key under a
                        // Group profile opens SwipenGoView, titled with the key's cDescription.
                        if (App.Context.CurrentProfileType == ProfileType.Group)
                        {
                            await App._MainPage.PushAsync(new Views.SwipenGoView(pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription });
                        }
                        else if (App.Context.CurrentProfileType == ProfileType.Individual)
                        {
                            await App._MainPage.PushAsync(new Views.PunchScanView(pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription });
                        }
                        break;
                    case (int)FunctionKeyCode.GROUP_TRANSFER: //group transfer
                        if (App.Context.CurrentProfileType == ProfileType.Group)
                        {
                            await App._MainPage.PushAsync(new Views.GroupTransferView(pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription });
                        }
                        else if (App.Context.CurrentProfileType == ProfileType.Individual)
                        {
                            await App._MainPage.PushAsync(new Views.TeamTransferView(pFunctionKeyObj: pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription });
                        }
                        break;
                    //Team
                    case (int)FunctionKeyCode.TEAM_PUNCH:
                        await App._MainPage.PushAsync(new Views.TeamListView(pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription });
                        break;
                    //time sheets    
                    case (int)FunctionKeyCode.APPROVE_TIMESHEET:
                        await App._MainPage.PushAsync(new CommonUI.Views.ManageTimeSheetView(pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription });
                        break;
                    //update email
                    case (int)FunctionKeyCode.VIEW_PROFILE:
                        // Opens the profile view only when the employee's lAccessProfile flag is
                        // set. This reads App.Context.Profile.Employee, so a loaded profile with
                        // an employee is a precondition.
                        if (App.Context.Profile.Employee.lAccessProfile)
                            await App._MainPage.PushAsync(new Views.EmployeeProfileView() { Title = pFunctionKeyObj.cDescription });
                        break;

                    //Submit Rule
                    case (int)FunctionKeyCode.SUBMIT_RULE:
                        await App._MainPage.PushAsync(new Views.SubmitRuleView() { Title = pFunctionKeyObj.cDescription });
                        break;
                }
            }
            else
            {
                // Names are matched exactly and case-sensitively, and a null name matches nothing.
                // This list includes HRSettingsView, which the string overload of
                // GetNOVAmobilePage does not map.
                switch (pPageName)
                {
                    case "DashboardView":
                        await App._MainPage.PushAsync(new Views.DashboardView(false));
                        break;
                    case "PunchwithBeaconsView":
                        // Pages chosen by name take their titles from AppResources, so the title
                        // follows AppResources.Culture and not a function key's description.
                        await App._MainPage.PushAsync(new Views.PunchwithBeaconsView() { Title = PortableResources.Resources.AppResources.PunchWithBeacons });
                        break;
                    case "HRSettingsView":
                        await App._MainPage.PushAsync(new Views.HRSettingsView() { Title = PortableResources.Resources.AppResources.HRSettings });
                        break;
                }
            }
        }

        public void SetMasterDetailPage(NavigationPage pPage)
        {
            App.loginManager.SetMasterDetailPage(pPage);
        }

        /// <summary>
        /// Builds the page for a function key without showing it, using the same rules as
        /// NavigateToNOVAmobilePage. Returns null for a null key, an unmatched code, a profile type
        /// other than Group or Individual, or a profile view the employee may not open.
        /// </summary>
        public Page GetNOVAmobilePage(FunctionKey pFunctionKeyObj)
        {
            Page page = null;
            if (pFunctionKeyObj != null)
            {
                switch (pFunctionKeyObj.nCode)
                {
                    //punch related
                    case (int)FunctionKeyCode.SWIPE_N_GO:
                    case (int)FunctionKeyCode.PUNCH_IN:
                    case (int)FunctionKeyCode.PUNCH_OUT:
                        if (App.Context.CurrentProfileType == ProfileType.Group)
                        {
                            page = new Views.SwipenGoView(pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription };
                        }
                        else if (App.Context.CurrentProfileType == ProfileType.Individual)
                        {
                            page = new Views.PunchScanView(pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription };
                        }
                        break;
                    case (int)FunctionKeyCode.GROUP_TRANSFER: //group transfer
                        if (App.Context.CurrentProfileType == ProfileType.Group)
                        {
                            page = new Views.GroupTransferView(pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription };

                        }
                        else if (App.Context.CurrentProfileType == ProfileType.Individual)
                        {
                            page = new Views.TeamTransferView(pFunctionKeyObj: pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription };
                        }
                        break;
                    //Team
                    case (int)FunctionKeyCode.TEAM_PUNCH:
                        page = new Views.TeamListView(pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription };
                        break;
                    //time sheets    
                    case (int)FunctionKeyCode.APPROVE_TIMESHEET:
                        page = new CommonUI.Views.ManageTimeSheetView(pFunctionKeyObj) { Title = pFunctionKeyObj.cDescription };
                        break;
                    //update email
                    case (int)FunctionKeyCode.VIEW_PROFILE:
                        if (App.Context.Profile.Employee.lAccessProfile)
                            page = new Views.EmployeeProfileView() { Title = pFunctionKeyObj.cDescription };
                        break;
                    //submit rule
                    case (int)FunctionKeyCode.SUBMIT_RULE:
                        page = new Views.SubmitRuleView() { Title = pFunctionKeyObj.cDescription };
                        break;
                }
            }

            return page;
        }

        /// <summary>
        /// Maps a page name to a new view, or to null if the name is not one of these six. Unlike
        /// the name list in NavigateToNOVAmobilePage, it includes the menu, settings,
        /// logout-confirm and beacon-near views but not HRSettingsView.
        /// </summary>
        public Page GetNOVAmobilePage(string pPage)
        {
            Page page = null;
            if (pPage == "SettingsMDView")
            {
                page = new Views.SettingsMDView();
            }
            else if (pPage == "MenuMDView")
            {
                page = new Views.MenuMDView();
            }
            else if (pPage == "LogoutConfirmMDView")
            {
                page = new Views.LogoutConfirmMDView();
            }
            else if (pPage == "DashboardView")
            {
                page = new Views.DashboardView(false);
            }
            else if (pPage == "PunchwithBeaconsView")
            {
                page = new Views.PunchwithBeaconsView() { Title = PortableResources.Resources.AppResources.PunchWithBeacons };
            }
            else if (pPage == "BeaconNearView")
            {
                page = new Views.BeaconNearView();
            }
            return page;
        }

        /// <summary>
        /// Wraps the page in a new NavigationPage before passing it on, so callers hand over a bare
        /// page while SetMasterDetailPage gets one that supports pushing further pages.
        /// </summary>
        public void SetNOVAmobileMasterDetailPage(Page pPage)
        {
            App.loginManager.SetMasterDetailPage(new NavigationPage(pPage));
        }
    }
}
