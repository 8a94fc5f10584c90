/*
 * Backs an employee profile screen: the constructor wires the save, cancel and menu commands,
 * LoadData fetches the current employee's profile and first photo into bindable properties, and
 * SaveChanges builds a new EmployeeProfile from those properties, validates it and sends it back.
 * The bindable properties are the state shared by both paths: InitData fills them with trimmed
 * server values, the view edits them, and SaveChanges reads and trims them again. Results and
 * validation messages reach the view as MessagingCenter messages rather than return values, so a
 * page must subscribe to "SaveProfile" and "Hamburger" from this view model to react.
 */
using System;
using System.Windows.Input;
using FenteRio.Data.Models;
using FenteRio.Data.Models.EmployeeModel;
using Acr.UserDialogs;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using CommonUI.Interface;
using CommonUI.ViewModels;
using System.Text.RegularExpressions;
using FenteRio.Data.Enumerations;
using FenteRio.DataAccess;

namespace FenteRio.ViewModels
{
    public class EmployeeProfileViewModel : BaseViewModel
    {
        public ICommand SaveAction { get; protected set; }
        public ICommand CancelAction { get; protected set; }

        public event EventHandler ScanTabSelected;

        #region "Private Variables" 
        /// <summary>
        /// Starts as SEQ, but the constructor replaces it with NAME.
        /// </summary>
        private EmployeeKeyType _keyType = EmployeeKeyType.SEQ;
        private ImageSource _EmpImage;
        private string _EmpFullName;
        private string _EmpID;
        private decimal? _EmpCardNum;
        private string _SupName;
        private string _ProfileEmail;
        private string _ProfilePhone1;
        private string _ProfilePhone2;
        private string _ProfileEmergency;
        private string _ProfileContact;
        private string _ProfileRelationship;
        private string _ProfileAddress1;
        private string _ProfileAddress2;
        private string _ProfileCity;
        private string _ProfileState;
        private string _ProfileZip;
        private string _ProfileCountry;
        private bool _CanEditFields;
        /// <summary>
        /// Holds the profile from the last successful load, or an empty EmployeeProfile after a
        /// failed one; SaveChanges builds its own object and does not update this one.
        /// </summary>
        private EmployeeProfile _EmployeeProfileList;
        /// <summary>
        /// Images returned for the current employee; only the first entry is displayed.
        /// </summary>
        private ObservableCollection<EmployeeImage> _EmployeeImage;
        #endregion

        #region "Constructor"
        public EmployeeProfileViewModel(INavigation navigation)
        {
            try
            {
                CheckNetworkStatus();
                _navigation = navigation;
                // Overrides the SEQ default given in the field declaration.
                _keyType = EmployeeKeyType.NAME;
                // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order,
                // so isIOS is true on iOS and Windows Phone and false on Android.
                isIOS = Device.OnPlatform(true, false, true);

                // The menu tap is not handled here; it is broadcast as a "Hamburger" message with
                // this instance as sender, for a page that subscribes.
                OnTapCommand = new Command(() =>
                {
                    MessagingCenter.Send<EmployeeProfileViewModel>(this, "Hamburger");
                });


                // SaveChanges is async void, so the command returns at its first await and any
                // error is handled inside SaveChanges itself.
                SaveAction = new Command(() =>
                {
                    SaveChanges();
                });

                CancelAction = new Command(() =>
                {
                    // Returns to the previous page without calling SaveChanges, so edits are not
                    // sent.
                    _navigation.PopAsync();
                });
            }
            catch (Exception ex)
            {
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Called by the view; being async void it cannot be awaited, so IsBusy is the signal that
        /// loading has finished. Does nothing once _terminatePage is set.
        /// </summary>
        public async void LoadData()
        {
            if (_terminatePage)
                return;

            IsBusy = true;
            // InitData catches its own exceptions, so this call returns and IsBusy is reset even
            // when loading fails.
            await InitData();
            IsBusy = false;
        }

        #region "Private Methods"
        /// <summary>
        /// Loads the profile and then the photo, one after the other; the photo request runs even
        /// when the profile request failed, using the sequence number from App.Context.Profile.
        /// </summary>
        private async Task InitData()
        {
            try
            {
                var _response = await App.Context.GetEmployeeProfileBySeq();
                if (_response._errorCode == ErrorCodes.Success)
                {
                    _EmployeeProfileList = _response.Data;
                    // The display name is built from first and last name using the language in the
                    // app settings.
                    EmpFullName = Tools.GetEmployeeNameDisplayString(_EmployeeProfileList.cFirstName, _EmployeeProfileList.cLastName, App.Context.Settings.cLanguage);
                    EmpID = _EmployeeProfileList.cID.Trim();
                    // A null nCardNumber leaves the card number empty. Truncate drops any fraction, so 12345.9
                    // is shown as 12345.
                    EmpCardNum = _EmployeeProfileList.nCardNumber.HasValue ? Decimal.Truncate(_EmployeeProfileList.nCardNumber.Value) : (decimal?)null;
                    // Each text field is trimmed on load so the view shows values without padding;
                    // SaveChanges trims them again before sending.
                    SupName = _EmployeeProfileList.cUsername.Trim();
                    ProfileAddress1 = _EmployeeProfileList.cAddress1.Trim();
                    ProfileAddress2 = _EmployeeProfileList.cAddress2.Trim();
                    ProfileCity = _EmployeeProfileList.cCity.Trim();
                    ProfileContact = _EmployeeProfileList.cEmergencyContact.Trim();
                    ProfileCountry = _EmployeeProfileList.cCountry.Trim();
                    ProfileEmail = _EmployeeProfileList.cEmail.Trim();
                    ProfileEmergency = _EmployeeProfileList.cEmergencyPhone.Trim();
                    ProfilePhone1 = _EmployeeProfileList.cPhone1.Trim();
                    ProfilePhone2 = _EmployeeProfileList.cPhone2.Trim();
                    ProfileRelationship = _EmployeeProfileList.cRelation.Trim();
                    ProfileState = _EmployeeProfileList.cState.Trim();
                    ProfileZip = _EmployeeProfileList.cZipCode.Trim();
                    // The server's lEditProfile flag decides whether the view lets the fields be
                    // edited.
                    CanEditFields = _EmployeeProfileList.lEditProfile;
                }
                else
                {
                    // On failure the field gets a new empty profile, while the bound properties
                    // keep whatever values they held before.
                    _EmployeeProfileList = new EmployeeProfile();
                    DisplayError(_response._errorCode);
                }
                var _imageResult = await App.Context.GetSingleEmployeeImage(App.Context.Profile.Employee.iSeq);
                if (_imageResult._errorCode == ErrorCodes.Success)
                {
                    _EmployeeImage = _imageResult.DataList;
                    // Only the first image is used; an empty list or null image data leaves
                    // EmpImage unchanged.
                    if (_EmployeeImage.Count > 0)
                    {
                        var _imageData = _EmployeeImage[0].ImageData;
                        if (_imageData != null)
                            EmpImage = DependencyService.Get<IImageProcess>().ConvertByteToImage(_imageData);
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Validates every field before sending anything: each check returns an empty string when
        /// the value passes or a localized message when it fails, and any message stops the save.
        /// The outcome, whether success, failure or a validation message, is sent as the string
        /// argument of a "SaveProfile" message rather than shown here.
        /// </summary>
        private async void SaveChanges()
        {
            try
            {
                IsBusy = true;
                // errorMessage holds the last validation message that failed. Later checks overwrite
                // earlier ones, so only one message is shown, with zip taking precedence.
                string errorMessage = "";
                string checkMessage = "";
                var profile = new EmployeeProfile();
                // The record is identified by the logged-in employee's sequence number, not by the
                // profile that was loaded.
                profile.iSeq = App.Context.Profile.Employee.iSeq;
                profile.cAddress1 = ProfileAddress1.Trim();
                profile.cAddress2 = ProfileAddress2.Trim();
                profile.cCity = ProfileCity.Trim();
                profile.cEmergencyContact = ProfileContact.Trim();
                profile.cCountry = ProfileCountry.Trim();
                profile.cEmail = ProfileEmail.Trim();
                // Email is the one required field: isEmail rejects an empty or whitespace value,
                // while the phone, state and zip checks accept an empty string.
                checkMessage = isEmail(ProfileEmail.Trim());
                if (checkMessage != "")
                {
                    errorMessage = checkMessage;
                    checkMessage = "";
                }
                profile.cEmergencyPhone = ProfileEmergency.Trim();
                checkMessage = isUSPhoneNumber(ProfileEmergency.Trim());
                if (checkMessage != "")
                {
                    errorMessage = checkMessage;
                    checkMessage = "";
                }
                profile.cPhone1 = ProfilePhone1.Trim();
                checkMessage = isUSPhoneNumber(ProfilePhone1.Trim());
                if (checkMessage != "")
                {
                    errorMessage = checkMessage;
                    checkMessage = "";
                }
                profile.cPhone2 = ProfilePhone2.Trim();
                checkMessage = isUSPhoneNumber(ProfilePhone2.Trim());
                if (checkMessage != "")
                {
                    errorMessage = checkMessage;
                    checkMessage = "";
                }
                profile.cRelation = ProfileRelationship.Trim();
                // State is stored and checked in upper case, so "ca" is saved as "CA" and passes.
                profile.cState = ProfileState.Trim().ToUpper();
                checkMessage = isStateCode(ProfileState.Trim().ToUpper());
                if (checkMessage != "")
                {
                    errorMessage = checkMessage;
                    checkMessage = "";
                }
                profile.cZipCode = ProfileZip.Trim();
                checkMessage = isZIPCode(ProfileZip.Trim());
                if (checkMessage != "")
                {
                    errorMessage = checkMessage;
                    checkMessage = "";
                }
                if (errorMessage == "")
                {
                    // The result of CheckNetworkConnection() is passed to the save call together
                    // with the profile.
                    var _response = await App.Context.SaveEmployeeProfile(profile, CheckNetworkConnection());

                    if (_response._errorCode == ErrorCodes.Success)
                    {
                        // After a successful save the field shows the upper-case form that was
                        // sent.
                        ProfileState = ProfileState.Trim().ToUpper();
                        MessagingCenter.Send<EmployeeProfileViewModel, string>(this, "SaveProfile", "Save successful!");
                    }
                    else
                    {
                        MessagingCenter.Send<EmployeeProfileViewModel, string>(this, "SaveProfile", "Save failed!");
                    }

                }
                else
                {
                    MessagingCenter.Send<EmployeeProfileViewModel, string>(this, "SaveProfile", errorMessage);
                }
                // Not reached when an exception is thrown, so the catch resets IsBusy after an error.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        #endregion

        #region "Validation Methods.      
        /// <summary>
        /// An empty string is valid; otherwise parentheses, hyphens and spaces are removed and
        /// exactly ten ASCII digits must remain. Example: "(123) 456-7890" becomes "1234567890",
        /// which has ten digits and passes; "123-4567" leaves seven digits and fails.
        /// </summary>
        string isUSPhoneNumber(String s)
        {
            if (s.Length > 0)
            {
                string bag = "()- ";
                s = stripCharsInBag(s, bag);
                if (isInteger(s) == true && s.Length == 10)
                    return "";
                else
                    return PortableResources.Resources.AppResources.USPhoneValidationMsg;
            }
            else
                return "";
        }

        /// <summary>
        /// Returns s without any character that appears in bag, keeping the rest in order; for
        /// example, s "12-34" with bag "-" gives "1234".
        /// </summary>
        string stripCharsInBag(string s, string bag)
        {
            string returnString = "";

            // Search through string's characters one by one.
            // If character is not in bag, append to returnString.
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (bag.IndexOf(c) == -1) returnString += c;
            }
            return returnString;
        }

        //true if string is an integer 
        bool isInteger(String s)
        {

            // Only ASCII 0-9 count, and an empty string returns true, so callers check length
            // themselves, as isUSPhoneNumber does with its length of ten.
            for (int i = 0; i < s.Length; i++)
            {
                // Check that current character is number.
                char c = s[i];
                if (!isDigit(c)) return false;
            }
            return true;
        }

        // (String) EmailStr
        // Validate input string as an email address. Email address must be 
        // of the form a@b.c -- in other words it must contain an @ sign 
        // and a period.
        string IsValidEmail(string EmailStr)
        {
            if (EmailStr.Length > 0)
            {
                bool result = Regex.IsMatch(EmailStr,
                                @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z",
                                RegexOptions.IgnoreCase);
                if (result)
                    return "";
                else
                    return PortableResources.Resources.AppResources.EmailValidationMsg;
            }
            else
                return "";

        }

        string isEmail(string s)
        {

            // is s whitespace?
            if (isWhitespace(s))
                return PortableResources.Resources.AppResources.EmailValidationMsg;

            // there must be >= 1 character before @, so we
            // start looking at character position 1 
            // (i.e. second character)
            int i = 1;
            int sLength = s.Length;

            // look for @
            while ((i < sLength) && (s[i].ToString() != "@"))
            { i++; }

            // Skipping two places moves past the @ and one required character, so a period
            // directly after the @ is not counted.
            if ((i >= sLength) || (s[i].ToString() != "@"))
                return PortableResources.Resources.AppResources.EmailValidationMsg;
            else i += 2;
            // look for .
            while ((i < sLength) && (s[i].ToString() != "."))
            { i++; }

            // there must be at least one character after the .
            if ((i >= sLength - 1) || (s[i].ToString() != "."))
                return PortableResources.Resources.AppResources.EmailValidationMsg;
            else return "";
        }


        /// <summary>
        /// True for null, for empty, or for a string made only of space, tab, newline and carriage
        /// return.
        /// </summary>
        bool isWhitespace(string s)
        {

            string whitespace = " \t\n\r";
            // is s empty?
            if (isEmpty(s)) return true;

            // loop through all chars, if any char is not a whitespace
            // then string is not completely whitespace.
            for (int i = 0; i < s.Length; i++)
            {
                // Check that current character isn't whitespace.
                char c = s[i];
                if (whitespace.IndexOf(c) == -1) return false;
            }
            return true;
        }

        bool isEmpty(string s)
        { return (s == null) || (s.Length == 0); }

        /// <summary>
        /// An empty string is valid; otherwise s must occur somewhere in the joined code lists.
        /// </summary>
        string isStateCode(string s)
        {
            if (s.Length > 0)
            {
                string bag = "|";
                string stateAbbrev = "AL|AK|AS|AZ|AR|CA|CO|CT|DE|DC|FM|FL|GA|GU|HI|ID|IL|IN|IA|KS|KY|LA|ME|MH|MD|MA|MI|MN|MS|MO|MT" +
             "|NE|NV|NH|NJ|NM|NY|NC|ND|MP|OH|OK|OR|PW|PA|PR|RI|SC|SD|TN|TX|UT|VT|VI|VA|WA|WV|WI|WY|AE|AA|AE|AE|AP|AB|BC" +
               "|MB|NB|NL|NT|NS|NU|ON|PE|QC|SK|YT";
                string stateName = "|ALD|ATM|ARM|AVN|BFD|BRK|BDS|BUX|CBE|CTR|CHS|CVE|CLD|CNL|CBA|DYS|DVN|DOR|DWN|DGL|DHM|DFD|ESX" +
                "|FMH|FFE|GNM|GNS|GNW|GLR|GRN|GUR|GWT|GDD|HPH|HWR|HFD|HLD|HBS|IOM|IOW|JER|KNT|LNH|LEC|LCN|LDN|LDR|LTH|MCH|MSY|NOR" +
                "|NHM|NLD|NOT|ORK|OFE|PWS|SPE|SRK|SLD|SOM|SFD|SCD|SFK|SRY|SXE|SXW|TYS|TWR|TYR|WKS|WIL|WMD|WLT|YSN|YSS|YSW";

                // The lookup is a substring search over the joined lists, so the separator test
                // stops input that spans two codes, such as "AL|AK", from matching.
                if ((stateAbbrev + stateName).IndexOf(s) != -1 && s.IndexOf(bag) == -1)
                    return ""; //s is valid
                else
                    return PortableResources.Resources.AppResources.StateValidationMsg;
            }
            else
                return "";
        }
        //true if string is a legetimate ZIP Code 	
        string isZIPCode(string s)
        {
            // An empty string is valid; otherwise hyphens and spaces are removed and the rest must
            // be ASCII letters and digits, so "12345-6789" and "K1A 0B1" pass while "12345.6789"
            // fails on the period.
            if (s.Length > 0)
            {
                string bag = "-";
                string tempStr = stripCharsInBag(s, bag);
                if (isAlphanumeric(tempStr.Replace(" ", "")))
                    return "";
                else
                    return PortableResources.Resources.AppResources.ZipCodeValidationMsg;
            }
            else
                return "";
        }
        //true if string is alphanumeric
        bool isAlphanumeric(string s)
        {

            // Returns false at the first character that is neither letter nor digit; an empty
            // string returns true.
            for (int i = 0; i < s.Length; i++)
            {
                // Check that current character is a letter or number.
                char c = s[i];
                if (!isLetter(c) && !isDigit(c)) return false;
            }
            return true;
        }

        //true if character is letter
        bool isLetter(char c)
        {
            // Only ASCII letters count, so an accented letter such as é makes the zip check fail.
            return (((c >= 'a') && (c <= 'z')) || ((c >= 'A') && (c <= 'Z')));
        }

        // true if character is a digit 
        bool isDigit(char c)
        { return ((c >= '0') && (c <= '9')); }

        //true if character is letter or digit
        bool isLetterOrDigit(char c)
        { return (isLetter(c) || isDigit(c)); }
        #endregion

        #region "Public Method"   
        /// <summary>
        /// Each bindable property below stores its value and raises PropertyChanged with its own
        /// name on every assignment, even when the value has not changed, so the view refreshes
        /// each time.
        /// </summary>
        public ImageSource EmpImage
        {
            get { return _EmpImage; }
            set
            {
                _EmpImage = value;
                OnPropertyChanged("EmpImage");
            }
        }
        public string EmpFullName
        {
            get { return _EmpFullName; }
            set
            {
                _EmpFullName = value;
                OnPropertyChanged("EmpFullName");
            }
        }
        public string EmpID
        {
            get { return _EmpID; }
            set
            {
                _EmpID = value;
                OnPropertyChanged("EmpID");
            }
        }
        public decimal? EmpCardNum
        {
            get { return _EmpCardNum; }
            set
            {
                _EmpCardNum = value;
                OnPropertyChanged("EmpCardNum");
            }
        }
        public string SupName
        {
            get { return _SupName; }
            set
            {
                _SupName = value;
                OnPropertyChanged("SupName");
            }
        }       
        public string ProfileEmail
        {
            get { return _ProfileEmail; }
            set
            {
                _ProfileEmail = value;
                OnPropertyChanged("ProfileEmail");
            }
        }
        public string ProfilePhone1
        {
            get { return _ProfilePhone1; }
            set
            {
                _ProfilePhone1 = value;
                OnPropertyChanged("ProfilePhone1");
            }
        }

        public string ProfilePhone2
        {
            get { return _ProfilePhone2; }
            set
            {
                _ProfilePhone2 = value;
                OnPropertyChanged("ProfilePhone2");
            }
        }

        public string ProfileEmergency
        {
            get { return _ProfileEmergency; }
            set
            {
                _ProfileEmergency = value;
                OnPropertyChanged("ProfileEmergency");
            }
        }
        public string ProfileContact
        {
            get { return _ProfileContact; }
            set
            {
                _ProfileContact = value;
                OnPropertyChanged("ProfileContact");
            }
        }
        public string ProfileRelationship
        {
            get { return _ProfileRelationship; }
            set
            {
                _ProfileRelationship = value;
                OnPropertyChanged("ProfileRelationship");
            }
        }
        public string ProfileAddress1
        {
            get { return _ProfileAddress1; }
            set
            {
                _ProfileAddress1 = value;
                OnPropertyChanged("ProfileAddress1");
            }
        }

        public string ProfileAddress2
        {
            get { return _ProfileAddress2; }
            set
            {
                _ProfileAddress2 = value;
                OnPropertyChanged("ProfileAddress2");
            }
        }

        public string ProfileCity
        {
            get { return _ProfileCity; }
            set
            {
                _ProfileCity = value;
                OnPropertyChanged("ProfileCity");
            }
        }
        public string ProfileState
        {
            get { return _ProfileState; }
            set
            {
                _ProfileState = value;
                OnPropertyChanged("ProfileState");
            }
        }

        public string ProfileZip
        {
            get { return _ProfileZip; }
            set
            {
                _ProfileZip = value;
                OnPropertyChanged("ProfileZip");
            }
        }

        public string ProfileCountry
        {
            get { return _ProfileCountry; }
            set
            {
                _ProfileCountry = value;
                OnPropertyChanged("ProfileCountry");
            }
        }
        public bool CanEditFields
        {
            get { return _CanEditFields; }
            set
            {
                _CanEditFields = value;
                OnPropertyChanged("CanEditFields");
            }
        }

        /// <summary>
        /// Set in the constructor from the platform the app runs on.
        /// </summary>
        private bool _isIOS;
        public bool isIOS
        {
            get { return _isIOS; }
            set
            {
                _isIOS = value;
                OnPropertyChanged("isIOS");
            }
        }

        private string _MenuTitle;
        public string MenuTitle
        {
            get { return _MenuTitle; }
            set
            {
                _MenuTitle = value;
                OnPropertyChanged("MenuTitle");
            }
        }
        #endregion

        #region "Commands"
        #region HamburgerCommand
        /// <summary>
        /// Assigned in the constructor; the protected setter means only this class and its
        /// subclasses can replace it.
        /// </summary>
        public ICommand OnTapCommand { get; protected set; }
        #endregion
        #endregion
    }
}
