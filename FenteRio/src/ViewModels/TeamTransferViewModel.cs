/*
 * Sets up a team transfer screen and looks up a street address for the device's last GPS fix.
 * Either constructor records the navigation, function key, team and employee lists, processes the
 * configured group values, decides whether the punch section is shown, and binds the screen's
 * commands. Twenty group focus commands each read one slot of _selectedGroupValueList when they
 * run, so that list must hold the group values in display order. GetCurrentAddress turns the GPS
 * string in the session into two address lines, first with the platform geocoder and then with
 * GetAddressesFromHttp as a fallback. Errors in the constructors and in both lookups are caught,
 * shown to the user and posted rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CommonUI.Controls.RensaLio;
using CommonUI.Interface;
using CommonUI.ViewModels;
using CommonUI.Views;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.TeamModel;
using Plugin.DeviceInfo;
using PortableResources;
using Xamarin.Forms;
using Resources = PortableResources.Resources;

namespace FenteRio.ViewModels
{
    public partial class TeamTransferViewModel : BaseViewModel
    {
        //--Private variables and Public properties ---//
        private ObservableCollection<Data.Models.GroupModel.GroupLinkage> _groupLinkageDefinition;
        /// <summary>
        /// Group values parsed from the ConfiguredGroupValues string passed to a constructor;
        /// ProcessConfiguredGrpValues is handed that string before any command is bound.
        /// </summary>
        private List<Data.Models.GroupModel.GroupValue> ConfiguredGrpValueList;
        /// <summary>
        /// Group values in on-screen slot order; GroupFocusN reads entry N-1, so with three entries
        /// GroupFocus1 to GroupFocus3 act and GroupFocus4 to GroupFocus20 do nothing.
        /// </summary>
        private List<Data.Models.GroupModel.GroupValue> _selectedGroupValueList;
        private ObservableCollection<Data.Models.GroupModel.Group> _groupList;
        public ObservableCollection<Data.Models.ReasonModel.Reason> _reasonCodeMsgList;
        /// <summary>
        /// Team being transferred; a constructor that gets a null team puts a placeholder here with
        /// iTeamSeq 0, so after it completes without error this field is not null.
        /// </summary>
        private Data.Models.TeamModel.Team _team;
        private ObservableCollection<Data.Models.GroupModel.GroupValue> _geolocationGroupList;
        /// <summary>
        /// Employees passed in as scanned; together with the team it decides whether the punch
        /// section is visible.
        /// </summary>
        private ObservableCollection<Data.Models.EmployeeModel.TeamEmployee> _scanEmployeeList;
        /// <summary>
        /// Second employee list, set only by the constructor that takes pEmployeeList; the other
        /// constructor leaves it null.
        /// </summary>
        private ObservableCollection<Data.Models.EmployeeModel.TeamEmployee> _EmployeeList;
        private ObservableCollection<Data.Models.EmployeeModel.TeamEmployee> empList;
        /// <summary>
        /// Starts as EmployeeSequence and changes to ListId only when the function key's
        /// nEmployeeKeyType equals ListId.
        /// </summary>
        private EmployeeKeyType _keyType = EmployeeKeyType.EmployeeSequence;
        private ObservableCollection<Data.Models.GroupModel.GroupLinkage> _cascadeGroupLinkageDefinition;
        private bool _allowPunch = true;
        public String cMessage1;
        public String cMessage2;
        private bool isEnabledGroupLinkage = false;
        private bool isEnabledAdvanceGroupLinkage = false;
        private bool _isIOS;
        private string _MenuTitle;
        /// <summary>
        /// Shown address lines; GetCurrentAddress writes them, and AddressLine2 keeps its old value
        /// when the geocoded address has only one line or more than three.
        /// </summary>
        private string _addressLine1;
        private string _addressLine2;
        private PickerItem _selectedTemplatePickerItem;
        private ObservableCollection<PickerItem> _templatePickerItemList;
        private bool _saveTemplate;
        private bool _allowDeleteTemplate;
        private string _templateName;
        private GroupSearchViewModel _grpViewModel;
        /// <summary>
        /// Twenty fixed group slots follow, each with a selected value and a caption; slot N lines
        /// up with _selectedGroupValueList[N-1] and GroupFocusNAction.
        /// </summary>
        private Data.Models.GroupModel.GroupValue _selectedGroupItem1;
        private string _groupItem1Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem2;
        private string _groupItem2Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem3;
        private string _groupItem3Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem4;
        private string _groupItem4Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem5;
        private string _groupItem5Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem6;
        private string _groupItem6Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem7;
        private string _groupItem7Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem8;
        private string _groupItem8Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem9;
        private string _groupItem9Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem10;
        private string _groupItem10Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem11;
        private string _groupItem11Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem12;
        private string _groupItem12Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem13;
        private string _groupItem13Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem14;
        private string _groupItem14Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem15;
        private string _groupItem15Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem16;
        private string _groupItem16Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem17;
        private string _groupItem17Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem18;
        private string _groupItem18Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem19;
        private string _groupItem19Caption;
        private Data.Models.GroupModel.GroupValue _selectedGroupItem20;
        private string _groupItem20Caption;
        /// <summary>
        /// Per-slot visibility flags for the twenty group fields, in the same numbering as the
        /// selected items above.
        /// </summary>
        private bool _displayGroupField1;
        private bool _displayGroupField2;
        private bool _displayGroupField3;
        private bool _displayGroupField4;
        private bool _displayGroupField5;
        private bool _displayGroupField6;
        private bool _displayGroupField7;
        private bool _displayGroupField8;
        private bool _displayGroupField9;
        private bool _displayGroupField10;
        private bool _displayGroupField11;
        private bool _displayGroupField12;
        private bool _displayGroupField13;
        private bool _displayGroupField14;
        private bool _displayGroupField15;
        private bool _displayGroupField16;
        private bool _displayGroupField17;
        private bool _displayGroupField18;
        private bool _displayGroupField19;
        private bool _displayGroupField20;
        private bool _displayQtyGoodMsg;
        private bool _displayQtyScrapMsg;
        private bool _displayReasonCodeMsg;
        /// <summary>
        /// Start as empty strings rather than null, so bound labels begin blank.
        /// </summary>
        private string _QtyGoodMsgText = "";
        private string _QtyScrapMsgText = "";
        private bool _displayPunchSection;
        /// <summary>
        /// Backing field for IsLoadingAddress, which GetCurrentAddress sets at the start and clears
        /// on every exit path, including failure.
        /// </summary>
        private bool _IsLoadingAddress;
        private string _qtyGoodMsgCaption;
        private string _qtyScrapMsgCaption;
        private string _reasonCodeMsgCaption;
        private string _CommentNote;
        private bool _IsShowNote;
        private ObservableCollection<PickerItem> _reasonCodePickerItemList;
        private PickerItem _selectedReasonCodePickerItem;
        private Data.Models.ReasonModel.Reason _selectedReasonCode;

        //---- CONSTRUCTOR ----//
        public TeamTransferViewModel(
            INavigation navigation,
            Team pTeam,
            FunctionKey pFunctionKeyObj,
            ObservableCollection<Data.Models.EmployeeModel.TeamEmployee> pScanEmployeeList,
            string ConfiguredGroupValues = "")
        {
            // Any exception in this setup, including a null pFunctionKeyObj dereferenced on the
            // next line, is shown and posted instead of thrown. Fields and commands not yet
            // assigned when it happens stay unset.
            try
            {
                // Network status is checked only when the function key has a non-zero template
                // type; with type 0 no check is made.
                if (pFunctionKeyObj.nTemplateType!=0)
                    CheckNetworkStatus();

                _navigation = navigation;
                _functionKeyObj = pFunctionKeyObj;

                // Example: nEmployeeKeyType equal to (int)EmployeeKeyType.ListId switches _keyType
                // to ListId; any other value keeps the EmployeeSequence default.
                if (_functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.ListId)
                {
                    _keyType = EmployeeKeyType.ListId;
                }


                // Group values are processed before the commands below exist, so no focus command
                // can run against a list that has not been built yet.
                ProcessConfiguredGrpValues(ConfiguredGroupValues);
                _scanEmployeeList = pScanEmployeeList;

                // A missing team becomes a placeholder with iTeamSeq 0, so code that reads _team
                // can dereference it without a null check.
                if (pTeam == null)
                    _team = new Team() { iTeamSeq = 0 };
                else
                    _team = pTeam;

                // Uses the pTeam argument, not _team, because _team is never null at this point.
                // Example: no team and no scan list hides the punch section; a team with a null
                // scan list, or a scan list with no team, shows it.
                if ((pTeam == null) && (pScanEmployeeList == null))
                {
                    DisplayPunchSection = false;
                }
                else
                {
                    DisplayPunchSection = true;
                }

                // Commands bound to the screen's buttons; each lambda calls its handler when the
                // command runs, not when it is built.
                this.TransferAction = new Command(() => TransferClicked());
                this.CancelAction = new Command(() => this.CloseScreen());
                this.DeleteTemplateAction = new Command(() => DeleteTemplateClicked());

                this.NextAction = new Command(() => GoToEmployeeScan());

                // Each focus command checks the list length first, so a slot with no configured
                // group does nothing. Example: with two selected values, GroupFocus1 and
                // GroupFocus2 focus those group numbers and GroupFocus3 returns.
                this.GroupFocus1Action = new Command(() =>
                {
                   // The list is read when the command runs, so whatever _selectedGroupValueList
                   // holds then decides which group number is focused.
                   if (_selectedGroupValueList.Count > 0)
                        GroupFocus(_selectedGroupValueList[0].iGroupNumber);
                });
                this.GroupFocus2Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 1)
                        GroupFocus(_selectedGroupValueList[1].iGroupNumber);
                });
                this.GroupFocus3Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 2)
                        GroupFocus(_selectedGroupValueList[2].iGroupNumber);
                });
                this.GroupFocus4Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 3)
                        GroupFocus(_selectedGroupValueList[3].iGroupNumber);
                });
                this.GroupFocus5Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 4)
                        GroupFocus(_selectedGroupValueList[4].iGroupNumber);
                });
                this.GroupFocus6Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 5)
                        GroupFocus(_selectedGroupValueList[5].iGroupNumber);
                });
                this.GroupFocus7Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 6)
                        GroupFocus(_selectedGroupValueList[6].iGroupNumber);
                });
                this.GroupFocus8Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 7)
                        GroupFocus(_selectedGroupValueList[7].iGroupNumber);
                });
                this.GroupFocus9Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 8)
                        GroupFocus(_selectedGroupValueList[8].iGroupNumber);
                });
                this.GroupFocus10Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 9)
                        GroupFocus(_selectedGroupValueList[9].iGroupNumber);
                });
                this.GroupFocus11Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 10)
                        GroupFocus(_selectedGroupValueList[10].iGroupNumber);
                });
                this.GroupFocus12Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 11)
                        GroupFocus(_selectedGroupValueList[11].iGroupNumber);
                });
                this.GroupFocus13Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 12)
                        GroupFocus(_selectedGroupValueList[12].iGroupNumber);
                });
                this.GroupFocus14Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 13)
                        GroupFocus(_selectedGroupValueList[13].iGroupNumber);
                });
                this.GroupFocus15Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 14)
                        GroupFocus(_selectedGroupValueList[14].iGroupNumber);
                });
                this.GroupFocus16Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 15)
                        GroupFocus(_selectedGroupValueList[15].iGroupNumber);
                });
                this.GroupFocus17Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 16)
                        GroupFocus(_selectedGroupValueList[16].iGroupNumber);
                });
                this.GroupFocus18Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 17)
                        GroupFocus(_selectedGroupValueList[17].iGroupNumber);
                });
                this.GroupFocus19Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 18)
                        GroupFocus(_selectedGroupValueList[18].iGroupNumber);
                });
                this.GroupFocus20Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 19)
                        GroupFocus(_selectedGroupValueList[19].iGroupNumber);
                });



                // The tap broadcasts a "Hamburger" message through MessagingCenter with this view
                // model as sender; subscribers to that message and sender type react to it.
                this.OnTapCommand = new Command((obj) =>
                {
                    MessagingCenter.Send(this, "Hamburger");
                });
            }
            catch (Exception ex)
            {
                // Shows a generic message to the user and posts the exception details separately.
                this.DisplayError(Resources.AppResources.UnexpectedErrorMsg);
                this.PostError(ex);
            }
        }

        //---- CONSTRUCTOR ----//
        public TeamTransferViewModel(
            INavigation navigation,
            Team pTeam,
            FunctionKey pFunctionKeyObj,
            ObservableCollection<Data.Models.EmployeeModel.TeamEmployee> pScanEmployeeList,
            ObservableCollection<Data.Models.EmployeeModel.TeamEmployee> pEmployeeList,
            string ConfiguredGroupValues = "")
        {
            // Same setup as the constructor above, but this overload also stores a second employee
            // list.
            try
            {
                if (pFunctionKeyObj.nTemplateType != 0)
                    CheckNetworkStatus();

                _navigation = navigation;
                _functionKeyObj = pFunctionKeyObj;

                if (_functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.ListId)
                {
                    _keyType = EmployeeKeyType.ListId;
                }

                ProcessConfiguredGrpValues(ConfiguredGroupValues);
                _scanEmployeeList = pScanEmployeeList;
                // Only difference from the other constructor: the extra employee list is kept for
                // later use.
                _EmployeeList = pEmployeeList;

                if (pTeam == null)
                    _team = new Team() { iTeamSeq = 0 };
                else
                    _team = pTeam;

                // Decided from the arguments as in the other constructor: the punch section is
                // hidden only when both the team and the scan list are null.
                if ((pTeam == null) && (pScanEmployeeList == null))
                {
                    DisplayPunchSection = false;
                }
                else
                {
                    DisplayPunchSection = true;
                }

                this.TransferAction = new Command(() => TransferClicked());
                this.CancelAction = new Command(() => this.CloseScreen());
                this.DeleteTemplateAction = new Command(() => DeleteTemplateClicked());

                this.NextAction = new Command(() => GoToEmployeeScan());

                // Focus commands match the other constructor: slot N runs only when at least N
                // group values are selected.
                this.GroupFocus1Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 0)
                        GroupFocus(_selectedGroupValueList[0].iGroupNumber);
                });
                this.GroupFocus2Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 1)
                        GroupFocus(_selectedGroupValueList[1].iGroupNumber);
                });
                this.GroupFocus3Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 2)
                        GroupFocus(_selectedGroupValueList[2].iGroupNumber);
                });
                this.GroupFocus4Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 3)
                        GroupFocus(_selectedGroupValueList[3].iGroupNumber);
                });
                this.GroupFocus5Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 4)
                        GroupFocus(_selectedGroupValueList[4].iGroupNumber);
                });
                this.GroupFocus6Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 5)
                        GroupFocus(_selectedGroupValueList[5].iGroupNumber);
                });
                this.GroupFocus7Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 6)
                        GroupFocus(_selectedGroupValueList[6].iGroupNumber);
                });
                this.GroupFocus8Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 7)
                        GroupFocus(_selectedGroupValueList[7].iGroupNumber);
                });
                this.GroupFocus9Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 8)
                        GroupFocus(_selectedGroupValueList[8].iGroupNumber);
                });
                this.GroupFocus10Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 9)
                        GroupFocus(_selectedGroupValueList[9].iGroupNumber);
                });
                this.GroupFocus11Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 10)
                        GroupFocus(_selectedGroupValueList[10].iGroupNumber);
                });
                this.GroupFocus12Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 11)
                        GroupFocus(_selectedGroupValueList[11].iGroupNumber);
                });
                this.GroupFocus13Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 12)
                        GroupFocus(_selectedGroupValueList[12].iGroupNumber);
                });
                this.GroupFocus14Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 13)
                        GroupFocus(_selectedGroupValueList[13].iGroupNumber);
                });
                this.GroupFocus15Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 14)
                        GroupFocus(_selectedGroupValueList[14].iGroupNumber);
                });
                this.GroupFocus16Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 15)
                        GroupFocus(_selectedGroupValueList[15].iGroupNumber);
                });
                this.GroupFocus17Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 16)
                        GroupFocus(_selectedGroupValueList[16].iGroupNumber);
                });
                this.GroupFocus18Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 17)
                        GroupFocus(_selectedGroupValueList[17].iGroupNumber);
                });
                this.GroupFocus19Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 18)
                        GroupFocus(_selectedGroupValueList[18].iGroupNumber);
                });
                this.GroupFocus20Action = new Command(() =>
                {
                    if (_selectedGroupValueList.Count > 19)
                        GroupFocus(_selectedGroupValueList[19].iGroupNumber);
                });



                // Sends the same "Hamburger" message as the other constructor.
                this.OnTapCommand = new Command((obj) =>
                {
                    MessagingCenter.Send(this, "Hamburger");
                });
            }
            catch (Exception ex)
            {
                this.DisplayError(Resources.AppResources.UnexpectedErrorMsg);
                this.PostError(ex);
            }
        }

        //=== METHODS ===//
        public async Task GetCurrentAddress()
        {
            // Fills AddressLine1 and AddressLine2 from the session's last GPS fix. Nothing is done
            // unless GPS is enabled in the settings and the platform tools report location mode
            // on; in that case the address lines are left as they were.
            try
            {
                // Set before any awaited work so the view can show progress during the location
                // and geocoding calls.
                IsLoadingAddress = true;

                if (App.Context.Settings.lUseGPS && DependencyService.Get<ITools>(DependencyFetchTarget.GlobalInstance).GetLocationMode())
                {
                    // Interim message shown while the fix is refreshed; if the auth token turns
                    // out to be null, no later step replaces it.
                    AddressLine1 = Resources.AppResources.msgTeamTransfer1;
                    // Refreshes the session's GPSLastLocation before it is read below; the
                    // argument 0 is passed through unchanged.
                    await App.Context.SetGPSLocationInContext(0);

                    if (App.Context.Auth.uAuthToken != null)
                    {
                        if (App.Context.Session.GPSLastLocation != null && App.Context.Session.GPSLastLocation != "")
                        {
                            // Expects "latitude,longitude". Example: "45.5,-73.6" splits into two
                            // parts and goes on; "45.5" or "45.5,-73.6,10" has the wrong count and
                            // ends with msgTeamTransfer2.
                            var Location = App.Context.Session.GPSLastLocation.Split(',').ToList();

                            if (Location.Count == 2)
                            {
                                double latitude;
                                double longitude;

                                // Both parts must parse as doubles; if either fails, the
                                // msgTeamTransfer2 message is shown instead of an address.
                                if (double.TryParse(Location[0], out latitude) && double.TryParse(Location[1], out longitude))
                                {
                                    var position = new Xamarin.Forms.Maps.Position(latitude, longitude);
                                    var geoCoder = new Xamarin.Forms.Maps.Geocoder();
                                    // Platform reverse geocoding; only the first returned address
                                    // is used.
                                    var ApproximateLocation = await geoCoder.GetAddressesForPositionAsync(position);
                                    var LocationName = "";

                                    // With no results LocationName stays "", and splitting ""
                                    // yields one empty element. So an empty geocoder result
                                    // reaches the Length check below and falls back to the HTTP
                                    // lookup.
                                    if (ApproximateLocation.Count() > 0)
                                    {
                                        LocationName = ApproximateLocation.FirstOrDefault();
                                    }
                                    // Geocoder addresses are multi-line strings; each line becomes
                                    // one element here.
                                    var ApproximateAddress = LocationName.Split('\n').ToList();

                                    if (ApproximateAddress.Count > 0)
                                    {
                                        // Example: "12 Main St\nSpringfield\nCountry" gives
                                        // AddressLine1 "12 Main St" and AddressLine2 "Springfield,
                                        // Country".
                                        if (ApproximateAddress.Count == 3)
                                        {
                                            AddressLine1 = ApproximateAddress[0];
                                            AddressLine2 = ApproximateAddress[1] + ", " + ApproximateAddress[2];
                                        }
                                        else
                                        {
                                            // Two lines map one to one. One line, or four or more
                                            // lines, go to the branch below, which uses only the
                                            // first line and leaves AddressLine2 unchanged.
                                            if (ApproximateAddress.Count == 2)
                                            {
                                                AddressLine1 = ApproximateAddress[0];
                                                AddressLine2 = ApproximateAddress[1];
                                            }
                                            else
                                            {
                                                // A non-empty first line is shown as it is; an empty
                                                // one means the geocoder gave nothing usable.
                                                if (ApproximateAddress[0].Length > 0)
                                                {
                                                    AddressLine1 = ApproximateAddress[0];
                                                }
                                                else
                                                {
                                                    // GetAddressesFromHttp returns "" when it finds
                                                    // nothing or fails, so the Length test below catches
                                                    // both cases.
                                                    AddressLine1 = await GetAddressesFromHttp(latitude.ToString(), longitude.ToString());
                                                    if (AddressLine1.Length <= 0)
                                                    {
                                                        // When no text address is found, the raw coordinates
                                                        // are shown on the second line instead, e.g. "45.5 ,
                                                        // -73.6".
                                                        AddressLine1 = Resources.AppResources.TranslateGPSCoordinateError;
                                                        AddressLine2 = latitude.ToString() + " , " + longitude.ToString();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        AddressLine1 = await GetAddressesFromHttp(latitude.ToString(), longitude.ToString());
                                        if (AddressLine1.Length <= 0)
                                        {
                                            AddressLine1 = Resources.AppResources.TranslateGPSCoordinateError;
                                            AddressLine2 = latitude.ToString() + " , " + longitude.ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    // Shown when either coordinate cannot be parsed as a number.
                                    AddressLine1 = Resources.AppResources.msgTeamTransfer2;
                                }
                            }
                            else
                            {
                                // Shown when the location string does not split into exactly two
                                // parts.
                                AddressLine1 = Resources.AppResources.msgTeamTransfer2;
                            }
                        }
                        else
                        {
                            // Shown when the session holds no location string at all.
                            AddressLine1 = Resources.AppResources.msgTeamTransfer2;
                        }
                    }
                }
                // Cleared on every normal exit path, including the branches where GPS is off or no
                // auth token is present.
                IsLoadingAddress = false;
            }
            catch (Exception ex)
            {
                // Cleared here too so a failure partway through the lookup does not leave the
                // loading state on.
                IsLoadingAddress = false;
                this.DisplayError(Resources.AppResources.UnexpectedErrorMsg);
                this.PostError(ex);
            }

        }

        /// <summary>
        /// Reverse geocodes through the Google Maps geocoding XML endpoint and returns the first
        /// result's formatted_address, or "" when the status is not OK, there is no result, or any
        /// step throws. Errors are shown and posted here, so the caller may then show its own
        /// coordinate error as well.
        /// </summary>
        private async Task<string> GetAddressesFromHttp(string lat, string lon)
        {
            // Starts empty, so every return path yields a non-null string that the caller can test
            // with Length.
            string address = "";

           

            try
            {
                // Latitude and longitude go into the query as the strings the caller built, so
                // their number format is whatever the caller's ToString produced.
                var requestUri =
                    string.Format("http://maps.googleapis.com/maps/api/geocode/xml?latlng={0},{1}&sensor=false", lat, lon);
                var httpClient = new HttpClient();
                // The response body is parsed as XML; a failed request or a malformed body throws
                // and ends in the catch below.
                var xmlElements = System.Xml.Linq.XElement.Parse(await httpClient.GetStringAsync(requestUri));
                IEnumerable<System.Xml.Linq.XElement> status = from st in xmlElements.Elements("status")
                                                               select st;

                // The root's first status element must read "ok", compared case-insensitively; a
                // missing status or any other value returns "".
                if (status.FirstOrDefault() != null && status.FirstOrDefault().Value.ToLower() == "ok")
                {
                    IEnumerable<System.Xml.Linq.XElement> results = from rs in xmlElements.Elements("result") select rs;
                    if (results.FirstOrDefault() != null)
                    {
                        // Only the first result element is searched for formatted_address.
                        IEnumerable<System.Xml.Linq.XElement> adds = from ad in results.FirstOrDefault().Elements("formatted_address")
                                                                     select ad;

                        address = adds.FirstOrDefault().Value;
                        return address;
                    }
                }
                // Reached when the status is not OK or there is no result element; address is
                // still "".
                return address;
            }
            catch (Exception ex)
            {
                this.DisplayError(Resources.AppResources.UnexpectedErrorMsg);
                this.PostError(ex);
            }

            // Reached only after an exception; returns whatever address held, which is "" unless
            // the failure came after it was set.
            return address;
        }

    }
}
