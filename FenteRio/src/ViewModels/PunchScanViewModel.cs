/*
 * Drives a punch screen: it loads employee, additional-employee and group lists from App.Context,
 * turns a scanned identifier into a TeamEmployee, then posts a punch with transfer groups, GPS,
 * time and cell-tower data and records each outcome in PunchHistoryList. LoadData waits for the
 * context's employee-list flag before InitData fills the lists, so EnterScannedEmployee can only
 * match after that. ProcessPunch stores the employee in pEmployeeGlobal, runs CheckLockout and
 * builds the transfer string. It then either calls RealPunch, which reads the employee back from
 * pEmployeeGlobal, or sends a MessagingCenter message for the view to act on. GetCurrentAddress,
 * started from the constructor, fills AddressLine1/2 by reverse geocoding the session's last GPS
 * location, with an HTTP lookup as fallback.
 */
namespace FenteRio.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Collections.ObjectModel;
    using Xamarin.Forms;
    using System.Windows.Input;
    using CommonUI.ViewModels;
    using FenteRio.Data.Enumerations;
    using FenteRio.Data.Models.FunctionKeyModel;
    using FenteRio.Data.Models.SessionModel;
    using FenteRio.Data.Models.WebApiModel;
    using FenteRio.DataAccess;
    using FenteRio.Data.Models.EmployeeModel;
    using FenteRio.Data.Models.GroupModel;
    using PortableResources.Resources;
    using CommonUI.Interface;
    using Xamarin.Forms.Maps;
    using System.Net.Http;
    using System.Xml.Linq;

    public class PunchScanViewModel : BaseViewModel
    {
        /// <summary>
        /// The caller's list, held by reference, so changes made here are seen by the caller too.
        /// ProcessPunch adds and removes the GPS auto-transfer value in it, and RealPunch lists
        /// every entry in the success message.
        /// </summary>
        List<GroupValue> _selectedGroupValueList;
        /// <summary>
        /// The value ProcessPunch last added to _selectedGroupValueList from GPS. It is kept so
        /// that the next punch can remove it before a fresh lookup.
        /// </summary>
        GroupValue _autoTransferGroup;
        /// <summary>
        /// Groups used by RealPunch to find the caption for each selected value's group number.
        /// </summary>
        ObservableCollection<Group> _groupList;

        /// <summary>
        /// Set by ProcessPunch and read by RealPunch, so RealPunch posts for whichever employee
        /// ProcessPunch received last.
        /// </summary>
        public TeamEmployee pEmployeeGlobal;
        /// <summary>
        /// cMessage1 and cMessage2 are filled just before the "Confirm" message, so the receiver
        /// can read them from the sender.
        /// </summary>
        public string cMessage1;
        public string cMessage2;
        List<Employee> _employeeList;
        List<AdditionalEmployee> _additionalEmployeeList;
        /// <summary>
        /// Newest entries are inserted at index 0, so the list shows the latest punch first.
        /// </summary>
        ObservableCollection<PunchInfo> _punchHistoryList = new ObservableCollection<PunchInfo>();

		string _addressLine1;
		string _addressLine2;

		/// <summary>
		/// Starts as CardNumber; the constructor switches it only to CardNumberCheckDigit. It
		/// decides which local lists are loaded, how a scan is matched and which key RealPunch
		/// posts.
		/// </summary>
		EmployeeKeyType _keyType = EmployeeKeyType.CardNumber;

		public PunchScanViewModel(INavigation navigation, FunctionKey pFunctionKeyObj, List<GroupValue> pSelectedGroupValueList)
        {
            try
            {
                // The network status is checked only when the function key's template type is
                // non-zero.
                if(pFunctionKeyObj.nTemplateType != 0)
                {
                    CheckNetworkStatus();
                }
                _navigation = navigation;
                _functionKeyObj = pFunctionKeyObj;
				if (_functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.CardNumberCheckDigit)
				{
					_keyType = EmployeeKeyType.CardNumberCheckDigit;
				}
				_selectedGroupValueList = pSelectedGroupValueList;
				// Device.OnPlatform takes the iOS, Android and Windows Phone values in that order,
				// so isIOS is true on iOS and on Windows Phone.
				isIOS = Device.OnPlatform(true, false, true);
				// Tapping sends "Hamburger" with this view model as sender to any MessagingCenter
				// subscriber.
				OnTapCommand = new Command(() => {
					MessagingCenter.Send(this, "Hamburger");
				});
				// Not awaited: the constructor returns while the address lookup runs, and
				// GetCurrentAddress handles its own errors.
				GetCurrentAddress();
			}
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            
        }

        /// <summary>
        /// Polls once per second while App.Context.GetEmployeeListWait is true, for at most
        /// HttpClientTimeout rounds (a timeout of 30 gives about 30 seconds). InitData then runs
        /// whether or not the wait ended. Being async void, callers cannot await it; IsBusy marks
        /// the work instead.
        /// </summary>
        public async void LoadData()
        {
            IsBusy = true;
            for (int i = 0; i < (int)App.Context.HttpClientTimeout; i++)
            {
                if (!App.Context.GetEmployeeListWait)
                    break;
                await Task.Delay(1000);
            }
            await InitData();
            IsBusy = false;
        }

        async Task InitData()
        {
            try
            {
                // Both lists are loaded for the current key type, so card-number and check-digit
                // modes read different data.
                var empList = await App.Context.GetEmployeeListFromLocal(_keyType);
				_employeeList = empList.ToList();
				var addEmpList = await App.Context.GetAdditionalEmployeesFromLocal(_keyType);
				_additionalEmployeeList = addEmpList.ToList();
				// Groups already cached in the context are reused when non-empty; otherwise they
				// are fetched. On a failed fetch an empty collection is stored, so _groupList is
				// not null once this block completes.
				if (_groupList == null && App.Context.Groups != null && App.Context.Groups.Count > 0)
                {
                    _groupList = App.Context.Groups;
                }
                if (_groupList == null)
                {
                    DataResponseList<Data.Models.GroupModel.Group> groupResult = await App.Context.GetGroups<Group>();
                    if (groupResult._errorCode == Data.Enumerations.ErrorCodes.GENERAL_SUCCESS)
                    {
                        _groupList = groupResult.DataList;
                    }
                    else
                    {
                        _groupList = new ObservableCollection<Data.Models.GroupModel.Group>();
                        DisplayError(groupResult._errorCode);
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
		/// <summary>
		/// Matches the scan against _employeeList, then _additionalEmployeeList. A hit in the
		/// second list replaces one from the first. With no hit it returns a bare TeamEmployee
		/// holding only the scanned key with iSeq 0, so RealPunch posts by card number or ID.
		/// SingleOrDefault throws when two entries match; the catch then shows an error and returns
		/// null.
		/// </summary>
		public TeamEmployee EnterScannedEmployee(string pIdentificationNumber)
        {
            try
            {
                TeamEmployee employeeById = null;
				int cardNum = 0;
				// In card-number mode, text that is not a valid int (letters, or a number beyond
				// int range) becomes card 0; "00123" parses to 123.
				if (_keyType == EmployeeKeyType.CardNumber && !int.TryParse(pIdentificationNumber, out cardNum))
				{
					cardNum = 0;
				}
				if (_employeeList != null)
                {
					Employee employee;
					if (_keyType == EmployeeKeyType.CardNumber)
					{
						employee = _employeeList.SingleOrDefault(e => e.nCardNumber == cardNum);
					}
					else
					{
						// Only the stored cID is trimmed; the scanned text is compared as given.
						employee = _employeeList.SingleOrDefault(e => e.cID.Trim() == pIdentificationNumber);
					}
					if (employee != null)
                    {
                         employeeById = new TeamEmployee
                        {
                            iSeq = employee.iSeq,
                            iAdditionalEmployeeSeq = 0,
                            cID = employee.cID,
                            cFirstName = employee.cFirstName,
                            cLastName = employee.cLastName,
                            cEmployeeDisplayText = employee.cEmployeeDisplayText,
                            nCardNumber = employee.nCardNumber
                        };
                    }
                }
                // Checked after the regular list, so a match here wins. Its iSeq is 0, which makes
                // RealPunch post it by card number or ID.
                if (_additionalEmployeeList != null)
                {
                    AdditionalEmployee addEmployee;
					if (_keyType == EmployeeKeyType.CardNumber)
					{
						addEmployee = _additionalEmployeeList.SingleOrDefault(e => e.nCardNumber == cardNum);
					}
					else
					{
						addEmployee = _additionalEmployeeList.SingleOrDefault(e => e.cID.Trim() == pIdentificationNumber);
					}
					if (addEmployee != null)
                    {
                        employeeById = new TeamEmployee
                        {
                            iSeq = 0,
                            iAdditionalEmployeeSeq = (int)addEmployee.iSQLiteSeq,
                            cID = addEmployee.cID,
                            cFirstName = addEmployee.cFirstName,
                            cLastName = addEmployee.cLastName,
                            cEmployeeDisplayText = addEmployee.cEmployeeDisplayText,
                            nCardNumber = addEmployee.nCardNumber
                        };
                    }
                }
                // Unknown identifiers still yield an employee, so the punch is sent with the raw
                // key for the server to resolve.
                if (employeeById == null)
                {
					if (_keyType == EmployeeKeyType.CardNumber)
					{
						employeeById = new TeamEmployee
						{
							nCardNumber = cardNum
						};
					}
					else
					{
						employeeById = new TeamEmployee
						{
							cID = pIdentificationNumber
						};
					}
                }
                return employeeById;
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
                // Callers get null only when an exception was caught here.
                return null;
            }
        }

        /// <summary>
        /// Appends to the in-memory list so later scans find the new employee without a reload. If
        /// InitData has not filled the list yet, Add throws and the catch reports the error.
        /// </summary>
        public void AddNewEmployee(AdditionalEmployee pNewEmployee)
        {
            try
            {
                _additionalEmployeeList.Add(pNewEmployee);
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Flow: CheckLockout, remove the previous GPS auto-transfer, optionally add a new one,
        /// build the 20-slot transfer string, read GPS, then post or hand off to the view by
        /// message. When CheckLockout reports a lockout nothing else happens, because it has
        /// already sent "GPSLockoutError".
        /// </summary>
        public async void ProcessPunch(TeamEmployee pEmployee)
        {
            try
            {
                pEmployeeGlobal = pEmployee;
                var IsGPSLocked = await CheckLockout();
                if (!IsGPSLocked.Item1)
                {
                    IsBusy = true;
                    string transferGrpString = "";
                    // Dropping last punch's GPS value first stops it carrying over when the
                    // location has changed.
                    if (_autoTransferGroup != null)
                    {
                        _selectedGroupValueList.Remove(_autoTransferGroup);
                        _autoTransferGroup = null;
                    }
                    // The nearest group found by CheckLockout is preferred; otherwise the first
                    // group for the current location is used.
                    if (App.Context.Access.User.lGPSLocationTracking && App.Context.Access.User.lEnableGPSTransfer)
                    {
                        GroupValue AutoTransferGroup = IsGPSLocked.Item2;

                        if (AutoTransferGroup == null)
                        {
                            var groupValueList = await App.Context.GetCurrentLocationGroupList(CheckNetworkConnection());
                            if (groupValueList.Count > 0)
                            {
                                AutoTransferGroup = groupValueList[0];
                            }
                        }
                        // The GPS group is added only when no value for that group number is
                        // already selected, so a manual choice wins. This list is the one passed
                        // to the constructor; the addition is removed again at the next punch.
                        if (AutoTransferGroup != null && _selectedGroupValueList.SingleOrDefault(g => g.iGroupNumber == AutoTransferGroup.iGroupNumber) == null)
                        {
                            _selectedGroupValueList.Add(AutoTransferGroup);
                            _autoTransferGroup = AutoTransferGroup;
                        }
                    }
                    // Builds one comma-separated slot per group number 1 to 20, filling slot n
                    // with the cGroupValue of the selected value whose iGroupNumber is n and
                    // iGroupValueSeq is non-zero. Values for group 2 "A" and group 5 "B" give 19
                    // commas in all, with A in slot 2 and B in slot 5. Group numbers above 20 are
                    // left out. With no selection the string stays empty.
                    if (_selectedGroupValueList.Count > 0)
                    {
                        for (int i = 0; i < 20; i++)
                        {
                            if (i > 0)
                            {
                                transferGrpString += ",";
                            }
							var selGrp = _selectedGroupValueList.SingleOrDefault(g => g.iGroupNumber == i + 1 && g.iGroupValueSeq != 0);
                            if(selGrp != null) transferGrpString += selGrp.cGroupValue;
						}
                    }
                    string gpsString = "";
                    if (App.Context.Settings.lUseGPS)
                    {
                        // GetLocationMode gates reading the location at all; when it is false
                        // gpsString stays empty even though GPS is enabled.
                        if (DependencyService.Get<ITools>().GetLocationMode())
                        {
                            if (App.Context.Access.User.lEnableGPSLockout || App.Context.Access.Employee.lEnablePunchLocation)
                            {
                                // GPSLastUpdated is backdated by 5 minutes 3 seconds just before
                                // the location refresh; this happens only when a lockout or
                                // punch-location flag is set.
                                App.Context.Session.GPSLastUpdated = DateTime.Now.AddMinutes(-5).AddSeconds(-3);
                                IsBusy = true;
                                await App.Context.SetGPSLocationInContext(0);
                                IsBusy = false;
                            }

                            gpsString = App.Context.Session.GPSLastLocation;
                        }
                    }
                    else
                    {
                        // With GPS off, the stored last location is cleared, so later reads of the
                        // session see no location either.
                        App.Context.Session.GPSLastLocation = "";
                    }
                    // Three outcomes. If the employee requires a location and none was read,
                    // "PunchWithoutLocation" is sent and nothing is posted. If tracking is on but
                    // no location was read, "Confirm" is sent with "transfers;gps", whose gps part
                    // is empty. Otherwise the punch is posted at once.
                    if (string.IsNullOrWhiteSpace(gpsString) && (App.Context.Access.Employee.lEnablePunchLocation || App.Context.Access.Employee.lEnableGPSLockout))
                    {
                        MessagingCenter.Send(this, "PunchWithoutLocation");
                    }
                    else if (string.IsNullOrWhiteSpace(gpsString) && (App.Context.Access.User.lGPSLocationTracking))
                    {
                        cMessage1 = AppResources.msgNoGPS1;
                        cMessage2 = AppResources.msgNoGPS2;
                        string fullStr = transferGrpString + ";" + gpsString;
                        MessagingCenter.Send(this, "Confirm", fullStr);
                    }
                    else
                    {
                        await RealPunch(transferGrpString, gpsString);
                    }
                    // Reached after all three outcomes, so the busy flag is cleared even when the
                    // view must still respond.
                    IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// A mocked location blocks the post when GPS is used and tracking is on. The profile type
        /// decides whether the User or the Employee tracking flag is tested. Otherwise it maps the
        /// function key to a punch type, gathers time, time zone and device data, posts, and adds
        /// one history entry for the result.
        /// </summary>
        public async Task RealPunch(string transferGrpString, string gpsString)
        {
            if (DependencyService.Get<ITools>().CheckMockedLocation())
            {
                if(App.Context.CurrentProfileType == ProfileType.NONEMPLOYEE)
                {
                    if (App.Context.Settings.lUseGPS && App.Context.Access.User.lGPSLocationTracking)
                    {
                        IsBusy = false;
                        // Only the non-employee branch backdates GPSLastUpdated before reporting
                        // the mocked location.
                        App.Context.Session.GPSLastUpdated = DateTime.Now.AddMinutes(-5).AddSeconds(-3);
                        MessagingCenter.Send(this, "MockedLocation");
                        return;
                    }
                }
                else
                {
                    if (App.Context.Settings.lUseGPS && App.Context.Access.Employee.lGPSLocationTracking)
                    {
                        IsBusy = false;
                        MessagingCenter.Send(this, "MockedLocation");
                        return;
                    }
                }
            }
            TeamEmployee pEmployee = pEmployeeGlobal;
            // Without a connection the auth token is cleared, which also makes ShowAddress false
            // and stops GetCurrentAddress from resolving an address afterwards.
            if (!CheckNetworkConnection())
            {
                App.Context.Auth.uAuthToken = null;
            }
            // "SG" is kept for any code outside the four cases. PUNCH_OUT empties the transfer
            // string, so an out punch never carries groups.
            string punchType = "SG";
            switch (_functionKeyObj.nCode)
            {
                case (int)FunctionKeyCode.SWIPE_N_GO:
                    punchType = "SG";
                    break;
                case (int)FunctionKeyCode.PUNCH_IN:
                    punchType = "I";
                    break;
                case (int)FunctionKeyCode.PUNCH_OUT:
                    punchType = "O";
                    transferGrpString = "";
                    break;
                case (int)FunctionKeyCode.GROUP_TRANSFER:
                    punchType = "GT";
                    break;
            }
            DateTime? uPunchDate = null;
            DateTime? ePunchDate = null;

            string localTime = "";
            Tuple<string, string> timezone = null;
            string timeZone = "";
            // Only with the override flag set is the device clock sent, formatted in the invariant
            // culture as "MM/dd/yyyy HH:mm:ss", with the device time zone: Item2 as the
            // description and Item1 stored as TimeZoneOffset. Without it localTime stays empty and
            // timeZone is filled on success from the access description.
            if (App.Context.CurrentProfileType == ProfileType.NONEMPLOYEE)
            {
                if (App.Context.Access.User.lOverrideAccessTime)
                {
                    uPunchDate = DateTime.Now;
                    localTime = uPunchDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    timezone = DependencyService.Get<ITools>().GetLocalTimeZone();
                    if (timezone != null)
                    {
                        timeZone = timezone.Item2;
                        App.Context.TimeZoneOffset = timezone.Item1;
                    }
                }
            }
            else
            {
                if(App.Context.Access.Employee.lOverrideAccessTime)
                {
                    ePunchDate = DateTime.Now;
                    localTime = ePunchDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    timezone = DependencyService.Get<ITools>().GetLocalTimeZone();
                    if (timezone != null)
                    {
                        timeZone = timezone.Item2;
                        App.Context.TimeZoneOffset = timezone.Item1;
                    }
                }
            }
            App.Context.AutotimeStatus = DependencyService.Get<ITools>().GetAutoTimeMode();
            // The default array is replaced at once by the device's cell-tower data.
            string[] cellTowerData = new string[] { "0", "", "", "" };
            cellTowerData = DependencyService.Get<ITools>().GetCellTowerData();
            App.Context.LocationMode = DependencyService.Get<ITools>().GetLocationMode();
            DataResponseList<PostResponseObject> postResult;
            // Employees found in the regular list post by iSeq. All others post with an empty
            // first argument and either the card number or the cID, chosen by _keyType.
            if (pEmployee.iSeq != 0)
            {
                postResult = await App.Context.PostPunches(pEmployee.iSeq.ToString(), "", false, punchType, transferGrpString, localTime, gpsString, "", (int)_keyType, cellTowerData, "", "", "", "", false, 0, "", "");
            }
            else
            {
                postResult = await App.Context.PostPunches("", _keyType == EmployeeKeyType.CardNumber ? pEmployee.nCardNumber.ToString() : pEmployee.cID, false, punchType, transferGrpString, localTime, gpsString, "", (int)_keyType, cellTowerData, "", "", "", "", false, 0, "", "");
            }

            // Only TIME_WARNING and an answer without a DataList (no answer from the server, or a
            // failure without rows) skip the DataList check.
            if (postResult._errorCode != Data.Enumerations.ErrorCodes.TIME_WARNING && postResult.DataList != null)
            {
                // The punch counts as failed when the server answers an error code, or when any
                // returned item has Success false and a positive Seq.
                List<PostResponseObject> unSavedResult = postResult.DataList.Where(x => x.Success == false && x.Seq > 0).ToList();
                // On success the shown time is the override time sent with the punch, or else the
                // server access time. DateTime.Now is used when neither is available. The display
                // format uses 12-hour "hh" with no AM/PM designator.
                DateTime? currentTime = null;
                if (postResult._errorCode == Data.Enumerations.ErrorCodes.OK && unSavedResult.Count == 0)
                {
                    if (App.Context.CurrentProfileType == ProfileType.NONEMPLOYEE)
                    {
                        if (App.Context.Access.User.lOverrideAccessTime)
                        {
                            currentTime = uPunchDate;
                        }
                        else
                        {
                            timeZone = App.Context.Access.User.cTimeZoneDescription;
                            currentTime = await App.Context.GetAccessTime();
                        }
                    }
                    else
                    {
                        if (App.Context.Access.Employee.lOverrideAccessTime)
                        {
                            currentTime = ePunchDate;
                        }
                        else
                        {
                            timeZone = App.Context.Access.Employee.cTimeZoneDescription;
                            currentTime = await App.Context.GetAccessTime();
                        }
                    }
                    DateTime ct = currentTime.HasValue ? currentTime.Value : DateTime.Now;
                    string returnMsg = AppResources.msgSwipeNgo1 + " " + ct.ToString("MM/dd/yyyy hh:mm:ss") + " " + timeZone;
                    string transfers = "";
                    // Lists every selected value, including any GPS auto-transfer added by
                    // ProcessPunch, as "caption - display text", joined by ", ".
                    foreach (var item in _selectedGroupValueList)
                    {
                        if (transfers != "")
                        {
                            transfers += ", ";
                        }
                        var grp = _groupList.SingleOrDefault(s => s.iGroupNumber == item.iGroupNumber);
                        transfers += grp.cGroupCaption + " - " + item.cGroupDisplayText;
                    }
                    if (transfers != "")
                    {
                        transfers = AppResources.Transfer + ": " + transfers;
                    }
                    PunchHistoryList.Insert(0, new PunchInfo { EmployeeName = pEmployee.cEmployeeDisplayText, ReturnMessage = returnMsg, TransferGroups = transfers });
                }
                else
                {
                    // Covers an error code from the server or any unsaved item; the history row
                    // then has no transfer text.
                    string returnMsg = AppResources.msgSwipeNgo2;
                    DisplayError(returnMsg);
                    PunchHistoryList.Insert(0, new PunchInfo { EmployeeName = pEmployee.cEmployeeDisplayText, ReturnMessage = returnMsg });
                }
            }
            else
            {
                // TIME_WARNING and answers without a DataList show the error code and are recorded
                // in history as failures.
                DisplayError(postResult._errorCode);
                string returnMsg = AppResources.msgSwipeNgo2;
                PunchHistoryList.Insert(0, new PunchInfo { EmployeeName = pEmployee.cEmployeeDisplayText, ReturnMessage = returnMsg });
            }
        }

        /// <summary>
        /// Returns (locked, nearest group) and does work only when the user has GPS tracking on.
        /// With lockout enabled, a missing nearest group sends "GPSLockoutError" and returns true.
        /// With transfer only, the nearest group may be null and false is returned. Exceptions are
        /// logged and rethrown, so ProcessPunch's catch shows the error.
        /// </summary>
        public async Task<Tuple<bool, GroupValue>> CheckLockout()
        {
            try
            {
                GroupValue nearestGroup = null;
                if (App.Context.Access.User.lGPSLocationTracking)
                {
                    if (App.Context.Access.User.lEnableGPSLockout || App.Context.Access.User.lEnableGPSTransfer)
                    {
                        nearestGroup = await App.Context.GetNearestLocationGroup(CheckNetworkConnection());
                    }
                    if (App.Context.Access.User.lEnableGPSLockout)
                    {
                        nearestGroup = await App.Context.GetNearestLocationGroup(CheckNetworkConnection());
                        if (nearestGroup == null)
                        {
                            MessagingCenter.Send(this, "GPSLockoutError");
                            return new Tuple<bool, GroupValue>(true, nearestGroup);
                        }
                    }
                }
                return new Tuple<bool, GroupValue>(false, nearestGroup);
            }
            catch (Exception ex)
            {
                PostError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Displays the address.
        /// </summary>
        public async Task GetCurrentAddress()
        {
            try
            {
                // Cleared again only at the end of the try block.
                IsLoadingAddress = true;
				// When GPS is unused or location mode is off, the address lines are left as they
				// were.
				if (App.Context.Settings.lUseGPS && DependencyService.Get<ITools>().GetLocationMode())
                {
					AddressLine1 = AppResources.Loading_GPS_information + "...";

					await App.Context.SetGPSLocationInContext(0);
					// With no auth token, AddressLine1 keeps the loading text set above.
					if (App.Context.Auth.uAuthToken != null)
					{
						if (App.Context.Session.GPSLastLocation != null && App.Context.Session.GPSLastLocation != "")
						{
							// GPSLastLocation must be exactly "lat,lon" with two parseable
							// numbers; anything else shows Error_retrieving_location.
							var latLong = App.Context.Session.GPSLastLocation.Split(',').ToList();
							if (latLong.Count == 2)
							{
								double lat, lon;
								if (double.TryParse(latLong[0], out lat) && double.TryParse(latLong[1], out lon))
								{
									Position position = new Position(lat, lon);
									var addresses = await new Geocoder().GetAddressesForPositionAsync(position);
									string addText = "";
									if (addresses.Count() > 0)
									{
										addText = addresses.FirstOrDefault();
									}
									// Splits the first geocoder address on newlines. Three lines
									// "A\nB\nC" give "A" and "B, C"; two lines map one per field;
									// one non-empty line fills only AddressLine1. An empty result
									// falls back to the HTTP lookup, and if that is empty too, the
									// error text and "lat , lon" are shown.
									var addressList = addText.Split('\n').ToList();
									if (addressList.Count > 0)
									{
										if (addressList.Count == 3)
										{
											AddressLine1 = addressList[0];
											AddressLine2 = addressList[1] + ", " + addressList[2];
										}
										else if (addressList.Count == 2)
										{
											AddressLine1 = addressList[0];
											AddressLine2 = addressList[1];
										}
										else if (addressList[0].Length > 0)
										{
											AddressLine1 = addressList[0];
										}
										else
										{
											var loc = await GetAddressesFromHttp(lat.ToString(), lon.ToString());
											AddressLine1 = loc;

											if (AddressLine1.Length <= 0)
											{
												loc = AddressLine1 = AppResources.TranslateGPSCoordinateError;

												AddressLine1 = loc;
												AddressLine2 = lat.ToString() + " , " + lon.ToString();
											}
										}
									}
									else
									{
										var loc = await GetAddressesFromHttp(lat.ToString(), lon.ToString());
										AddressLine1 = loc;

										if (AddressLine1.Length <= 0)
										{
											loc = AddressLine1 = AppResources.TranslateGPSCoordinateError;

											AddressLine1 = loc;
											AddressLine2 = lat.ToString() + " , " + lon.ToString();
										}
									}
								}
								else
								{
									AddressLine1 = AppResources.Error_retrieving_location;
								}
							}
							else
							{
								AddressLine1 = AppResources.Error_retrieving_location;
							}
						}
						else
						{
							AddressLine1 = AppResources.Error_retrieving_location;
						}
					}
				}
				IsLoadingAddress = false;
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            
        }

        /// <summary>
        /// Requests the geocode XML for the coordinates. It returns the first result's
        /// formatted_address when the status element reads "ok" in any letter case, and ""
        /// otherwise or after an exception, which is shown and logged.
        /// </summary>
        private async Task<string> GetAddressesFromHttp(string lat, string lon)
        {
            string address = "";
            try
            {
                string uri = string.Format("http://maps.googleapis.com/maps/api/geocode/xml?latlng={0},{1}&sensor=false", lat, lon);

                HttpClient httpClient = new HttpClient();
                var response = await httpClient.GetStringAsync(uri);

                XElement xmlResult = XElement.Parse(response);
                var status = from st in xmlResult.Elements("status")
                             select st;
                if (status.FirstOrDefault() != null && status.FirstOrDefault().Value.ToLower() == "ok")
                {
                    var resultSet = from rs in xmlResult.Elements("result")
                                    select rs;
                    if (resultSet.FirstOrDefault() != null)
                    {
                        var addressResult = from ad in resultSet.FirstOrDefault().Elements("formatted_address")
                                            select ad;
                        address = addressResult.FirstOrDefault().Value;
                        return address;
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            return address;
        }

        /// <summary>
        /// Computed on every read: true only when GPS is used, an auth token exists and location
        /// mode is on. No change notification is raised for it.
        /// </summary>
        public bool ShowAddress
        {
            get
            {
                if (App.Context.Settings.lUseGPS && App.Context.Auth.uAuthToken != null)
                {
						return DependencyService.Get<ITools>().GetLocationMode();
                }
                return false;
            }
        }

        public string AddressLine1
        {
            get { return _addressLine1; }
            set
            {
                _addressLine1 = value;
                OnPropertyChanged("AddressLine1");
            }
        }

        public string AddressLine2
        {
            get { return _addressLine2; }
            set
            {
                _addressLine2 = value;
                OnPropertyChanged("AddressLine2");
            }
        }

        /// <summary>
        /// One history row. TransferGroups is set only for successful punches.
        /// </summary>
        public class PunchInfo
        {
            public string EmployeeName { get; set; }
            public string ReturnMessage { get; set; }
            public string TransferGroups { get; set; }
        }
        public ObservableCollection<PunchInfo> PunchHistoryList
        {
            get { return _punchHistoryList; }
            set
            {
                _punchHistoryList = value;
                OnPropertyChanged("PunchHistoryList");
            }
        }

        bool _isIOS;
        /// <summary>
        /// Raises change notification so bindings update when the platform flag is assigned in the
        /// constructor.
        /// </summary>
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
        private bool _IsLoadingAddress;
        /// <summary>
        /// Gets the title
        /// </summary>
        public string MenuTitle
        {
            get { return _MenuTitle; }
            set
            {
                _MenuTitle = value;
                OnPropertyChanged("MenuTitle");
            }
        }

        /// <summary>
        /// True while GetCurrentAddress is running; bindings are notified on each change.
        /// </summary>
        public bool IsLoadingAddress
        {
            get { return _IsLoadingAddress; }
            set
            {
                _IsLoadingAddress = value;
                OnPropertyChanged("IsLoadingAddress");
            }
        }

        /// <summary>
        /// Assigned once in the constructor.
        /// </summary>
        public ICommand OnTapCommand { get; protected set; }
    }

}
