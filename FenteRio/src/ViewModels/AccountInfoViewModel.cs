using PortableResources;

using System;
using Xamarin.Forms;
using System.Windows.Input;
using CommonUI.ViewModels;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.EmployeeModel;
using System.Linq;
using CommonUI;

namespace FenteRio.ViewModels
{
    /// <summary>
    /// Shows the registered user, client and service addresses, and starts unregistering the
    /// device.
    /// </summary>
    public class AccountInfoViewModel : BaseViewModel
    {
        #region "  -- Private Members --  "
        private string _registeredAsString;

        private string _webApiURLString;

        private bool _isLoading;
        private bool _isIOS;
        private string _MenuTitle;

        public AccountInfoViewModel(Xamarin.Forms.INavigation navigation)
        {
            _navigation = navigation;
            // True on iOS and WinPhone, false on Android.
            isIOS = Device.OnPlatform(iOS: true, Android: false, WinPhone: true);

            OnTapCommand = new Command(() =>
            {
                MessagingCenter.Send(this, "Hamburger");
            }); //end commannd

            UnregisterDeviceAction = new Command(() =>
            {
                // While the employee list fetch is pending, only "WaitForGetEmployee" is sent and
                // no confirmation is asked for.
                if (App.Context.GetEmployeeListWait)
                {
                    //Send MSG to check later
                    MessagingCenter.Send(this, "WaitForGetEmployee");
                    return;
                }

                //Send MSG UnregisterConfirm
                MessagingCenter.Send(this, "UnregisterConfirm");

            }); //end commannd
        }
        #endregion

        #region "  -- Public Properties --  "

        /// <summary>
        /// Load Data to View Model.
        /// </summary>
        public void LoadData()
        {
            
            // Without a registration, both strings keep their previous values.
            if(App.Context.Registration != null)
            {
                string cUserID = App.Context.Registration.cRegisterUserID;
                
                // Format is "user @ client", e.g. "u1 @ c1".
                RegisteredAsString = cUserID + " @ " + App.Context.Registration.cClientID;
                // A blank line separates the two addresses, and the second one starts with a
                // space.
                WebApiURLString = App.Context.Registration.cClientAppWebApiUri + "\n\n " + App.Context.Registration.cHCMAppWebApiUri;

                string cWebApiURLString = WebApiURLString;
                //if preview5kN then replace
                if (cWebApiURLString.Contains("preview5k"))
                {
                    // Replaces the one character after the token with the numeric environment
                    // value. For example, "a.preview5k1.b" with environment 3 becomes
                    // "a.preview5k3.b". The token must occur exactly once; with two or more
                    // occurrences the text is left unchanged.
                    string[] tokens = cWebApiURLString.Split(new[] { "preview5k" }, StringSplitOptions.None);

                    //has token
                    if (tokens.Length == 2)
                    {
                        System.Text.StringBuilder Sb = new System.Text.StringBuilder();
                        Sb.Append(tokens[0]);
                        Sb.Append("preview5k");
                        Sb.Append((int)App.Context.Environment);
                        Sb.Append(tokens[1].Substring(1));
                        // In this case WebApiURLString is set twice, so two change notices are
                        // raised.
                        WebApiURLString = Sb.ToString();
                    }
                }
            }

        }

        /// <summary>
        /// Command that asks to unregister the device from the back end.
        /// </summary>
        /// <value>The touch command.</value>
        public ICommand UnregisterDeviceAction { get; protected set; }

        /// <summary>
        /// Contains the registered userid and clientid.
        /// </summary>
        /// <value>The registered user and client.</value>
        public string RegisteredAsString
        {
            get { return _registeredAsString; }
            set
            {
                _registeredAsString = value;
                OnPropertyChanged("RegisteredAsString");
            }
        }

        /// <summary>
        /// Web API URL
        /// </summary>
        public string WebApiURLString
        {
            get { return _webApiURLString; }
            set
            {
                _webApiURLString = value;
                OnPropertyChanged("WebApiURLString");
            }
        }

        /// <summary>
        /// Is currently loading data.
        /// </summary>
        /// <value><c>true</c> if this instance is loading; otherwise, <c>false</c>.</value>
        public bool isLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                OnPropertyChanged("isLoading");
            }
        }

        /// <summary>
        /// Is running on a ios device?
        /// </summary>
        /// <value><c>true</c> if this instance is ios; otherwise, <c>false</c>.</value>
        public bool isIOS
        {
            get { return _isIOS; }
            set
            {
                _isIOS = value;
                OnPropertyChanged("isIOS");
            }
        }

        public string MenuTitle
        {
            get { return _MenuTitle; }
            set
            {
                _MenuTitle = value;
                OnPropertyChanged("MenuTitle");
            }
        }

        public ICommand OnTapCommand { get; protected set; }
        #endregion

       

       
    }
}
