/*
 * Holds the bindable state of a dashboard menu view model and the handling of request errors and
 * approve or decline taps. Most members are properties for numbered item slots on two menu pages
 * (an icon, a text and a function key per slot), arrow visibility, dashboard view and highlight
 * flags, and day, time-sheet and status colors. Each setter stores into its backing field and
 * raises OnPropertyChanged with its own name, without comparing the old and new values.
 * CheckErrorMsg turns known English request errors into localized text. ApproveOnTap and
 * DeclineOnTap choose a status and approval level, store them in the shared pStatus and
 * ApprovalLevel, then call SaveSingleOnTapRequests with the schedule sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

using PortableResources.Resources;
using Acr.UserDialogs;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FunctionKeyModel = FenteRio.Data.Models.FunctionKeyModel;

namespace FenteRio.ViewModels
{
    public partial class MenuMDViewModel : DashboardViewModel
    {
        #region DashBoard3's Variable
        /// <summary>
        /// Menu 3 exposes slots 9 to 12 here, each as a triple of Icon, Text and Fuckey properties
        /// with the same number, so filling a slot means assigning all three members that carry its
        /// number.
        /// </summary>
        public string Menu3Icon9
        {
            get { return _Menu3Icon9; }
            set
            {
                _Menu3Icon9 = value;
                // The name passed to OnPropertyChanged is a string literal, so it must stay
                // identical to the property name; renaming the property without the literal leaves
                // bindings listening for a name that is never raised.
                OnPropertyChanged("Menu3Icon9");
            }
        }
        public string Menu3Text9
        {
            get { return _Menu3Text9; }
            set
            {
                _Menu3Text9 = value;
                OnPropertyChanged("Menu3Text9");
            }
        }

        /// <summary>
        /// The alias in the usings pins FunctionKeyModel to FenteRio.Data.Models.FunctionKeyModel,
        /// so this property holds that class's nested FunctionKey type.
        /// </summary>
        public FunctionKeyModel.FunctionKey Menu3Fuckey9
        {
            get { return _Menu3Fuckey9; }
            set
            {
                _Menu3Fuckey9 = value;
                OnPropertyChanged("Menu3Fuckey9");
            }
        }

        public string Menu3Icon10
        {
            get { return _Menu3Icon10; }
            set
            {
                _Menu3Icon10 = value;
                OnPropertyChanged("Menu3Icon10");
            }
        }
        public string Menu3Text10
        {
            get { return _Menu3Text10; }
            set
            {
                _Menu3Text10 = value;
                OnPropertyChanged("Menu3Text10");
            }
        }

        public FunctionKeyModel.FunctionKey Menu3Fuckey10
        {
            get { return _Menu3Fuckey10; }
            set
            {
                _Menu3Fuckey10 = value;
                OnPropertyChanged("Menu3Fuckey10");
            }
        }

        public string Menu3Icon11
        {
            get { return _Menu3Icon11; }
            set
            {
                _Menu3Icon11 = value;
                OnPropertyChanged("Menu3Icon11");

            }
        }
        public string Menu3Text11
        {
            get { return _Menu3Text11; }
            set
            {
                _Menu3Text11 = value;
                OnPropertyChanged("Menu3Text11");
            }
        }

        public FunctionKeyModel.FunctionKey Menu3Fuckey11
        {
            get { return _Menu3Fuckey11; }
            set
            {
                _Menu3Fuckey11 = value;
                OnPropertyChanged("Menu3Fuckey11");
            }
        }

        /// <summary>
        /// Slot 12 closes the menu 3 set; menu 2 below repeats the same triple pattern for slots 1
        /// to 12.
        /// </summary>
        public string Menu3Icon12
        {
            get { return _Menu3Icon12; }
            set
            {
                _Menu3Icon12 = value;
                OnPropertyChanged("Menu3Icon12");
            }
        }
        public string Menu3Text12
        {
            get { return _Menu3Text12; }
            set
            {
                _Menu3Text12 = value;
                OnPropertyChanged("Menu3Text12");
            }
        }

        public FunctionKeyModel.FunctionKey Menu3Fuckey12
        {
            get { return _Menu3Fuckey12; }
            set
            {
                _Menu3Fuckey12 = value;
                OnPropertyChanged("Menu3Fuckey12");
            }
        }

        /// <summary>
        /// The up and down arrow flags are independent booleans: nothing here derives one from the
        /// other, so code that changes the menu page must update both.
        /// </summary>
        public bool ShowMenu3ArrowUp
        {
            get { return _ShowMenu3ArrowUp; }
            set
            {
                // As in every setter in this file, the value is stored and the change raised even
                // when it equals the current one, so repeated assignments still notify bound
                // views.
                _ShowMenu3ArrowUp = value;
                OnPropertyChanged("ShowMenu3ArrowUp");
            }
        }

        public bool ShowMenu3ArrowDown
        {
            get { return _ShowMenu3ArrowDown; }
            set
            {
                _ShowMenu3ArrowDown = value;
                OnPropertyChanged("ShowMenu3ArrowDown");
            }
        }
        #endregion

        #region DashBoard2's Variable
        /// <summary>
        /// Menu 2 has the full range of slots 1 to 12, against 9 to 12 for menu 3 above; each slot
        /// again has Icon, Text and Fuckey members with matching numbers.
        /// </summary>
        public string Menu2Icon1
        {
            get { return _Menu2Icon1; }
            set
            {
                _Menu2Icon1 = value;
                OnPropertyChanged("Menu2Icon1");
            }
        }
        public string Menu2Text1
        {
            get { return _Menu2Text1; }
            set
            {
                _Menu2Text1 = value;
                OnPropertyChanged("Menu2Text1");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey1
        {
            get { return _Menu2Fuckey1; }
            set
            {
                _Menu2Fuckey1 = value;
                OnPropertyChanged("Menu2Fuckey1");
            }
        }

        public string Menu2Icon2
        {
            get { return _Menu2Icon2; }
            set
            {
                _Menu2Icon2 = value;
                OnPropertyChanged("Menu2Icon2");
            }
        }
        public string Menu2Text2
        {
            get { return _Menu2Text2; }
            set
            {
                _Menu2Text2 = value;
                OnPropertyChanged("Menu2Text2");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey2
        {
            get { return _Menu2Fuckey2; }
            set
            {
                _Menu2Fuckey2 = value;
                OnPropertyChanged("Menu2Fuckey2");
            }
        }

        public string Menu2Icon3
        {
            get { return _Menu2Icon3; }
            set
            {
                _Menu2Icon3 = value;
                OnPropertyChanged("Menu2Icon3");
            }
        }
        public string Menu2Text3
        {
            get { return _Menu2Text3; }
            set
            {
                _Menu2Text3 = value;
                OnPropertyChanged("Menu2Text3");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey3
        {
            get { return _Menu2Fuckey3; }
            set
            {
                _Menu2Fuckey3 = value;
                OnPropertyChanged("Menu2Fuckey3");
            }
        }

        public string Menu2Icon4
        {
            get { return _Menu2Icon4; }
            set
            {
                _Menu2Icon4 = value;
                OnPropertyChanged("Menu2Icon4");
            }
        }
        public string Menu2Text4
        {
            get { return _Menu2Text4; }
            set
            {
                _Menu2Text4 = value;
                OnPropertyChanged("Menu2Text4");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey4
        {
            get { return _Menu2Fuckey4; }
            set
            {
                _Menu2Fuckey4 = value;
                OnPropertyChanged("Menu2Fuckey4");
            }
        }

        public string Menu2Icon5
        {
            get { return _Menu2Icon5; }
            set
            {
                _Menu2Icon5 = value;
                OnPropertyChanged("Menu2Icon5");

            }
        }
        public string Menu2Text5
        {
            get { return _Menu2Text5; }
            set
            {
                _Menu2Text5 = value;
                OnPropertyChanged("Menu2Text5");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey5
        {
            get { return _Menu2Fuckey5; }
            set
            {
                _Menu2Fuckey5 = value;
                OnPropertyChanged("Menu2Fuckey5");
            }
        }

        public string Menu2Icon6
        {
            get { return _Menu2Icon6; }
            set
            {
                _Menu2Icon6 = value;
                OnPropertyChanged("Menu2Icon6");
            }
        }
        public string Menu2Text6
        {
            get { return _Menu2Text6; }
            set
            {
                _Menu2Text6 = value;
                OnPropertyChanged("Menu2Text6");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey6
        {
            get { return _Menu2Fuckey6; }
            set
            {
                _Menu2Fuckey6 = value;
                OnPropertyChanged("Menu2Fuckey6");
            }
        }

        public string Menu2Icon7
        {
            get { return _Menu2Icon7; }
            set
            {
                _Menu2Icon7 = value;
                OnPropertyChanged("Menu2Icon7");
            }
        }
        public string Menu2Text7
        {
            get { return _Menu2Text7; }
            set
            {
                _Menu2Text7 = value;
                OnPropertyChanged("Menu2Text7");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey7
        {
            get { return _Menu2Fuckey7; }
            set
            {
                _Menu2Fuckey7 = value;
                OnPropertyChanged("Menu2Fuckey7");
            }
        }

        public string Menu2Icon8
        {
            get { return _Menu2Icon8; }
            set
            {
                _Menu2Icon8 = value;
                OnPropertyChanged("Menu2Icon8");
            }
        }
        public string Menu2Text8
        {
            get { return _Menu2Text8; }
            set
            {
                _Menu2Text8 = value;
                OnPropertyChanged("Menu2Text8");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey8
        {
            get { return _Menu2Fuckey8; }
            set
            {
                _Menu2Fuckey8 = value;
                OnPropertyChanged("Menu2Fuckey8");
            }
        }

        /// <summary>
        /// Slots 9 to 12 of menu 2 use the same member types as the menu 3 slots with those
        /// numbers, but each has its own backing field and notification.
        /// </summary>
        public string Menu2Icon9
        {
            get { return _Menu2Icon9; }
            set
            {
                _Menu2Icon9 = value;
                OnPropertyChanged("Menu2Icon9");
            }
        }
        public string Menu2Text9
        {
            get { return _Menu2Text9; }
            set
            {
                _Menu2Text9 = value;
                OnPropertyChanged("Menu2Text9");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey9
        {
            get { return _Menu2Fuckey9; }
            set
            {
                _Menu2Fuckey9 = value;
                OnPropertyChanged("Menu2Fuckey9");
            }
        }

        public string Menu2Icon10
        {
            get { return _Menu2Icon10; }
            set
            {
                _Menu2Icon10 = value;
                OnPropertyChanged("Menu2Icon10");
            }
        }
        public string Menu2Text10
        {
            get { return _Menu2Text10; }
            set
            {
                _Menu2Text10 = value;
                OnPropertyChanged("Menu2Text10");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey10
        {
            get { return _Menu2Fuckey10; }
            set
            {
                _Menu2Fuckey10 = value;
                OnPropertyChanged("Menu2Fuckey10");
            }
        }

        public string Menu2Icon11
        {
            get { return _Menu2Icon11; }
            set
            {
                _Menu2Icon11 = value;
                OnPropertyChanged("Menu2Icon11");

            }
        }
        public string Menu2Text11
        {
            get { return _Menu2Text11; }
            set
            {
                _Menu2Text11 = value;
                OnPropertyChanged("Menu2Text11");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey11
        {
            get { return _Menu2Fuckey11; }
            set
            {
                _Menu2Fuckey11 = value;
                OnPropertyChanged("Menu2Fuckey11");
            }
        }

        public string Menu2Icon12
        {
            get { return _Menu2Icon12; }
            set
            {
                _Menu2Icon12 = value;
                OnPropertyChanged("Menu2Icon12");

            }
        }
        public string Menu2Text12
        {
            get { return _Menu2Text12; }
            set
            {
                _Menu2Text12 = value;
                OnPropertyChanged("Menu2Text12");
            }
        }

        public FunctionKeyModel.FunctionKey Menu2Fuckey12
        {
            get { return _Menu2Fuckey12; }
            set
            {
                _Menu2Fuckey12 = value;
                OnPropertyChanged("Menu2Fuckey12");
            }
        }

        /// <summary>
        /// Arrow visibility for menu 2 is kept apart from the menu 3 pair; neither pair reads or
        /// changes the other.
        /// </summary>
        public bool ShowMenu2ArrowUp
        {
            get { return _ShowMenu2ArrowUp; }
            set
            {
                _ShowMenu2ArrowUp = value;
                OnPropertyChanged("ShowMenu2ArrowUp");
            }
        }

        public bool ShowMenu2ArrowDown
        {
            get { return _ShowMenu2ArrowDown; }
            set
            {
                _ShowMenu2ArrowDown = value;
                OnPropertyChanged("ShowMenu2ArrowDown");
            }
        }
        #endregion

        #region DashBoard's Variable

        /// <summary>
        /// The seven view flags, numbered 0 to 6, are separate properties rather than one selected
        /// index; turning one on does not turn the others off, so exclusive switching needs each of
        /// the others set to false as well.
        /// </summary>
        public bool DashBoardView0
        {
            get { return _DashBoardView0; }
            set
            {
                _DashBoardView0 = value;
                OnPropertyChanged("DashBoardView0");
            }
        }

        public bool DashBoardView1
        {
            get { return _DashBoardView1; }
            set
            {
                _DashBoardView1 = value;
                OnPropertyChanged("DashBoardView1");
            }
        }

        public bool DashBoardView2
        {
            get { return _DashBoardView2; }
            set
            {
                _DashBoardView2 = value;
                OnPropertyChanged("DashBoardView2");
            }
        }

        public bool DashBoardView3
        {
            get { return _DashBoardView3; }
            set
            {
                _DashBoardView3 = value;
                OnPropertyChanged("DashBoardView3");
            }
        }

        public bool DashBoardView4
        {
            get { return _DashBoardView4; }
            set
            {
                _DashBoardView4 = value;
                OnPropertyChanged("DashBoardView4");
            }
        }

        public bool DashBoardView5
        {
            get { return _DashBoardView5; }
            set
            {
                _DashBoardView5 = value;
                OnPropertyChanged("DashBoardView5");
            }
        }

        public bool DashBoardView6
        {
            get { return _DashBoardView6; }
            set
            {
                _DashBoardView6 = value;
                OnPropertyChanged("DashBoardView6");
            }
        }

        /// <summary>
        /// The six tap highlight flags are numbered 1 to 6, while the view flags above run 0 to 6,
        /// so the two sets differ in count and in starting number.
        /// </summary>
        public bool DashBoardTapHighlight1
        {
            get { return _DashBoardTapHighlight1; }
            set
            {
                _DashBoardTapHighlight1 = value;
                OnPropertyChanged("DashBoardTapHighlight1");
            }
        }

        public bool DashBoardTapHighlight2
        {
            get { return _DashBoardTapHighlight2; }
            set
            {
                _DashBoardTapHighlight2 = value;
                OnPropertyChanged("DashBoardTapHighlight2");
            }
        }

        public bool DashBoardTapHighlight3
        {
            get { return _DashBoardTapHighlight3; }
            set
            {
                _DashBoardTapHighlight3 = value;
                OnPropertyChanged("DashBoardTapHighlight3");
            }
        }

        public bool DashBoardTapHighlight4
        {
            get { return _DashBoardTapHighlight4; }
            set
            {
                _DashBoardTapHighlight4 = value;
                OnPropertyChanged("DashBoardTapHighlight4");
            }
        }

        public bool DashBoardTapHighlight5
        {
            get { return _DashBoardTapHighlight5; }
            set
            {
                _DashBoardTapHighlight5 = value;
                OnPropertyChanged("DashBoardTapHighlight5");
            }
        }

        public bool DashBoardTapHighlight6
        {
            get { return _DashBoardTapHighlight6; }
            set
            {
                _DashBoardTapHighlight6 = value;
                OnPropertyChanged("DashBoardTapHighlight6");
            }
        }

        /// <summary>
        /// Seven day colors, numbered 1 to 7, are held as strings rather than Color values; each is
        /// independent, so marking one day means setting its string and resetting the others.
        /// </summary>
        public string SelectedColorDay1
        {
            get { return _SelectedColorDay1; }
            set
            {
                _SelectedColorDay1 = value;
                OnPropertyChanged("SelectedColorDay1");
            }
        }

        public string SelectedColorDay2
        {
            get { return _SelectedColorDay2; }
            set
            {
                _SelectedColorDay2 = value;
                OnPropertyChanged("SelectedColorDay2");
            }
        }

        public string SelectedColorDay3
        {
            get { return _SelectedColorDay3; }
            set
            {
                _SelectedColorDay3 = value;
                OnPropertyChanged("SelectedColorDay3");
            }
        }

        public string SelectedColorDay4
        {
            get { return _SelectedColorDay4; }
            set
            {
                _SelectedColorDay4 = value;
                OnPropertyChanged("SelectedColorDay4");
            }
        }

        public string SelectedColorDay5
        {
            get { return _SelectedColorDay5; }
            set
            {
                _SelectedColorDay5 = value;
                OnPropertyChanged("SelectedColorDay5");
            }
        }

        public string SelectedColorDay6
        {
            get { return _SelectedColorDay6; }
            set
            {
                _SelectedColorDay6 = value;
                OnPropertyChanged("SelectedColorDay6");
            }
        }

        public string SelectedColorDay7
        {
            get { return _SelectedColorDay7; }
            set
            {
                _SelectedColorDay7 = value;
                OnPropertyChanged("SelectedColorDay7");
            }
        }

        #region Time Off Var
        /// <summary>
        /// A single flag for the time-off selection on dashboard page 2, raised under its own name
        /// like the other members.
        /// </summary>
        public bool IsDashBoardPage2PTOSelected
        {
            get { return _IsDashBoardPage2PTOSelected; }
            set
            {
                _IsDashBoardPage2PTOSelected = value;
                OnPropertyChanged("IsDashBoardPage2PTOSelected");
            }
        }
        #endregion

        #region Time Sheet Var
        /// <summary>
        /// Four time-sheet button colors, numbered 1 to 4, are stored as strings in the same way as
        /// the day colors and are likewise not reset by one another.
        /// </summary>
        public string SelectedTSBtnColor1
        {
            get { return _SelectedTSBtnColor1; }
            set
            {
                _SelectedTSBtnColor1 = value;
                OnPropertyChanged("SelectedTSBtnColor1");
            }
        }

        public string SelectedTSBtnColor2
        {
            get { return _SelectedTSBtnColor2; }
            set
            {
                _SelectedTSBtnColor2 = value;
                OnPropertyChanged("SelectedTSBtnColor2");
            }
        }

        public string SelectedTSBtnColor3
        {
            get { return _SelectedTSBtnColor3; }
            set
            {
                _SelectedTSBtnColor3 = value;
                OnPropertyChanged("SelectedTSBtnColor3");
            }
        }

        public string SelectedTSBtnColor4
        {
            get { return _SelectedTSBtnColor4; }
            set
            {
                _SelectedTSBtnColor4 = value;
                OnPropertyChanged("SelectedTSBtnColor4");
            }
        }

        /// <summary>
        /// Punch-in and punch-out colors are separate strings, each raising its own change, so a
        /// view bound to one does not refresh when the other is set.
        /// </summary>
        public string DashBoardPunchInColor
        {
            get { return _DashBoardPunchInColor; }
            set
            {
                _DashBoardPunchInColor = value;
                OnPropertyChanged("DashBoardPunchInColor");
            }
        }

        public string DashBoardPunchOutColor
        {
            get { return _DashBoardPunchOutColor; }
            set
            {
                _DashBoardPunchOutColor = value;
                OnPropertyChanged("DashBoardPunchOutColor");
            }
        }

        /// <summary>
        /// One string for the page dot background, not one per page; every dot bound to it shares
        /// the same value.
        /// </summary>
        public string DashBoardPageDotBackgroundColor
        {
            get { return _DashBoardPageDotBackgroundColor; }
            set
            {
                _DashBoardPageDotBackgroundColor = value;
                OnPropertyChanged("DashBoardPageDotBackgroundColor");
            }
        }

        /// <summary>
        /// SelectedTSBtn2 is a string, unlike the numbered color strings above it, and has no
        /// numbered siblings here.
        /// </summary>
        public string SelectedTSBtn2
        {
            get { return _SelectedTSBtn2; }
            set
            {
                _SelectedTSBtn2 = value;
                OnPropertyChanged("SelectedTSBtn2");
            }
        }

        /// <summary>
        /// The property name keeps the spelling Tranfer, and the literal passed to
        /// OnPropertyChanged uses the same spelling, which bindings must match exactly.
        /// </summary>
        public bool DashBoardTSOpenTranferDetailView
        {
            get { return _DashBoardTSOpenTranferDetailView; }
            set
            {
                _DashBoardTSOpenTranferDetailView = value;
                OnPropertyChanged("DashBoardTSOpenTranferDetailView");
            }
        }

        /// <summary>
        /// Five status colors follow (missing, absent, tardy, early out, overtime), each a string
        /// with its own notification and no link to the others.
        /// </summary>
        public string DashBoardMissingColor
        {
            get { return _DashBoardMissingColor; }
            set
            {
                _DashBoardMissingColor = value;
                OnPropertyChanged("DashBoardMissingColor");
            }
        }

        public string DashBoardAbsentColor
        {
            get { return _DashBoardAbsentColor; }
            set
            {
                _DashBoardAbsentColor = value;
                OnPropertyChanged("DashBoardAbsentColor");
            }
        }

        public string DashBoardTardyColor
        {
            get { return _DashBoardTardyColor; }
            set
            {
                _DashBoardTardyColor = value;
                OnPropertyChanged("DashBoardTardyColor");
            }
        }

        public string DashBoardEarlyOutColor
        {
            get { return _DashBoardEarlyOutColor; }
            set
            {
                _DashBoardEarlyOutColor = value;
                OnPropertyChanged("DashBoardEarlyOutColor");
            }
        }

        public string DashBoardOvertimeColor
        {
            get { return _DashBoardOvertimeColor; }
            set
            {
                _DashBoardOvertimeColor = value;
                OnPropertyChanged("DashBoardOvertimeColor");
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Maps an error text to its localized form by substring. The Keys and Values strings are
        /// split on ';' and matched by position, so key n pairs with resource n; a semicolon inside
        /// any of the three resources would shift the pairs. Keys are tried in order and the first
        /// one contained wins, and no match returns an empty string. ErrorMsg must not be null,
        /// since Contains is called on it.
        /// </summary>
        private string CheckErrorMsg(string ErrorMsg)
        {
            // English phrases to look for, separated by semicolons; they must stay in the same
            // order as the three resources joined on the next line.
            string Key = "Hours requested exceed Maximum usage hours;Hours must be in increment of;Request Hours exceed available hours";
            string Value = AppResources.RequestErrMsg1 + ";" + AppResources.RequestErrMsg2 + ";" + AppResources.RequestErrMsg3;

            string[] Keys = Key.Split(';');
            string[] Values = Value.Split(';');
            int i = 0;
            // i counts keys as the loop moves and is the index into Values for the key that
            // matched.
            foreach (string item in Keys)
            {
                if (ErrorMsg.Contains(item))
                {
                    // Only the increment message carries a number: the matched phrase is removed,
                    // the rest trimmed and placed into the resource's format. For "Hours must be
                    // in increment of 0.5", number becomes "0.5" and the result is
                    // String.Format(RequestErrMsg2, "0.5").
                    if (i == 1)
                    {
                        string number = "0";
                        number = ErrorMsg.Replace(item, "").Trim();
                        return String.Format(Values[i], number);
                    }
                    // Indexes 0 and 2 return the localized text as it stands, keeping no part of
                    // the original message.
                    return Values[i];
                }
                i++;
            }
            // Empty result when none of the three phrases occur, including when ErrorMsg itself is
            // empty.
            return "";

        }
        /// <summary>
        /// Approves a single schedule request. With multi-level approval off, the request is
        /// approved at level 0 in one step. With it on, the user's approval level list decides: the
        /// status is Approved only when the last level in the list equals
        /// PayCodeRequestApprovalLevel, otherwise Pending. With no user or an empty list nothing is
        /// saved.
        /// </summary>
        public void ApproveOnTap(int scheduleSeq)
        {
            if (IsEnableMultiLevelScheduleApproval)
            {
                if (App.Context.Profile.User != null)
                {
                    // The comma-separated value is split with empty entries dropped, so an empty
                    // value gives no entries and nothing is saved, and a trailing comma does not
                    // hide the last level.
                    List<string> lstApprovalDeclineLevel = App.Context.Profile.User.cPTOApprovalDeclineLevelValue.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // ToList always returns a list, so the Count test is what keeps an empty level
                    // value from saving anything.
                    if (lstApprovalDeclineLevel != null && lstApprovalDeclineLevel.Count > 0)
                    {
                        ///Approve/Decline Logic
                        ///If approval level value is equal to last item of Approver Login Level No.Set pStatus to Approve.Otherwise Pending (Only For Manager Type)
                        if (Convert.ToInt32(lstApprovalDeclineLevel[lstApprovalDeclineLevel.Count - 1]) == PayCodeRequestApprovalLevel)
                        {
                            // Only the last entry is compared: with the value "1,2,3", a
                            // PayCodeRequestApprovalLevel of 3 is approved here, while 1 or 2
                            // falls to Pending; a last entry that is not an integer makes
                            // Convert.ToInt32 throw before either branch.
                            pStatus = ScheduleRequestStatus.Approved;
                        }
                        else
                        {
                            pStatus = ScheduleRequestStatus.Pending;
                        }
                        // ApprovalLevel records the level acting now, the same in both branches,
                        // and is assigned along with pStatus before SaveSingleOnTapRequests, which
                        // is passed only scheduleSeq.
                        ApprovalLevel = PayCodeRequestApprovalLevel;
                        SaveSingleOnTapRequests(scheduleSeq);                        
                    }
                }
            }
            else
            {
                // Single-level path: level 0 and Approved, with no user check, so the save runs
                // even when App.Context.Profile.User is null.
                ApprovalLevel = 0;
                pStatus = ScheduleRequestStatus.Approved;
                SaveSingleOnTapRequests(scheduleSeq);
            }
        }
        /// <summary>
        /// Declines a single schedule request; unlike approval, the status is Declined whatever the
        /// levels are, and only the recorded level changes with the multi-level setting.
        /// </summary>
        public void DeclineOnTap(int scheduleSeq)
        {
            if (IsEnableMultiLevelScheduleApproval)
            {
                if (App.Context.Profile.User != null)
                {
                    // This split keeps empty entries, so it returns at least one element even for
                    // an empty value, and the Count test below passes whenever the user is
                    // present; the contents of the list are not read.
                    List<string> lstApprovalDeclineLevel = App.Context.Profile.User.cPTOApprovalDeclineLevelValue.Split(',').ToList();
                    if (lstApprovalDeclineLevel != null && lstApprovalDeclineLevel.Count > 0)
                    {
                        pStatus = ScheduleRequestStatus.Declined;
                        // Same pattern as approval: status and level are stored in the shared
                        // fields, then the save is called with scheduleSeq alone.
                        ApprovalLevel = PayCodeRequestApprovalLevel;
                        SaveSingleOnTapRequests(scheduleSeq);                       
                    }
                }
            }
            else
            {
                // With multi-level approval off, the decline is saved at level 0 without checking
                // for a user.
                ApprovalLevel = 0;
                pStatus = ScheduleRequestStatus.Declined;
                SaveSingleOnTapRequests(scheduleSeq);
            }
        }
    }

}
