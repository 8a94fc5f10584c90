/*
 * Decides where the app goes at start-up from locally stored data. The constructor starts
 * InitializePage, which loads registration and settings from App.Context, applies the saved
 * language, logs an analytics event and, if needed, restores the profile from the local database.
 * It then calls the given ILoginManager: the register page when nothing is registered, and the
 * passcode page when the login method is UsePasswordOnce and a user or employee profile exists. In
 * every other case it shows the login page, first switching a UsePasswordOnce setting to numeric
 * passcode when no usable profile is found.
 */
using Microsoft.AppCenter.Analytics;
using FenteRio.DataAccess;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.SettingModel;
using FenteRio.Data.Models.WebApiModel;
using PortableResources.Resources;
using System;
using Xamarin.Forms;
using FenteRio.Interface;

namespace FenteRio
{
    public class LoginPage : ContentPage
    {
        ILoginManager _ilm;

        public LoginPage(ILoginManager ilm)
        {
            // InitializePage is async void and returns here at its Task.Yield, so construction
            // finishes before any loading starts. Its errors are handled only by its own catch.
            InitializePage(ilm);
        }

        private async void InitializePage(ILoginManager ilm)
        {
            //read local data for registration information
            try
            {
                // The head keeps its App only once the App's constructor (which builds this page)
                // has returned: a registration read done at once asked the head for its page before.
                await System.Threading.Tasks.Task.Yield();
                _ilm = ilm;

                App.Context.InitializeGPS();

                await App.Context.InitRegistrationContext();
                if (App.Context.Registration.cAppVersion == null)//no registration
                {
                    // Settings are not loaded yet on this path, so the resource culture comes from
                    // the device before the register page opens.
                    AppResources.Culture = DependencyService.Get<CommonUI.Interface.ILocalize>().GetCurrentCultureInfo();
                    ilm.ShowRegisterPage("", 1);
                    return;
                }

                await App.Context.InitSettingsContext();
                //load language from Nova service
                if (App.Context.Settings.cLanguage != null)
                {
                    // Keeps the current App.Language when no language is saved.
                    App.Language = App.Context.Settings.cLanguage;
                }
                // The UI thread takes the saved language's culture from its own queue, so it stays
                // after this method (a culture set in an async method ends with it).
                Device.BeginInvokeOnMainThread(() => DependencyService.Get<CommonUI.Interface.ILocalize>().SetCurrentCultureInfo());

                AppResources.Culture = DependencyService.Get<CommonUI.Interface.ILocalize>().GetCurrentCultureInfo();

                //record analytics
                Analytics.TrackEvent(App.Context.Registration.cRegisterUserID
                    + " / " + App.Context.Registration.cClientID
                    + " / " + App.Context.Registration.cDeviceID);

                // Stays true when no profile is in memory, or the profile has neither a user nor
                // an employee; only then is the local database read.
                bool lGetNewDataFromPSLogin = true;
                if (App.Context.Profile != null)
                {
                    if (App.Context.Profile.User != null || App.Context.Profile.Employee != null) //got user or employee alread, don't need to go to PSlogin
                        lGetNewDataFromPSLogin = false;
                }

                //Get Data from local database if there is any
                if (lGetNewDataFromPSLogin)
                {
                    var mobileprofile = await App.Context.GetMobileProfileFromLocal();
                    // On any other error code the profile is left as it was, possibly null. Under
                    // UsePasswordOnce that leads to one of the branches below that reset the login
                    // method.
                    if (mobileprofile._errorCode == Data.Enumerations.ErrorCodes.Success)
                    {
                        App.Context.Profile = mobileprofile.Data;
                    }
                }
                string id = App.Context.Registration.cRegisterUserID;
                // lIsUser is a nullable bool, and .Value throws when it is empty. The catch below
                // then ends the method before any page is shown.
                bool isUser = App.Context.Registration.lIsUser.Value;
                //just data available and passcode exist
                if (App.Context.Settings.nLoginMethod == (int)LoginMethodEnum.UsePasswordOnce)
                {
                    // Under UsePasswordOnce, a stored user or employee is enough for the passcode
                    // page. Without one, the method is switched to numeric passcode, so later
                    // starts take the plain login-page path instead.
                    Setting s;
                    if (App.Context.Profile != null)
                    {
                        if (App.Context.Profile.User != null || App.Context.Profile.Employee != null)
                        {
                            ilm.ShowPasscodePage();
                        }
                        else //this is when individual approval code data is queued, and user clear it and come back
                        {
                            // Copies the display, pay-period, GPS, notification, grouping and
                            // language values into a fresh Setting, with the login method forced
                            // to numeric passcode and Touch ID turned off.
                            s = new Setting();
                            if (App.Context.Settings != null)
                            {
                                s.nHomePageEnum = App.Context.Settings.nHomePageEnum;
                                s.nPayPeriodEnum = App.Context.Settings.nPayPeriodEnum;
                                s.lUseGPS = App.Context.Settings.lUseGPS;
                                s.cPayCycleDescription = App.Context.Settings.cPayCycleDescription;
                                s.nEmployeeDisplayEnum = App.Context.Settings.nEmployeeDisplayEnum;
                                s.nGroupDisplayEnum = App.Context.Settings.nGroupDisplayEnum;
                                s.lEnableNotification = App.Context.Settings.lEnableNotification;
                                s.nGroupNumberToGroupBy = App.Context.Settings.nGroupNumberToGroupBy;
                                s.cLanguage = App.Context.Settings.cLanguage;
                                s.nLoginMethod = (int)LoginMethodEnum.UseNumericPasscode;
                                s.lUseTouchID = false;
                            }
                            App.Context.SaveMobileSettings(s);
                            // s is a separate object, so the in-memory Settings is updated as well
                            // to match what was saved.
                            App.Context.Settings.nLoginMethod = (int)LoginMethodEnum.UseNumericPasscode;
                            ilm.ShowLoginPage(false, false, "");
                        }
                    }
                    else
                    {
                        // No profile at all gets the same reset as the empty-profile case above
                        // before the login page opens.
                        s = new Setting();
                        if (App.Context.Settings != null)
                        {
                            s.nHomePageEnum = App.Context.Settings.nHomePageEnum;
                            s.nPayPeriodEnum = App.Context.Settings.nPayPeriodEnum;
                            s.lUseGPS = App.Context.Settings.lUseGPS;
                            s.cPayCycleDescription = App.Context.Settings.cPayCycleDescription;
                            s.nEmployeeDisplayEnum = App.Context.Settings.nEmployeeDisplayEnum;
                            s.nGroupDisplayEnum = App.Context.Settings.nGroupDisplayEnum;
                            s.lEnableNotification = App.Context.Settings.lEnableNotification;
                            s.nGroupNumberToGroupBy = App.Context.Settings.nGroupNumberToGroupBy;
                            s.cLanguage = App.Context.Settings.cLanguage;
                            s.nLoginMethod = (int)LoginMethodEnum.UseNumericPasscode;
                            s.lUseTouchID = false;
                        }
                        App.Context.SaveMobileSettings(s);
                        App.Context.Settings.nLoginMethod = (int)LoginMethodEnum.UseNumericPasscode;
                        ilm.ShowLoginPage(false, false, "");
                    }

                }
                //just data available and new registration
                else
                {
                    // Any login method other than UsePasswordOnce goes straight to the login page.
                    ilm.ShowLoginPage(false, false, "");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Failures from any step, including the awaited loads, are reported through
                // Tools.PostError, and the method then ends.
                Tools.PostError(ex);
            }
        }
    }
}
