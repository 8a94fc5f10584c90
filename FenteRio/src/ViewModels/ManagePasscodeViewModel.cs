/*
 * Backs a settings page that chooses between passcode and password login and toggles biometric
 * unlock. LoadData fills the bindable flags from App.Context.Settings and the ITouchID service.
 * Changes made later from the UI trigger side effects through the property setters. Turning the
 * passcode on pushes a PasscodeView; turning it off, or toggling biometrics, runs SaveSettings.
 * SaveSettings may rewrite the profile's password fields, then saves a rebuilt Setting holding the
 * new login method and biometric flag.
 */
using System;
using FenteRio.Data.Models;
using CommonUI.ViewModels;
using Xamarin.Forms;
using System.Windows.Input;
using FenteRio.Data.Enumerations;
using FenteRio.Views;
using PortableResources.Resources;
using SettingModel = FenteRio.Data.Models.SettingModel;

namespace FenteRio.ViewModels
{
	public class ManagePasscodeViewModel : BaseViewModel
	{
		/// <summary>
		/// isIOS is true on iOS and Windows Phone and false on Android, following
		/// Device.OnPlatform's iOS, Android, WinPhone argument order. The hamburger tap is only
		/// broadcast through MessagingCenter.
		/// </summary>
		public ManagePasscodeViewModel (INavigation navigation)
		{
			_navigation = navigation;
			isIOS = Device.OnPlatform<bool>(true, false, true);
			OnTapCommand = new Command(() => {
				MessagingCenter.Send<ManagePasscodeViewModel>(this, "Hamburger");
			});
			ChangePasscodeAction = new Command (() =>
			{
				_navigation.PushAsync(new PasscodeView(null, PasscodeViewModel.PageType.SavePasscode));
			});
		}
        /// <summary>
        /// Meant to run before the user touches the switches. The first assignments to lUsePasscode
        /// and lUseTouchID meet null backing fields, so they store values without navigating or
        /// saving.
        /// </summary>
        public void LoadData()
        {
            if (App.Context.Settings.nLoginMethod == (int)LoginMethod.PASSCODE)
            {
                lUsePasscode = true;
            }
            else
            {
                lUsePasscode = false;
            }
           
            lUseTouchID = App.Context.Settings.lUseTouchID;

            FenteRio.Interface.ITouchID touchDevice = DependencyService.Get<FenteRio.Interface.ITouchID>();
            bool device = false;
            // A missing ITouchID implementation counts as having no biometric hardware.
            if (touchDevice != null){
                device = touchDevice.HasTouchDevice();
            }
            // Biometric controls appear only for passcode login on hardware that reports
            // biometrics. This method never sets ShowTouchIDControls back to false. A biometrics
            // type other than TouchID or FaceID leaves BioText and BioFullMsg unchanged.
            if (App.Context.Settings.nLoginMethod == (int)LoginMethod.PASSCODE & device){
                ShowTouchIDControls = true;
                Data.Enumerations.BiometricsType biometricsType = touchDevice.BiometricsType();
                if (biometricsType == Data.Enumerations.BiometricsType.TouchID)
                {
                    BioText = AppResources.EnableTouchID + ":";
                    BioFullMsg = AppResources.ManageTouchIDMsg;
                }
					
                // The FaceID wording applies only on iOS, since the first OnPlatform argument is
                // the iOS value.
                if (Device.OnPlatform<bool>(true, false, false) && biometricsType == Data.Enumerations.BiometricsType.FaceID)
                {
                    BioText = AppResources.EnableFaceID + ":";
                    BioFullMsg = AppResources.ManageFaceIDMsg;
                }
					
            }
			if (App.Context.Settings.nLoginMethod == (int)LoginMethod.PASSCODE){
				ShowChangePasscode = true;
			}
			else{
				ShowChangePasscode = false;
			}
        }
			

		/// <summary>
		/// Runs as async void from property setters, so callers never await it; exceptions from
		/// the awaited saves are reported here through PostError.
		/// </summary>
		public async void SaveSettings()
		{
			IsBusy = true;
			// Profile password fields change only when the biometric flag differs from the stored
			// one. These checks read the stored login method, which is not updated until later in
			// this method. A null lIsUser selects the Employee profile.
			if (App.Context.Settings.lUseTouchID != lUseTouchID)
			{
				if (App.Context.Settings.nLoginMethod == (int)LoginMethod.PASSWORD)
				{
					if (App.Context.Registration.lIsUser ?? false)
					{
						App.Context.Profile.User.cLocalPassPin = App.Context.Password;
					} else {
						App.Context.Profile.Employee.cLocalPassPin = App.Context.Password;
					}
				}

				if (lUseTouchID == true)
				{
					if (App.Context.Registration.lIsUser ?? false)
					{
						App.Context.Profile.User.cPassword = App.Context.Password;
					} else {
						App.Context.Profile.Employee.cPassword = App.Context.Password;
					}
				} else {
					if (App.Context.Settings.nLoginMethod == (int)LoginMethod.PASSWORD){
						if (App.Context.Registration.lIsUser ?? false)
						{
							App.Context.Profile.User.cPassword = "";
						} else {
							App.Context.Profile.Employee.cPassword = "";
						}
					}
				}


				try
				{
					// If the profile save fails, the method stops here, and the mobile settings
					// keep their old login method and biometric flag.
					await App.Context.UpdateProfileInLocal();
				}
				catch(Exception ex)
				{
					PostError(ex);
					IsBusy = false;
					return;
				}
			}


			// Every field except the login method and biometric flag is copied from the current
			// settings. nLoginMethod becomes PASSCODE when lUsePasscode is true and PASSWORD
			// otherwise.
			SettingModel.Setting setting = new SettingModel.Setting()
			{
				nHomePageEnum = App.Context.Settings.nHomePageEnum,
				nPayPeriodEnum = App.Context.Settings.nPayPeriodEnum,
				lUseGPS = App.Context.Settings.lUseGPS,
				cPayCycleDescription = App.Context.Settings.cPayCycleDescription,
				nEmployeeDisplayEnum = App.Context.Settings.nEmployeeDisplayEnum,
				nGroupDisplayEnum = App.Context.Settings.nGroupDisplayEnum,
				lEnableNotification = App.Context.Settings.lEnableNotification,
				nGroupNumberToGroupBy = App.Context.Settings.nGroupNumberToGroupBy,
				cLanguage = App.Context.Settings.cLanguage,
				nLoginMethod = (lUsePasscode == true ? (int)LoginMethod.PASSCODE : (int)LoginMethod.PASSWORD),
				lUseTouchID = lUseTouchID
			};

            // A null or empty dashboard key list is not copied, so the new Setting keeps its own
            // default.
            if(App.Context.Settings.cDashBoardFunctionKeyList != null && App.Context.Settings.cDashBoardFunctionKeyList.Length > 0)
            {
                setting.cDashBoardFunctionKeyList =  App.Context.Settings.cDashBoardFunctionKeyList;
            }

            setting.lDashBoardTap1 = App.Context.Settings.lDashBoardTap1;
			setting.lDashBoardTap2 = App.Context.Settings.lDashBoardTap2;
			setting.lDashBoardTap3 = App.Context.Settings.lDashBoardTap3;

			try
			{
				// The in-memory settings are updated before the save is awaited, so a failed
				// SaveMobileSettings leaves them changed but unsaved. Both failures go to
				// PostError, and IsBusy is still cleared.
				App.Context.Settings.nLoginMethod = setting.nLoginMethod;
				App.Context.Settings.lUseTouchID = setting.lUseTouchID;
			}
			catch(Exception ex)
			{
				PostError(ex);
			}
			try
			{
				await App.Context.SaveMobileSettings(setting);
			}
			catch(Exception ex)
			{
				PostError(ex);
			}
			IsBusy = false;
		}

		bool? _lUsePasscode;
		public bool lUsePasscode
		{
			get
			{ 
				if (_lUsePasscode == null)
				{
					return false;
				}
				return _lUsePasscode ?? false;
			}

			set
			{
                // A user or employee access record with lEnablePasscode true forces the value to
                // true, and the nested set then only re-raises PropertyChanged. Example: with that
                // flag set, switching the passcode off stores true, and the switch reads back on.
                if (_lUsePasscode != value)
                {
                    bool hadValue = _lUsePasscode == null ? false : true;
                    bool blockPassword = false;
                    if (App.Context.Access.User != null && App.Context.Access.User.lEnablePasscode == true)
                    {
                        blockPassword = true;
                    }
                    if (App.Context.Access.Employee != null && App.Context.Access.Employee.lEnablePasscode == true)
                    {
                        blockPassword = true;
                    }
                    if (blockPassword == true)
                    {
                        value = true;
                        _lUsePasscode = value;
                        lUsePasscode = value;
                    }
                    else
                    {
                        _lUsePasscode = value;
                        // Side effects need a previous value. Turning the passcode on opens
                        // PasscodeView to save a passcode. Turning it off hides the biometric
                        // controls, clears biometrics and saves the settings.
                        if (hadValue == true)
                        {
                            if (_lUsePasscode == true)
                            {
                                _navigation.PushAsync(new PasscodeView(null, PasscodeViewModel.PageType.SavePasscode));
                            }
                            else
                            {
                                ShowTouchIDControls = false;
                                lUseTouchID = false;
                                SaveSettings();
                            }
                        }
                    }
                    OnPropertyChanged("lUsePasscode");
                }
                // Runs on every set, so PropertyChanged fires even when the value did not change.
                _lUsePasscode = value;
                OnPropertyChanged("lUsePasscode");
			}
		}

		bool _showChangePasscode;
		public bool ShowChangePasscode
		{
			get { return _showChangePasscode; }
			set
			{
				_showChangePasscode = value;
				OnPropertyChanged("ShowChangePasscode");
			}
		}
		bool _showTouchIDControls;
		public bool ShowTouchIDControls
		{
			get { return _showTouchIDControls; }
			set
			{
				_showTouchIDControls = value;
				OnPropertyChanged("ShowTouchIDControls");
			}
		}

		bool? _lUseTouchID;
		public bool lUseTouchID
		{
			get
			{ 
				if (_lUseTouchID == null)
				{
					return false;
				}
				return _lUseTouchID ?? false;
			}

			set
			{
                if (_lUseTouchID != value)
                {
                    // Only a change made after an earlier value saves settings; the first set from
                    // LoadData just records the value.
                    bool hadValue = _lUseTouchID == null ? false : true;
                    _lUseTouchID = value;
                    if (hadValue == true)
                    {
                        SaveSettings();
                    }
                    OnPropertyChanged("lUseTouchID");
                }
			}
		}

		bool _isIOS;
		public bool isIOS
		{
			get { return _isIOS; }
			set
			{
				_isIOS = value;
				OnPropertyChanged("isIOS");
			}
		}

		string _MenuTitle;
		public string MenuTitle
		{
			get { return _MenuTitle; }
			set
			{
				_MenuTitle = value;
				OnPropertyChanged("MenuTitle");
			}
		}
		string _BioText;
		public string BioText
		{
			get { return _BioText; }
			set
			{
				_BioText = value;
				OnPropertyChanged("BioText");
			}
		}
		string _BioFullMsg;
		public string BioFullMsg
		{
			get { return _BioFullMsg; }
			set
			{
				_BioFullMsg = value;
				OnPropertyChanged("BioFullMsg");
			}
		}

		public ICommand OnTapCommand { get; protected set; }
		public ICommand ChangePasscodeAction { get; protected set; }
	}
}
