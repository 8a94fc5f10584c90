/*
 * Holds the app-side timesheet models, which extend base types with values worked out from other
 * properties of the same record. Several getters (exception labels and codes, missing-punch tests,
 * GPS presence, work-date type, pay code, group name) rebuild their backing field on every read. A
 * value stored through one of those setters is therefore replaced at the next read.
 * TimesheetDetail's copy constructor takes each such value through the source's getter, so the
 * copy receives the freshly derived value. The remaining classes carry totals, column layout and
 * visibility flags for summary and detail views, or pass base types through unchanged.
 */
using System;
using System.Windows.Input;
using FenteRio.Data.Models.Base;

namespace FenteRio.Data.Models
{
	namespace TimesheetModel
	{

		/// <summary>
		/// One summary row. It adds swipe, tap, check and view state, a row color, approve commands
		/// and short exception labels to the base summary. The base summary supplies the hours and
		/// exception flags that the getters here read.
		/// </summary>
		public class TimesheetSummary : FenteRio.Data.Models.Base.TimesheetModel.TimesheetSummary
		{
			private string _cExceptionDesc1 = "";
			private string _cExceptionDesc2 = "";
			public bool _Swipe;
			public bool _isSwiped;
			private string _CheckBox1;
			private string _CheckBox2;
			private string _cFullName;
			private string _cFullGroup;
			/// <summary>
			/// Default row background. It is a hex color string, and any setter can replace it.
			/// </summary>
			private string _rowColor = "#E1E1FE";
			/// <summary>
			/// The new row starts with UnChecked false and Checked true. These two flags are stored
			/// separately, and nothing here keeps them opposite.
			/// </summary>
			private bool _Unchecked = false;
			private bool _checked = true;

			private bool _View1;
			private bool _View2a;
			private bool _View2b;
			private bool _Tap1;
			private bool _Tap2;

			public bool lApprovable;

			public ICommand _OnSwipe;
			public ICommand _OnTapApprove1;
			public ICommand _OnTapApprove2;

			public string testSummary { get; set; }
			public string icon1Source { get; set; }
			public string icon2Source { get; set; }
			public string icon3Source { get; set; }
			public string icon4Source { get; set; }
			public string icon5Source { get; set; }
			public string icon6Source { get; set; }
			public string sortByException { get; set; }


			/// <summary>
			/// Read-only sum recomputed on each read, e.g. nWorkHours 8 and nOTHours 1.5 give 9.5.
			/// </summary>
			public double nTotalHours
			{
				get { return this.nWorkHours + this.nOTHours; }
			}

			private bool _isChecked;
			public bool IsChecked
			{
				get{
					return (_isChecked);
				}
				set{
					_isChecked = value;
				}
			}

			public string rowColor {
				get { return (_rowColor); }
				set { _rowColor = value; }
			}

			public bool UnChecked {
				get { return (_Unchecked); }
				set { _Unchecked = value; }
			}

			public bool Checked {
				get { return (_checked); }
				set { _checked = value; }
			}

			public string cFullName {
				get { return (_cFullName); }
				set { _cFullName = value; }
			}

			public string cFullGroup {
				get { return (_cFullGroup); }
				set { _cFullGroup = value; }
			}

			public string cExceptionDesc1 {
				get
				{
					// The getter overwrites the field on every read: "[A] " with a trailing space
					// when lAbsenceException is set, otherwise empty. Anything assigned through
					// the setter is therefore never returned.
					_cExceptionDesc1 = this.lAbsenceException ? "[A] " : "";
					return _cExceptionDesc1;
				}

				set { _cExceptionDesc1 = value; }
			}

			public string cExceptionDesc2
			{
				get
				{
					// Same pattern as cExceptionDesc1, with "[M] " for lMissPunchException. A row
					// with both exceptions yields "[A] " and "[M] " from the two properties.
					_cExceptionDesc2 = this.lMissPunchException ? "[M] " : "";
					return _cExceptionDesc2;
				}

				set { _cExceptionDesc2 = value; }
			}

			public bool lException
			{
				get
				{
					// Any one of these five base flags makes the row an exception row. No setter
					// exists, so the value always follows the flags.
					if (this.lMissPunchException ||
						this.lAbsenceException ||
						this.lTardyException ||
						this.lEarlyOutException ||
						this.lOvertimeException)
					{
						return true;
					}
					return false;
				}
			}

			public bool View1 {
				get { return (_View1); }
				set {
						_View1 = value;
					}
			}

			public bool View2a {
				get { return (_View2a); }
				set { _View2a = value; }
			}

			public bool View2b {
				get { return (_View2b); }
				set { _View2b = value; }
			}

			public bool Tap1 {
				get { return (_Tap1); }
				set { _Tap1 = value; }
			}

			public bool Tap2 {
				get { return (_Tap2); }
				set { _Tap2 = value; }
			}

			public bool isSwiped {
				get { return (_isSwiped); }
				set { _isSwiped = value; }
			}

			/// <summary>
			/// SQLite.Ignore keeps the command out of the SQLite table mapping. A command object is
			/// UI state and has no column.
			/// </summary>
			[SQLite.Ignore]
			public ICommand OnSwipe {
				get { return (_OnSwipe); }
				set { _OnSwipe = value; }
			}

			[SQLite.Ignore]
			public ICommand OnTapApprove1 {
				get { return (_OnTapApprove1); }
				set { _OnTapApprove1 = value; }
			}

			[SQLite.Ignore]
			public ICommand OnTapApprove2 {
				get { return (_OnTapApprove2); }
				set { _OnTapApprove2 = value; }
			}

			public string CheckBox1 {
				get { return (_CheckBox1); }
				set { _CheckBox1 = value; }
			}

			public string CheckBox2 {
				get { return (_CheckBox2); }
				set { _CheckBox2 = value; }
			}
		}

		/// <summary>
		/// Adds nothing to the base approval type; the class exists so callers can use this
		/// namespace's name.
		/// </summary>
		public class TimesheetApproval : FenteRio.Data.Models.Base.TimesheetModel.TimesheetApproval {}

		/// <summary>
		/// One punch or pay line of a timesheet. Many of its getters derive exception codes and
		/// flags from the punch times and the base exception flags.
		/// </summary>
		public class TimesheetDetail : FenteRio.Data.Models.Base.TimesheetModel.TimesheetDetail
		{

			private string _cPaycode;
			private bool _lMissingInPunch;
			private bool _lMissingOutPunch;
			private bool _lHasGPS;
			private int _nWorkDateType;
			private int _nInPunchException;
			private int _nOutPunchException;
			private int _nHoursException;
			private bool _pendingCalc;
			private bool _cAmountShow;
			/// <summary>
			/// Both time spans start at zero rather than null, so a new detail reads 00:00 until it
			/// is set.
			/// </summary>
			private TimeSpan? _inTimeSpan = new TimeSpan();
			private TimeSpan? _outTimeSpan = new TimeSpan();
			private bool _isChecked;
			private string _CheckBox1;
			private bool _dailyApproval;
			private bool _dailyApprovalWithCheck;
			private ICommand _OnTapApprove;
			private string _GroupByName;
			private bool _IsShowCheckBox;
			private bool _isEdit;
			/// <summary>
			/// While true (the default), cPaycode and GroupByName are rebuilt from other fields on
			/// each read. When false, they return whatever was last assigned.
			/// </summary>
			private bool _bUseXamarinForm = true;

			public bool bUseXamarinForm
			{
				set { _bUseXamarinForm = value; }
				get { return _bUseXamarinForm; }
			}

			public TimesheetDetail() : base()
			{
			}

			/// <summary>
			/// Copies the fields of another detail; the base part is set up by the implicit
			/// parameterless base constructor. Check, approval, command, grouping, IsShowCheckBox
			/// and bUseXamarinForm state are not copied, so the copy starts with their defaults.
			/// </summary>
			public TimesheetDetail(FenteRio.Data.Models.TimesheetModel.TimesheetDetail td)
			{
				this._cAmountShow = td._cAmountShow;
				this._cPaycode = td._cPaycode;
				this._inTimeSpan = td._inTimeSpan;
				this._lHasGPS = td._lHasGPS;
				this._lMissingInPunch = td._lMissingInPunch;
				this._lMissingOutPunch = td._lMissingOutPunch;
				this._nHoursException = td._nHoursException;
				this._nInPunchException = td._nInPunchException;
				this._nOutPunchException = td._nOutPunchException;
				this._nWorkDateType = td._nWorkDateType;
				this._outTimeSpan = td._outTimeSpan;
				this._pendingCalc = td._pendingCalc;
				this.AccessibleGroupList = td.AccessibleGroupList;
				this.cAmount = td.cAmount;
				this.cAmountShow = td.cAmountShow;
				this.cEmployeeFirstName = td.cEmployeeFirstName;
				this.cEmployeeID = td.cEmployeeID;
				this.cEmployeeLastName = td.cEmployeeLastName;
				this.cExpCode = td.cExpCode;
				this.cInGPS = td.cInGPS;
				this.cMoreInfo = td.cMoreInfo;
				this.cNotes = td.cNotes;
				this.cOutGPS = td.cOutGPS;
				// This reads td's cPaycode getter, so the copied value is the one td derives at
				// this moment, and it replaces the backing field copied above. For example, a td
				// with iTimeSeq 0 and nPayCode 12 gives "12[...]" from its current cExpCode.
				this.cPaycode = td.cPaycode;
				this.cReasonCode = td.cReasonCode;
				this.dIn = td.dIn;
				this.dOut = td.dOut;
				this.dPayPeriodEnd = td.dPayPeriodEnd;
				this.dPayPeriodStart = td.dPayPeriodStart;
				this.dPunchDate = td.dPunchDate;
				this.dWorkDate = td.dWorkDate;
				this.GroupValueList = td.GroupValueList;
				this.iEmployeeSeq = td.iEmployeeSeq;
				this.iNoteSeq = td.iNoteSeq;
				this.InTimeSpan = td.InTimeSpan;
				this.iTimeSeq = td.iTimeSeq;
				this.iTimesheetSeq = td.iTimesheetSeq;
				this.lApprovalStatus = td.lApprovalStatus;
				this.lCalcOverride = td.lCalcOverride;
				this.lEarlyOutException = td.lEarlyOutException;
				this.lHasGPS = td.lHasGPS;
				this.lMissingInPunch = td.lMissingInPunch;
				this.lMissingOutPunch = td.lMissingOutPunch;
				this.lOvertimeException = td.lOvertimeException;
				this.lUnconfirmedInException = td.lUnconfirmedInException;
				this.lUnconfirmedOutException = td.lUnconfirmedOutException;
				this.lPendingCalc = td.lPendingCalc;
				this.lTardyException = td.lTardyException;
				this.lDailyTotalHrs = td.lDailyTotalHrs;
				this.nApprovalStatus = td.nApprovalStatus;
				this.nCodeType = td.nCodeType;
				this.nHoursException = td.nHoursException;
				this.nInPunchException = td.nInPunchException;
				this.nOT1Hours = td.nOT1Hours;
				this.nOT2Hours = td.nOT2Hours;
				this.nOT3Hours = td.nOT3Hours;
				this.nOT4Hours = td.nOT4Hours;
				this.nOT5Hours = td.nOT5Hours;
				this.nDailyTotalHrsCol = td.nDailyTotalHrsCol;
				this.DailyTotalHours = td.DailyTotalHours;
				this.nOutPunchException = td.nOutPunchException;
				this.nPayAmount = td.nPayAmount;
				this.nPayCode = td.nPayCode;
				this.nPayRate = td.nPayRate;
				this.nQuantityBad = td.nQuantityBad;
				this.nQuantityGood = td.nQuantityGood;
				this.nScheduleHours = td.nScheduleHours;
				this.nWorkDateType = td.nWorkDateType;
				this.nWorkHours = td.nWorkHours;
				this.OTTotalHoursOnePunch = td.OTTotalHoursOnePunch;
				this.OutTimeSpan = td.OutTimeSpan;
				this.PendingCalc = td.PendingCalc;
				this.rowColor = td.rowColor;
				this.showDate = td.showDate;
			}

			public string cPaycode {
				get
				{ 
					// The pay code is rebuilt only when bUseXamarinForm is on and iTimeSeq is zero
					// or more. A negative iTimeSeq keeps the stored value.
					if(bUseXamarinForm)
					{
						if (iTimeSeq >= 0)
						{
							if (cExpCode != null)
							{
								// Joins the numeric pay code with the trimmed expense code in
								// brackets, e.g. nPayCode 12 and cExpCode " REG " give "12[REG]".
								// A null expense code gives an empty string.
								_cPaycode = nPayCode.ToString() + "[" + cExpCode.Trim() + "]";
							}
							else
							{
								_cPaycode = "";
							}
						}
					}
					return _cPaycode; 
				}
				set { _cPaycode = value; }
			}

			public string cAmount { get; set; }

			public bool lMissingInPunch
			{
				get
				{
					// An in-punch is missing only when there is an out time but no in time, the
					// record is not PC type, calculation is on, and no calc override is set. The
					// value is recomputed on each read, so the setter has no lasting effect.
					this._lMissingInPunch = (this.dIn == null && this.dOut != null && this.lPCType == false && this.lCalculate == true && this.lCalcOverride == false);
					return this._lMissingInPunch;
				}
				set { _lMissingInPunch = value; }
			}

			public bool lMissingOutPunch
			{
				get 
				{
					// Mirror of lMissingInPunch: an in time without an out time, under the same
					// three conditions.
					this._lMissingOutPunch = (this.dIn != null && this.dOut == null && this.lPCType == false && this.lCalculate == true && this.lCalcOverride == false);
					return this._lMissingOutPunch; 
				}
				set { _lMissingOutPunch = value; }
			}

			public string rowColor { get; set; }

			public bool showDate { get; set; }

			public bool lHasGPS
			{
				get
				{
					// GPS counts as absent only when both the in and the out coordinate are null,
					// empty or "0". For example, cInGPS "0" with any other cOutGPS gives true.
					if ((this.cInGPS == null || this.cInGPS == "" || this.cInGPS == "0") &&
						(this.cOutGPS == null || this.cOutGPS == "" || this.cOutGPS == "0"))
					{
						this._lHasGPS = false;
					}
					else
					{
						this._lHasGPS = true;
					}
					return this._lHasGPS;
				}
				set { _lHasGPS = value; }
			}

			public int nWorkDateType
			{
				get
				{
					// Compares the work date with the calendar day of the punch date: 2 when the
					// work date is later, 3 when it is earlier, 1 otherwise. A work date carrying
					// a time after midnight on the punch day compares as later and so gives 2.
					if (this.dWorkDate > this.dPunchDate.Date)
					{
						this._nWorkDateType = 2;
					}
					else if (this.dWorkDate < this.dPunchDate.Date)
					{
						this._nWorkDateType = 3;
					}
					else
					{
						this._nWorkDateType = 1;
					}
					return this._nWorkDateType;
				}
				set { _nWorkDateType = value; }
			}

			public int nInPunchException
			{
				get
				{
					// Only one in-punch code is reported, in priority order: missing (1), then
					// unconfirmed (6), then tardy (3), else 0. A punch that is both missing and
					// tardy gives 1.
					if (this.lMissingInPunch)
					{
						this._nInPunchException = 1;
					}
					else if (this.lUnconfirmedInException)
					{
						this._nInPunchException = 6;
					}
					else if (this.lTardyException)
					{
						this._nInPunchException = 3;
					}
					else
					{
						this._nInPunchException = 0;
					}
					return this._nInPunchException;
				}
				set { _nInPunchException = value; }
			}

			public int nOutPunchException
			{
				get
				{
					// Same priority scheme for the out-punch: missing (1), then unconfirmed (6),
					// then early out (4), else 0.
					if (this.lMissingOutPunch)
					{
						this._nOutPunchException = 1;
					}
					else if (this.lUnconfirmedOutException)
					{
						this._nOutPunchException = 6;
					}
					else if (this.lEarlyOutException)
					{
						this._nOutPunchException = 4;
					}
					else
					{
						this._nOutPunchException = 0;
					}
					return this._nOutPunchException;
				}
				set { _nOutPunchException = value; }
			}

			public int nHoursException
			{
				get
				{
					// Hours carry a single code, 5 for overtime, else 0. It does not overlap the
					// punch codes 1, 3, 4 and 6.
					if (this.lOvertimeException)
					{
						this._nHoursException = 5;
					}
					else
					{
						this._nHoursException = 0;
					}
					return this._nHoursException;
				}
				set { _nHoursException = value; }
			}

			public bool PendingCalc
			{
				set { _pendingCalc = value; }
				get
				{ return _pendingCalc; }
			}

			public bool cAmountShow
			{
				set { _cAmountShow = value; }
				get
				{ return _cAmountShow; }
			}

			public TimeSpan? InTimeSpan
			{
				set { _inTimeSpan = value; }
				get
				{ return _inTimeSpan; }
			}

			public TimeSpan? OutTimeSpan
			{
				set { _outTimeSpan = value; }
				get
				{ return _outTimeSpan; }
			}

			public bool IsChecked{
				get{
					return _isChecked;
				}
				set{
					_isChecked = value;
				}
			}

			public string CheckBox1 {
				get { return (_CheckBox1); }
				set { _CheckBox1 = value; }
			}

			public bool DailyApproval {
				get { return _dailyApproval; }
				set { _dailyApproval = value; }
			}

			public bool DailyApprovalWithCheck {
				get { return _dailyApprovalWithCheck; }
				set { _dailyApprovalWithCheck = value; }
			}

			[SQLite.Ignore]
			public ICommand OnTapApprove {
				get { return (_OnTapApprove); }
				set { _OnTapApprove = value; }
			}

			public string GroupByName
			{
				get 
				{
					if (bUseXamarinForm)
					{
						// Builds "First Last [ID]", e.g. "Ana Ruiz [1043]". Null name parts
						// concatenate as empty text, leaving only the spaces and brackets.
						_GroupByName = this.cEmployeeFirstName + " " + this.cEmployeeLastName + " [" + this.cEmployeeID + "]";
					}
					return _GroupByName;
				}
				set { _GroupByName = value; }
			}

			public bool IsShowCheckBox {
				get { return _IsShowCheckBox; }
				set { _IsShowCheckBox = value; }
			}

			public bool isEdit {
				get
				{
					// A line is editable exactly when either punch is missing. Both inputs are
					// recomputed as well, so this follows the current punch times.
					this._isEdit = (this.lMissingInPunch || this.lMissingOutPunch);
					return this._isEdit;
				}
				set { _isEdit = value; }
			}

		}

		/// <summary>
		/// Totals for one grouped key, together with the widths, column positions and show flags a
		/// summary view uses to lay them out. The class is plain data with no logic, so callers
		/// must fill all of it.
		/// </summary>
		public class TimesheetHoursSummary
		{
			public string GroupedKey { get; set; }
			public decimal nWorkHours { get; set; }
			public decimal nOT1Hours { get; set; }
			public decimal nOT2Hours { get; set; }
			public decimal nOT3Hours { get; set; }
			public decimal nOT4Hours { get; set; }
			public decimal nOT5Hours { get; set; }
			public decimal nPayAmount { get; set; }
			public double nQuantityGoodDL { get; set; }
			public double nQuantityBadDL { get; set; }
			public decimal nRawCompOT1Hours { get; set; }
			public decimal nRawCompOT2Hours { get; set; }
			public decimal nRawCompOT3Hours { get; set; }
			public decimal nRawCompOT4Hours { get; set; }
			public decimal nRawCompOT5Hours { get; set; }
			public decimal nCompOTTotalHours { get; set; }
			public int SummaryRow2Width { get; set; }
			public int SummaryRow3Width { get; set; }
			public int SummaryRow4Width { get; set; }
			public int SummaryRow5Width { get; set; }
			public int SummaryRow6Width { get; set; }
			public int SummaryRow7Width { get; set; }
			public int SummaryRow8Width { get; set; }
			public int SummaryRow9Width { get; set; }
			public int SummaryRow10Width { get; set; }
			public int SummaryRow11Width { get; set; }
			public int SummaryRow12Width { get; set; }
			public int SummaryRow13Width { get; set; }
			public int SummaryRow14Width { get; set; }
			public int SummaryRow15Width { get; set; }
			public int SummaryRow16Width { get; set; }
			public int SummaryRegHoursColumn { get; set; }
			public int SummaryOT1Column { get; set; }
			public int SummaryOT2Column { get; set; }
			public int SummaryOT3Column { get; set; }
			public int SummaryOT4Column { get; set; }
			public int SummaryOT5Column { get; set; }
			public int SummaryEarnDeductColumn { get; set; }
			public int SummaryQuantityGoodColumn { get; set; }
			public int SummaryQuantityBadColumn { get; set; }
			public int SummaryCompOT1Column { get; set; }
			public int SummaryCompOT2Column { get; set; }
			public int SummaryCompOT3Column { get; set; }
			public int SummaryCompOT4Column { get; set; }
			public int SummaryCompOT5Column { get; set; }
			public int SummaryCompTotalOTColumn { get; set; }
			public bool SummaryIsShowRegHours { get; set; }
			public bool SummaryIsShowOT1 { get; set; }
			public bool SummaryIsShowOT2 { get; set; }
			public bool SummaryIsShowOT3 { get; set; }
			public bool SummaryIsShowOT4 { get; set; }
			public bool SummaryIsShowOT5 { get; set; }
			public bool SummaryIsShowEarnDeduct { get; set; }
			public bool SummaryIsShowQuantityGood { get; set; }
			public bool SummaryIsShowQuantityBad { get; set; }
			public bool SummaryIsShowCompOT1 { get; set; }
			public bool SummaryIsShowCompOT2 { get; set; }
			public bool SummaryIsShowCompOT3 { get; set; }
			public bool SummaryIsShowCompOT4 { get; set; }
			public bool SummaryIsShowCompOT5 { get; set; }
			public bool SummaryIsShowCompTotalOT { get; set; }
			public string rowColor { get; set; }
		}

		/// <summary>
		/// One timesheet field: its enum identity, its value as text, a numeric data type and
		/// whether it is required.
		/// </summary>
		public class TimesheetField
		{
			private FenteRio.Data.Enumerations.TimesheetField _fieldEnum;
			public FenteRio.Data.Enumerations.TimesheetField FieldEnum 
			{
				get
				{
					return _fieldEnum;
				}
				set
				{
					this._fieldEnum = value;
				}
			}
			public string FieldValue { get; set; }
			public int DataType { get; set; }
			public bool IsRequired { get; set; }
		}

		/// <summary>
		/// Three parallel flag sets per control: whether it is visible, whether its value is shown,
		/// and whether it is editable. The first set has no Date entry, while the value and edit
		/// sets do.
		/// </summary>
		public class TimesheetDetailDisplay
		{
			//Control Visibility
			public bool Required { get; set; }
			public bool OT1 { get; set; }
			public bool OT2 { get; set; }
			public bool OT3 { get; set; }
			public bool OT4 { get; set; }
			public bool OT5 { get; set; }
			public bool UnauthorizedOT { get; set; }
			public bool CalcOverride { get; set; }
			public bool QtyGood { get; set; }
			public bool QtyBad { get; set; }
			public bool ApprovalStatus { get; set; }
			public bool Notes { get; set; }
			public bool ReasonCode { get; set; }

			//Displayed Control Visibility
			public bool RequiredValue { get; set; }
			public bool OT1Value { get; set; }
			public bool OT2Value { get; set; }
			public bool OT3Value { get; set; }
			public bool OT4Value { get; set; }
			public bool OT5Value { get; set; }
			public bool DateValue { get; set; }
			public bool UnauthorizedOTValue { get; set; }
			public bool CalcOverrideValue { get; set; }
			public bool QtyGoodValue { get; set; }
			public bool QtyBadValue { get; set; }
			public bool ApprovalStatusValue { get; set; }
			public bool NotesValue { get; set; }
			public bool ReasonCodeValue { get; set; }

			//Control Editable
			public bool RequiredEdit { get; set; }
			public bool OT1Edit { get; set; }
			public bool OT2Edit { get; set; }
			public bool OT3Edit { get; set; }
			public bool OT4Edit { get; set; }
			public bool OT5Edit { get; set; }
			public bool DateEdit { get; set; }
			public bool UnauthorizedOTEdit { get; set; }
			public bool CalcOverrideEdit { get; set; }
			public bool QtyGoodEdit { get; set; }
			public bool QtyBadEdit { get; set; }
			public bool ApprovalStatusEdit { get; set; }
			public bool NotesEdit { get; set; }
			public bool ReasonCodeEdit { get; set; }
		}

		/// <summary>
		/// Like TimesheetApproval, these types add nothing to their base types and only bring them
		/// into this namespace.
		/// </summary>
		public class TimesheetDetailGroup : FenteRio.Data.Models.Base.TimesheetModel.TimesheetDetailGroup { }

		public class TimesheetDetailV2 : FenteRio.Data.Models.Base.TimesheetModel.TimesheetDetailV2 { }

		public class UnconfirmedPunch : FenteRio.Data.Models.Base.TimesheetModel.UnconfirmedPunch { }

		public class UnconfirmedPunchObj : FenteRio.Data.Models.Base.TimesheetModel.UnconfirmedPunchObj { }

		public class TimesheetPayMatrixSummary : FenteRio.Data.Models.Base.TimesheetModel.TimesheetPayMatrixSummary { }
	}
}
