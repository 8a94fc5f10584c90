/*
 * Drives a beacon-based punch screen by polling a platform ITools service and mapping its answers
 * onto bindable label, colour, font-size and visibility properties. The constructor fills the
 * initial labels, reads the last punch time and starts a one-second timer that keeps the date
 * current. StartScanning resets the scan state and starts a 500 ms timer whose UpdateScanning
 * callback asks ITools for numbered results (1 and 2 to find a beacon, 3 for punch status, 4 to
 * release, 6 for the site update) until a status arrives or the tick budget runs out.
 * PostOfflinePunches and GetOfflinePunchCount handle punches queued offline, sharing the same
 * success-state property updates as a scan.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using CommonUI.Interface;
using FenteRio.DataAccess;
using PortableResources.Resources;



namespace FenteRio.ViewModels
{
    /// <summary>
    /// Every public property raises OnPropertyChanged, so the page re-renders as the timers and
    /// upload flow change state.
    /// </summary>
    public class PunchwithBeaconsViewModel: CommonUI.ViewModels.BaseViewModel
    {
        /// <summary>
        /// Counts UpdateScanning ticks and is checked against 30 + 14 = 44; at the 500 ms scan
        /// interval that is a scan window of about 22 seconds.
        /// </summary>
        public int ScanBeaconCounter = 0;
        /// <summary>
        /// Raised when a scan window ends with neither a beacon nor a status. The first later
        /// UpdateScanning tick that sees it at 1 or more clears it, asks ITools to reset the scan
        /// and keeps the timer alive without polling on that tick.
        /// </summary>
        public int ScanBeaconFailedCounter = 0;
        /// <summary>
        /// False until the first beacon with a site update is seen; after that, later ticks show
        /// the code 6 text instead of the BeaconFound message.
        /// </summary>
        public bool IsFirstBeaconFound = false;

        #region c#/xaml Variables

        bool _isIOS = false;
        string _MenuTitle = "";
        string _DateLabel = "";
        bool _IsShowDateLabel = true;
        string _PresstoPunchLabel = "";
        /// <summary>
        /// Appended to PresstoPunchLabel on every scan tick to animate progress; UpdateScanning
        /// trims the label once five dots build up.
        /// </summary>
        string _ScanningDot = ".";
        string _PresstoPunchLabelColor = "";
        string _PunchStatus = "";
        string _BeforePressButtonImageName = "";
        string _AfterPressButtonImageName = "";  
        string _PunchSuccessfulImageName = "";
        /// <summary>
        /// These three flags select which button image shows: before press, after press, or the
        /// success image. Each state change in UpdateScanning and PostOfflinePunches sets them
        /// together.
        /// </summary>
        bool _IsBeforePressButton = true;
        bool _IsAfterPressButton = false; 
        bool _IsPunchSuccessful = false;
        /// <summary>
        /// Colours and font sizes are held as strings so the view can bind to them directly.
        /// </summary>
        string _PunchStatusLabelColor = "Green";
        string _PunchStatusLabelFontsize = "24";
        string _PresstoPunchLabelFontSize = "20";
        string _BeaconName = "";
        string _LastPunchTime = "";
        bool _showUploadPunchSection = false;
        bool _IsShowLastPunchTime = false;
        string _uploadPunchString = "";
        #endregion
        /// <summary>
        /// Any exception during setup shows the generic error message and is posted, so a
        /// half-built view model can still be shown.
        /// </summary>
        public PunchwithBeaconsViewModel(INavigation navigation)
        {
            try
            {
                _navigation = navigation;
                PresstoPunchLabelFontSize = "24";
                DateLabel = DateTime.Now.ToString("MM/dd/yyyy");
                PresstoPunchLabel = AppResources.PressButtonToPunch;
                PresstoPunchLabelColor = "Blue";
                // Device.OnPlatform takes the iOS, Android and Windows values in that order, so
                // images load with no prefix on iOS, from "Drawable/" on Android and from
                // "Assets/" on Windows.
                string imagePath = Device.OnPlatform<string>("", "Drawable/", "Assets/");
                BeforePressButtonImageName = imagePath + "PunchwithBeaconButton.png";
                AfterPressButtonImageName = imagePath + "PunchwithBeaconButtonPressed.png";
                PunchSuccessfulImageName = imagePath +"PunchwithBeaconSuccess.png";
                // UpdateDateTime runs every second while DateLabel is non-empty; a successful
                // punch clears DateLabel, which stops this timer on its next tick.
                Device.StartTimer(new TimeSpan(0, 0, 0, 0, 1000), UpdateDateTime);
                // Result code 5 gives the last punch time. A null or empty value leaves the label
                // hidden; otherwise it is wrapped in parentheses around the LastBeaconPunch
                // format.
                LastPunchTime = DependencyService.Get<ITools>().GetBeaconResult(5);
                if (LastPunchTime != null)
                {
                    if (LastPunchTime.Length > 0)
                    {
                        LastPunchTime = "(" + string.Format(AppResources.Culture, AppResources.LastBeaconPunch, LastPunchTime) + ")";
                        IsShowLastPunchTime = true;
                    }
                }
                // The flag is true on iOS and Windows and false only on Android.
                isIOS =Device.OnPlatform<bool>(true, false, true);
                OnTapCommand = new Command(() =>
                {
					MessagingCenter.Send<PunchwithBeaconsViewModel>(this, "Hamburger");

                });
                PostOfflinePunchesCommand = new Command(() =>
                {
                    PostOfflinePunches();
                });
                // The user counts as logged in whenever the auth context holds a non-null
                // MobileFunctionKey.
                IsLoggedIn = App.Context.Auth.MobileFunctionKey != null;
               
            }
            catch (Exception e)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(e);
            }
        }
        /// <summary>
        /// Runs as async void, so callers cannot await it. It returns at once when _terminatePage
        /// is set. Otherwise IsBusy covers the offline-count refresh, and App.restrictBioCheck is
        /// set only after that refresh completes.
        /// </summary>
        public async void LoadData()
        {
            if (_terminatePage)
                return;
            IsBusy = true;
            await InitData();
            App.restrictBioCheck = true;
            IsBusy = false;
        }
        /// <summary>
        /// Gives the offline-count refresh its own catch, so a failure shows the generic error
        /// instead of leaving LoadData's await with an exception.
        /// </summary>
        async Task InitData()
        {
            try
            {
                await GetOfflinePunchCount();
            }
            catch (Exception e)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(e);
            }
        }
        /// <summary>
        /// The last-punch label and the first-beacon flag are cleared before the timer starts, so
        /// the first tick that finds a beacon shows the BeaconFound message. The timer keeps
        /// ticking every 500 ms until UpdateScanning returns false.
        /// </summary>
        public void StartScanning()
        {
            LastPunchTime = "";
            IsShowLastPunchTime = false;
            IsFirstBeaconFound = false;
            Device.StartTimer(new TimeSpan(0, 0, 0, 0, 500), UpdateScanning);
        }
        /// <summary>
        /// Returning false stops the one-second timer once DateLabel is emptied. While it keeps
        /// running, the date is rewritten each second so it rolls over at midnight.
        /// </summary>
        private bool UpdateDateTime()
        {
            if (DateLabel.Length > 0)
            {
                DateLabel = DateTime.Now.ToString("MM/dd/yyyy");
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Timer callback: returning true schedules another tick, returning false ends the scan.
        /// Within the 44-tick window it polls ITools for beacon and status. The scan stops on the
        /// first tick that has a status, or when the window expires, and the final status then sets
        /// the colours, button state and font size.
        /// </summary>
        private bool UpdateScanning()
        {
            {
                PresstoPunchLabel = PresstoPunchLabel + ScanningDot;
                // A failure from an earlier scan is consumed here, and the scan restarts on ITools
                // without this tick polling.
                if (ScanBeaconFailedCounter >= 1)
                {
                    ScanBeaconFailedCounter = 0;
                    DependencyService.Get<ITools>().ResetBeaconScan();
                    return true;
                }
                if (ScanBeaconCounter < ((30 + 14)*1))
                {
                    // Code 1 starts the beacon search on the first tick and code 2 polls it on
                    // later ticks. After a successful punch neither is called, and BeaconName
                    // keeps its previous value.
                    if (ScanBeaconCounter == 0)
                    {
                        if(IsPunchSuccessful==false)
                            BeaconName = DependencyService.Get<ITools>().GetBeaconResult(1); //Start Find Beacon
                    }
                    else
                    {
                        if (IsPunchSuccessful == false)
                            BeaconName = DependencyService.Get<ITools>().GetBeaconResult(2); //Scanning Counter
                    }
                    if (BeaconName.Length > 0)
                    {
                        // BeaconName must contain a comma, because IndexOf returns -1 otherwise
                        // and Substring would throw. The site name is the text before the first
                        // comma, so "Lobby,abc" gives "Lobby".
                        string beaconSiteName = BeaconName.Substring(0, BeaconName.IndexOf(","));
                        // A non-empty code 6 result means the site location was updated. Its text
                        // replaces the label after the first beacon, unless the label is already
                        // showing the PunchesUpload progress.
                        if (DependencyService.Get<ITools>().GetBeaconResult(6).Length > 0) //Location(Site) Updated Successfully
                        {
                            if (IsFirstBeaconFound == false)
                            {
                                IsFirstBeaconFound = true;
                                if(beaconSiteName.Length>0)
                                    PresstoPunchLabel = string.Format(AppResources.Culture,AppResources.BeaconFound, beaconSiteName);
                                
                            }
                            else if(PresstoPunchLabel.IndexOf(AppResources.PunchesUpload)< 0)
                            {
                                PresstoPunchLabel = DependencyService.Get<ITools>().GetBeaconResult(6);
                            }
                        }
                        else
                        {
                            // No site update yet, so the BeaconFound message is kept up for the
                            // detected site.
                            if (beaconSiteName.Length > 0)
                                PresstoPunchLabel = string.Format(AppResources.Culture, AppResources.BeaconFound, beaconSiteName);
                        }
                    }
                    // Code 3 is polled on every tick in the window; any non-empty value ends the
                    // scan at the checks below.
                    PunchStatus = DependencyService.Get<ITools>().GetBeaconResult(3); //Punch Status
                    if (PunchStatus.Length > 0)
                    {
                        // Any status without the PunchSuccessful text counts as a failure. The
                        // screen goes back to the press-to-punch state with a red status.
                        if (PunchStatus.IndexOf(AppResources.PunchSuccessful) < 0)
                        {
                            IsBeforePressButton = true;
                            IsAfterPressButton = false;
                            PresstoPunchLabelColor = "Blue";
                            PunchStatusLabelColor = "Red"; 
                            PresstoPunchLabel = AppResources.PressButtonToPunch;

                        }
                        else
                        {
                            // Success state: the upload prompt and buttons are hidden, the success
                            // image is shown, and the date moves into the large 32-point label.
                            // Clearing DateLabel also stops the date timer.
                            ShowUploadPunchSection = false;
                            IsBeforePressButton = false;
                            IsAfterPressButton = false;
                            IsPunchSuccessful = true;
                            PunchStatusLabelColor = "Green";
                            PresstoPunchLabel = "";
                            PresstoPunchLabel = DateLabel;
                            DateLabel = "";
                            IsShowDateLabel = false;
                            PresstoPunchLabelFontSize = "32";
                            PresstoPunchLabelColor = "Blue";
                        }

                    }
                }
                // Incremented on every tick that gets past the failed-scan check, including ticks
                // after a status arrives.
                ScanBeaconCounter++;
                // Once five dots have built up, a Scanning or PunchesUpload label goes back to its
                // bare text, so the dots cycle from one to five.
                if (PresstoPunchLabel.IndexOf(".....") >= 0)
                {
                    if (PresstoPunchLabel.IndexOf(AppResources.Scanning) >= 0)
                    {
                        PresstoPunchLabel = AppResources.Scanning;
                    }
                    else if (PresstoPunchLabel.IndexOf(AppResources.PunchesUpload) >= 0)
                    {
                        PresstoPunchLabel = AppResources.PunchesUpload;
                    }
                }
                // The window is still open and no status has arrived, so the timer keeps running.
                // A status arriving inside the window falls through and ends the scan on this same
                // tick.
                if (ScanBeaconCounter < ((30 + 14) * 1) && PunchStatus.Length <= 0)
                {
                    if (PunchStatus.Length < 80)
                    {
                        PunchStatusLabelFontsize = "22";
                    }
                    else
                    {
                        PunchStatusLabelFontsize = "15";
                    }
                    return true;
                }
                // The window expired with no beacon and no status, so the failure is recorded for
                // the next tick to reset the scan. With a beacon but no status, the punch is
                // treated as failed and the upload section is refreshed. That refresh finishes
                // before the next line because GetOfflinePunchCount never awaits.
                if (BeaconName.Length <= 0 && PunchStatus.Length <= 0) 
                {
                    PunchStatus = AppResources.NoBeaconFound;
                    ScanBeaconFailedCounter++;
                }  else if (PunchStatus.Length <= 0)
                {
                    PunchStatus = AppResources.BeaconUploadPunchFailed;
                    GetOfflinePunchCount();
                }
                // Every final status other than success restores the press-to-punch button,
                // including the NoBeaconFound and upload-failed messages set just above.
                if (PunchStatus.IndexOf(AppResources.PunchSuccessful) < 0)
                {
                    IsBeforePressButton = true;
                    IsAfterPressButton = false;
                    PresstoPunchLabelColor = "Blue";
                    PunchStatusLabelColor = "Red"; 
                    PresstoPunchLabel = AppResources.PressButtonToPunch;
                     
                }
                // Long messages get a smaller font: a 100-character status is shown at 15, a
                // 40-character one at 22.
                if (PunchStatus.Length < 80)
                {
                    PunchStatusLabelFontsize = "22";
                }
                else
                {
                    PunchStatusLabelFontsize = "15";
                }
                // Code 4 releases the scan on the ITools side; returning false then stops this
                // timer.
                DependencyService.Get<ITools>().GetBeaconResult(4); // release Timer
                return false;
            }
        }
        /// <summary>
        /// Runs as async void behind PostOfflinePunchesCommand. It posts the queued punches, then
        /// waits for the queue to drain and shows either the success state or an error.
        /// </summary>
        public async void PostOfflinePunches()
        {
            try
            {
                IsBusy = true;
                int punchCount = 0;
                int lastpunchCount = 0;
                DependencyService.Get<ITools>().GetOfflinePunchCounter();
                // The success count is kept only for the confirmation text sent with
                // PostOfflinePunchSuccess.
                int successCount = await DependencyService.Get<ITools>().PostOfflinePunches();
                lastpunchCount = successCount;
                // Polls the queue up to five times at 2-second intervals, so it waits at most
                // about 10 seconds. It stops early once the counter reaches 0. Because the loop
                // always runs once, punchCount always reflects a fresh read.
                for (int i = 0; i < 5; i++)
                {
                    await Task.Delay(2000);
                    punchCount = DependencyService.Get<ITools>().GetOfflinePunchCounter();
                    if (punchCount == 0)
                    {
                        break;
                    }
                }
                IsBusy = false;
                // An empty queue means the upload worked. A count of 3 sends "3 " plus
                // PunchesUploadedMsg, and a count of 0 sends the bare message.
                if (punchCount == 0)
                {
                    string deviceMsg="";
                    if (lastpunchCount != 0)
                    {
                        deviceMsg = lastpunchCount.ToString() + " " + AppResources.PunchesUploadedMsg;
                    }
                    else
                    {
                        deviceMsg = AppResources.PunchesUploadedMsg;
                    }
                    MessagingCenter.Send<PunchwithBeaconsViewModel,string>(this, "PostOfflinePunchSuccess",deviceMsg);

                    // Shows the same success state that UpdateScanning sets for a successful
                    // beacon punch.
                    ShowUploadPunchSection = false;
                    PunchStatus = "";
                    IsBeforePressButton = false;
                    IsAfterPressButton = false;
                    IsPunchSuccessful = true;
                    PunchStatusLabelColor = "Green";
                    PresstoPunchLabel = DateLabel;
                    DateLabel = "";
                    IsShowDateLabel = false;
                    PresstoPunchLabelFontSize = "32";
                    PresstoPunchLabelColor = "Blue";
                    // The last punch time is refreshed after the upload. A null result leaves the
                    // label's visibility as it was.
                    LastPunchTime = DependencyService.Get<ITools>().GetBeaconResult(5);
                    if (LastPunchTime != null)
                    {
                        if (LastPunchTime.Length > 0)
                        {
                            LastPunchTime = "(" + string.Format(AppResources.Culture, AppResources.LastBeaconPunch, LastPunchTime) + ")";
                            IsShowLastPunchTime = true;
                        }
                        else
                        {
                            IsShowLastPunchTime = false;
                        }
                    }
                    // Any leftover code 3 status is shown in red on top of the success state.
                    PunchStatus = DependencyService.Get<ITools>().GetBeaconResult(3);
                    if (PunchStatus.Length > 0)
                    {
                        PunchStatusLabelColor = "Red";
                    }

                }
                else
                {
                    // Punches are still queued. With a network connection, the page is notified
                    // through PostOfflinePunchError; without one, the status shows NetworkError.
                    if (CheckNetworkConnection())
                    {
                        MessagingCenter.Send<PunchwithBeaconsViewModel>(this, "PostOfflinePunchError");
                    }
                    else
                    {
                        PunchStatus = AppResources.NetworkError;
                    }

                }


            }
            catch (Exception e)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(e);
            }
        }
        /// <summary>
        /// The section is hidden first and shown again only when the queue holds at least one
        /// punch, with the count formatted into UploadPunchString. The method returns the count, or
        /// 0 after a handled error. It has no await, so it completes synchronously even when it is
        /// not awaited.
        /// </summary>
        private async Task<int> GetOfflinePunchCount()
        {
            try
            {
                ShowUploadPunchSection = false;
                int punchCount = DependencyService.Get<ITools>().GetOfflinePunchCounter();
                if (punchCount > 0)
                {
                    UploadPunchString = string.Format(AppResources.Culture, AppResources.UploadPunchString, punchCount.ToString());
                    ShowUploadPunchSection = true;
                }
                return punchCount;
            }
            catch (Exception e)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(e);
                return 0;
            }
        }



        #region public Properties
        /// <summary>
        /// Each setter raises OnPropertyChanged with a literal name, so renaming a property means
        /// changing the string to match or the binding stops updating.
        /// </summary>
        public bool isIOS
        {
            get
            {
                return _isIOS;
            }
            set
            {
                _isIOS = value;
                OnPropertyChanged("isIOS");
            }
        }
        public string MenuTitle
        {
            get
            {
                return _MenuTitle;
            }
            set
            {
                _MenuTitle = value;
                OnPropertyChanged("MenuTitle");
            }
        }
        
        public string DateLabel
        {
            get
            {
                return _DateLabel;
            }
            set
            {
                _DateLabel = value;
                OnPropertyChanged("DateLabel");
            }
        }
        public bool IsShowDateLabel
        {
            get
            {
                return _IsShowDateLabel;
            }
            set
            {
                _IsShowDateLabel = value;
                OnPropertyChanged("IsShowDateLabel");
            }
        }
        /// <summary>
        /// Written by both timers and by the upload flow. The dot animation and the five-dot trim
        /// depend on the text this holds.
        /// </summary>
        public string PresstoPunchLabel
        {
            get
            {
                return _PresstoPunchLabel;
            }
            set
            {
                _PresstoPunchLabel = value;
                OnPropertyChanged("PresstoPunchLabel");
            }
        }
        public string ScanningDot
        {
            get
            {
                return _ScanningDot;
            }
            set
            {
                _ScanningDot = value;
                OnPropertyChanged("ScanningDot");
            }
        }
        public string PresstoPunchLabelColor
        {
            get
            {
                return _PresstoPunchLabelColor;
            }
            set
            {
                _PresstoPunchLabelColor = value;
                OnPropertyChanged("PresstoPunchLabelColor");
            }
        }
        /// <summary>
        /// Empty means no result yet; UpdateScanning treats any non-empty value as the end of a
        /// scan.
        /// </summary>
        public string PunchStatus
        {
            get
            {
                return _PunchStatus;
            }
            set
            {
                _PunchStatus = value;
                OnPropertyChanged("PunchStatus");
            }
        }
        public string BeforePressButtonImageName
        {
            get
            {
                return _BeforePressButtonImageName;
            }
            set
            {
                _BeforePressButtonImageName = value;
                OnPropertyChanged("BeforePressButtonImageName");
            }
        }
        public string AfterPressButtonImageName
        {
            get
            {
                return _AfterPressButtonImageName;
            }
            set
            {
                _AfterPressButtonImageName = value;
                OnPropertyChanged("AfterPressButtonImageName");
            }
        }
        public string PunchSuccessfulImageName
        {
            get
            {
                return _PunchSuccessfulImageName;
            }
            set
            {
                _PunchSuccessfulImageName = value;
                OnPropertyChanged("PunchSuccessfulImageName");
            }
        }
        public bool IsBeforePressButton
        {
            get
            {
                return _IsBeforePressButton;
            }
            set
            {
                _IsBeforePressButton = value;
                OnPropertyChanged("IsBeforePressButton");
            }
        }
        public bool IsAfterPressButton
        {
            get
            {
                return _IsAfterPressButton;
            }
            set
            {
                _IsAfterPressButton = value;
                OnPropertyChanged("IsAfterPressButton");
            }
        }
        
        public bool IsPunchSuccessful
        {
            get
            {
                return _IsPunchSuccessful;
            }
            set
            {
                _IsPunchSuccessful = value;
                OnPropertyChanged("IsPunchSuccessful");
            }
        }
        public string PunchStatusLabelColor
        {
            get
            {
                return _PunchStatusLabelColor;
            }
            set
            {
                _PunchStatusLabelColor = value;
                OnPropertyChanged("PunchStatusLabelColor");
            }
        }
        public string PunchStatusLabelFontsize
        {
            get
            {
                return _PunchStatusLabelFontsize;
            }
            set
            {
                _PunchStatusLabelFontsize = value;
                OnPropertyChanged("PunchStatusLabelFontsize");
            }
        }
        public string PresstoPunchLabelFontSize
        {
            get
            {
                return _PresstoPunchLabelFontSize;
            }
            set
            {
                _PresstoPunchLabelFontSize = value;
                OnPropertyChanged("PresstoPunchLabelFontSize");
            }
        }
        /// <summary>
        /// Holds the raw code 1 or 2 result; an empty value at the end of the window means no
        /// beacon was found.
        /// </summary>
        public string BeaconName
        {
            get
            {
                return _BeaconName;
            }
            set
            {
                _BeaconName = value;
                OnPropertyChanged("BeaconName");
            }
        }
        public string LastPunchTime
        {
            get
            {
                return _LastPunchTime;
            }
            set
            {
                _LastPunchTime = value;
                OnPropertyChanged("LastPunchTime");
            }
        }
        
        public bool ShowUploadPunchSection
        {
            get
            {
                return _showUploadPunchSection;
            }
            set
            {
                _showUploadPunchSection = value;
                OnPropertyChanged("ShowUploadPunchSection");
            }
        }
        public bool IsShowLastPunchTime
        {
            get
            {
                return _IsShowLastPunchTime;
            }
            set
            {
                _IsShowLastPunchTime = value;
                OnPropertyChanged("IsShowLastPunchTime");
            }
        }    
        public string UploadPunchString
        {
            get
            {
                return _uploadPunchString;
            }
            set
            {
                _uploadPunchString = value;
                OnPropertyChanged("UploadPunchString");
            }
        }
        /// <summary>
        /// Set once in the constructor from the auth context.
        /// </summary>
        private bool _isLoggedIn;
        public bool IsLoggedIn
        {
            get
            {
                return _isLoggedIn;
            }
            set
            {
                _isLoggedIn = value;
                OnPropertyChanged("IsLoggedIn");
            }
        }

        /// <summary>
        /// Set in the constructor; a tap sends the "Hamburger" message with this view model as
        /// sender.
        /// </summary>
        public ICommand OnTapCommand { get; protected set; }
        /// <summary>
        /// Set in the constructor to run PostOfflinePunches; the command neither awaits it nor
        /// disables itself while it runs.
        /// </summary>
        public ICommand PostOfflinePunchesCommand { get; set; }
        #endregion
    }
}
