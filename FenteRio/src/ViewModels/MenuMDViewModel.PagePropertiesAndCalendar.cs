/*
 * Bindable state for a dashboard screen: tab flags and texts, timesheet strings, three progress
 * bars, seven-day schedule slots, a PTO date range, manager counters, menu enabling and calendar
 * selection modes. Most properties pair a backing field with a setter that stores the value and
 * calls OnPropertyChanged with the property name, with no equality check, so every assignment
 * notifies again. The three tab flags are nullable, skip SaveSettings on their first assignment,
 * and tab 1 turns itself on when App.Context.Settings has no tab set. The PTO date setters reload
 * through LoadDashBoardPTO before notifying, and assigning a calendar record toggles its
 * IsSelected.
 */
using FenteRio.DataAccess;
using FenteRio.DataAccess.Helpers;
using FenteRio.Models.HomeModel;
using CommonUI.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Windows.Input;
using CommonUI.Controls.RensaLio;
using Plugin.DeviceInfo;
using Newtonsoft.Json;
using FenteRio.Data.Models;
using System.Collections.ObjectModel;
using FenteRio.Data.Models.Base.ScheduleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using static System.Net.Mime.MediaTypeNames;
using System.Windows.Input;
using FenteRio.Data.Models.FMLAModel;
using PortableResources.Resources;

namespace FenteRio.ViewModels
{
    public partial class MenuMDViewModel : DashboardViewModel
    {
        #region DashBoard
        /// <summary>
        /// The nullable backing field separates "never assigned" from false; the getter maps null
        /// to false, so bindings read false until the first assignment.
        /// </summary>
        public bool DashBoardTap1Checked
        {
            get
            {
                if (!this._DashBoardTap1Checked.HasValue)
                {
                    return false;
                }
                else
                {
                    return this._DashBoardTap1Checked.Value;
                }
            }
            set
            {
                // This compares a bool? with a bool, so while the field is still null any incoming
                // value, true or false, counts as a change and goes through.
                if (this._DashBoardTap1Checked != value)
                {
                    // bInit and check_first_time are both true exactly when the field was null
                    // before this call; they must be read before the field is overwritten on the
                    // next lines.
                    var bInit = !this._DashBoardTap1Checked.HasValue;
                    var check_first_time = true;
                    if (this._DashBoardTap1Checked.HasValue)
                    {
                        check_first_time = false;
                    }
                    this._DashBoardTap1Checked = value;
                    this.OnPropertyChanged("DashBoardTap1Checked");
                    // SaveSettings is skipped on the first assignment, so seeding the flag does
                    // not trigger a save; every later real change does.
                    if (!bInit) this.SaveSettings();
                    // Only on the first assignment: if none of the three tab flags in
                    // App.Context.Settings is set, tab 1 is switched on in both the settings and
                    // the field. Example: a first set of false while all three settings are false
                    // leaves the field true and lDashBoardTap1 true.
                    if (check_first_time)
                    {
                        if(!App.Context.Settings.lDashBoardTap1 && !App.Context.Settings.lDashBoardTap2 && !App.Context.Settings.lDashBoardTap3)
                        {
                            App.Context.Settings.lDashBoardTap1 = true;
                            // This writes straight to the field after OnPropertyChanged has
                            // already run with the assigned value, and no second notification
                            // follows for the forced true.
                            this._DashBoardTap1Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same nullable pattern as tab 1 but without the default-to-tab-1 rule: the getter maps
        /// null to false and the first assignment is not saved.
        /// </summary>
        public bool DashBoardTap2Checked
        {
            get
            {
                if (!this._DashBoardTap2Checked.HasValue)
                {
                    return false;
                }
                else
                {
                    return this._DashBoardTap2Checked.Value;
                }
            }
            set
            {
                if (this._DashBoardTap2Checked != value)
                {
                    // Read before the field is overwritten; true only when the field was still
                    // null.
                    var bInit = !this._DashBoardTap2Checked.HasValue;
                    this._DashBoardTap2Checked = value;
                    this.OnPropertyChanged("DashBoardTap2Checked");
                    if (!bInit) this.SaveSettings();
                }
            }
        }

        /// <summary>
        /// Mirrors tab 2: a change away from null is stored and notified but not saved, while later
        /// changes also call SaveSettings.
        /// </summary>
        public bool DashBoardTap3Checked
        {
            get
            {
                if (!this._DashBoardTap3Checked.HasValue)
                {
                    return false;
                }
                else
                {
                    return this._DashBoardTap3Checked.Value;
                }
            }
            set
            {
                if (this._DashBoardTap3Checked != value)
                {
                    var bInit = !this._DashBoardTap3Checked.HasValue;
                    this._DashBoardTap3Checked = value;
                    this.OnPropertyChanged("DashBoardTap3Checked");
                    if (!bInit) this.SaveSettings();
                }
            }
        }
        #endregion
        #region DashBoardTimesheet
        /// <summary>
        /// The tab text and view command strings below store and notify on every assignment, even
        /// when the value is unchanged, since there is no equality check.
        /// </summary>
        public string DashBoardTapText1
        {
            get
            {
                return this._DashBoardTapText1;
            }
            set
            {
                this._DashBoardTapText1 = value;
                this.OnPropertyChanged("DashBoardTapText1");
            }
        }

        public string DashBoardTapText2
        {
            get
            {
                return this._DashBoardTapText2;
            }
            set
            {
                this._DashBoardTapText2 = value;
                this.OnPropertyChanged("DashBoardTapText2");
            }
        }

        public string DashBoardTapText3
        {
            get
            {
                return this._DashBoardTapText3;
            }
            set
            {
                this._DashBoardTapText3 = value;
                this.OnPropertyChanged("DashBoardTapText3");
            }
        }

        public string DashBoardTapText4
        {
            get
            {
                return this._DashBoardTapText4;
            }
            set
            {
                this._DashBoardTapText4 = value;
                this.OnPropertyChanged("DashBoardTapText4");
            }
        }

        public string DashBoardTapText5
        {
            get
            {
                return this._DashBoardTapText5;
            }
            set
            {
                this._DashBoardTapText5 = value;
                this.OnPropertyChanged("DashBoardTapText5");
            }
        }

        public string DashBoardTapText6
        {
            get
            {
                return this._DashBoardTapText6;
            }
            set
            {
                this._DashBoardTapText6 = value;
                this.OnPropertyChanged("DashBoardTapText6");
            }
        }

        /// <summary>
        /// Held as a string rather than an ICommand; what the string means is left to whatever
        /// reads it.
        /// </summary>
        public string DashBoardView1Command
        {
            get
            {
                return this._DashBoardView1Command;
            }
            set
            {
                this._DashBoardView1Command = value;
                this.OnPropertyChanged("DashBoardView1Command");
            }
        }

        public string DashBoardView2Command
        {
            get
            {
                return this._DashBoardView2Command;
            }
            set
            {
                this._DashBoardView2Command = value;
                this.OnPropertyChanged("DashBoardView2Command");
            }
        }

        public string DashBoardView3Command
        {
            get
            {
                return this._DashBoardView3Command;
            }
            set
            {
                this._DashBoardView3Command = value;
                this.OnPropertyChanged("DashBoardView3Command");
            }
        }

        public string DashBoardView4Command
        {
            get
            {
                return this._DashBoardView4Command;
            }
            set
            {
                this._DashBoardView4Command = value;
                this.OnPropertyChanged("DashBoardView4Command");
            }
        }

        public string DashBoardView5Command
        {
            get
            {
                return this._DashBoardView5Command;
            }
            set
            {
                this._DashBoardView5Command = value;
                this.OnPropertyChanged("DashBoardView5Command");
            }
        }

        public string DashBoardView6Command
        {
            get
            {
                return this._DashBoardView6Command;
            }
            set
            {
                this._DashBoardView6Command = value;
                this.OnPropertyChanged("DashBoardView6Command");
            }
        }

        /// <summary>
        /// The timesheet totals are kept as ready-to-display strings, so any number formatting is
        /// done by the code that assigns them.
        /// </summary>
        public string DashBoardTSTotalRegHr
        {
            get
            {
                return this._DashBoardTSTotalRegHr;
            }
            set
            {
                this._DashBoardTSTotalRegHr = value;
                this.OnPropertyChanged("DashBoardTSTotalRegHr");
            }
        }

        public string DashBoardTSTotalOTHr
        {
            get
            {
                return this._DashBoardTSTotalOTHr;
            }
            set
            {
                this._DashBoardTSTotalOTHr = value;
                this.OnPropertyChanged("DashBoardTSTotalOTHr");
            }
        }

        public string DashBoardTSTotalPay
        {
            get
            {
                return this._DashBoardTSTotalPay;
            }
            set
            {
                this._DashBoardTSTotalPay = value;
                this.OnPropertyChanged("DashBoardTSTotalPay");
            }
        }

        /// <summary>
        /// Plain string; any date formatting is done by the caller.
        /// </summary>
        public string DashBoardTSPayperiodDate
        {
            get
            {
                return this._DashBoardTSPayperiodDate;
            }
            set
            {
                this._DashBoardTSPayperiodDate = value;
                this.OnPropertyChanged("DashBoardTSPayperiodDate");
            }
        }

        /// <summary>
        /// Punch-in and punch-out are each split into a time string and a date string, four
        /// independent properties in all.
        /// </summary>
        public string DashBoardTSLastPunchInTime
        {
            get
            {
                return this._DashBoardTSLastPunchInTime;
            }
            set
            {
                this._DashBoardTSLastPunchInTime = value;
                this.OnPropertyChanged("DashBoardTSLastPunchInTime");
            }
        }

        public string DashBoardTSLastPunchOutTime
        {
            get
            {
                return this._DashBoardTSLastPunchOutTime;
            }
            set
            {
                this._DashBoardTSLastPunchOutTime = value;
                this.OnPropertyChanged("DashBoardTSLastPunchOutTime");
            }
        }

        public string DashBoardTSLastPunchInDate
        {
            get
            {
                return this._DashBoardTSLastPunchInDate;
            }
            set
            {
                this._DashBoardTSLastPunchInDate = value;
                this.OnPropertyChanged("DashBoardTSLastPunchInDate");
            }
        }

        public string DashBoardTSLastPunchOutDate
        {
            get
            {
                return this._DashBoardTSLastPunchOutDate;
            }
            set
            {
                this._DashBoardTSLastPunchOutDate = value;
                this.OnPropertyChanged("DashBoardTSLastPunchOutDate");
            }
        }

        /// <summary>
        /// Kept apart from the punch strings; setting a punch string does not update this flag, so
        /// whoever assigns them has to keep both in step.
        /// </summary>
        public bool hasDashBoardTSPunchInValue
        {
            get
            {
                return this._hasDashBoardTSPunchInValue;
            }
            set
            {
                this._hasDashBoardTSPunchInValue = value;
                this.OnPropertyChanged("hasDashBoardTSPunchInValue");
            }
        }

        public bool hasDashBoardTSPunchOutValue
        {
            get
            {
                return this._hasDashBoardTSPunchOutValue;
            }
            set
            {
                this._hasDashBoardTSPunchOutValue = value;
                this.OnPropertyChanged("hasDashBoardTSPunchOutValue");
            }
        }

        /// <summary>
        /// The daily total is the one value here held as a decimal rather than as a preformatted
        /// string.
        /// </summary>
        public decimal DashBoardDailyTotalHrs
        {
            get
            {
                return this._DashBoardDailyTotalHrs;
            }
            set
            {
                this._DashBoardDailyTotalHrs = value;
                this.OnPropertyChanged("DashBoardDailyTotalHrs");
            }
        }

        public bool lTSBtnAction4
        {
            get
            {
                return this._lTSBtnAction4;
            }
            set
            {
                this._lTSBtnAction4 = value;
                this.OnPropertyChanged("lTSBtnAction4");
            }
        }

        /// <summary>
        /// Auto-property with no change notification: a binding reads it once and does not see
        /// later assignments.
        /// </summary>
        public DateTime DashBoarddDate { get; set; }

        public string DashBoardcTime { get; set; }

        /// <summary>
        /// The command properties raise no notification, so they have to be assigned before the
        /// view binds to them; replacing one afterwards is not seen by an existing binding.
        /// </summary>
        public ICommand DashBoardPunchAction { get; set; }

        public ICommand DashBoardScheduleWeekAction { get; set; }

        public ICommand DashBoardSchStatusAction { get; set; }

        public ICommand DashBoardExceptionInfoAction { get; set; }

        public ICommand DashBoardMessageAction { get; set; }

        /// <summary>
        /// Each of the three bars has four parts: a double fill, a string value label, an int width
        /// and a string maximum label. The setters do not link them, so changing the fill does not
        /// recompute the width or the labels.
        /// </summary>
        public double DashBoardTSProgressBar1
        {
            get
            {
                return this._DashBoardTSProgressBar1;
            }
            set
            {
                this._DashBoardTSProgressBar1 = value;
                this.OnPropertyChanged("DashBoardTSProgressBar1");
            }
        }

        /// <summary>
        /// Label text for bar 1; it is not derived from DashBoardTSProgressBar1 and has to be set
        /// on its own.
        /// </summary>
        public string DashBoardTSProgressBarValue1
        {
            get
            {
                return this._DashBoardTSProgressBarValue1;
            }
            set
            {
                this._DashBoardTSProgressBarValue1 = value;
                this.OnPropertyChanged("DashBoardTSProgressBarValue1");
            }
        }

        public int DashBoardTSProgressBarWidth1
        {
            get
            {
                return this._DashBoardTSProgressBarWidth1;
            }
            set
            {
                this._DashBoardTSProgressBarWidth1 = value;
                this.OnPropertyChanged("DashBoardTSProgressBarWidth1");
            }
        }

        public string DashBoardTSProgressBarMaxValue1
        {
            get
            {
                return this._DashBoardTSProgressBarMaxValue1;
            }
            set
            {
                this._DashBoardTSProgressBarMaxValue1 = value;
                this.OnPropertyChanged("DashBoardTSProgressBarMaxValue1");
            }
        }

        /// <summary>
        /// Second bar, with the same four-part layout as bar 1.
        /// </summary>
        public double DashBoardTSProgressBar2
        {
            get
            {
                return this._DashBoardTSProgressBar2;
            }
            set
            {
                this._DashBoardTSProgressBar2 = value;
                this.OnPropertyChanged("DashBoardTSProgressBar2");
            }
        }

        public string DashBoardTSProgressBarValue2
        {
            get
            {
                return this._DashBoardTSProgressBarValue2;
            }
            set
            {
                this._DashBoardTSProgressBarValue2 = value;
                this.OnPropertyChanged("DashBoardTSProgressBarValue2");
            }
        }

        public int DashBoardTSProgressBarWidth2
        {
            get
            {
                return this._DashBoardTSProgressBarWidth2;
            }
            set
            {
                this._DashBoardTSProgressBarWidth2 = value;
                this.OnPropertyChanged("DashBoardTSProgressBarWidth2");
            }
        }

        public string DashBoardTSProgressBarMaxValue2
        {
            get
            {
                return this._DashBoardTSProgressBarMaxValue2;
            }
            set
            {
                this._DashBoardTSProgressBarMaxValue2 = value;
                this.OnPropertyChanged("DashBoardTSProgressBarMaxValue2");
            }
        }

        /// <summary>
        /// Third bar, same layout; nothing bounds the double here, so any range check belongs to
        /// the assigner.
        /// </summary>
        public double DashBoardTSProgressBar3
        {
            get
            {
                return this._DashBoardTSProgressBar3;
            }
            set
            {
                this._DashBoardTSProgressBar3 = value;
                this.OnPropertyChanged("DashBoardTSProgressBar3");
            }
        }

        public string DashBoardTSProgressBarValue3
        {
            get
            {
                return this._DashBoardTSProgressBarValue3;
            }
            set
            {
                this._DashBoardTSProgressBarValue3 = value;
                this.OnPropertyChanged("DashBoardTSProgressBarValue3");
            }
        }

        public int DashBoardTSProgressBarWidth3
        {
            get
            {
                return this._DashBoardTSProgressBarWidth3;
            }
            set
            {
                this._DashBoardTSProgressBarWidth3 = value;
                this.OnPropertyChanged("DashBoardTSProgressBarWidth3");
            }
        }

        public string DashBoardTSProgressBarMaxValue3
        {
            get
            {
                return this._DashBoardTSProgressBarMaxValue3;
            }
            set
            {
                this._DashBoardTSProgressBarMaxValue3 = value;
                this.OnPropertyChanged("DashBoardTSProgressBarMaxValue3");
            }
        }
        #endregion
        #region Schedule
        /// <summary>
        /// Counter stored and notified as given; no validation, so negative values pass through.
        /// </summary>
        public int ScheduleCount
        {
            get
            {
                return this._scheduleCount;
            }
            set
            {
                this._scheduleCount = value;
                this.OnPropertyChanged("ScheduleCount");
            }
        }

        /// <summary>
        /// Seven day slots numbered 1 to 7, each with a StartofWeekDate label, a StartofDateWeek
        /// label and a DateWeekCommand DateTime; the three sets share slot numbers, but no setter
        /// keeps them in step.
        /// </summary>
        public string StartofWeekDate1
        {
            get
            {
                return this._StartofWeekDate1;
            }
            set
            {
                this._StartofWeekDate1 = value;
                this.OnPropertyChanged("StartofWeekDate1");
            }
        }

        public string StartofWeekDate2
        {
            get
            {
                return this._StartofWeekDate2;
            }
            set
            {
                this._StartofWeekDate2 = value;
                this.OnPropertyChanged("StartofWeekDate2");
            }
        }

        public string StartofWeekDate3
        {
            get
            {
                return this._StartofWeekDate3;
            }
            set
            {
                this._StartofWeekDate3 = value;
                this.OnPropertyChanged("StartofWeekDate3");
            }
        }

        public string StartofWeekDate4
        {
            get
            {
                return this._StartofWeekDate4;
            }
            set
            {
                this._StartofWeekDate4 = value;
                this.OnPropertyChanged("StartofWeekDate4");
            }
        }

        public string StartofWeekDate5
        {
            get
            {
                return this._StartofWeekDate5;
            }
            set
            {
                this._StartofWeekDate5 = value;
                this.OnPropertyChanged("StartofWeekDate5");
            }
        }

        public string StartofWeekDate6
        {
            get
            {
                return this._StartofWeekDate6;
            }
            set
            {
                this._StartofWeekDate6 = value;
                this.OnPropertyChanged("StartofWeekDate6");
            }
        }

        public string StartofWeekDate7
        {
            get
            {
                return this._StartofWeekDate7;
            }
            set
            {
                this._StartofWeekDate7 = value;
                this.OnPropertyChanged("StartofWeekDate7");
            }
        }

        /// <summary>
        /// Second label set for the same seven slots, independent of StartofWeekDate.
        /// </summary>
        public string StartofDateWeek1
        {
            get
            {
                return this._StartofDateWeek1;
            }
            set
            {
                this._StartofDateWeek1 = value;
                this.OnPropertyChanged("StartofDateWeek1");
            }
        }

        public string StartofDateWeek2
        {
            get
            {
                return this._StartofDateWeek2;
            }
            set
            {
                this._StartofDateWeek2 = value;
                this.OnPropertyChanged("StartofDateWeek2");
            }
        }

        public string StartofDateWeek3
        {
            get
            {
                return this._StartofDateWeek3;
            }
            set
            {
                this._StartofDateWeek3 = value;
                this.OnPropertyChanged("StartofDateWeek3");
            }
        }

        public string StartofDateWeek4
        {
            get
            {
                return this._StartofDateWeek4;
            }
            set
            {
                this._StartofDateWeek4 = value;
                this.OnPropertyChanged("StartofDateWeek4");
            }
        }

        public string StartofDateWeek5
        {
            get
            {
                return this._StartofDateWeek5;
            }
            set
            {
                this._StartofDateWeek5 = value;
                this.OnPropertyChanged("StartofDateWeek5");
            }
        }

        public string StartofDateWeek6
        {
            get
            {
                return this._StartofDateWeek6;
            }
            set
            {
                this._StartofDateWeek6 = value;
                this.OnPropertyChanged("StartofDateWeek6");
            }
        }

        public string StartofDateWeek7
        {
            get
            {
                return this._StartofDateWeek7;
            }
            set
            {
                this._StartofDateWeek7 = value;
                this.OnPropertyChanged("StartofDateWeek7");
            }
        }

        /// <summary>
        /// DateTime per slot; being a value type it reads as DateTime.MinValue until assigned.
        /// </summary>
        public DateTime DateWeekCommand1
        {
            get
            {
                return this._DateWeekCommand1;
            }
            set
            {
                this._DateWeekCommand1 = value;
                this.OnPropertyChanged("DateWeekCommand1");
            }
        }

        public DateTime DateWeekCommand2
        {
            get
            {
                return this._DateWeekCommand2;
            }
            set
            {
                this._DateWeekCommand2 = value;
                this.OnPropertyChanged("DateWeekCommand2");
            }
        }

        public DateTime DateWeekCommand3
        {
            get
            {
                return this._DateWeekCommand3;
            }
            set
            {
                this._DateWeekCommand3 = value;
                this.OnPropertyChanged("DateWeekCommand3");
            }
        }

        public DateTime DateWeekCommand4
        {
            get
            {
                return this._DateWeekCommand4;
            }
            set
            {
                this._DateWeekCommand4 = value;
                this.OnPropertyChanged("DateWeekCommand4");
            }
        }

        public DateTime DateWeekCommand5
        {
            get
            {
                return this._DateWeekCommand5;
            }
            set
            {
                this._DateWeekCommand5 = value;
                this.OnPropertyChanged("DateWeekCommand5");
            }
        }

        public DateTime DateWeekCommand6
        {
            get
            {
                return this._DateWeekCommand6;
            }
            set
            {
                this._DateWeekCommand6 = value;
                this.OnPropertyChanged("DateWeekCommand6");
            }
        }

        public DateTime DateWeekCommand7
        {
            get
            {
                return this._DateWeekCommand7;
            }
            set
            {
                this._DateWeekCommand7 = value;
                this.OnPropertyChanged("DateWeekCommand7");
            }
        }

        /// <summary>
        /// Display string for the period; choosing a SelectedSchPicker item does not change it
        /// here.
        /// </summary>
        public string DashBoardSchedulePeriod
        {
            get
            {
                return this._DashBoardSchedulePeriod;
            }
            set
            {
                this._DashBoardSchedulePeriod = value;
                this.OnPropertyChanged("DashBoardSchedulePeriod");
            }
        }

        /// <summary>
        /// Weekly total kept as a preformatted string.
        /// </summary>
        public string SchWeeklyTotalHrs
        {
            get
            {
                return this._SchWeeklyTotalHrs;
            }
            set
            {
                this._SchWeeklyTotalHrs = value;
                this.OnPropertyChanged("SchWeeklyTotalHrs");
            }
        }

        /// <summary>
        /// Enable flags notify unconditionally on each set.
        /// </summary>
        public bool IsTimesheetFunckeyEnabled
        {
            get { return _IsTimesheetFunckeyEnabled; }
            set
            {
                _IsTimesheetFunckeyEnabled = value;
                this.OnPropertyChanged("IsTimesheetFunckeyEnabled");
            }
        }

        public bool IsPTOFunckeyEnabled
        {
            get { return _IsPTOFunckeyEnabled; }
            set
            {
                _IsPTOFunckeyEnabled = value;
                this.OnPropertyChanged("IsPTOFunckeyEnabled");
            }
        }

        /// <summary>
        /// Replacing the whole collection notifies through this setter; adding or removing items is
        /// reported by ObservableCollection itself.
        /// </summary>
        public ObservableCollection<PickerItem> DashBoardSchedulePeriodList
        {
            get
            {
                return this._DashBoardSchedulePeriodList;
            }
            set
            {
                this._DashBoardSchedulePeriodList = value;
                this.OnPropertyChanged("DashBoardSchedulePeriodList");
            }
        }

        /// <summary>
        /// Unlike most properties here, this notifies only when != reports a different item, so
        /// reselecting the same item raises nothing.
        /// </summary>
        public PickerItem SelectedSchPicker
        {
            get { return this._SelectedSchPicker; }
            set
            {
                if (this._SelectedSchPicker != value)
                {
                    this._SelectedSchPicker = value;
                    this.OnPropertyChanged("SelectedSchPicker");
                }
            }
        }

        /// <summary>
        /// Two independent grouped collections of ScheduleItem with string keys; each setter
        /// replaces its collection and notifies, and neither rebuilds the other.
        /// </summary>
        public ObservableCollection<Grouping<string, ScheduleItem>> SchedulesByEmp
        {
            get
            {
                return this._schedulesByEmp;
            }
            set
            {
                this._schedulesByEmp = value;
                this.OnPropertyChanged("SchedulesByEmp");
            }
        }

        public ObservableCollection<Grouping<string, ScheduleItem>> SchedulesByDate
        {
            get
            {
                return this._schedulesByDate;
            }
            set
            {
                this._schedulesByDate = value;
                this.OnPropertyChanged("SchedulesByDate");
            }
        }

        /// <summary>
        /// Grouped TimeOffRequest collection with a Temp companion of the same type; neither setter
        /// copies into the other.
        /// </summary>
        public ObservableCollection<Grouping<string, TimeOffRequest>> EmpViewSchReqGrouped
        {
            get { return _EmpViewSchReqGrouped; }
            set
            {
                _EmpViewSchReqGrouped = value;
                OnPropertyChanged("EmpViewSchReqGrouped");
            }
        }

        public ObservableCollection<Grouping<string, TimeOffRequest>> EmpViewSchReqGroupedTemp
        {
            get { return _EmpViewSchReqGroupedTemp; }
            set
            {
                _EmpViewSchReqGroupedTemp = value;
                OnPropertyChanged("EmpViewSchReqGroupedTemp");
            }
        }

        #endregion
        #region DashBoardEmployee
        /// <summary>
        /// A new start date reloads PTO data at once through LoadDashBoardPTO(0), before the change
        /// is announced.
        /// </summary>
        public DateTime ViewPTOStartDate
        {
            get { return this._ViewPTOStartDate; }
            set
            {
                try {
                    _ = this._ViewPTOStartDate;
                    // An equal date is ignored, so assigning the same date again does not reload.
                    if (this._ViewPTOStartDate != value)
                    {
                        // The field is written before the load, so if LoadDashBoardPTO throws, the
                        // new date stays stored, OnPropertyChanged is not reached and the catch
                        // shows the generic message.
                        this._ViewPTOStartDate = value;
                        // Runs with only one end of the range moved; setting both dates one after
                        // the other runs the load twice, the first time with the old end date
                        // still in place.
                        LoadDashBoardPTO(0);
                        this.OnPropertyChanged("ViewPTOStartDate");
                    }
                }
                catch (Exception ex)
                {
                    // The error is shown with a fixed resource message and the exception goes to
                    // PostError; nothing is rethrown to the binding.
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        }
        /// <summary>
        /// Same reload-then-notify flow as ViewPTOStartDate; neither setter checks that the end is
        /// not before the start.
        /// </summary>
        public DateTime ViewPTOEndDate
        {
            get { return this._ViewPTOEndDate; }
            set
            {
                try {
                    _ = this._ViewPTOEndDate;
                    if (this._ViewPTOEndDate != value)
                    {
                        this._ViewPTOEndDate = value;
                        // At this point _ViewPTOStartDate still holds whatever start was last set.
                        LoadDashBoardPTO(0);
                        this.OnPropertyChanged("ViewPTOEndDate");
                    }
                }
                catch (Exception ex)
                {
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        }

        /// <summary>
        /// Replacing the list does not reset or recheck SelectedEmp.
        /// </summary>
        public ObservableCollection<PickerItem> EmpList
        {
            get { return this._EmpList; }
            set
            {
                this._EmpList = value;
                this.OnPropertyChanged("EmpList");
            }
        }

        /// <summary>
        /// Notifies only when the incoming item differs by !=; setting the same item again is
        /// silent.
        /// </summary>
        public PickerItem SelectedEmp
        {
            get
            {
                return this._selectedEmp;
            }
            set
            {
                if (this._selectedEmp != value)
                {
                    if (this._selectedEmp != value)
                    {
                        this._selectedEmp = value; 
                    }
                    this.OnPropertyChanged("SelectedEmp");
                }
            }
        }

        /// <summary>
        /// Error text exposed for binding; stored and notified on every assignment.
        /// </summary>
        public string ReturnErrorStr
        {
            get
            {
                return this._ReturnErrorStr;
            }
            set
            {
                this._ReturnErrorStr = value;
                this.OnPropertyChanged("ReturnErrorStr");
            }
        }
        #endregion
        #region DashBoardManager
        /// <summary>
        /// Settings label string, null until assigned.
        /// </summary>
        public string DashboardTapSettingsStr
        {
            get
            {
                return this._DashboardTapSettingsStr;
            }
            set
            {
                this._DashboardTapSettingsStr = value;
                this.OnPropertyChanged("DashboardTapSettingsStr");
            }
        }

        /// <summary>
        /// Title strings, one per tab, each null until assigned and notified on every set.
        /// </summary>
        public string DashboardTap1TitleStr
        {
            get
            {
                return this._DashboardTap1TitleStr;
            }
            set
            {
                this._DashboardTap1TitleStr = value;
                this.OnPropertyChanged("DashboardTap1TitleStr");
            }
        }

        public string DashboardTap2TitleStr
        {
            get
            {
                return this._DashboardTap2TitleStr;
            }
            set
            {
                this._DashboardTap2TitleStr = value;
                this.OnPropertyChanged("DashboardTap2TitleStr");
            }
        }

        public string DashboardTap3TitleStr
        {
            get
            {
                return this._DashboardTap3TitleStr;
            }
            set
            {
                this._DashboardTap3TitleStr = value;
                this.OnPropertyChanged("DashboardTap3TitleStr");
            }
        }

        /// <summary>
        /// Manager counters held as int, stored and notified without range checks.
        /// </summary>
        public int DashboardTSMissingCount
        {
            get
            {
                return this._DashboardTSMissingCount;
            }
            set
            {
                this._DashboardTSMissingCount = value;
                this.OnPropertyChanged("DashboardTSMissingCount");
            }
        }

        public int DashboardTSAbsentCount
        {
            get
            {
                return this._DashboardTSAbsentCount;
            }
            set
            {
                this._DashboardTSAbsentCount = value;
                this.OnPropertyChanged("DashboardTSAbsentCount");
            }
        }

        public int DashboardTSTardyCount
        {
            get
            {
                return this._DashboardTSTardyCount;
            }
            set
            {
                this._DashboardTSTardyCount = value;
                this.OnPropertyChanged("DashboardTSTardyCount");
            }
        }

        public int DashboardTSEarlyOutCount
        {
            get
            {
                return this._DashboardTSEarlyOutCount;
            }
            set
            {
                this._DashboardTSEarlyOutCount = value;
                this.OnPropertyChanged("DashboardTSEarlyOutCount");
            }
        }

        /// <summary>
        /// Held as a double, unlike the neighbouring int counts, so fractional values are kept.
        /// </summary>
        public double DashboardTSOvertimeCount
        {
            get
            {
                return this._DashboardTSOvertimeCount;
            }
            set
            {
                this._DashboardTSOvertimeCount = value;
                this.OnPropertyChanged("DashboardTSOvertimeCount");
            }
        }

        /// <summary>
        /// Date and clock are strings that change only when assigned; nothing in these setters
        /// updates them over time.
        /// </summary>
        public string DashboardTodayDate
        {
            get
            {
                return this._DashboardTodayDate;
            }
            set
            {
                this._DashboardTodayDate = value;
                this.OnPropertyChanged("DashboardTodayDate");
            }
        }

        public string DashboardTimeClock
        {
            get
            {
                return this._DashboardTimeClock;
            }
            set
            {
                this._DashboardTimeClock = value;
                this.OnPropertyChanged("DashboardTimeClock");
            }
        }

        public int DashboardMsgCount
        {
            get
            {
                return this._DashboardMsgCount;
            }
            set
            {
                this._DashboardMsgCount = value;
                this.OnPropertyChanged("DashboardMsgCount");
            }
        }

        /// <summary>
        /// Three page-count flags with independent setters; nothing here keeps exactly one of them
        /// true, so the assigner has to clear the others.
        /// </summary>
        public bool IsDashboardThreePages
        {
            get
            {
                return this._IsDashboardThreePages;
            }
            set
            {
                this._IsDashboardThreePages = value;
                this.OnPropertyChanged("IsDashboardThreePages");
            }
        }

        public bool IsDashboardTwoPages
        {
            get
            {
                return this._IsDashboardTwoPages;
            }
            set
            {
                this._IsDashboardTwoPages = value;
                this.OnPropertyChanged("IsDashboardTwoPages");
            }
        }

        public bool IsDashboardOnePage
        {
            get
            {
                return this._IsDashboardOnePage;
            }
            set
            {
                this._IsDashboardOnePage = value;
                this.OnPropertyChanged("IsDashboardOnePage");
            }
        }
        #endregion

        #region DashBoardManagerFMLA
        /// <summary>
        /// Group Fmla Summary
        /// </summary>
        public ObservableCollection<Grouping<string, FMLACasesSummary>> DashBoardFMLASummaryGrouped
        {
            get
            {
                return _DashBoardFMLASummaryGrouped;
            }
            // Replacing the grouped collection notifies; changes inside it rely on
            // ObservableCollection's own events.
            set
            {
                _DashBoardFMLASummaryGrouped = value;
                OnPropertyChanged("DashBoardFMLASummaryGrouped");
            }
        }
        #endregion

        #region General
        /// <summary>
        /// This property and the three swipe flags below only store; with no OnPropertyChanged, a
        /// bound view does not see changes made from code.
        /// </summary>
        public bool ExcludeChildren
        {
            get { return this._excludechildren; }
            set { this._excludechildren = value; }
        }

        public bool DashboardItem1_isSwiped
        {
            get { return this._DashboardItem1_isSwiped; }
            set { this._DashboardItem1_isSwiped = value; }
        }

        public bool DashboardItem2_isSwiped
        {
            get { return this._DashboardItem2_isSwiped; }
            set { this._DashboardItem2_isSwiped = value; }
        }

        public bool DashboardItem3_isSwiped
        {
            get { return this._DashboardItem3_isSwiped; }
            set { this._DashboardItem3_isSwiped = value; }
        }

        #region enable/disable menu
        /// <summary>
        /// Sets IsEnabled on every MenuItems2 entry except pSelectedMenuItem, so the selected item
        /// keeps its state while the rest follow bEnabling. Example: three items with the second
        /// selected and bEnabling false leave items one and three disabled and the second
        /// unchanged.
        /// </summary>
        public void EnableEmployeeMenuItems(bool bEnabling, FenteRio.Models.HomeModel.MenuItem pSelectedMenuItem)
        {
            try
            {
                // Does nothing when the Employee function key list or MenuItems2 is null; a null
                // pSelectedMenuItem skips no item, so every entry is set.
                if (App.Context.FunctionKeyList.Employee != null && this.MenuItems2 != null)
                {
                    for (int i = 0; i < this.MenuItems2.Count; i++)
                    {
                        if (this.MenuItems2[i] != pSelectedMenuItem)
                        {
                            this.MenuItems2[i].IsEnabled = bEnabling;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception only goes to PostError, with no message shown; the loop stops at
                // the failing item, and the earlier items keep their new state.
                this.PostError(ex);
            }
        }

        /// <summary>
        /// Same loop over MenuItems3, guarded by App.Context.FunctionKeyList.User instead of
        /// Employee.
        /// </summary>
        public void EnableUserMenuItems(bool bEnabling, FenteRio.Models.HomeModel.MenuItem pSelectedMenuItem)
        {
            try
            {
                if (App.Context.FunctionKeyList.User != null && this.MenuItems3 != null)
                {
                    for (int i = 0; i < this.MenuItems3.Count; i++)
                    {
                        if (this.MenuItems3[i] != pSelectedMenuItem)
                        {
                            this.MenuItems3[i].IsEnabled = bEnabling;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.PostError(ex);
            }
        }

        /// <summary>
        /// View2 is checked first, so if both view flags are true only the employee list changes;
        /// with neither set the call does nothing.
        /// </summary>
        public override void EnableMenuItems(bool bEnabling, FenteRio.Models.HomeModel.MenuItem pSelectedMenuItem)
        {
            if (this.View2) //employee
            {
                this.EnableEmployeeMenuItems(bEnabling, pSelectedMenuItem);
            }
            else if (this.View3) //manager
            {
                this.EnableUserMenuItems(bEnabling, pSelectedMenuItem);
            }
        }
        #endregion

        #endregion

        #region Rebuild Dashboard
        public bool ShowCalendarRecord
        {
            get
            {
                return this._ShowCalendarRecord;
            }
            set
            {
                this._ShowCalendarRecord = value;
                this.OnPropertyChanged("ShowCalendarRecord");
            }
        }

        /// <summary>
        /// Each set notifies even when the value is unchanged.
        /// </summary>
        public bool isLoadingCalendar
        {
            get { return this._isLoadingCalendar; }
            set { this._isLoadingCalendar = value; OnPropertyChanged("isLoadingCalendar"); }
        }

        /// <summary>
        /// These dictionaries notify only when the whole object is replaced; changing entries in
        /// place raises nothing, because Dictionary has no change events.
        /// </summary>
        public Dictionary<string, bool> SelectedDateDict { get { return this._SelectedDateDict; } set { this._SelectedDateDict = value; OnPropertyChanged("SelectedDateDict"); } }

        /// <summary>
        /// Keys and values are both strings; the property itself does no parsing.
        /// </summary>
        public Dictionary<string, string> CalendarDate { get { return this._CalendarDate; } set { this._CalendarDate = value; OnPropertyChanged("CalendarDate"); } }

        /// <summary>
        /// A List rather than an ObservableCollection: adding to it in place is not seen by
        /// bindings, so the property has to be reassigned.
        /// </summary>
        public List<SingleDateSchedule> SelectedScheduleList { get { return this._SelectedScheduleList; } set { this._SelectedScheduleList = value; this.OnPropertyChanged("SelectedScheduleList"); } }

        public ObservableCollection<Grouping<string, SingleDateSchedule>> SelectedScheduleGrouped { get { return this._SelectedScheduleGrouped; } set { this._SelectedScheduleGrouped = value; OnPropertyChanged("SelectedScheduleGrouped"); } }

        /// <summary>
        /// Plain string, so any date formatting is done by the assigner.
        /// </summary>
        public string SelectedDateString { get { return this._SelectedDateString; } set { this._SelectedDateString = value; this.OnPropertyChanged("SelectedDateString"); } }

        /// <summary>
        /// The mode flags have independent setters and none clears another, so switching modes
        /// needs each flag set explicitly.
        /// </summary>
        public bool IsRegularMode { get { return _isRegularMode; } set { _isRegularMode = value; this.OnPropertyChanged("IsRegularMode"); } }

        public bool IsSelectMode { get { return _isSelectMode; } set { _isSelectMode = value; this.OnPropertyChanged("IsSelectMode"); } }

        public bool IsApproveMode { get { return _isApproveMode; } set { _isApproveMode = value; this.OnPropertyChanged("IsApproveMode"); } }

        public bool IsDeclineMode { get { return _isDeclineMode; } set { _isDeclineMode = value; this.OnPropertyChanged("IsDeclineMode"); } }

        public bool IsUndoMode { get { return _isUndoMode; } set { _isUndoMode = value; this.OnPropertyChanged("IsUndoMode"); } }

        public bool IsUndoSelectedMode { get { return _isUndoSelectedMode; } set { _isUndoSelectedMode = value; this.OnPropertyChanged("IsUndoSelectedMode"); } }

        /// <summary>
        /// The grid row is given as a string and stored as is.
        /// </summary>
        public string UndoButtonGridRow { get { return _UndoButtonGridRow; } set { _UndoButtonGridRow = value; this.OnPropertyChanged("UndoButtonGridRow"); } }

        public SingleDateSchedule CalendarSelectedRecordToCheck
        {
            get
            {
                return this._CalendarSelectedRecordToCheck;
            }
            // Assigning a record acts on it rather than just storing it, and no OnPropertyChanged
            // is raised for this property itself.
            set
            {
                try
                {
                    // Null assignments are ignored, and the previous record stays stored.
                    if (value != null)
                    {
                        // Stored before the cast below, so the new record is kept even if the cast
                        // throws.
                        this._CalendarSelectedRecordToCheck = value;
                        // The record is cast to the Base TimeOffRequest type to read iStatus; a
                        // record of any other type throws InvalidCastException, which the catch
                        // handles. Example: a record that is not Approved, with IsSelected false,
                        // becomes true, and the same record assigned again goes back to false.
                        if (((FenteRio.Data.Models.Base.TimeOffRequestModel.TimeOffRequest)this._CalendarSelectedRecordToCheck).iStatus != (int)Data.Enumerations.ScheduleRequestStatus.Approved)
                        {
                            this._CalendarSelectedRecordToCheck.IsSelected = !this._CalendarSelectedRecordToCheck.IsSelected;
                        }
                        else
                        {
                            // Approved records always end up unselected, whatever their earlier
                            // state.
                            this._CalendarSelectedRecordToCheck.IsSelected = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Same handling as the PTO setters: generic message, then PostError, nothing
                    // rethrown.
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        }

        /// <summary>
        /// Option flag notified on every set.
        /// </summary>
        public bool IsShowApproveOption { get { return (_IsShowApproveOption); } set { _IsShowApproveOption = value; this.OnPropertyChanged("IsShowApproveOption"); } }

        public TimeOffRequest selectedLongPressItem
        {
            get
            {
                return this._selectedLongPressItem;
            }
            set
            {
                // Stored and notified on every assignment, including null.
                this._selectedLongPressItem = value;
                this.OnPropertyChanged("selectedLongPressItem");
            }
        }
        #endregion
    }
}
