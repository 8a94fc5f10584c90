/*
 * Holds the bindable dashboard state for two configurable menus, the view-switch flags,
 * tap-highlight flags and a set of colour strings, and adds the tap handlers that approve or
 * decline one schedule request. Every property here reads a backing field declared elsewhere in
 * the partial class, and its setter writes the field and then raises a change notification under
 * the property's own name. ApproveOnTap and DeclineOnTap pick values for pStatus and ApprovalLevel
 * from IsEnableMultiLevelScheduleApproval and the user's comma-separated level list, then pass the
 * schedule sequence to SaveSingleOnTapRequests. CheckErrorMsg turns a known English error message
 * into the matching localized text by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using CommonUI.ViewModels;
using FenteRio.Data;
using Newtonsoft.Json;
using FenteRio.Data.Models.Base.FunctionKeyModel;
using SQLite;
using PortableResources.Resources;
using Newtonsoft.Json.Linq;
using FenteRio.DataAccess;
using Plugin.DeviceInfo;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {
        #region PP-3061 Configurable Actions

        #region MENU - 3

        /// <summary>
        /// Menu 3 slots 10 to 12 each come as a trio of Icon, Text and Fuckey properties sharing
        /// one slot number, so code that fills a slot has to set all three for the icon, caption
        /// and bound key to match.
        /// </summary>
        public string Menu3Icon10
        {
            get
            {
                return _Menu3Icon10;
            }
            set
            {
                _Menu3Icon10 = value;
                // The notification name must match the property name exactly, or bindings on
                // Menu3Icon10 never refresh. No equality check is made, so assigning the same
                // value still raises the event.
                OnPropertyChanged("Menu3Icon10");
            }
        }

        public string Menu3Text10
        {
            get
            {
                return _Menu3Text10;
            }
            set
            {
                _Menu3Text10 = value;
                OnPropertyChanged("Menu3Text10");
            }
        }

        /// <summary>
        /// Holds the FunctionKey object for slot 10. It is stored and returned as given, so a null
        /// assignment is kept and announced like any other value.
        /// </summary>
        public FunctionKey Menu3Fuckey10
        {
            get
            {
                return _Menu3Fuckey10;
            }
            set
            {
                _Menu3Fuckey10 = value;
                OnPropertyChanged("Menu3Fuckey10");
            }
        }

        /// <summary>
        /// Slot 11 follows the same Icon, Text and Fuckey pattern as slot 10.
        /// </summary>
        public string Menu3Icon11
        {
            get
            {
                return _Menu3Icon11;
            }
            set
            {
                _Menu3Icon11 = value;
                OnPropertyChanged("Menu3Icon11");
            }
        }

        public string Menu3Text11
        {
            get
            {
                return _Menu3Text11;
            }
            set
            {
                _Menu3Text11 = value;
                OnPropertyChanged("Menu3Text11");
            }
        }

        public FunctionKey Menu3Fuckey11
        {
            get
            {
                return _Menu3Fuckey11;
            }
            set
            {
                _Menu3Fuckey11 = value;
                OnPropertyChanged("Menu3Fuckey11");
            }
        }

        /// <summary>
        /// Slot 12 is the last Menu 3 slot declared in this file.
        /// </summary>
        public string Menu3Icon12
        {
            get
            {
                return _Menu3Icon12;
            }
            set
            {
                _Menu3Icon12 = value;
                OnPropertyChanged("Menu3Icon12");
            }
        }

        public string Menu3Text12
        {
            get
            {
                return _Menu3Text12;
            }
            set
            {
                _Menu3Text12 = value;
                OnPropertyChanged("Menu3Text12");
            }
        }

        public FunctionKey Menu3Fuckey12
        {
            get
            {
                return _Menu3Fuckey12;
            }
            set
            {
                _Menu3Fuckey12 = value;
                OnPropertyChanged("Menu3Fuckey12");
            }
        }

        /// <summary>
        /// This flag and ShowMenu3ArrowDown are independent booleans. Nothing here keeps them
        /// consistent with how many Menu 3 slots are filled, so the code that pages the menu must
        /// set both.
        /// </summary>
        public bool ShowMenu3ArrowUp
        {
            get
            {
                return _ShowMenu3ArrowUp;
            }
            set
            {
                _ShowMenu3ArrowUp = value;
                OnPropertyChanged("ShowMenu3ArrowUp");
            }
        }

        /// <summary>
        /// Like the up flag, this raises its notification on every assignment, including repeats of
        /// the current value.
        /// </summary>
        public bool ShowMenu3ArrowDown
        {
            get
            {
                return _ShowMenu3ArrowDown;
            }
            set
            {
                _ShowMenu3ArrowDown = value;
                OnPropertyChanged("ShowMenu3ArrowDown");
            }
        }
        #endregion

        #region MENU - 2

        /// <summary>
        /// Menu 2 has twelve slots, 1 through 12, each a trio of Icon, Text and Fuckey properties.
        /// Each slot's three members are set separately and each raises its own notification, so a
        /// binding may briefly see a new icon with the old caption while a slot is being refilled.
        /// </summary>
        public string Menu2Icon1
        {
            get
            {
                return _Menu2Icon1;
            }
            set
            {
                _Menu2Icon1 = value;
                // The notification string is written by hand. If a property is renamed, this
                // literal has to change with it, or the view stops updating.
                OnPropertyChanged("Menu2Icon1");
            }
        }

        public string Menu2Text1
        {
            get
            {
                return _Menu2Text1;
            }
            set
            {
                _Menu2Text1 = value;
                OnPropertyChanged("Menu2Text1");
            }
        }

        /// <summary>
        /// The FunctionKey for Menu 2 slot 1, returned as it was last set, with no copy made.
        /// </summary>
        public FunctionKey Menu2Fuckey1
        {
            get
            {
                return _Menu2Fuckey1;
            }
            set
            {
                _Menu2Fuckey1 = value;
                OnPropertyChanged("Menu2Fuckey1");
            }
        }

        public string Menu2Icon2
        {
            get
            {
                return _Menu2Icon2;
            }
            set
            {
                _Menu2Icon2 = value;
                OnPropertyChanged("Menu2Icon2");
            }
        }

        public string Menu2Text2
        {
            get
            {
                return _Menu2Text2;
            }
            set
            {
                _Menu2Text2 = value;
                OnPropertyChanged("Menu2Text2");
            }
        }

        public FunctionKey Menu2Fuckey2
        {
            get
            {
                return _Menu2Fuckey2;
            }
            set
            {
                _Menu2Fuckey2 = value;
                OnPropertyChanged("Menu2Fuckey2");
            }
        }

        public string Menu2Icon3
        {
            get
            {
                return _Menu2Icon3;
            }
            set
            {
                _Menu2Icon3 = value;
                OnPropertyChanged("Menu2Icon3");
            }
        }

        public string Menu2Text3
        {
            get
            {
                return _Menu2Text3;
            }
            set
            {
                _Menu2Text3 = value;
                OnPropertyChanged("Menu2Text3");
            }
        }

        public FunctionKey Menu2Fuckey3
        {
            get
            {
                return _Menu2Fuckey3;
            }
            set
            {
                _Menu2Fuckey3 = value;
                OnPropertyChanged("Menu2Fuckey3");
            }
        }

        /// <summary>
        /// Slots 4 to 9 repeat the same pattern and differ only in their number.
        /// </summary>
        public string Menu2Icon4
        {
            get
            {
                return _Menu2Icon4;
            }
            set
            {
                _Menu2Icon4 = value;
                OnPropertyChanged("Menu2Icon4");
            }
        }

        public string Menu2Text4
        {
            get
            {
                return _Menu2Text4;
            }
            set
            {
                _Menu2Text4 = value;
                OnPropertyChanged("Menu2Text4");
            }
        }

        public FunctionKey Menu2Fuckey4
        {
            get
            {
                return _Menu2Fuckey4;
            }
            set
            {
                _Menu2Fuckey4 = value;
                OnPropertyChanged("Menu2Fuckey4");
            }
        }

        public string Menu2Icon5
        {
            get
            {
                return _Menu2Icon5;
            }
            set
            {
                _Menu2Icon5 = value;
                OnPropertyChanged("Menu2Icon5");
            }
        }

        public string Menu2Text5
        {
            get
            {
                return _Menu2Text5;
            }
            set
            {
                _Menu2Text5 = value;
                OnPropertyChanged("Menu2Text5");
            }
        }

        public FunctionKey Menu2Fuckey5
        {
            get
            {
                return _Menu2Fuckey5;
            }
            set
            {
                _Menu2Fuckey5 = value;
                OnPropertyChanged("Menu2Fuckey5");
            }
        }

        public string Menu2Icon6
        {
            get
            {
                return _Menu2Icon6;
            }
            set
            {
                _Menu2Icon6 = value;
                OnPropertyChanged("Menu2Icon6");
            }
        }

        public string Menu2Text6
        {
            get
            {
                return _Menu2Text6;
            }
            set
            {
                _Menu2Text6 = value;
                OnPropertyChanged("Menu2Text6");
            }
        }

        public FunctionKey Menu2Fuckey6
        {
            get
            {
                return _Menu2Fuckey6;
            }
            set
            {
                _Menu2Fuckey6 = value;
                OnPropertyChanged("Menu2Fuckey6");
            }
        }

        public string Menu2Icon7
        {
            get
            {
                return _Menu2Icon7;
            }
            set
            {
                _Menu2Icon7 = value;
                OnPropertyChanged("Menu2Icon7");
            }
        }

        public string Menu2Text7
        {
            get
            {
                return _Menu2Text7;
            }
            set
            {
                _Menu2Text7 = value;
                OnPropertyChanged("Menu2Text7");
            }
        }

        public FunctionKey Menu2Fuckey7
        {
            get
            {
                return _Menu2Fuckey7;
            }
            set
            {
                _Menu2Fuckey7 = value;
                OnPropertyChanged("Menu2Fuckey7");
            }
        }

        public string Menu2Icon8
        {
            get
            {
                return _Menu2Icon8;
            }
            set
            {
                _Menu2Icon8 = value;
                OnPropertyChanged("Menu2Icon8");
            }
        }

        public string Menu2Text8
        {
            get
            {
                return _Menu2Text8;
            }
            set
            {
                _Menu2Text8 = value;
                OnPropertyChanged("Menu2Text8");
            }
        }

        public FunctionKey Menu2Fuckey8
        {
            get
            {
                return _Menu2Fuckey8;
            }
            set
            {
                _Menu2Fuckey8 = value;
                OnPropertyChanged("Menu2Fuckey8");
            }
        }

        public string Menu2Icon9
        {
            get
            {
                return _Menu2Icon9;
            }
            set
            {
                _Menu2Icon9 = value;
                OnPropertyChanged("Menu2Icon9");
            }
        }

        public string Menu2Text9
        {
            get
            {
                return _Menu2Text9;
            }
            set
            {
                _Menu2Text9 = value;
                OnPropertyChanged("Menu2Text9");
            }
        }

        public FunctionKey Menu2Fuckey9
        {
            get
            {
                return _Menu2Fuckey9;
            }
            set
            {
                _Menu2Fuckey9 = value;
                OnPropertyChanged("Menu2Fuckey9");
            }
        }

        /// <summary>
        /// Slots 10 to 12 of Menu 2 mirror the Menu 3 slots of the same numbers declared above, but
        /// use their own backing fields.
        /// </summary>
        public string Menu2Icon10
        {
            get
            {
                return _Menu2Icon10;
            }
            set
            {
                _Menu2Icon10 = value;
                OnPropertyChanged("Menu2Icon10");
            }
        }

        public string Menu2Text10
        {
            get
            {
                return _Menu2Text10;
            }
            set
            {
                _Menu2Text10 = value;
                OnPropertyChanged("Menu2Text10");
            }
        }

        public FunctionKey Menu2Fuckey10
        {
            get
            {
                return _Menu2Fuckey10;
            }
            set
            {
                _Menu2Fuckey10 = value;
                OnPropertyChanged("Menu2Fuckey10");
            }
        }

        public string Menu2Icon11
        {
            get
            {
                return _Menu2Icon11;
            }
            set
            {
                _Menu2Icon11 = value;
                OnPropertyChanged("Menu2Icon11");
            }
        }

        public string Menu2Text11
        {
            get
            {
                return _Menu2Text11;
            }
            set
            {
                _Menu2Text11 = value;
                OnPropertyChanged("Menu2Text11");
            }
        }

        public FunctionKey Menu2Fuckey11
        {
            get
            {
                return _Menu2Fuckey11;
            }
            set
            {
                _Menu2Fuckey11 = value;
                OnPropertyChanged("Menu2Fuckey11");
            }
        }

        public string Menu2Icon12
        {
            get
            {
                return _Menu2Icon12;
            }
            set
            {
                _Menu2Icon12 = value;
                OnPropertyChanged("Menu2Icon12");
            }
        }

        public string Menu2Text12
        {
            get
            {
                return _Menu2Text12;
            }
            set
            {
                _Menu2Text12 = value;
                OnPropertyChanged("Menu2Text12");
            }
        }

        public FunctionKey Menu2Fuckey12
        {
            get
            {
                return _Menu2Fuckey12;
            }
            set
            {
                _Menu2Fuckey12 = value;
                OnPropertyChanged("Menu2Fuckey12");
            }
        }

        /// <summary>
        /// Arrow visibility for Menu 2 is kept apart from the Menu 3 arrows, so paging one menu
        /// does not change the other's arrows.
        /// </summary>
        public bool ShowMenu2ArrowUp
        {
            get
            {
                return _ShowMenu2ArrowUp;
            }
            set
            {
                _ShowMenu2ArrowUp = value;
                OnPropertyChanged("ShowMenu2ArrowUp");
            }
        }

        public bool ShowMenu2ArrowDown
        {
            get
            {
                return _ShowMenu2ArrowDown;
            }
            set
            {
                _ShowMenu2ArrowDown = value;
                OnPropertyChanged("ShowMenu2ArrowDown");
            }
        }
        #endregion

        #region View0
        /// <summary>
        /// DashBoardView0 through DashBoardView6 are seven separate booleans. Nothing here makes
        /// them exclusive, so the code that switches views has to clear the old flag as well as set
        /// the new one.
        /// </summary>
        public bool DashBoardView0
        {
            get
            {
                return _DashBoardView0;
            }
            set
            {
                _DashBoardView0 = value;
                OnPropertyChanged("DashBoardView0");
            }
        }
        #endregion

        #region View1
        /// <summary>
        /// Same pattern as DashBoardView0, with its own backing field and notification name.
        /// </summary>
        public bool DashBoardView1
        {
            get
            {
                return _DashBoardView1;
            }
            set
            {
                _DashBoardView1 = value;
                OnPropertyChanged("DashBoardView1");
            }
        }
        #endregion

        #region View2
        public bool DashBoardView2
        {
            get
            {
                return _DashBoardView2;
            }
            set
            {
                _DashBoardView2 = value;
                OnPropertyChanged("DashBoardView2");
            }
        }
        #endregion

        #region View3
        public bool DashBoardView3
        {
            get
            {
                return _DashBoardView3;
            }
            set
            {
                _DashBoardView3 = value;
                OnPropertyChanged("DashBoardView3");
            }
        }
        #endregion

        #region View4
        public bool DashBoardView4
        {
            get
            {
                return _DashBoardView4;
            }
            set
            {
                _DashBoardView4 = value;
                OnPropertyChanged("DashBoardView4");
            }
        }
        #endregion

        #region View5
        public bool DashBoardView5
        {
            get
            {
                return _DashBoardView5;
            }
            set
            {
                _DashBoardView5 = value;
                OnPropertyChanged("DashBoardView5");
            }
        }
        #endregion

        #region View6
        public bool DashBoardView6
        {
            get
            {
                return _DashBoardView6;
            }
            set
            {
                _DashBoardView6 = value;
                OnPropertyChanged("DashBoardView6");
            }
        }
        #endregion

        /// <summary>
        /// The six tap-highlight flags are separate booleans with no shared reset, so clearing a
        /// highlight means setting its own property back to false.
        /// </summary>
        public bool DashBoardTapHighlight1
        {
            get
            {
                return _DashBoardTapHighlight1;
            }
            set
            {
                _DashBoardTapHighlight1 = value;
                OnPropertyChanged("DashBoardTapHighlight1");
            }
        }
        
        public bool DashBoardTapHighlight2
        {
            get
            {
                return _DashBoardTapHighlight2;
            }
            set
            {
                _DashBoardTapHighlight2 = value;
                OnPropertyChanged("DashBoardTapHighlight2");
            }
        }

        public bool DashBoardTapHighlight3
        {
            get
            {
                return _DashBoardTapHighlight3;
            }
            set
            {
                _DashBoardTapHighlight3 = value;
                OnPropertyChanged("DashBoardTapHighlight3");
            }
        }

        public bool DashBoardTapHighlight4
        {
            get
            {
                return _DashBoardTapHighlight4;
            }
            set
            {
                _DashBoardTapHighlight4 = value;
                OnPropertyChanged("DashBoardTapHighlight4");
            }
        }

        public bool DashBoardTapHighlight5
        {
            get
            {
                return _DashBoardTapHighlight5;
            }
            set
            {
                _DashBoardTapHighlight5 = value;
                OnPropertyChanged("DashBoardTapHighlight5");
            }
        }

        public bool DashBoardTapHighlight6
        {
            get
            {
                return _DashBoardTapHighlight6;
            }
            set
            {
                _DashBoardTapHighlight6 = value;
                OnPropertyChanged("DashBoardTapHighlight6");
            }
        }

        #region Dashboard Right Buttons
        /// <summary>
        /// Shows or hides the right-hand dashboard buttons. This is independent of
        /// IsShowDashBoardToggleButtons, and both may be true at once.
        /// </summary>
        public bool IsShowDashBoardRightButtons
        {
            get
            {
                return _IsShowDashBoardRightButtons;
            }
            set
            {
                _IsShowDashBoardRightButtons = value;
                OnPropertyChanged("IsShowDashBoardRightButtons");
            }
        }

        /// <summary>
        /// A separate flag for the toggle buttons. Its setter does not touch
        /// IsShowDashBoardRightButtons.
        /// </summary>
        public bool IsShowDashBoardToggleButtons
        {
            get
            {
                return _IsShowDashBoardToggleButtons;
            }
            set
            {
                _IsShowDashBoardToggleButtons = value;
                OnPropertyChanged("IsShowDashBoardToggleButtons");
            }
        }

        /// <summary>
        /// This and IsDashBoardPage2PTOSelected are two plain booleans rather than one choice, so
        /// the caller switching between them must set both.
        /// </summary>
        public bool IsDashBoardSelfSelected
        {
            get
            {
                return _IsDashBoardSelfSelected;
            }
            set
            {
                _IsDashBoardSelfSelected = value;
                OnPropertyChanged("IsDashBoardSelfSelected");
            }
        }

        /// <summary>
        /// Setting this does not clear IsDashBoardSelfSelected, and neither setter touches the
        /// other.
        /// </summary>
        public bool IsDashBoardPage2PTOSelected
        {
            get
            {
                return _IsDashBoardPage2PTOSelected;
            }
            set
            {
                _IsDashBoardPage2PTOSelected = value;
                OnPropertyChanged("IsDashBoardPage2PTOSelected");
            }
        }

        /// <summary>
        /// SelectedColorDay1 to SelectedColorDay7 hold one string per day slot. Any string,
        /// including null or empty, is stored and announced unchanged, since no format is checked
        /// here.
        /// </summary>
        public string SelectedColorDay1
        {
            get
            {
                return _SelectedColorDay1;
            }
            set
            {
                _SelectedColorDay1 = value;
                OnPropertyChanged("SelectedColorDay1");
            }
        }

        public string SelectedColorDay2
        {
            get
            {
                return _SelectedColorDay2;
            }
            set
            {
                _SelectedColorDay2 = value;
                OnPropertyChanged("SelectedColorDay2");
            }
        }

        public string SelectedColorDay3
        {
            get
            {
                return _SelectedColorDay3;
            }
            set
            {
                _SelectedColorDay3 = value;
                OnPropertyChanged("SelectedColorDay3");
            }
        }

        public string SelectedColorDay4
        {
            get
            {
                return _SelectedColorDay4;
            }
            set
            {
                _SelectedColorDay4 = value;
                OnPropertyChanged("SelectedColorDay4");
            }
        }

        public string SelectedColorDay5
        {
            get
            {
                return _SelectedColorDay5;
            }
            set
            {
                _SelectedColorDay5 = value;
                OnPropertyChanged("SelectedColorDay5");
            }
        }

        public string SelectedColorDay6
        {
            get
            {
                return _SelectedColorDay6;
            }
            set
            {
                _SelectedColorDay6 = value;
                OnPropertyChanged("SelectedColorDay6");
            }
        }

        public string SelectedColorDay7
        {
            get
            {
                return _SelectedColorDay7;
            }
            set
            {
                _SelectedColorDay7 = value;
                OnPropertyChanged("SelectedColorDay7");
            }
        }

        /// <summary>
        /// Four button colour strings, SelectedTSBtnColor1 to SelectedTSBtnColor4, stored without
        /// checks like the day colours.
        /// </summary>
        public string SelectedTSBtnColor1
        {
            get
            {
                return _SelectedTSBtnColor1;
            }
            set
            {
                _SelectedTSBtnColor1 = value;
                OnPropertyChanged("SelectedTSBtnColor1");
            }
        }

        public string SelectedTSBtnColor2
        {
            get
            {
                return _SelectedTSBtnColor2;
            }
            set
            {
                _SelectedTSBtnColor2 = value;
                OnPropertyChanged("SelectedTSBtnColor2");
            }
        }

        public string SelectedTSBtnColor3
        {
            get
            {
                return _SelectedTSBtnColor3;
            }
            set
            {
                _SelectedTSBtnColor3 = value;
                OnPropertyChanged("SelectedTSBtnColor3");
            }
        }

        public string SelectedTSBtnColor4
        {
            get
            {
                return _SelectedTSBtnColor4;
            }
            set
            {
                _SelectedTSBtnColor4 = value;
                OnPropertyChanged("SelectedTSBtnColor4");
            }
        }

        /// <summary>
        /// The punch-in and punch-out colours are two independent strings, and setting one never
        /// changes the other.
        /// </summary>
        public string DashBoardPunchInColor
        {
            get
            {
                return _DashBoardPunchInColor;
            }
            set
            {
                _DashBoardPunchInColor = value;
                OnPropertyChanged("DashBoardPunchInColor");
            }
        }

        public string DashBoardPunchOutColor
        {
            get
            {
                return _DashBoardPunchOutColor;
            }
            set
            {
                _DashBoardPunchOutColor = value;
                OnPropertyChanged("DashBoardPunchOutColor");
            }
        }

        /// <summary>
        /// The page-dot background colour is held as a plain string, like every colour property in
        /// this region.
        /// </summary>
        public string DashBoardPageDotBackgroundColor
        {
            get
            {
                return _DashBoardPageDotBackgroundColor;
            }
            set
            {
                _DashBoardPageDotBackgroundColor = value;
                OnPropertyChanged("DashBoardPageDotBackgroundColor");
            }
        }

        /// <summary>
        /// Despite its name, this holds a string, not a colour or a boolean, and it is kept
        /// separate from SelectedTSBtnColor2.
        /// </summary>
        public string SelectedTSBtn2
        {
            get
            {
                return _SelectedTSBtn2;
            }
            set
            {
                _SelectedTSBtn2 = value;
                OnPropertyChanged("SelectedTSBtn2");
            }
        }
        /// <summary>
        /// A boolean flag, stored and announced like the other view flags.
        /// </summary>
        public bool DashBoardTSOpenTranferDetailView
        {
            get
            {
                return _DashBoardTSOpenTranferDetailView;
            }
            set
            {
                _DashBoardTSOpenTranferDetailView = value;
                OnPropertyChanged("DashBoardTSOpenTranferDetailView");
            }
        }

        /// <summary>
        /// The missing, absent, tardy, early-out and overtime colours are five separate strings.
        /// Each setter updates only its own field.
        /// </summary>
        public string DashBoardMissingColor
        {
            get
            {
                return _DashBoardMissingColor;
            }
            set
            {
                _DashBoardMissingColor = value;
                OnPropertyChanged("DashBoardMissingColor");
            }
        }

        public string DashBoardAbsentColor
        {
            get
            {
                return _DashBoardAbsentColor;
            }
            set
            {
                _DashBoardAbsentColor = value;
                OnPropertyChanged("DashBoardAbsentColor");
            }
        }

        public string DashBoardTardyColor
        {
            get
            {
                return _DashBoardTardyColor;
            }
            set
            {
                _DashBoardTardyColor = value;
                OnPropertyChanged("DashBoardTardyColor");
            }
        }

        public string DashBoardEarlyOutColor
        {
            get
            {
                return _DashBoardEarlyOutColor;
            }
            set
            {
                _DashBoardEarlyOutColor = value;
                OnPropertyChanged("DashBoardEarlyOutColor");
            }
        }

        public string DashBoardOvertimeColor
        {
            get
            {
                return _DashBoardOvertimeColor;
            }
            set
            {
                _DashBoardOvertimeColor = value;
                OnPropertyChanged("DashBoardOvertimeColor");
            }
        }

        /// <summary>
        /// Returns localized text for the first known English phrase found in ErrorMsg, or an empty
        /// string when none is found. The check uses string.Contains, which is case-sensitive, and
        /// a null ErrorMsg throws a NullReferenceException.
        /// </summary>
        private string CheckErrorMsg(string ErrorMsg)
        {
            // The three English phrases, joined by semicolons, are matched by position against the
            // three resource strings built on the next line. Index 0 maps to RequestErrMsg1, index
            // 1 to RequestErrMsg2, and index 2 to RequestErrMsg3.
            string str = "Hours requested exceed Maximum usage hours;Hours must be in increment of;Request Hours exceed available hours";
            // The positions line up only while none of the three resource texts holds a semicolon
            // itself. One inside RequestErrMsg1 would shift every later index by one.
            string strLangStrings = AppResources.RequestErrMsg1 + ";" + AppResources.RequestErrMsg2 + ";" + AppResources.RequestErrMsg3;

            // Splitting on ';' gives exactly three phrases, so i runs from 0 to 2 in the loop.
            string[] errMsgSplit = str.Split(';');
            string[] strLangStringsSplit = strLangStrings.Split(';');

            int i = 0;
            // Phrases are tried in order and the first match returns at once. A message holding
            // two phrases is always reported as the earlier one.
            foreach (string strErrMsg in errMsgSplit)
            {
                // The phrase may appear anywhere in ErrorMsg, so extra text before or after it
                // still matches.
                if (ErrorMsg.Contains(strErrMsg))
                {
                    // Only the increment phrase carries a value after it, so only index 1 copies
                    // part of the original message into the localized text.
                    if (i == 1)
                    {
                        string strReplace = "0";
                        // Replace removes every copy of the phrase and Trim drops the spaces
                        // around what is left. For example, "Hours must be in increment of 0.25"
                        // leaves "0.25".
                        strReplace = ErrorMsg.Replace(strErrMsg, "").Trim();

                        // The remainder, such as "0.25", is handed to string.Format as its single
                        // argument, so it lands wherever RequestErrMsg2 puts its {0} placeholder.
                        return string.Format(strLangStringsSplit[i], strReplace);
                    }
                    else
                    {
                        // Indexes 0 and 2 carry no value, so their resource text is returned
                        // unchanged.
                        return strLangStringsSplit[i];
                    }
                }
                // i counts the phrases tried so far, so it stays equal to the index of strErrMsg
                // for the lookup into strLangStringsSplit.
                i++;
            }
            // No known phrase matched. The caller gets an empty string, not the original message.
            return "";
        }
        
        /// <summary>
        /// Sets pStatus and ApprovalLevel for an approval, then saves the request identified by
        /// scheduleSeq. In multi-level mode with no current user, nothing is set and nothing is
        /// saved.
        /// </summary>
        public void ApproveOnTap(int scheduleSeq)
        {
            
            // Multi-level approval uses the user's level list to decide between Approved and
            // Verified. Without it, every tap approves at once with level 0.
            if (IsEnableMultiLevelScheduleApproval)
            {
                // A null user stops the handler silently, leaving pStatus and ApprovalLevel as
                // they were.
                if (App.Context.Profile.User != null)
                {
                    // cPTOApprovalDeclineLevelValue is a comma-separated list of levels. A null
                    // value would throw on Split, and splitting a non-null string always gives at
                    // least one element, even for "".
                    List<string> decisionLevels = App.Context.Profile.User.cPTOApprovalDeclineLevelValue.Split(',').ToList();
                    // After a successful split the list is non-null with at least one entry, so
                    // this guard only matters if the split itself returns nothing.
                    if (decisionLevels != null && decisionLevels.Count > 0)
                    {
                        // The last entry counts as the final approval level. With "1,2,3", a
                        // PayCodeRequestApprovalLevel of 3 gives Approved and 2 gives Verified.
                        // Convert.ToInt32 accepts spaces around digits, as in "1, 2, 3", but
                        // throws FormatException on an empty or non-numeric last entry such as a
                        // trailing comma.
                        if (Convert.ToInt32(decisionLevels[decisionLevels.Count - 1]) == PayCodeRequestApprovalLevel)
                        {
                            // Only a request at the final level is fully approved.
                            pStatus = ScheduleRequestStatus.Approved;
                        }
                        else
                        {
                            // Any level other than the last, lower or higher, records Verified,
                            // which leaves the request for a later approval level.
                            pStatus = ScheduleRequestStatus.Verified;
                        }
                        // The level is recorded whether the outcome is Approved or Verified.
                        // pStatus and ApprovalLevel are both set before the save call, so they are
                        // in place when SaveSingleOnTapRequests runs.
                        this.ApprovalLevel = PayCodeRequestApprovalLevel;
                        // The save is reached only after the user and level-list checks pass, so a
                        // failed check saves nothing.
                        SaveSingleOnTapRequests(scheduleSeq);
                    }
                }
            }
            else
            {
                // In single-level mode the approval level is reset to 0 rather than taken from
                // PayCodeRequestApprovalLevel.
                this.ApprovalLevel = 0;
                pStatus = ScheduleRequestStatus.Approved;
                SaveSingleOnTapRequests(scheduleSeq);
            }
        }


        /// <summary>
        /// Mirrors ApproveOnTap, except the outcome is always Declined, whatever the level. In
        /// multi-level mode with no current user, nothing is saved.
        /// </summary>
        public void DeclineOnTap(int scheduleSeq)
        {
            // Both modes decline. They differ only in which level is recorded and in the user
            // check made before saving.
            if (IsEnableMultiLevelScheduleApproval)
            {
                if (App.Context.Profile.User != null)
                {
                    // The list is split here only for the guard below. Its values are not
                    // compared, so a decline does not depend on being at the last level.
                    List<string> decisionLevels = App.Context.Profile.User.cPTOApprovalDeclineLevelValue.Split(',').ToList();
                    if (decisionLevels != null && decisionLevels.Count > 0)
                    {
                        // Declined is set at any approval level, unlike approval, which separates
                        // the final level from the others.
                        pStatus = ScheduleRequestStatus.Declined;

                        // The current PayCodeRequestApprovalLevel is recorded with the decline, so
                        // the saved request shows which level declined it.
                        this.ApprovalLevel = PayCodeRequestApprovalLevel; 
                        
                        SaveSingleOnTapRequests(scheduleSeq);
                    }
                }
            }
            else
            {
                // Without multi-level approval, the level is reset to 0 and the request is
                // declined directly, with no user check.
                this.ApprovalLevel = 0;
                pStatus = ScheduleRequestStatus.Declined;
                SaveSingleOnTapRequests(scheduleSeq);
            }
        }
        #endregion
        #endregion
    }
}
