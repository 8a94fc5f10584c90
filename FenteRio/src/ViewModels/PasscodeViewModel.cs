/*
 * Runs a four-digit passcode screen that either sets up a new passcode (entered twice and
 * compared) or checks one for login, settings access or resume, with a biometric (touch or face)
 * path alongside. Digits come in through the numbered button commands into KeyPressed, or through
 * KeyPressAction into four Pin text slots. Once four digits are collected, a setup page moves to
 * EnableTouchID and SaveSettings, while a check page goes to ValidateUser. Login checks call the
 * server through App.Context.GetMobileAuthentication and, on success, ShowMainPageVersionCheck
 * compares versions before the main page opens; the other check pages compare against the PIN
 * stored on the local profile. Shared state includes _passcodeString, the attempt counters and the
 * global App.Context, which several failure paths rebuild, and outcomes reach other screens as
 * MessagingCenter messages such as "SaveSuccess", "UntrustedDevice" and "OfflineConfirmMsg".
 */
#region

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using FenteRio.Converters;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Interface;
using PortableResources.Resources;
using FenteRio.Views;
using CommonUI.Interface;
using ILoginManager = FenteRio.Interface.ILoginManager;
using CommonUI.ViewModels;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Xamarin.Forms;
using SettingModel = FenteRio.Data.Models.SettingModel;
using SessionModel = FenteRio.Data.Models.SessionModel;
using AuthenticationModel = FenteRio.Data.Models.AuthenticationModel;
using DataResponse = FenteRio.Data.Models.WebApiModel.DataResponse<string>;

#endregion

namespace FenteRio.ViewModels
{
    /// <summary>
    /// Members such as IsBusy, _navigation, DisplayError, PostError, IsDeviceValid,
    /// CheckNetworkConnection and GetNotificationToken are used here without being declared in this
    /// class, so they come from BaseViewModel or its ancestors.
    /// </summary>
    public class PasscodeViewModel : BaseViewModel
    {
        #region Attributes

        /// <summary>
        /// Set once in the constructor. It decides whether four digits start the setup-and-confirm
        /// flow (SavePasscode) or a check through ValidateUser, and which screen follows a
        /// successful check.
        /// </summary>
        public PageType _pageType;
        /// <summary>
        /// Digits typed so far in the keypad flow, or the joined four-digit value in the Pin-box
        /// flow. SaveSettings stores it as the local PIN and the login calls send it to the server,
        /// so it must hold the entered value when those run.
        /// </summary>
        public string _passcodeString = "";
        /// <summary>
        /// First complete entry, kept by KeyPressed during setup so that the second entry can be
        /// compared with it.
        /// </summary>
        String _prevPasscodeString = "";
        /// <summary>
        /// Counts completed four-digit entries in KeyPressed's setup flow. A value of 1 means the
        /// first entry was taken and 2 triggers the comparison; it returns to 0 after a mismatch.
        /// </summary>
        int _attemptCount;
        /// <summary>
        /// Wrong passcodes on this view model across server and local checks. After each miss the
        /// message shows 5 minus this count, and once the count passes 4 the login method is
        /// switched to password.
        /// </summary>
        int _incorrentPinCount;
        string _description;

        #region Settings Passcode

        /// <summary>
        /// Login manager used to show the login or main page; RefreshVerifyToken and the
        /// wrong-attempt paths fall back to App.Logout when it is null.
        /// </summary>
        ILoginManager _ILM;
        /// <summary>
        /// Platform biometric service taken from DependencyService. EnableTouchID,
        /// AuthenticateUserTouchID and CheckTouchOrFace fetch it again, and ValidateUser and
        /// GoToOfflineMode use whichever instance was stored last.
        /// </summary>
        public ITouchID TouchIDInterface;
        /// <summary>
        /// First Pin-box entry, kept by KeyPressAction during setup for the confirm step.
        /// </summary>
        public String _prevPinString = "";
        /// <summary>
        /// Setup stage for the Pin-box flow: 0 waits for the first entry and 1 waits for the
        /// confirmation.
        /// </summary>
        public int _attemptPinCount = 0;
        /// <summary>
        /// Set when the beacon punch option is chosen from the shortcut sheet, just before that
        /// page is pushed.
        /// </summary>
        public bool _isBeaconPunch;

        /// <summary>
        /// Each of these four flags turns true when the keypad flow reaches that digit count, so
        /// the view can fill one indicator per digit; ClearPin resets all four.
        /// </summary>
        bool _firstEntered;
        bool _secondEntered;
        bool _thirdEntered;
        bool _fourthEntered;
        /// <summary>
        /// False on the setup and settings-check pages and true on the others, as set in the
        /// constructor.
        /// </summary>
        bool _showImage = false;
        bool _isIOS = false;
        string _MenuTitle;
        string _MobileVersion;
        /// <summary>
        /// True on the SavePasscode and CheckPasscode_Settings pages only.
        /// </summary>
        bool _isSaveSettings;
        string _displaytext;
        /// <summary>
        /// Written by CheckTouchOrFace to decide which biometric icon the manage view shows.
        /// </summary>
        bool _hasTouchDevice = false;
        bool _hasFaceDevice = false;

        /// <summary>
        /// Four single-character slots for the Pin boxes. KeyPressAction fills the first empty one,
        /// BACK clears the last filled one, and the four are joined in order to form the passcode.
        /// </summary>
        string _Pin1Text;
        string _Pin2Text;
        string _Pin3Text;
        string _Pin4Text;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Each property below stores its field and raises OnPropertyChanged with a name string
        /// that has to match the property name exactly, because the change notice is matched by
        /// that text.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value; OnPropertyChanged("Description");
            }
        }

        public bool FirstEntered
        {
            get { return _firstEntered; }
            set { _firstEntered = value; OnPropertyChanged("FirstEntered"); }
        }

        public bool SecondEntered
        {
            get { return _secondEntered; }
            set { _secondEntered = value; OnPropertyChanged("SecondEntered"); }
        }

        public bool ThirdEntered
        {
            get { return _thirdEntered; }
            set { _thirdEntered = value; OnPropertyChanged("ThirdEntered"); }
        }

        public bool FourthEntered
        {
            get { return _fourthEntered; }
            set { _fourthEntered = value; OnPropertyChanged("FourthEntered"); }
        }

        /// <summary>
        /// False on the setup and settings-check pages and true on every other page type.
        /// </summary>
        public bool ShowImage
        {
            get { return _showImage; }
            set { _showImage = value; OnPropertyChanged("ShowImage"); }
        }

        /// <summary>
        /// One command per keypad digit; each one hands its digit to KeyPressed.
        /// </summary>
        public ICommand OneButtonAction { get; set; }
        public ICommand TwoButtonAction { get; set; }
        public ICommand ThreeButtonAction { get; set; }
        public ICommand FourButtonAction { get; set; }
        public ICommand FiveButtonAction { get; set; }
        public ICommand SixButtonAction { get; set; }
        public ICommand SevenButtonAction { get; set; }
        public ICommand EightButtonAction { get; set; }
        public ICommand NineButtonAction { get; set; }
        public ICommand ZeroButtonAction { get; set; }
        /// <summary>
        /// Resets the keypad flow through ClearPin. The attempt counters and the Pin text slots are
        /// kept as they are.
        /// </summary>
        public ICommand ClearButtonAction { get; set; }
        public ICommand ShortcutAction { get; set; }
        public ICommand TermsOfUseAction { get; set; }

        /// <summary>
        /// Runs RefreshVerifyToken, which drops the stored verify token and shows the login page.
        /// </summary>
        public ICommand PasscodeLoginAction { get; set; }
        public ICommand ClearPasswordAction { get; set; }
        /// <summary>
        /// The touch and face commands both run the same AuthenticateUserTouchID call, so they
        /// differ only in which button the view binds to them.
        /// </summary>
        public ICommand TouchAction { get; set; }
        public ICommand FaceAction { get; set; }
        /// <summary>
        /// Takes a digit, "BACK" or "CLEAR" as its parameter and drives the Pin-box flow.
        /// </summary>
        public ICommand KeyPressAction { get; set; }

        public bool isIOS
        {
            get { return _isIOS; }
            set { _isIOS = value; OnPropertyChanged("isIOS"); }
        }

        public string MenuTitle
        {
            get { return _MenuTitle; }
            set { _MenuTitle = value; OnPropertyChanged("MenuTitle"); }
        }

        /// <summary>
        /// Passed to ShowMainPageVersionCheck after first-time passcode setup. When it is empty,
        /// that method takes the version from App.Context or from the server.
        /// </summary>
        public string MobileVersion
        {
            get { return _MobileVersion; }
            set { _MobileVersion = value; OnPropertyChanged("MobileVersion"); }
        }
        /// <summary>
        /// True on the setup and settings-check pages; the constructor sets it from the page type.
        /// </summary>
        public bool isSaveSettings
        {
            get { return _isSaveSettings; }
            set { _isSaveSettings = value; OnPropertyChanged("isSaveSettings"); }
        }

        /// <summary>
        /// Prompt shown above the Pin boxes. It changes to the confirm, mismatch or
        /// remaining-attempts text as entry goes on.
        /// </summary>
        public string displaytext
        {
            get { return _displaytext; }
            set { _displaytext = value; OnPropertyChanged("displaytext"); }
        }

        /// <summary>
        /// Both biometric flags start false and change only in CheckTouchOrFace.
        /// </summary>
        public bool hasTouchDevice
        {
            get { return _hasTouchDevice; }
            set { _hasTouchDevice = value; OnPropertyChanged("hasTouchDevice"); }
        }

        public bool hasFaceDevice
        {
            get { return _hasFaceDevice; }
            set { _hasFaceDevice = value; OnPropertyChanged("hasFaceDevice"); }
        }

        public string Pin1Text
        {
            get { return _Pin1Text; }
            set { _Pin1Text = value; OnPropertyChanged("Pin1Text"); }
        }

        public string Pin2Text
        {
            get { return _Pin2Text; }
            set { _Pin2Text = value; OnPropertyChanged("Pin2Text"); }
        }

        public string Pin3Text
        {
            get { return _Pin3Text; }
            set { _Pin3Text = value; OnPropertyChanged("Pin3Text"); }
        }

        public string Pin4Text
        {
            get { return _Pin4Text; }
            set { _Pin4Text = value; OnPropertyChanged("Pin4Text"); }
        }
        #endregion

        #region Add Spot

        /// <summary>
        /// Posts the "Hamburger" message to any subscriber that handles it; the view model keeps no
        /// state for it.
        /// </summary>
        public ICommand OnTapCommand { get; protected set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the collaborators and the page type, sets the prompts and panel flags for that
        /// page type, reads the device location mode into App.Context, and wires each command to
        /// its handler.
        /// </summary>
        public PasscodeViewModel(ILoginManager ILM, INavigation navigation, PageType pPageType, bool pFromLogout)
        {
            this._navigation = navigation;
            this._ILM = ILM;
            this._pageType = pPageType;
            Description = AppResources.EnterPasscodeMsg;
            displaytext = AppResources.EnterPasscode;
            // The location mode is read from the platform tools service each time one of these
            // view models is built and is kept in the shared App.Context.
            App.Context.LocationMode = DependencyService.Get<ITools>(DependencyFetchTarget.GlobalInstance).GetLocationMode();

            // Setup and settings-check share the settings layout without the image. Only setup
            // switches the prompt to the set-up text, so a settings check keeps the enter-passcode
            // prompt.
            if (pPageType == PageType.SavePasscode || pPageType == PageType.CheckPasscode_Settings)
            {
                ShowImage = false;
                this.isSaveSettings = true;
                if (pPageType == PageType.SavePasscode)
                {
                    displaytext = AppResources.SetupPasscode;
                }
            }
            else
            {
                ShowImage = true;
                this.isSaveSettings = false;
            }
            // Device.OnPlatform takes its iOS, Android and Windows Phone values in that order, so
            // this is true on iOS and Windows Phone and false on Android.
            this.isIOS = Device.OnPlatform(true, false, true);

            OnTapCommand = new Command(() =>
            {
                MessagingCenter.Send(this, "Hamburger");
            });

            // Each digit button appends its number through KeyPressed. This path is separate from
            // KeyPressAction, which fills the Pin text slots.
            OneButtonAction = new Command(() =>
            {
                this.KeyPressed(1);
            });
            TwoButtonAction = new Command(() =>
            {
                this.KeyPressed(2);
            });
            ThreeButtonAction = new Command(() =>
            {
                this.KeyPressed(3);
            });
            FourButtonAction = new Command(() =>
            {
                this.KeyPressed(4);
            });
            FiveButtonAction = new Command(() =>
            {
                this.KeyPressed(5);
            });
            SixButtonAction = new Command(() =>
            {
                this.KeyPressed(6);
            });
            SevenButtonAction = new Command(() =>
            {
                this.KeyPressed(7);
            });
            EightButtonAction = new Command(() =>
            {
                this.KeyPressed(8);
            });
            NineButtonAction = new Command(() =>
            {
                this.KeyPressed(9);
            });
            ZeroButtonAction = new Command(() =>
            {
                this.KeyPressed(0);
            });
            ClearButtonAction = new Command(() =>
            {
                this.ClearPin();
            });

            // Handles the Pin-box keypad: a number fills the next empty slot, BACK clears the last
            // filled slot and CLEAR empties all four. A null parameter, or one that neither parses
            // as an int nor equals those words, does nothing.
            KeyPressAction = new Command((obj) =>
             {
                 if (obj != null)
                 {
                     int value = 0;
                     // When all four slots are already full as a new key arrives, they are emptied
                     // first, so a fifth press begins a new entry with that key. Example: slots 1,
                     // 2, 3, 4 and key 7 leave 7 in the first slot. This runs before the key is
                     // examined, so BACK on a full set also ends with all four empty.
                     if (Pin1Text != "" && Pin1Text != null && Pin2Text != "" && Pin2Text != null
                         && Pin3Text != "" && Pin3Text != null && Pin4Text != "" && Pin4Text != null)
                     {
                         this.clearPasscode();
                     }
                     // A parameter such as "12" also parses and fills one slot with two
                     // characters; the length check below catches it once all four slots are
                     // filled.
                     if (int.TryParse(obj.ToString(), out value))
                     {
                         if (Pin1Text == "" || Pin1Text == null)
                             Pin1Text = obj.ToString();
                         else if (Pin2Text == "" || Pin2Text == null)
                             Pin2Text = obj.ToString();
                         else if (Pin3Text == "" || Pin3Text == null)
                             Pin3Text = obj.ToString();
                         else if (Pin4Text == "" || Pin4Text == null)
                             Pin4Text = obj.ToString();
                         // Only a complete set of four slots goes on to joining, comparing or
                         // validating.
                         if (Pin1Text != "" && Pin1Text != null && Pin2Text != "" && Pin2Text != null 
                             && Pin3Text != "" && Pin3Text != null && Pin4Text != "" && Pin4Text != null)
                         {
                             // A slot longer than one character stops processing with a message.
                             // The slots stay filled, so the next key press empties them through
                             // the full-set check above.
                             if (Pin1Text.Length > 1 || Pin2Text.Length > 1 || Pin3Text.Length > 1 || Pin4Text.Length > 1)
                             {
                                 displaytext = "Only 1 number can be entered per text box";
                                 return;
                             }
                             else {
                                 // The slots are joined in order: slots 1, 2, 3 and 4 holding 1,
                                 // 2, 3 and 4 give "1234".
                                 this._passcodeString = this.Pin1Text + this.Pin2Text + this.Pin3Text + this.Pin4Text;
                                 // Every page type other than SavePasscode sends the joined value
                                 // on to ValidateUser.
                                 if (this._pageType == PageType.SavePasscode)
                                 {
                                     // On the first complete entry the value is kept, the slots
                                     // are cleared and the prompt asks for confirmation.
                                     if (this._attemptPinCount == 0)
                                     {
                                         displaytext = AppResources.ConfirmPasscode;
                                         this._prevPinString = this._passcodeString;
                                         this.clearPasscode();
                                         _attemptPinCount += 1;
                                     }
                                     else if (this._attemptPinCount == 1)
                                     {
                                         // A matching confirmation moves on to the biometric offer
                                         // or to saving. A mismatch resets the previous entry, the
                                         // passcode and the stage, so entry starts over from the
                                         // first step with the mismatch message showing.
                                         if (this._passcodeString == this._prevPinString)
                                         {
                                             this.EnableTouchID();
                                         }
                                         else
                                         {
                                             this.clearPasscode();
                                             this._prevPinString = "";
                                             this._passcodeString = "";
                                             this._attemptPinCount = 0;
                                             this.displaytext = AppResources.PasscodeDoNotMatchMsg;
                                         }
                                     }
                                 }
                                 else
                                     this.ValidateUser();
                             }
                         }
                     }
                     else if (obj.ToString() == "BACK")
                     {
                         // Backspace clears the highest filled slot, one slot per press.
                         if (Pin4Text != "" && Pin4Text != null)
                         {
                             Pin4Text = "";
                         }
                         else if (Pin3Text != "" && Pin3Text != null)
                         {
                             Pin3Text = "";
                         }
                         else if (Pin2Text != "" && Pin2Text != null)
                         {
                             Pin2Text = "";
                         }
                         else if (Pin1Text != "" && Pin1Text != null)
                         {
                             Pin1Text = "";
                         }
                     }
                     else if (obj.ToString() == "CLEAR")
                     {
                         this.clearPasscode();
                     }
                 }
             });

            // Builds an action sheet with a beacon punch entry and an unregister entry. The close
            // entry depends on the platform: iOS gets a cancel button, Android gets a plain item
            // whose action returns at once, and Windows Phone gets no close entry.
            ShortcutAction = new Command(() =>
            {
                ActionSheetConfig config = new ActionSheetConfig();
                config.Title = AppResources.Settings;
                config.Add(AppResources.PunchWithBeacons, action: async () =>
                {
                    // Sends UnfocusEntry and waits 600 ms before setting the flag and pushing the
                    // beacon page, so the subscriber to that message can act before the page
                    // changes.
                    MessagingCenter.Send(this, "UnfocusEntry");
                    await Task.Delay(600);
                    _isBeaconPunch = true;
                    _navigation.PushAsync(new PunchwithBeaconsView(_navigation, false) { Title = AppResources.PunchWithBeacons });
                }, "dialog_beacon_banned_white66.png");
                config.Add(AppResources.UnregisterDevice, action: () =>
                {
                    // This entry only posts UnregisterConfirm. The server call is in the
                    // UnregisterConfirm method, which the sheet does not call directly.
                    MessagingCenter.Send(this, "UnregisterConfirm");
                }, "dialog_phone_banned_blue66.png");
                if (Device.OnPlatform(true, false, false))
                {
                    config.SetCancel(AppResources.Close);
                }
                else if (Device.OnPlatform(false, true, false))
                {
                    config.Add(AppResources.Close, action: () =>
                    {
                        return;
                    });
                }

                UserDialogs.Instance.ActionSheet(config);
            });

            // Pushes a web page view showing the terms of use, titled with the localized terms
            // text.
            TermsOfUseAction = new Command(async () =>
            {
                await _navigation.PushAsync(new WebPageView("https://services.example/static/TOS.html", AppResources.TermsOfUse) { Title = AppResources.TermsOfUse });
            });

            this.PasscodeLoginAction = new Command(async () =>
            {
                RefreshVerifyToken();
            });

            // Only posts ClearPin; this view model's own passcode state is left untouched.
            this.ClearPasswordAction = new Command(() =>
            {
                MessagingCenter.Send<PasscodeViewModel>(this, "ClearPin");
            });

            this.TouchAction = new Command(() =>
            {
                this.AuthenticateUserTouchID();
            });

            this.FaceAction = new Command(() =>
            {
                this.AuthenticateUserTouchID();
            });
        }

        /// <summary>
        /// On the login and resume check pages, biometric authentication starts at once when the
        /// saved settings enable it. CheckPasscode has the same value as CheckPasscode_Login, so it
        /// passes this test as well; the other page types do nothing.
        /// </summary>
        public void LoadFromLogout()
        {
            if ((_pageType == PageType.CheckPasscode_Login || this._pageType == PageType.CheckPasscode_Resume))
            {
                if (App.Context.Settings.lUseTouchID)
                    this.AuthenticateUserTouchID();
            }
        }
        #endregion

        /// <summary>
        /// Empties the four Pin slots only; _passcodeString and the counters keep their values.
        /// </summary>
        private void clearPasscode()
        {
            Pin1Text = "";
            Pin2Text = "";
            Pin3Text = "";
            Pin4Text = "";
        }

        /// <summary>
        /// Clears the stored verify token and saves the registration before the login page is
        /// shown, so no old token remains for the next login. With no login manager it logs out
        /// instead.
        /// </summary>
        private void RefreshVerifyToken()
        {
            if (_ILM != null)
            {
                App.Context.Registration.cVerifyToken = "";
                App.Context.UpdateRegistration();
                _ILM.ShowLoginPage();
            }
            else
            {
                App.Logout();
            }
        }

        #region Methods

        /// <summary>
        /// Appends a digit to _passcodeString and raises the matching indicator flag; at exactly
        /// four digits it runs the two-step setup or hands the value to ValidateUser. Example in
        /// setup: 1, 2, 3, 4 sets _attemptCount to 1, keeps "1234" and clears; 1, 2, 3, 4 again
        /// makes it 2, the strings match, and EnableTouchID runs.
        /// </summary>
        private void KeyPressed(int pNumber)
        {
            this._passcodeString = _passcodeString + pNumber;
            if (_passcodeString.Length == 1)
                this.FirstEntered = true;
            else if (_passcodeString.Length == 2)
                this.SecondEntered = true;
            else if (_passcodeString.Length == 3)
                this.ThirdEntered = true;
            else if (_passcodeString.Length == 4)
                this.FourthEntered = true;
            // Only the press that brings the length to exactly four counts as a completed entry.
            if (_passcodeString.Length == 4)
            {
                _attemptCount++;
                if (this._pageType == PageType.SavePasscode)
                {
                    if (this._attemptCount == 1)
                    {
                        this.Description = AppResources.ConfirmPasscodeMsg;
                        _prevPasscodeString = _passcodeString;
                        this.ClearPin();
                    }
                    // Reached on the second completed entry. On the first, _attemptCount is 1 and
                    // this block is skipped, and the string has already been cleared by then.
                    if (this._attemptCount == 2)
                    {
                        if (this._prevPasscodeString == this._passcodeString)
                        {
                            // App.SetupPasscode is cleared once a matching pair is confirmed,
                            // before the biometric step begins.
                            this.IsBusy = true;
                            App.SetupPasscode = false;
                            this.EnableTouchID();
                        }
                        else
                        {
                            // On a mismatch the counter returns to 0, so the next four digits
                            // count as a new first entry and _prevPasscodeString is overwritten at
                            // that point.
                            this.Description = AppResources.PasscodeDoNotMatchMsg;
                            this._attemptCount = 0;
                            this.ClearPin();
                        }
                    }
                }
                else
                    this.ValidateUser();
            }
        }

        /// <summary>
        /// Runs after a passcode is confirmed. With a biometric sensor it posts
        /// TouchIDEnableConfirm with "TOUCH", or with "FACE" on iOS, for a subscriber to handle;
        /// without a sensor it saves settings with passcode as the login method.
        /// </summary>
        private void EnableTouchID()
        {
            TouchIDInterface = DependencyService.Get<ITouchID>(DependencyFetchTarget.GlobalInstance);
            bool touch = false;
            if (TouchIDInterface != null)
                touch = TouchIDInterface.HasTouchDevice();
            if (touch)
            {
                BiometricsType type = TouchIDInterface.BiometricsType();
                if (type == BiometricsType.TouchID)
                {
                    MessagingCenter.Send<PasscodeViewModel, string>(this, "TouchIDEnableConfirm","TOUCH");
                }
                // Face recognition is offered on iOS only; on other platforms a FaceID type sends
                // no message.
                if (Device.OnPlatform(true, false, false))//iOS
                {
                    if (type == BiometricsType.FaceID)
                    {
                        MessagingCenter.Send<PasscodeViewModel, string>(this, "TouchIDEnableConfirm","FACE");
                    }
                }
            }
            else
            {
                // No sensor was found, so passcode becomes the login method straight away.
                SaveSettings(LoginMethod.PASSCODE);
            }
        }

        /// <summary>
        /// Copies the current settings into a new Setting record with the chosen login method,
        /// saves it through App.Context, and then stores the password and the current
        /// _passcodeString as the local PIN on the user or employee profile. With PASSCODE it also
        /// ends the screen: during first-time login setup it sends SaveSuccess and goes on to the
        /// version check and main page, otherwise it closes the screen and then sends SaveSuccess.
        /// </summary>
        public async Task SaveSettings(LoginMethod pLoginMethod)
        {
            this.IsBusy = true;
            SettingModel.Setting pSetting = new SettingModel.Setting();
            pSetting.nHomePageEnum = App.Context.Settings.nHomePageEnum;
            pSetting.nPayPeriodEnum = App.Context.Settings.nPayPeriodEnum;
            pSetting.lUseGPS = App.Context.Settings.lUseGPS;
            pSetting.cPayCycleDescription = App.Context.Settings.cPayCycleDescription;
            pSetting.nEmployeeDisplayEnum = App.Context.Settings.nEmployeeDisplayEnum;
            pSetting.nGroupDisplayEnum = App.Context.Settings.nGroupDisplayEnum;
            pSetting.lEnableNotification = App.Context.Settings.lEnableNotification;
            pSetting.nGroupNumberToGroupBy = App.Context.Settings.nGroupNumberToGroupBy;
            pSetting.cLanguage = App.Context.Settings.cLanguage;

            App.Context.Settings.nLoginMethod = (int)pLoginMethod;
            pSetting.nLoginMethod = (int)pLoginMethod;

            // Touch ID keeps its current setting only for passcode login; any other method stores
            // it as off in the new record.
            pSetting.lUseTouchID = (pLoginMethod == LoginMethod.PASSCODE ? App.Context.Settings.lUseTouchID : false);

            // The dashboard key list is copied only when it is non-null and non-empty; otherwise
            // that field stays as the new Setting was constructed.
            if (App.Context.Settings.cDashBoardFunctionKeyList != null && App.Context.Settings.cDashBoardFunctionKeyList.Length > 0)
            {
                pSetting.cDashBoardFunctionKeyList = App.Context.Settings.cDashBoardFunctionKeyList;
            }

            pSetting.lDashBoardTap1 = App.Context.Settings.lDashBoardTap1;
            pSetting.lDashBoardTap2 = App.Context.Settings.lDashBoardTap2;
            pSetting.lDashBoardTap3 = App.Context.Settings.lDashBoardTap3;

            await App.Context.SaveMobileSettings(pSetting);

            // lIsUser is nullable, and null is treated as an employee profile here.
            var isUser = App.Context.Registration.lIsUser ?? false;
            if (isUser)
                App.Context.Profile.User.cPassword = App.Context.Password;//used in online
            else
                App.Context.Profile.Employee.cPassword = App.Context.Password;//used in online
            // _passcodeString becomes the offline PIN that AuthenticatePasscode later compares
            // against.
            if (isUser)
                App.Context.Profile.User.cLocalPassPin = _passcodeString;//used in offline
            else
                App.Context.Profile.Employee.cLocalPassPin = _passcodeString;

            await App.Context.UpdateProfileInLocal();
            this.IsBusy = false;

            // Only passcode login ends the screen here. For other methods navigation is left to
            // the caller, as the wrong-attempt paths do after they call this.
            if (pLoginMethod == LoginMethod.PASSCODE)
            {
                if (App.SetupLoginPasscode)
                {
                    MessagingCenter.Send<PasscodeViewModel>(this, "SaveSuccess");
                    App.SetupLoginPasscode = false;
                    await ShowMainPageVersionCheck(MobileVersion);
                }
                else
                {
                    this.CloseScreen();
                    MessagingCenter.Send<PasscodeViewModel>(this, "SaveSuccess");
                }
            }
        }

        /// <summary>
        /// Resets the keypad flow by emptying _passcodeString and all four indicator flags; the Pin
        /// slots and the counters are not touched.
        /// </summary>
        private void ClearPin()
        {
            this._passcodeString = "";
            this.FirstEntered = false;
            this.SecondEntered = false;
            this.ThirdEntered = false;
            this.FourthEntered = false;
        }

        /// <summary>
        /// Checks a completed passcode. On the login page it first applies the SSO token rule, then
        /// authenticates on the server with the stored password and the passcode and branches on
        /// the error code. On the settings and resume pages it compares with the locally stored
        /// PIN. Any exception is posted, shown as a generic error and clears IsBusy.
        /// </summary>
        private async void ValidateUser()
        {
            // An untrusted device stops here and only notifies subscribers; IsBusy has not been
            // set yet.
            if (!this.IsDeviceValid())
            {
                MessagingCenter.Send<PasscodeViewModel>(this, "UntrustedDevice");
                return;
            }

            this.IsBusy = true;
            try
            {
                string pPassword = await App.Context.GetStoredPassword();
                // When the shared TouchIDStatus is 1, the biometric listener is switched off
                // before the passcode is checked.
                if (CommonUI.App.TouchIDStatus == 1) {
                    TouchIDInterface.TouchIDSetListen(false);
                }
                if (this._pageType == PageType.CheckPasscode_Login)
                {
                    // With SSO on, login needs a non-empty verify token whose expiry date is set
                    // and not yet past. A missing token, a missing expiry or an expiry before now
                    // sends the user back to login through RefreshVerifyToken.
                    if (App.Context.Registration.IsSSOEnable && (App.Context.Registration.cVerifyToken == null || App.Context.Registration.cVerifyToken.Length == 0 || !App.Context.Registration.tVerifyTokenExpireDate.HasValue || (App.Context.Registration.tVerifyTokenExpireDate ?? DateTime.MinValue).CompareTo(DateTime.Now) < 0))
                    {
                        RefreshVerifyToken();
                        this.IsBusy = false;
                        return;
                    }
                    var authResult = new FenteRio.Data.Models.WebApiModel.DataResponse<AuthenticationModel.MobileAuthentication>();
                    // The network flag reflects the current connection, and GoToOfflineMode
                    // repeats this call with false. The literal version string passed here is the
                    // same one ShowMainPageVersionCheck compares against.
                    authResult = await App.Context.GetMobileAuthentication<AuthenticationModel.MobileAuthentication>(App.Context.Registration.cRegisterUserID, pPassword,
                        this.CheckNetworkConnection(), this.GetNotificationToken(),_passcodeString,"23.08.428",
                        "",CommonUI.App.AppType);
                    if (authResult._errorCode == ErrorCodes.OK)
                    {
                        // Even after a successful server check, SSO login looks at the token
                        // again: only a non-empty token whose expiry is now or later reaches the
                        // main page, and anything else shows the login page.
                        if (App.Context.Registration.IsSSOEnable) {
                            if (App.Context.Registration.cVerifyToken == null || !App.Context.Registration.tVerifyTokenExpireDate.HasValue)
                            {
                                _ILM.ShowLoginPage(true);
                                this.IsBusy = false;
                            }
                            else if (App.Context.Registration.cVerifyToken.Length > 0)
                            {
                                if ((App.Context.Registration.tVerifyTokenExpireDate ?? DateTime.MinValue).CompareTo(DateTime.Now) >= 0)
                                {
                                    await ShowMainPageVersionCheck();
                                }
                                else
                                {
                                    _ILM.ShowLoginPage(true);
                                    this.IsBusy = false;
                                }
                            }
                            else
                            {
                                _ILM.ShowLoginPage(true);
                                this.IsBusy = false;
                            }
                        } else {
                            await ShowMainPageVersionCheck();
                        }
                        
                    }
                    else if (authResult._errorCode == ErrorCodes.TokenExpired)
                    {
                        // A rejected token is cleared and saved before the login page opens, so no
                        // stale token is kept.
                        App.Context.Registration.cVerifyToken = "";
                        App.Context.UpdateRegistration();
                        _ILM.ShowLoginPage(true);
                        this.IsBusy = false;
                    }
                    else if (authResult._errorCode == ErrorCodes.AccountNotRegisterOnDevice)
                    {
                        // The account is no longer registered on this device. Local tables are
                        // dropped, App.Context is rebuilt on a new connection, CommonUI.App is
                        // created again with it, language and period session are reset to empty
                        // and -1, the culture is read again, and the register page is shown.
                        await App.Context.DropTables();
                        App.Context = new DataAccess.DataContext(DependencyService.Get<DataAccess.ISQLite>(DependencyFetchTarget.GlobalInstance).GetConnection(), AppResources.DefaultErrorMessage, DeviceType.None);
                        new CommonUI.App(App.Context, App.ShowTitle);
                        App.Language = "";
                        App.nPeriodSession = -1;
                        CommonUI.App.nPeriodSession = -1;
                        App.Context.Session = new SessionModel.Session();
                        AppResources.Culture = DependencyService.Get<ILocalize>(DependencyFetchTarget.GlobalInstance).GetCurrentCultureInfo();
                        App.loginManager.ShowRegisterPage("", 1);
                    }
                    else if (authResult._errorCode == ErrorCodes.ConnectionError && (authResult._errorDescription.ToUpper().Contains("CONNECTFAILURE") || authResult._errorDescription.ToUpper().Contains("RECEIVEFAILURE")))
                    {
                        // Only connect or receive failures, matched in the upper-cased error
                        // description, ask about offline mode. The 0 argument matches
                        // OfflineLoginType.DEFAULT, the passcode branch of GoToOfflineMode.
                        MessagingCenter.Send(this, "OfflineConfirmMsg", 0);
                    }
                    else
                    {
                        // Wrong PIN reported by the server. After the fifth miss the login method
                        // reverts to password and the login page opens with the token cleared;
                        // before that the message shows how many tries remain. Example: the third
                        // miss shows 5 - 3 = 2.
                        if (authResult._errorCode == ErrorCodes.InvalidPin)
                        {
                            this._incorrentPinCount++;
                            if (_incorrentPinCount > 4)
                            {
                                await SaveSettings(LoginMethod.PASSWORD); //Reset Passcode Login Method on 5 Wrong Attempts
                                if (_ILM != null)
                                {
                                    App.Context.Registration.cVerifyToken = "";
                                    App.Context.UpdateRegistration();
                                    _ILM.ShowLoginPage();
                                }
                                else
                                {
                                    App.Logout();
                                }
                            }
                            else
                            {
                                this.Description = String.Format(AppResources.Culture, AppResources.InvalidPasscodeMsg, (5 - _incorrentPinCount).ToString());
                                ClearPin();
                                displaytext = String.Format(AppResources.Culture, AppResources.InvalidPasscodeMsg, (5 - _incorrentPinCount).ToString());
                            }
                        }

                        // Every non-OK code that reaches this branch shows an error, InvalidPin
                        // included after the count handling above; the description is used when it
                        // is not empty, otherwise the code is shown.
                        if (authResult._errorDescription != "")
                        {
                            this.DisplayError(authResult._errorDescription);
                        }
                        else
                        {
                            this.DisplayError(authResult._errorCode);
                        }
                    }
                }
                else
                {
                    // The settings and resume pages check offline against the PIN stored on the
                    // profile.
                    if (this.AuthenticatePasscode())
                    {
                        if (this._pageType == PageType.CheckPasscode_Settings)
                        {
                            // The settings check pushes the manage page and then removes the page
                            // just below it, the one that was on top before the push, so Back does
                            // not return to the passcode entry.
                            await _navigation.PushAsync(new ManagePasscodeView());
                            _navigation.RemovePage(_navigation.NavigationStack[_navigation.NavigationStack.Count - 2]);
                        }
                        else if (this._pageType == PageType.CheckPasscode_Resume)
                        {
                            // A successful resume check ends by popping the modal stack.
                            await _navigation.PopModalAsync();
                        }
                    }
                    else
                    {
                        // Local misses follow the same five-attempt rule as server misses, but the
                        // verify token is not cleared on this path.
                        this._incorrentPinCount++;
                        if (_incorrentPinCount > 4)
                        {
                            await SaveSettings(LoginMethod.PASSWORD); //Reset Passcode Login Method on 5 Wrong Attempts
                            if (_ILM != null)
                            {
                                _ILM.ShowLoginPage();
                            }
                            else
                            {
                                App.Logout();
                            }
                        }
                        else
                        {
                            this.Description = String.Format(AppResources.Culture, AppResources.InvalidPasscodeMsg, (5 - _incorrentPinCount).ToString());
                            ClearPin();
                            displaytext = String.Format(AppResources.Culture, AppResources.InvalidPasscodeMsg, (5 - _incorrentPinCount).ToString());
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The early return skips the final reset, so IsBusy is cleared here as well.
                PostError(ex);
                DisplayError(AppResources.UnexpectedErrorMsg);
                this.IsBusy = false;
                return;
            }
            this.IsBusy = false;
        }

        /// <summary>
        /// Starts biometric authentication. With addDelay it waits 800 ms and stops if
        /// App.restrictBioCheck is set by then. On iOS and Windows Phone the awaited result goes
        /// straight to AfterAuthenticateUserTouchID; on Android a 100 ms timer polls
        /// CheckFingerprintStatus instead.
        /// </summary>
        public async void AuthenticateUserTouchID(bool addDelay = false)
        {
            if (addDelay)
            {
                await Task.Delay(800);
                if (App.restrictBioCheck)
                {
                    return;
                }
            }
            TouchIDInterface = DependencyService.Get<ITouchID>(DependencyFetchTarget.GlobalInstance);
            bool isValidUser = false;
            if (TouchIDInterface != null)
            {
                // TouchIDStatus is set to 0 before the prompt, so a status left by an earlier
                // attempt cannot be read as success.
                CommonUI.App.TouchIDStatus = 0;
                isValidUser = await TouchIDInterface.AuthenticateUser();

                if (Device.OnPlatform(true, false, true)) //iOS
                {
                    await this.AfterAuthenticateUserTouchID(isValidUser);
                }
                else
                {
                    Device.StartTimer(new TimeSpan(0, 0, 0, 0, 100), CheckFingerprintStatus);
                }
            }
        }

        /// <summary>
        /// Shows the platform dialog and turns listening on. It relies on TouchIDInterface having
        /// been fetched earlier by one of the other biometric methods.
        /// </summary>
        public async void AuthenticateUserTouchIDShowDialog()
        {
            TouchIDInterface.ShowDialog();//showDialog in Android
            TouchIDInterface.TouchIDSetListen(true);//start listening to touch id
        }

        /// <summary>
        /// Timer callback: returning true keeps polling every 100 ms. Status 2 counts as success,
        /// is reset to 0, runs AfterAuthenticateUserTouchID and stops the timer; no other status
        /// stops the timer.
        /// </summary>
        private bool CheckFingerprintStatus() {
            if (CommonUI.App.TouchIDStatus == 2)
            {
                CommonUI.App.TouchIDStatus = 0;
                this.AfterAuthenticateUserTouchID(true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Handles a finished biometric check, and a failed result does nothing. On the login page
        /// it needs a stored password, passes the same SSO token rule as ValidateUser and makes a
        /// server check with an empty passcode; other pages simply pop the modal page.
        /// </summary>
        public async Task AfterAuthenticateUserTouchID(bool isValidUser)
        {
            if (!this.IsDeviceValid())
            {
                MessagingCenter.Send<PasscodeViewModel>(this, "UntrustedDevice");
                return;
            }


            if (isValidUser)
            {
                if (this._pageType == PageType.CheckPasscode_Login)
                {
                    string pPassword = await App.Context.GetStoredPassword();
                    // Without a stored password nothing happens, and the user stays on the
                    // passcode screen.
                    if (pPassword != "" && pPassword != null)
                    {
                        if (App.Context.Registration.IsSSOEnable && (App.Context.Registration.cVerifyToken == null || App.Context.Registration.cVerifyToken.Length == 0 || !App.Context.Registration.tVerifyTokenExpireDate.HasValue || (App.Context.Registration.tVerifyTokenExpireDate ?? DateTime.MinValue).CompareTo(DateTime.Now) < 0))
                        {
                            RefreshVerifyToken();
                        }
                        else
                        {
                            this.IsBusy = true;
                            var authResult = await App.Context.GetMobileAuthentication<AuthenticationModel.MobileAuthentication>(App.Context.Registration.cRegisterUserID, pPassword, this.CheckNetworkConnection(), this.GetNotificationToken(), "", "23.08.428", "",CommonUI.App.AppType);
                            this.IsBusy = false;
                            if (authResult._errorCode == ErrorCodes.OK)
                            {
                                this.IsBusy = true;
                                await ShowMainPageVersionCheck();
                                this.IsBusy = false;
                            }
                            else if (authResult._errorCode == ErrorCodes.TokenExpired)
                            {
                                // Unlike the passcode path, an expired token here goes to the
                                // login page without clearing the stored token.
                                _ILM.ShowLoginPage(true);
                            }
                            else if (authResult._errorCode == ErrorCodes.AccountNotRegisterOnDevice)
                            {
                                await App.Context.DropTables();
                                App.Context = new DataAccess.DataContext(DependencyService.Get<DataAccess.ISQLite>(DependencyFetchTarget.GlobalInstance).GetConnection(), AppResources.DefaultErrorMessage, DeviceType.None);
                                new CommonUI.App(App.Context, App.ShowTitle);
                                App.Language = "";
                                App.nPeriodSession = -1;
                                CommonUI.App.nPeriodSession = -1;
                                App.Context.Session = new SessionModel.Session();
                                AppResources.Culture = DependencyService.Get<ILocalize>(DependencyFetchTarget.GlobalInstance).GetCurrentCultureInfo();
                                App.loginManager.ShowRegisterPage("", 1);
                            }
                            else if (authResult._errorCode == ErrorCodes.ConnectionError && (authResult._errorDescription.ToUpper().Contains("CONNECTFAILURE") || authResult._errorDescription.ToUpper().Contains("RECEIVEFAILURE")))
                            {
                                // The argument 1 matches OfflineLoginType.TOUCHID, so an offline
                                // retry repeats the biometric login with no passcode.
                                MessagingCenter.Send(this, "OfflineConfirmMsg", 1);
                            }
                            else
                            {
                                if (authResult._errorDescription != "")
                                {
                                    this.DisplayError(authResult._errorDescription);
                                }
                                else
                                {
                                    this.DisplayError(authResult._errorCode);
                                }
                            }
                        }
                    }
                }
                else
                {
                    await _navigation.PopModalAsync();
                }
            }
        }

        /// <summary>
        /// Offline check that compares _passcodeString with cLocalPassPin on the user or employee
        /// profile, chosen by lIsUser with null treated as employee. A missing profile leaves the
        /// expected PIN empty, so only an empty entry would match.
        /// </summary>
        public Boolean AuthenticatePasscode()
        {
            string _pin = "";
            if (App.Context.Registration.lIsUser ?? false)
            {
                if (App.Context.Profile.User != null)
                    _pin = App.Context.Profile.User.cLocalPassPin;
            }
            else
            {
                if (App.Context.Profile.Employee != null)
                    _pin = App.Context.Profile.Employee.cLocalPassPin;
            }
            if (this._passcodeString == _pin)
                return true;
            return false;
        }

        /// <summary>
        /// Takes a server version string from the argument, then from App.Context's cached value,
        /// then from a server request, and reads it as two colon-separated parts. If the literal
        /// version is below the first part, an update message is sent and the main page is not
        /// shown; if it is below only the second part, the message is sent and the main page still
        /// opens. Example: "24.1:23.1" blocks, while "22.1:24.1" warns and opens the page.
        /// </summary>
        private async Task ShowMainPageVersionCheck(string MobileVersion = "")
        {
            string MobileVersionStr = "";
            if (MobileVersion != "")
            {
                MobileVersionStr = MobileVersion;
            }
            else if (App.Context.MobileVerionNumber != "")
            {
                MobileVersionStr = App.Context.MobileVerionNumber;
            }
            else
            {
                var VersionCheck = await App.Context.GetMobileVersion();
                if (VersionCheck._errorCode == ErrorCodes.OK)
                {
                    if (VersionCheck.Data != null && VersionCheck.Data != "")
                    {
                        MobileVersionStr = VersionCheck.Data;
                    }
                }
            }
            // An empty version string skips both comparisons and opens the main page directly.
            if (MobileVersionStr != "")
            {
                if (this.CompareVersion("23.08.428", MobileVersionStr.Split(':')[0]))
                {
                    MessagingCenter.Send(this as BaseViewModel, "ErrorMessage", AppResources.AppVersionUpdate);
                }
                else
                {
                    if (this.CompareVersion("23.08.428", MobileVersionStr.Split(':')[1]))
                    {
                        MessagingCenter.Send(this as BaseViewModel, "ErrorMessage", AppResources.AppVersionUpdate);
                    }
                    this._ILM.ShowMainPage();
                }
            }
            else
            {
                this._ILM.ShowMainPage();
            }
        }

        /// <summary>
        /// Returns true only when both strings parse as System.Version and v1 is lower. Equal,
        /// higher or unparseable input gives false. Example: "23.08.428" against "23.9" compares
        /// 23.8.428 with 23.9 and returns true, and a single number such as "23" does not parse, so
        /// the result is false.
        /// </summary>
        private bool CompareVersion(string v1, string v2)
        {
            Version version1, version2;
            if (Version.TryParse(v1, out version1) && Version.TryParse(v2, out version2))
            {
                int comparison = version1.CompareTo(version2);

                if (comparison > 0)
                {
                    return false;
                }
                else if (comparison < 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Retries login after the offline prompt with the network flag set to false, taking the
        /// passcode branch for DEFAULT and the biometric branch for TOUCHID. The SSO token rule is
        /// checked first for both branches.
        /// </summary>
        public async void GoToOfflineMode(int LoginType)
        {
            try
            {
                this.IsBusy = true;
                string pPassword = await App.Context.GetStoredPassword();
                if (App.Context.Registration.IsSSOEnable && (App.Context.Registration.cVerifyToken == null || App.Context.Registration.cVerifyToken.Length == 0 || !App.Context.Registration.tVerifyTokenExpireDate.HasValue || (App.Context.Registration.tVerifyTokenExpireDate ?? DateTime.MinValue).CompareTo(DateTime.Now) < 0))
                {
                    RefreshVerifyToken();
                    this.IsBusy = false;
                    return;
                }
                switch ((OfflineLoginType)LoginType)
                {
                    case OfflineLoginType.DEFAULT:
                        // Same rule as in ValidateUser: when TouchIDStatus is 1, the listener is
                        // switched off before the passcode login.
                        if (CommonUI.App.TouchIDStatus == 1)
                        {
                            TouchIDInterface.TouchIDSetListen(false);
                        }
                        if (this._pageType == PageType.CheckPasscode_Login)
                        {
                            // Only OK, TokenExpired, AccountNotRegisterOnDevice and InvalidPin get
                            // handling here. A wrong PIN updates Description and clears the
                            // keypad, and five misses revert to password login.
                            var authResult = await App.Context.GetMobileAuthentication<AuthenticationModel.MobileAuthentication>(App.Context.Registration.cRegisterUserID, pPassword,
                            false, this.GetNotificationToken(), _passcodeString, "23.08.428", "",CommonUI.App.AppType);
                            if (authResult._errorCode == ErrorCodes.OK)
                            {
                                if (App.Context.Registration.IsSSOEnable)
                                {
                                    if (App.Context.Registration.cVerifyToken == null || !App.Context.Registration.tVerifyTokenExpireDate.HasValue)
                                    {
                                        _ILM.ShowLoginPage(true);
                                    }
                                    else if (App.Context.Registration.cVerifyToken.Length > 0)
                                    {
                                        if ((App.Context.Registration.tVerifyTokenExpireDate ?? DateTime.MinValue).CompareTo(DateTime.Now) >= 0)
                                        {
                                            await ShowMainPageVersionCheck();
                                        }
                                        else
                                        {
                                            _ILM.ShowLoginPage(true);
                                        }
                                    }
                                    else
                                    {
                                        _ILM.ShowLoginPage(true);
                                    }
                                }
                                else { await ShowMainPageVersionCheck(); }
                            }
                            else if (authResult._errorCode == ErrorCodes.TokenExpired)
                            {
                                App.Context.Registration.cVerifyToken = "";
                                App.Context.UpdateRegistration();
                                _ILM.ShowLoginPage(true);
                            }
                            else if (authResult._errorCode == ErrorCodes.AccountNotRegisterOnDevice)
                            {
                                await App.Context.DropTables();
                                App.Context = new DataAccess.DataContext(DependencyService.Get<DataAccess.ISQLite>(DependencyFetchTarget.GlobalInstance).GetConnection(), AppResources.DefaultErrorMessage, DeviceType.None);
                                new CommonUI.App(App.Context, App.ShowTitle);
                                App.Language = "";
                                App.nPeriodSession = -1;
                                CommonUI.App.nPeriodSession = -1;
                                App.Context.Session = new SessionModel.Session();
                                AppResources.Culture = DependencyService.Get<ILocalize>(DependencyFetchTarget.GlobalInstance).GetCurrentCultureInfo();
                                App.loginManager.ShowRegisterPage("", 1);
                            }
                            else if (authResult._errorCode == ErrorCodes.InvalidPin)
                            {
                                this._incorrentPinCount++;
                                if (_incorrentPinCount > 4)
                                {
                                    await SaveSettings(LoginMethod.PASSWORD);
                                    if (_ILM != null)
                                    {
                                        App.Context.Registration.cVerifyToken = "";
                                        App.Context.UpdateRegistration();
                                        _ILM.ShowLoginPage();
                                    }
                                    else
                                    {
                                        App.Logout();
                                    }
                                }
                                else
                                {
                                    this.Description = String.Format(AppResources.Culture, AppResources.InvalidPasscodeMsg, (5 - _incorrentPinCount).ToString());
                                    ClearPin();
                                }
                            }
                        }
                        break;
                    case OfflineLoginType.TOUCHID:
                        // The TOUCHID case needs the login page and a stored password; otherwise
                        // it does nothing.
                        if (this._pageType == PageType.CheckPasscode_Login && pPassword != "" && pPassword != null)
                        {
                            this.IsBusy = true;
                            var authResult = await App.Context.GetMobileAuthentication<AuthenticationModel.MobileAuthentication>(App.Context.Registration.cRegisterUserID, pPassword,
                            false, this.GetNotificationToken(), "", "23.08.428", "",CommonUI.App.AppType);
                            this.IsBusy = false;
                            if (authResult._errorCode == ErrorCodes.OK)
                            {
                                this.IsBusy = true;
                                await ShowMainPageVersionCheck();
                                this.IsBusy = false;
                            }
                            else if (authResult._errorCode == ErrorCodes.TokenExpired)
                            {
                                _ILM.ShowLoginPage(true);
                            }
                            else if (authResult._errorCode == ErrorCodes.AccountNotRegisterOnDevice)
                            {
                                await App.Context.DropTables();
                                App.Context = new DataAccess.DataContext(DependencyService.Get<DataAccess.ISQLite>(DependencyFetchTarget.GlobalInstance).GetConnection(), AppResources.DefaultErrorMessage, DeviceType.None);
                                new CommonUI.App(App.Context, App.ShowTitle);
                                App.Language = "";
                                App.nPeriodSession = -1;
                                CommonUI.App.nPeriodSession = -1;
                                App.Context.Session = new SessionModel.Session();
                                AppResources.Culture = DependencyService.Get<ILocalize>(DependencyFetchTarget.GlobalInstance).GetCurrentCultureInfo();
                                App.loginManager.ShowRegisterPage("", 1);
                            }
                            else
                            {
                                if (authResult._errorDescription != "")
                                {
                                    this.DisplayError(authResult._errorDescription);
                                }
                                else
                                {
                                    this.DisplayError(authResult._errorCode);
                                }
                            }
                        }
                        break;
                }
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                PostError(ex);
                DisplayError(AppResources.UnexpectedErrorMsg);
                return;
            }

        }

        /// <summary>
        /// Unregisters this device, by device ID for HCM apps and by verify token for the others.
        /// On OK it posts UnregisterConfirm to the platform tools, rebuilds App.Context and
        /// CommonUI.App with language and sessions reset, and shows the register page; any other
        /// result shows the generic error message.
        /// </summary>
        public async void UnregisterConfirm()
        {
            try
            {
                this.IsBusy = true;
                DataResponse auth;
                if (CommonUI.App.AppType == AppType.HCM)
                {
                    auth = await App.Context.UnRegisterHCMDevice(App.Context.Registration.cDeviceID);
                }
                else {
                    auth = await App.Context.UnRegisterDeviceLogin(App.Context.Registration.cVerifyToken);
                }
                if (auth._errorCode == ErrorCodes.OK)
                {
                    DependencyService.Get<ITools>(DependencyFetchTarget.GlobalInstance).SetAutoPostPunchInformation("UnregisterConfirm", "");
                    App.Context = new DataAccess.DataContext(DependencyService.Get<DataAccess.ISQLite>(DependencyFetchTarget.GlobalInstance).GetConnection(), AppResources.DefaultErrorMessage, DeviceType.None);
                    new CommonUI.App(App.Context, App.ShowTitle);
                    App.Language = "";
                    App.nPeriodSession = -1;
                    CommonUI.App.nPeriodSession = -1;
                    App.Context.Session = new SessionModel.Session();
                    AppResources.Culture = DependencyService.Get<ILocalize>(DependencyFetchTarget.GlobalInstance).GetCurrentCultureInfo();
                    // This runs after App.Context has been replaced, so it reads and updates the
                    // new context's registration, turning SSO off and clearing the token when SSO
                    // was on.
                    if (App.Context.Registration.IsSSOEnable)
                    {
                        App.Context.Registration.IsSSOEnable = false;
                        App.Context.Registration.cVerifyToken = "";
                        App.Context.UpdateRegistration();
                    }
                    App.loginManager.ShowRegisterPage("", 1);
                }
                else
                {
                    MessagingCenter.Send(this as BaseViewModel, "ErrorMessage", AppResources.UnexpectedErrorMsg);
                }

                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                PostError(ex);
                MessagingCenter.Send(this as BaseViewModel, "ErrorMessage", AppResources.UnexpectedErrorMsg);
                return;
            }
        }

        /// <summary>
        /// Sets the two icon flags, each true only when the sensor type matches and lUseTouchID is
        /// on, and face is considered on iOS only. With no biometric service both stay false.
        /// </summary>
        public void CheckTouchOrFace()
        {
            //Check if Touch or Face icon need to be shown on manage passcode view
            hasTouchDevice = false;
            hasFaceDevice = false;
            TouchIDInterface = DependencyService.Get<ITouchID>(DependencyFetchTarget.GlobalInstance);
            if (TouchIDInterface != null)
            {
                BiometricsType type = TouchIDInterface.BiometricsType();
                if (type == BiometricsType.TouchID)
                {
                    hasTouchDevice = App.Context.Settings.lUseTouchID;
                }
                if (Device.OnPlatform(true, false, false))//iOS
                {
                    if (type == BiometricsType.FaceID)
                    {
                        hasFaceDevice = App.Context.Settings.lUseTouchID;
                    }
                }
            }
            else
            {
                hasTouchDevice = false;
                hasFaceDevice = false;
            }
        }

        #endregion

        #region Enumerations

        /// <summary>
        /// CheckPasscode is an alias with the same value as CheckPasscode_Login, so comparisons
        /// treat the two as one page type; the members after it continue from that value as 1, 2
        /// and 3.
        /// </summary>
        public enum PageType
        {
            CheckPasscode_Login,
            CheckPasscode = CheckPasscode_Login,
            CheckPasscode_Settings,
            CheckPasscode_Resume,
            SavePasscode
        }

        /// <summary>
        /// The values 0 and 1 are what the OfflineConfirmMsg messages carry and what
        /// GoToOfflineMode casts back to this enum.
        /// </summary>
        public enum OfflineLoginType
        {
            DEFAULT,
            TOUCHID
        }

        #endregion
    }
}
