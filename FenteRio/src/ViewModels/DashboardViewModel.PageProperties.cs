/*
 * Exposes the dashboard's bindable state and commands to the view as properties over backing
 * fields, where nearly every setter stores the value and then raises OnPropertyChanged with the
 * property's own name written as a string literal. The three tab-check flags use nullable fields
 * so that the first assignment, which loads the saved settings, can be told apart from later user
 * changes, which are persisted with SaveSettings. The leave date-range setters call
 * LoadDashBoardPTO(0) and the employee picker calls LoadDashBoard, so assigning those values
 * starts a data reload as well as updating bindings. A few flags and all command properties raise
 * no notification, so they must be in place before the view binds to them.
 */
using CommonUI;
using CommonUI.Controls;
using CommonUI.Controls.RensaLio;
using CommonUI.ViewModels;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using FenteRio.DataAccess.Helpers;
using PortableResources.Resources;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using FenteRio.Data.Models.FMLAModel;
using FenteRio.Data.Models.TimeOffRequestModel;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {

        #region Properties

        public bool DashBoardTap1Checked
        {
            // The backing field is nullable so that "never set" can be told apart from false.
            // Until the first assignment, the getter reports false.
            get { return _DashBoardTap1Checked.HasValue ? _DashBoardTap1Checked.Value : false; }
            set
            {
                // The field is bool? and value is bool, so this is a lifted comparison. Because
                // null != false is true, the very first assignment always gets through, even when
                // it sets false. After that, assigning the value already held is ignored and
                // nothing is notified or saved.
                if (_DashBoardTap1Checked != value)
                {
                    // The first assignment loads the stored setting rather than recording a user
                    // choice. It is therefore not written back through SaveSettings; only later
                    // changes are persisted.
                    bool lFirstTime = (!_DashBoardTap1Checked.HasValue);
                    // This has to be captured before the field is overwritten below, because
                    // HasValue becomes true as soon as the first value is stored. Once that
                    // happens, the first-time case can no longer be detected.
                    bool workaround = false;
                    if (!_DashBoardTap1Checked.HasValue)
                    {
                        workaround = true;
                    }
                    _DashBoardTap1Checked = value;
                    // The property name is a string literal, so renaming the property means
                    // changing this argument too, or bindings to it stop refreshing. The
                    // notification goes out before SaveSettings is called, so listeners see the
                    // new value whatever saving does.
                    OnPropertyChanged("DashBoardTap1Checked");
                    if ( !lFirstTime)
                    {
                        SaveSettings();
                    }
                    // This applies only on that first assignment. If the stored settings have none
                    // of the three tabs enabled, tab 1 is switched on in both the settings and the
                    // backing field, so the dashboard always has at least one page. For example,
                    // stored flags false/false/false with value false still leave tab 1 checked.
                    if (workaround && !App.Context.Settings.lDashBoardTap1 && !App.Context.Settings.lDashBoardTap2 && !App.Context.Settings.lDashBoardTap3)
                    {
                        // Both the stored setting and the backing field change here, but this
                        // happens after the OnPropertyChanged call above and raises no
                        // notification of its own. SaveSettings is not called on this path either,
                        // because it is the first-time path.
                        App.Context.Settings.lDashBoardTap1 = true;
                        _DashBoardTap1Checked = true;
                    }

                }
            }
        }
        public bool DashBoardTap2Checked
        {
            get { return _DashBoardTap2Checked.HasValue ? _DashBoardTap2Checked.Value : false; }
            set
            {
                // This uses the same lifted bool? comparison as tab 1. A field that was never set
                // differs from both true and false, so the initial load always passes this check.
                if (_DashBoardTap2Checked != value)
                {
                    // The same rule as tab 1 applies here: the first assignment comes from the
                    // stored settings and is not saved. Every later change calls SaveSettings.
                    bool lFirstTime = (!_DashBoardTap2Checked.HasValue);
                    _DashBoardTap2Checked = value;
                    // Tab 2 has no fallback of its own. When the tab 1 setter decides whether to
                    // force tab 1 on, it reads the stored lDashBoardTap2 flag from
                    // App.Context.Settings, not this property.
                    OnPropertyChanged("DashBoardTap2Checked");
                    if ( !lFirstTime)
                    {
                        SaveSettings();
                    }
                }
            }
        }

        public bool DashBoardTap3Checked
        {
            get { return _DashBoardTap3Checked.HasValue ? _DashBoardTap3Checked.Value : false; }
            set
            {
                // As with the other tabs, the nullable backing field makes the first assignment
                // pass this check even when value is false.
                if (_DashBoardTap3Checked != value)
                {
                    // The first assignment is the initial load and skips SaveSettings. Unlike tab
                    // 1, there is no fallback that forces this tab on.
                    bool lFirstTime = (!_DashBoardTap3Checked.HasValue);
                    _DashBoardTap3Checked = value;
                    // The tab 1 fallback runs only on tab 1's first assignment. Nothing in these
                    // setters checks the three flags again when this tab is switched off later.
                    OnPropertyChanged("DashBoardTap3Checked");
                    if ( !lFirstTime)
                    {
                        SaveSettings();
                    }
                }
            }
        }
        /// <summary>
        /// The six tab text properties have no equality check, so assigning the same string again
        /// still raises a notification. Null is stored as given.
        /// </summary>
        public string DashBoardTapText1
        {
            get { return _DashBoardTapText1; }
            set
            {
                _DashBoardTapText1 = value;
                OnPropertyChanged("DashBoardTapText1");
            }
        }
        public string DashBoardTapText2
        {
            get { return _DashBoardTapText2; }
            set
            {
                _DashBoardTapText2 = value;
                OnPropertyChanged("DashBoardTapText2");
            }
        }
        public string DashBoardTapText3
        {
            get { return _DashBoardTapText3; }
            set
            {
                _DashBoardTapText3 = value;
                OnPropertyChanged("DashBoardTapText3");
            }
        }
        
        /// <summary>
        /// Texts 4 to 6 follow the same unconditional store-and-notify pattern as texts 1 to 3,
        /// although only three tab-check flags exist here.
        /// </summary>
        public string DashBoardTapText4
        {
            get { return _DashBoardTapText4; }
            set
            {
                _DashBoardTapText4 = value;
                OnPropertyChanged("DashBoardTapText4");
            }
        }
        public string DashBoardTapText5
        {
            get { return _DashBoardTapText5; }
            set
            {
                _DashBoardTapText5 = value;
                OnPropertyChanged("DashBoardTapText5");
            }
        }
        public string DashBoardTapText6
        {
            get { return _DashBoardTapText6; }
            set
            {
                _DashBoardTapText6 = value;
                OnPropertyChanged("DashBoardTapText6");
            }
        }
        /// <summary>
        /// The page "commands" are strings, not ICommand instances; the view or its handlers
        /// interpret them.
        /// </summary>
        public string DashBoardView1Command
        {
            // These command values are plain strings. The getter returns exactly what was last
            // assigned, with no default substituted for null.
            get { return _DashBoardView1Command; }
            set
            {
                _DashBoardView1Command = value;
                OnPropertyChanged("DashBoardView1Command");
            }
        }
        /// <summary>
        /// Each of the six view command strings is independent. The setter accepts any value,
        /// including null, and does not check it against other properties.
        /// </summary>
        public string DashBoardView2Command
        {
            get { return _DashBoardView2Command; }
            set
            {
                _DashBoardView2Command = value;
                OnPropertyChanged("DashBoardView2Command");
            }
        }
        public string DashBoardView3Command
        {
            get { return _DashBoardView3Command; }
            set
            {
                _DashBoardView3Command = value;
                OnPropertyChanged("DashBoardView3Command");
            }
        }
        public string DashBoardView4Command
        {
            get { return _DashBoardView4Command; }
            set
            {
                _DashBoardView4Command = value;
                OnPropertyChanged("DashBoardView4Command");
            }
        }
        public string DashBoardView5Command
        {
            get { return _DashBoardView5Command; }
            set
            {
                _DashBoardView5Command = value;
                OnPropertyChanged("DashBoardView5Command");
            }
        }
        public string DashBoardView6Command
        {
            get { return _DashBoardView6Command; }
            set
            {
                _DashBoardView6Command = value;
                OnPropertyChanged("DashBoardView6Command");
            }
        }

        /// <summary>
        /// The timesheet totals are held as ready-formatted strings, so any number formatting or
        /// rounding must happen before assignment. The view shows the text as given.
        /// </summary>
        public string DashBoardTSTotalRegHr
        {
            get { return _DashBoardTSTotalRegHr; }
            set
            {
                _DashBoardTSTotalRegHr = value;
                OnPropertyChanged("DashBoardTSTotalRegHr");
            }
        }


        /// <summary>
        /// Overtime hours are stored as text, separately from DashboardTSOvertimeCount, which is a
        /// double. These setters do not keep the two in step.
        /// </summary>
        public string DashBoardTSTotalOTHr
        {
            get
            {
                return _DashBoardTSTotalOTHr;
            }
            set
            {
                _DashBoardTSTotalOTHr = value;
                OnPropertyChanged("DashBoardTSTotalOTHr");
            }
        }
        /// <summary>
        /// Pay is a string, so currency formatting is left to the caller. This property does no
        /// arithmetic.
        /// </summary>
        public string DashBoardTSTotalPay
        {
            get { return _DashBoardTSTotalPay; }
            set
            {
                _DashBoardTSTotalPay = value;
                OnPropertyChanged("DashBoardTSTotalPay");
            }
        }
        /// <summary>
        /// The pay period is a single string. Its start and end are not kept as separate values
        /// here.
        /// </summary>
        public string DashBoardTSPayperiodDate
        {
            get { return _DashBoardTSPayperiodDate; }
            set
            {
                _DashBoardTSPayperiodDate = value;
                OnPropertyChanged("DashBoardTSPayperiodDate");
            }
        }
        /// <summary>
        /// The punch-in time and date are split across two string properties. Each raises its own
        /// notification, so updating both takes two separate assignments.
        /// </summary>
        public string DashBoardTSLastPunchInTime
        {
            get { return _DashBoardTSLastPunchInTime; }
            set
            {
                _DashBoardTSLastPunchInTime = value;
                OnPropertyChanged("DashBoardTSLastPunchInTime");
            }
        }
        public string DashBoardTSLastPunchOutTime
        {
            get { return _DashBoardTSLastPunchOutTime; }
            set
            {
                _DashBoardTSLastPunchOutTime = value;
                OnPropertyChanged("DashBoardTSLastPunchOutTime");
            }
        }
        public string DashBoardTSLastPunchInDate
        {
            get { return _DashBoardTSLastPunchInDate; }
            set
            {
                _DashBoardTSLastPunchInDate = value;
                OnPropertyChanged("DashBoardTSLastPunchInDate");
            }
        }

        /// <summary>
        /// The punch-out date pairs with DashBoardTSLastPunchOutTime in the same way the punch-in
        /// date pairs with its time.
        /// </summary>
        public string DashBoardTSLastPunchOutDate
        {
            get { return _DashBoardTSLastPunchOutDate; }
            set
            {
                _DashBoardTSLastPunchOutDate = value;
                OnPropertyChanged("DashBoardTSLastPunchOutDate");
            }
        }

        /// <summary>
        /// This flag is set independently of DashBoardTSLastPunchInTime. Nothing here clears it
        /// when the time string is emptied, so callers must update both together.
        /// </summary>
        public bool hasDashBoardTSPunchInValue
        {
            get { return _hasDashBoardTSPunchInValue; }
            set
            {
                _hasDashBoardTSPunchInValue = value;
                OnPropertyChanged("hasDashBoardTSPunchInValue");
            }
        }

        /// <summary>
        /// This matches hasDashBoardTSPunchInValue: it is a separate bool that does not follow
        /// DashBoardTSLastPunchOutTime by itself.
        /// </summary>
        public bool hasDashBoardTSPunchOutValue
        {
            get { return _hasDashBoardTSPunchOutValue; }
            set
            {
                _hasDashBoardTSPunchOutValue = value;
                OnPropertyChanged("hasDashBoardTSPunchOutValue");
            }
        }

        /// <summary>
        /// The daily total is a decimal, while the progress bars use double, so values copied
        /// between them need conversion.
        /// </summary>
        public decimal DashBoardDailyTotalHrs
        {
            // The decimal type matches what getApproachMealTime returns, so an hours figure from
            // that method can be assigned here without conversion.
            get { return _DashBoardDailyTotalHrs; }
            set
            {
                _DashBoardDailyTotalHrs = value;
                OnPropertyChanged("DashBoardDailyTotalHrs");
            }
        }


        /// <summary>
        /// This is a plain bool that raises a notification on every assignment. Its effect depends
        /// on the view element bound to it.
        /// </summary>
        public bool lTSBtnAction4
        {
            get { return _lTSBtnAction4; }
            set
            {
                _lTSBtnAction4 = value;
                OnPropertyChanged("lTSBtnAction4");
            }
        }

        /// <summary>
        /// The progress bar value is a double. Its display text, pixel width and maximum label are
        /// kept separately in the Value1, Width1 and MaxValue1 properties, and all four must be
        /// updated together to stay consistent.
        /// </summary>
        public double DashBoardTSProgressBar1
        {
            // The double is stored as given. It is not clamped to the maximum shown in
            // DashBoardTSProgressBarMaxValue1, so a value above that maximum reaches the view
            // unchanged.
            get { return _DashBoardTSProgressBar1; }
            set
            {
                _DashBoardTSProgressBar1 = value;
                OnPropertyChanged("DashBoardTSProgressBar1");
            }
        }

        /// <summary>
        /// This label text is not derived from DashBoardTSProgressBar1, so it must be formatted and
        /// assigned on its own.
        /// </summary>
        public string DashBoardTSProgressBarValue1
        {
            get { return _DashBoardTSProgressBarValue1; }
            set
            {
                _DashBoardTSProgressBarValue1 = value;
                OnPropertyChanged("DashBoardTSProgressBarValue1");
            }
        }
        /// <summary>
        /// The width is an int, unlike the double bar value, so any fractional width is dropped
        /// before it reaches this property.
        /// </summary>
        public int DashBoardTSProgressBarWidth1
        {
            get { return _DashBoardTSProgressBarWidth1; }
            set
            {
                _DashBoardTSProgressBarWidth1 = value;
                OnPropertyChanged("DashBoardTSProgressBarWidth1");
            }
        }
        /// <summary>
        /// The maximum is only display text, so it does not limit the numeric bar value in any way.
        /// </summary>
        public string DashBoardTSProgressBarMaxValue1
        {
            get { return _DashBoardTSProgressBarMaxValue1; }
            set
            {
                _DashBoardTSProgressBarMaxValue1 = value;
                OnPropertyChanged("DashBoardTSProgressBarMaxValue1");
            }
        }
        /// <summary>
        /// The second bar follows the same four-property pattern as bar 1: value, text, width and
        /// maximum label.
        /// </summary>
        public double DashBoardTSProgressBar2
        {
            get { return _DashBoardTSProgressBar2; }
            set
            {
                _DashBoardTSProgressBar2 = value;
                OnPropertyChanged("DashBoardTSProgressBar2");
            }
        }

        /// <summary>
        /// The text for bar 2 is assigned independently of its numeric value, as it is for bar 1.
        /// </summary>
        public string DashBoardTSProgressBarValue2
        {
            get { return _DashBoardTSProgressBarValue2; }
            set
            {
                _DashBoardTSProgressBarValue2 = value;
                OnPropertyChanged("DashBoardTSProgressBarValue2");
            }
        }

        /// <summary>
        /// The width for bar 2 is an int like Width1, so a computed double width loses its fraction
        /// before it is assigned here.
        /// </summary>
        public int DashBoardTSProgressBarWidth2
        {
            get { return _DashBoardTSProgressBarWidth2; }
            set
            {
                _DashBoardTSProgressBarWidth2 = value;
                OnPropertyChanged("DashBoardTSProgressBarWidth2");
            }
        }
        /// <summary>
        /// The maximum label for bar 2 is display text only and does not bound
        /// DashBoardTSProgressBar2.
        /// </summary>
        public string DashBoardTSProgressBarMaxValue2
        {
            get { return _DashBoardTSProgressBarMaxValue2; }
            set
            {
                _DashBoardTSProgressBarMaxValue2 = value;
                OnPropertyChanged("DashBoardTSProgressBarMaxValue2");
            }
        }
        /// <summary>
        /// The third bar follows the same four-property pattern as bar 1.
        /// </summary>
        public double DashBoardTSProgressBar3
        {
            get { return _DashBoardTSProgressBar3; }
            set
            {
                _DashBoardTSProgressBar3 = value;
                OnPropertyChanged("DashBoardTSProgressBar3");
            }
        }

        /// <summary>
        /// The text for bar 3 is set separately from DashBoardTSProgressBar3, so changing one does
        /// not update the other.
        /// </summary>
        public string DashBoardTSProgressBarValue3
        {
            get { return _DashBoardTSProgressBarValue3; }
            set
            {
                _DashBoardTSProgressBarValue3 = value;
                OnPropertyChanged("DashBoardTSProgressBarValue3");
            }
        }
        /// <summary>
        /// The width for bar 3 is an int and is stored as given, with no check against the width of
        /// the other bars.
        /// </summary>
        public int DashBoardTSProgressBarWidth3
        {
            get { return _DashBoardTSProgressBarWidth3; }
            set
            {
                _DashBoardTSProgressBarWidth3 = value;
                OnPropertyChanged("DashBoardTSProgressBarWidth3");
            }
        }
        /// <summary>
        /// The maximum label for bar 3 is plain text, independent of the numeric bar value.
        /// </summary>
        public string DashBoardTSProgressBarMaxValue3
        {
            get { return _DashBoardTSProgressBarMaxValue3; }
            set
            {
                _DashBoardTSProgressBarMaxValue3 = value;
                OnPropertyChanged("DashBoardTSProgressBarMaxValue3");
            }
        }

        /// <summary>
        /// Every setter in this region raises OnPropertyChanged with its own name, so each bound
        /// label refreshes whenever a value is assigned, even when the value is unchanged.
        /// </summary>
        public int ScheduleCount
        {
            // The count is stored as given. It is not computed from SchedulesByDate or
            // SchedulesByEmp, so it has to be assigned alongside those collections.
            get { return _scheduleCount; }
            set
            {
                _scheduleCount = value;
                OnPropertyChanged("ScheduleCount");
            }
        }

        /// <summary>
        /// Each of the seven StartofWeekDate strings holds the display text for one slot. They are
        /// not derived from the DateWeekCommand values, so every property of a slot must be updated
        /// together.
        /// </summary>
        public string StartofWeekDate1
        {
            get { return _StartofWeekDate1; }
            set
            {
                _StartofWeekDate1 = value;
                OnPropertyChanged("StartofWeekDate1");
            }
        }

        public string StartofWeekDate2
        {
            get { return _StartofWeekDate2; }
            set
            {
                _StartofWeekDate2 = value;
                OnPropertyChanged("StartofWeekDate2");
            }
        }
        public string StartofWeekDate3
        {
            get { return _StartofWeekDate3; }
            set
            {
                _StartofWeekDate3 = value;
                OnPropertyChanged("StartofWeekDate3");
            }
        }
        public string StartofWeekDate4
        {
            get { return _StartofWeekDate4; }
            set
            {
                _StartofWeekDate4 = value;
                OnPropertyChanged("StartofWeekDate4");
            }
        }
        public string StartofWeekDate5
        {
            get { return _StartofWeekDate5; }
            set
            {
                _StartofWeekDate5 = value;
                OnPropertyChanged("StartofWeekDate5");
            }
        }
        public string StartofWeekDate6
        {
            get { return _StartofWeekDate6; }
            set
            {
                _StartofWeekDate6 = value;
                OnPropertyChanged("StartofWeekDate6");
            }
        }
        public string StartofWeekDate7
        {
            get { return _StartofWeekDate7; }
            set
            {
                _StartofWeekDate7 = value;
                OnPropertyChanged("StartofWeekDate7");
            }
        }


        /// <summary>
        /// This is a second display text per slot, separate from the StartofWeekDate property with
        /// the same index. The two are assigned independently.
        /// </summary>
        public string StartofDateWeek1
        {
            get { return _StartofDateWeek1; }
            set
            {
                _StartofDateWeek1 = value;
                OnPropertyChanged("StartofDateWeek1");
            }
        }
        public string StartofDateWeek2
        {
            get { return _StartofDateWeek2; }
            set
            {
                _StartofDateWeek2 = value;
                OnPropertyChanged("StartofDateWeek2");
            }
        }
        public string StartofDateWeek3
        {
            get { return _StartofDateWeek3; }
            set
            {
                _StartofDateWeek3 = value;
                OnPropertyChanged("StartofDateWeek3");
            }
        }
        public string StartofDateWeek4
        {
            get { return _StartofDateWeek4; }
            set
            {
                _StartofDateWeek4 = value;
                OnPropertyChanged("StartofDateWeek4");
            }
        }
        public string StartofDateWeek5
        {
            get { return _StartofDateWeek5; }

            set
            {
                _StartofDateWeek5 = value;
                OnPropertyChanged("StartofDateWeek5");
            }
        }
        public string StartofDateWeek6
        {
            get { return _StartofDateWeek6; }
            set
            {
                _StartofDateWeek6 = value;
                OnPropertyChanged("StartofDateWeek6");
            }
        }
        public string StartofDateWeek7
        {
            get { return _StartofDateWeek7; }
            set
            {
                _StartofDateWeek7 = value;
                OnPropertyChanged("StartofDateWeek7");
            }
        }
        /// <summary>
        /// Each of the seven DateWeekCommand slots holds the DateTime for one day of the displayed
        /// schedule week. The StartofWeekDate and StartofDateWeek strings with the same index
        /// belong to the same slot.
        /// </summary>
        public DateTime DateWeekCommand1
        {
            get { return _DateWeekCommand1; }
            set
            {
                // Although the name ends in Command, this stores a DateTime, so a control bound to
                // it receives the date value rather than an action.
                _DateWeekCommand1 = value;
                OnPropertyChanged("DateWeekCommand1");
            }
        }
        public DateTime DateWeekCommand2
        {
            get { return _DateWeekCommand2; }
            set
            {
                _DateWeekCommand2 = value;
                OnPropertyChanged("DateWeekCommand2");
            }
        }
        public DateTime DateWeekCommand3
        {
            get { return _DateWeekCommand3; }
            set
            {
                _DateWeekCommand3 = value;
                OnPropertyChanged("DateWeekCommand3");
            }
        }
        public DateTime DateWeekCommand4
        {
            get { return _DateWeekCommand4; }
            set
            {
                _DateWeekCommand4 = value;
                OnPropertyChanged("DateWeekCommand4");
            }
        }
        public DateTime DateWeekCommand5
        {
            get { return _DateWeekCommand5; }
            set
            {
                _DateWeekCommand5 = value;
                OnPropertyChanged("DateWeekCommand5");
            }
        }
        public DateTime DateWeekCommand6
        {
            get { return _DateWeekCommand6; }
            set
            {
                _DateWeekCommand6 = value;
                OnPropertyChanged("DateWeekCommand6");
            }
        }
        /// <summary>
        /// Nothing here checks that slots 1 to 7 hold consecutive days or any order at all. That
        /// depends entirely on the code that assigns them.
        /// </summary>
        public DateTime DateWeekCommand7
        {
            get { return _DateWeekCommand7; }
            set
            {
                _DateWeekCommand7 = value;
                OnPropertyChanged("DateWeekCommand7");
            }
        }
        /// <summary>
        /// The period text is a string and is not tied to SelectedSchPicker, so choosing a picker
        /// item does not change it through these setters.
        /// </summary>
        public string DashBoardSchedulePeriod
        {
            get
            {
                return _DashBoardSchedulePeriod;
            }
            set
            {
                _DashBoardSchedulePeriod = value;
                OnPropertyChanged("DashBoardSchedulePeriod");
            }
        }

        /// <summary>
        /// The weekly schedule total is preformatted text, unlike DashBoardDailyTotalHrs, which
        /// stays a decimal.
        /// </summary>
        public string SchWeeklyTotalHrs
        {
            get { return _SchWeeklyTotalHrs; }
            set
            {
                _SchWeeklyTotalHrs = value;
                OnPropertyChanged("SchWeeklyTotalHrs");
            }
        }

        /// <summary>
        /// This is set unconditionally with a notification, so every assignment refreshes whatever
        /// is bound to the timesheet key state.
        /// </summary>
        public bool IsTimesheetFunckeyEnabled
        {
            get { return _IsTimesheetFunckeyEnabled; }
            set
            {
                _IsTimesheetFunckeyEnabled = value;
                OnPropertyChanged("IsTimesheetFunckeyEnabled");
            }
        }

        /// <summary>
        /// LoadDashBoardPTO sets this from the menu lists. With ProfileSelected 0 it is true when
        /// MenuItems3 holds an APPROVE_REQUEST_TIMEOFF key. Otherwise it is true when MenuItems2
        /// holds a REQUEST_TIMEOFF key.
        /// </summary>
        public bool IsPTOFunckeyEnabled
        {
            get { return _IsPTOFunckeyEnabled; }
            set
            {
                _IsPTOFunckeyEnabled = value;
                OnPropertyChanged("IsPTOFunckeyEnabled");
            }
        }

        /// <summary>
        /// Replacing the whole collection raises a notification for this property, while adds and
        /// removes inside it are reported by ObservableCollection itself. SelectedSchPicker is not
        /// checked against this list.
        /// </summary>
        public ObservableCollection<PickerItem> DashBoardSchedulePeriodList
        {
            get { return _DashBoardSchedulePeriodList; }
            set
            {
                _DashBoardSchedulePeriodList = value;
                OnPropertyChanged("DashBoardSchedulePeriodList");
            }
        }

        public PickerItem SelectedSchPicker
        {
            get
            {
                return _SelectedSchPicker;
            }
            set
            {
                // A notification is raised only for an actual change, so re-assigning the same
                // picker item causes no rebinding.
                if (_SelectedSchPicker != value)
                {
                    _SelectedSchPicker = value;
                    OnPropertyChanged("SelectedSchPicker");
                }
            }
        }



        /// <summary>
        /// This grouping and SchedulesByDate are independent collections of ScheduleItem, so
        /// setting one does not rebuild the other.
        /// </summary>
        public ObservableCollection<Grouping<string, ScheduleItem>> SchedulesByEmp
        {
            get { return _schedulesByEmp; }
            set
            {
                _schedulesByEmp = value;
                OnPropertyChanged("SchedulesByEmp");
            }
        }
        /// <summary>
        /// Assigning a new grouping replaces the whole reference and notifies. Later changes to a
        /// Grouping already in the collection are not announced by this property.
        /// </summary>
        public ObservableCollection<Grouping<string, ScheduleItem>> SchedulesByDate
        {
            get { return _schedulesByDate; }
            set
            {
                _schedulesByDate = value;
                OnPropertyChanged("SchedulesByDate");
            }
        }

        /// <summary>
        /// The Temp collection is a separate, independently notified collection of grouped leave
        /// requests. Assigning one does not update the other.
        /// </summary>
        public ObservableCollection<Grouping<string, TimeOffRequest>> EmpViewSchReqGrouped
        {
            // For the employee view, LoadDashBoardPTO fills this with groups keyed by the day
            // name, a comma and the start date in MM/dd/yyyy form. The nearest upcoming date gets
            // "||1" appended and the latest past date gets "||0", so a key may carry those
            // suffixes. Upcoming groups come first in ascending order, then past groups newest
            // first.
            get { return _EmpViewSchReqGrouped; }
            set
            {
                _EmpViewSchReqGrouped = value;
                OnPropertyChanged("EmpViewSchReqGrouped");
            }
        }

        public ObservableCollection<Grouping<string, TimeOffRequest>> EmpViewSchReqGroupedTemp
        {
            // At the end of the employee branch in LoadDashBoardPTO, EmpViewSchReqGrouped is
            // assigned this same instance. From then on both properties point to one collection,
            // and items added through either one appear in both.
            get { return _EmpViewSchReqGroupedTemp; }
            set
            {
                _EmpViewSchReqGroupedTemp = value;
                OnPropertyChanged("EmpViewSchReqGroupedTemp");
            }
        }

        public DateTime ViewPTOStartDate
        {
            get { return _ViewPTOStartDate; }
            set
            {
                // The try covers only the work that runs synchronously inside this setter.
                try
                {
                    // Setting the same date again does nothing, so re-binding the picker to an
                    // unchanged value does not trigger a reload.
                    if (_ViewPTOStartDate != value)
                    {
                        // With argument 0, LoadDashBoardPTO takes its approver branch, which reads
                        // ViewPTOStartDate and ViewPTOEndDate only when startDateCal is
                        // DateTime.MinValue. Otherwise it fetches the 42-day grid around
                        // startDateCal, and the new date does not affect that fetch.
                        _ViewPTOStartDate = value;
                        // The leave data is reloaded before the change notification is raised, so
                        // bindings that react to ViewPTOStartDate see data for the new range. The
                        // field already holds the new date even if the reload throws.
                        LoadDashBoardPTO(0);
                        // LoadDashBoardPTO is started without await, so control returns here once
                        // it reaches its first await, and this notification can go out before the
                        // fetched list is assigned. That method catches and reports its own
                        // exceptions.
                        OnPropertyChanged("ViewPTOStartDate");
                    }
                }
                catch (Exception ex)
                {
                    // The generic message is shown and the exception is posted, while the new date
                    // stays stored in the field.
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        }

        public DateTime ViewPTOEndDate
        {
            get { return _ViewPTOEndDate; }

            set
            {
                try
                {
                    // Same contract as ViewPTOStartDate: an unchanged value is ignored, a new
                    // value reloads the leave data for the new range, and errors are shown and
                    // posted rather than rethrown.
                    if (_ViewPTOEndDate != value)
                    {
                        // Changing both ends of the range one after the other starts two separate
                        // reloads, one for each changed value.
                        _ViewPTOEndDate = value;
                        LoadDashBoardPTO(0);
                        OnPropertyChanged("ViewPTOEndDate");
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
        /// These are the options for the employee picker. Replacing the collection notifies, and
        /// SelectedEmp is not checked against it.
        /// </summary>
        public ObservableCollection<PickerItem> EmpList
        {
            get { return _EmpList; }
            set
            {
                _EmpList = value;
                OnPropertyChanged("EmpList");
            }
        }

        public PickerItem SelectedEmp
        {
            get
            {
                return _selectedEmp;
            }
            set
            {
                // The check uses !=, so assigning the item that is already selected skips the
                // reload entirely.
                if (_selectedEmp != value)
                {
                    // The value is stored and the dashboard reloaded. The reload keeps the current
                    // page (DashBoardPageValue) and starts from 0.
                    _selectedEmp = value;
                    // LoadDashBoard is called before the notification, so the reload starts before
                    // bindings to SelectedEmp learn of the change.
                    LoadDashBoard(0, DashBoardPageValue);
                    OnPropertyChanged("SelectedEmp");
                }
            }
        }

        /// <summary>
        /// Holds error text for the view. It is stored as given, and no other property here clears
        /// it.
        /// </summary>
        public string ReturnErrorStr
        {
            get { return _ReturnErrorStr; }
            set
            {
                _ReturnErrorStr = value;
                OnPropertyChanged("ReturnErrorStr");
            }
        }

        /// <summary>
        /// Text for the tab settings area, using the plain store-and-notify pattern with no
        /// equality check.
        /// </summary>
        public string DashboardTapSettingsStr
        {
            get { return _DashboardTapSettingsStr; }
            set
            {
                _DashboardTapSettingsStr = value;
                OnPropertyChanged("DashboardTapSettingsStr");
            }
        }


        /// <summary>
        /// The three tab titles match DashBoardTap1Checked to DashBoardTap3Checked by number, but
        /// setting a title does not change the checked state.
        /// </summary>
        public string DashboardTap1TitleStr
        {
            get
            {
                return _DashboardTap1TitleStr;
            }
            set
            {
                _DashboardTap1TitleStr = value;
                OnPropertyChanged("DashboardTap1TitleStr");
            }
        }

        public string DashboardTap2TitleStr
        {
            get
            {
                return _DashboardTap2TitleStr ;
            }
            set
            {
                _DashboardTap2TitleStr = value;
                OnPropertyChanged("DashboardTap2TitleStr");
            }
        }

        public string DashboardTap3TitleStr
        {
            get
            {
                return _DashboardTap3TitleStr;
            }
            set
            {
                _DashboardTap3TitleStr = value;
                OnPropertyChanged("DashboardTap3TitleStr");
            }
        }

        /// <summary>
        /// From here on the display labels are plain strings with no formatting or fallback, so a
        /// null value reaches the view as null.
        /// </summary>
        public string DashboardMeStr
        {
            get { return _DashboardMeStr; }
            set
            {
                _DashboardMeStr = value;
                OnPropertyChanged("DashboardMeStr");
            }
        }

        public string DashboardTeamStr
        {
            get { return _DashboardTeamStr; }
            set
            {
                _DashboardTeamStr = value;
                OnPropertyChanged("DashboardTeamStr");
            }
        }

        public string DashboardPTOStr
        {
            get { return _DashboardPTOStr; }
            set
            {
                _DashboardPTOStr = value;
                OnPropertyChanged("DashboardPTOStr");
            }
        }

        public string DashboardTSStr
        {
            get { return _DashboardTSStr; }
            set
            {
                _DashboardTSStr = value;
                OnPropertyChanged("DashboardTSStr");
            }
        }

        public string DashboardSchStr
        {
            get { return _DashboardSchStr; }
            set
            {
                _DashboardSchStr = value;
                OnPropertyChanged("DashboardSchStr");
            }
        }

        public string DashboardEmptyMsgStr
        {
            get { return _DashboardEmptyMsgStr; }
            set
            {
                _DashboardEmptyMsgStr = value;
                OnPropertyChanged("DashboardEmptyMsgStr");
            }
        }

        public string DashboardManagerStr
        {
            get { return _DashboardManagerStr; }
            set
            {
                _DashboardManagerStr = value;
                OnPropertyChanged("DashboardManagerStr");
            }
        }

        /// <summary>
        /// Label text only. It holds no computed time, so the figure shown beside it must come from
        /// another property.
        /// </summary>
        public string DashboardApproachBreakTimeStr
        {
            get { return _DashboardApproachBreakTimeStr; }
            set
            {
                _DashboardApproachBreakTimeStr = value;
                OnPropertyChanged("DashboardApproachBreakTimeStr");
            }
        }

        public string DashboardScheduleWorkHoursStr
        {
            get { return _DashboardScheduleWorkHoursStr; }
            set
            {
                _DashboardScheduleWorkHoursStr = value;
                OnPropertyChanged("DashboardScheduleWorkHoursStr");
            }
        }

        public string DashboardApproachWeeklyOTStr
        {
            get { return _DashboardApproachWeeklyOTStr; }
            set
            {
                _DashboardApproachWeeklyOTStr = value;
                OnPropertyChanged("DashboardApproachWeeklyOTStr");
            }
        }

        /// <summary>
        /// Unit label only. The numbers it accompanies are formatted and assigned through their own
        /// properties.
        /// </summary>
        public string DashboardHrsStr
        {
            get { return _DashboardHrsStr; }
            set
            {
                _DashboardHrsStr = value;
                OnPropertyChanged("DashboardHrsStr");
            }
        }

        public string DashboardGoToTSStr
        {
            get { return _DashboardGoToTSStr; }
            set
            {
                _DashboardGoToTSStr = value;
                OnPropertyChanged("DashboardGoToTSStr");
            }
        }

        public string DashboardSubmitStr
        {
            get { return _DashboardSubmitStr; }
            set
            {
                _DashboardSubmitStr = value;
                OnPropertyChanged("DashboardSubmitStr");
            }
        }

        public string DashboardSummaryStr
        {
            get { return _DashboardSummaryStr; }
            set
            {
                _DashboardSummaryStr = value;
                OnPropertyChanged("DashboardSummaryStr");
            }
        }

        public string DashboardRegStr
        {
            get { return _DashboardRegStr; }
            set
            {
                _DashboardRegStr = value;
                OnPropertyChanged("DashboardRegStr");
            }
        }

        public string DashboardOTStr
        {
            get { return _DashboardOTStr; }
            set
            {
                _DashboardOTStr = value;
                OnPropertyChanged("DashboardOTStr");
            }
        }

        public string DashboardPayStr
        {
            get { return _DashboardPayStr; }
            set
            {
                _DashboardPayStr = value;
                OnPropertyChanged("DashboardPayStr");
            }
        }


        public string DashboardRequestLeaveStr
        {
            get { return _DashboardRequestLeaveStr; }
            set
            {
                _DashboardRequestLeaveStr = value;
                OnPropertyChanged("DashboardRequestLeaveStr");
            }
        }

        public string DashboardNoScheduleFoundStr
        {
            get { return _DashboardNoScheduleFoundStr; }
            set
            {
                _DashboardNoScheduleFoundStr = value;
                OnPropertyChanged("DashboardNoScheduleFoundStr");
            }
        }

        public string DashboardWeeklyPeriodStr
        {
            get { return _DashboardWeeklyPeriodStr; }
            set
            {
                _DashboardWeeklyPeriodStr = value;
                OnPropertyChanged("DashboardWeeklyPeriodStr");
            }
        }

        public string DashboardTotalHoursStr
        {
            get { return _DashboardTotalHoursStr; }
            set
            {
                _DashboardTotalHoursStr = value;
                OnPropertyChanged("DashboardTotalHoursStr");
            }
        }

        /// <summary>
        /// IN and OUT are separate strings, so each can be set on its own without touching the
        /// other.
        /// </summary>
        public string DashboardINStr
        {
            get { return _DashboardINStr; }
            set
            {
                _DashboardINStr = value;
                OnPropertyChanged("DashboardINStr");
            }
        }

        public string DashboardOUTStr
        {
            get { return _DashboardOUTStr; }
            set
            {
                _DashboardOUTStr = value;
                OnPropertyChanged("DashboardOUTStr");
            }
        }

        public string DashboardBackStr
        {
            get { return _DashboardBackStr; }
            set
            {
                _DashboardBackStr = value;
                OnPropertyChanged("DashboardBackStr");
            }
        }

        public string DashboardNextStr
        {
            get { return _DashboardNextStr; }
            set
            {
                _DashboardNextStr = value;
                OnPropertyChanged("DashboardNextStr");
            }
        }

        /// <summary>
        /// The exception counts are ints with no range check, so a negative number is stored and
        /// shown as given.
        /// </summary>
        public int DashboardTSMissingCount
        {
            get { return _DashboardTSMissingCount; }
            set
            {
                _DashboardTSMissingCount = value;
                OnPropertyChanged("DashboardTSMissingCount");
            }
        }

        public int DashboardTSAbsentCount
        {
            get { return _DashboardTSAbsentCount; }
            set
            {
                _DashboardTSAbsentCount = value;
                OnPropertyChanged("DashboardTSAbsentCount");
            }
        }

        public int DashboardTSTardyCount
        {
            get { return _DashboardTSTardyCount; }
            set
            {
                _DashboardTSTardyCount = value;
                OnPropertyChanged("DashboardTSTardyCount");
            }
        }

        public int DashboardTSEarlyOutCount
        {
            get { return _DashboardTSEarlyOutCount; }
            set
            {
                _DashboardTSEarlyOutCount = value;
                OnPropertyChanged("DashboardTSEarlyOutCount");
            }
        }

        /// <summary>
        /// Unlike the other exception counts, which are ints, the overtime figure is a double, so
        /// it can hold fractional hours.
        /// </summary>
        public double DashboardTSOvertimeCount
        {
            get { return _DashboardTSOvertimeCount; }
            set
            {
                _DashboardTSOvertimeCount = value;
                OnPropertyChanged("DashboardTSOvertimeCount");
            }
        }

        /// <summary>
        /// Today's date is held as display text. Nothing here refreshes it on a timer, so it
        /// changes only when it is assigned.
        /// </summary>
        public string DashboardTodayDate
        {
            get { return _DashboardTodayDate; }
            set
            {
                _DashboardTodayDate = value;
                OnPropertyChanged("DashboardTodayDate");
            }
        }



        /// <summary>
        /// The clock text is stored as given, and each assignment raises a notification even when
        /// the text has not changed.
        /// </summary>
        public string DashboardTimeClock
        {
            get { return _DashboardTimeClock; }
            set
            {
                _DashboardTimeClock = value;
                OnPropertyChanged("DashboardTimeClock");
            }
        }

        /// <summary>
        /// The message count is an int with no lower bound, and it is notified on every assignment.
        /// </summary>
        public int DashboardMsgCount
        {
            get { return _DashboardMsgCount; }

            set
            {
                _DashboardMsgCount = value;
                OnPropertyChanged("DashboardMsgCount");
            }
        }

        /// <summary>
        /// The FMLA label text is separate from DashBoardFMLASummaryGrouped and does not reflect
        /// how many groups that collection holds.
        /// </summary>
        public string DashboardFMLAStr
        {
            get { return _DashboardFMLAStr; }
            set
            {
                _DashboardFMLAStr = value;
                OnPropertyChanged("DashboardFMLAStr");
            }
        }

        /// <summary>
        /// The one-, two- and three-page flags are independent properties. Nothing here keeps them
        /// mutually exclusive, so the code that sets them must clear the others.
        /// </summary>
        public bool IsDashboardThreePages
        {
            get
            {
                return _IsDashboardThreePages;
            }
            set
            {
                _IsDashboardThreePages = value;
                OnPropertyChanged("IsDashboardThreePages");
            }
        }

        public bool IsDashboardTwoPages
        {
            get
            {
                return _IsDashboardTwoPages;
            }
            set
            {
                _IsDashboardTwoPages = value;
                OnPropertyChanged("IsDashboardTwoPages");
            }
        }

        /// <summary>
        /// If all three page flags are false, no page layout is marked active, because the
        /// properties themselves allow that state.
        /// </summary>
        public bool IsDashboardOnePage
        {
            get
            {
                return _IsDashboardOnePage;
            }
            set
            {
                _IsDashboardOnePage = value;
                OnPropertyChanged("IsDashboardOnePage");
            }
        }


        /// <summary>
        /// Holds grouped FMLACasesSummary items. Replacing the collection notifies, while adds and
        /// removes inside it are reported by ObservableCollection.
        /// </summary>
        public ObservableCollection<Grouping<string, FMLACasesSummary>> DashBoardFMLASummaryGrouped
        {
            get { return _DashBoardFMLASummaryGrouped; }
            set
            {
                _DashBoardFMLASummaryGrouped = value;
                OnPropertyChanged("DashBoardFMLASummaryGrouped");
            }
        }

        /// <summary>
        /// This setter raises no change notification, so a bound view will not refresh when it
        /// changes.
        /// </summary>
        public bool ExcludeChildren
        {
            get { return _excludechildren; }
            set { _excludechildren = value; }
        }

        /// <summary>
        /// Swipe state is kept without change notification. It is meant to be read by code, not
        /// observed by bindings.
        /// </summary>
        public bool DashboardItem1_isSwiped
        {
            get
            {
                return _DashboardItem1_isSwiped;
            }
            set
            {
                _DashboardItem1_isSwiped = value;
            }
        }

        /// <summary>
        /// Each item keeps its own swipe flag, and setting one does not reset the others.
        /// </summary>
        public bool DashboardItem2_isSwiped
        {
            get
            {
                return _DashboardItem2_isSwiped;
            }
            set
            {
                _DashboardItem2_isSwiped = value;
            }
        }

        public bool DashboardItem3_isSwiped
        {
            get
            {
                return _DashboardItem3_isSwiped;
            }
            set
            {
                _DashboardItem3_isSwiped = value;
            }
        }

        /// <summary>
        /// Raises a notification so views can switch state once the employee list has loaded.
        /// </summary>
        public bool EmployeeListLoadTaskCompleted
        {
            // LoadDashBoardPTO reads this flag together with ProfileSelected == 0 when deciding
            // whether to clear AccrualList and send "noEmployeeLoad".
            get { return _employeeListLoadTaskCompleted; }
            set
            {
                _employeeListLoadTaskCompleted = value ;
                OnPropertyChanged("EmployeeListLoadTaskCompleted");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Commands are plain auto-properties without change notification. They must be assigned
        /// before the view binds, because a later reassignment will not reach existing bindings.
        /// </summary>
        public System.Windows.Input.ICommand DashBoardPunchAction{get; set;}
        /// <summary>
        /// Bound controls call Execute with their command parameter. In Xamarin.Forms they also
        /// query CanExecute to decide whether they are enabled.
        /// </summary>
        public System.Windows.Input.ICommand DashBoardScheduleWeekAction { get; set; }
        /// <summary>
        /// Auto-property without notification. The UI will not see changes made after binding.
        /// </summary>
        public DateTime DashBoarddDate { get; set; }
       
        /// <summary>
        /// Auto-property without notification, like DashBoarddDate.
        /// </summary>
        public string DashBoardcTime { get; set; }

        /// <summary>
        /// Stays null until assigned. A Xamarin.Forms control bound to a null command simply has no
        /// action to run.
        /// </summary>
        public System.Windows.Input.ICommand DashBoardSchStatusAction { get; set; }

        /// <summary>
        /// Each command is its own property, so the view can wire them to different controls
        /// independently.
        /// </summary>
        public System.Windows.Input.ICommand DashBoardExceptionInfoAction { get; set; }
       
        /// <summary>
        /// This is the same ICommand type as the fully qualified ones above, written in short form
        /// through the System.Windows.Input using directive.
        /// </summary>
        public ICommand DashBoardMessageAction { get; set; }
        

        #endregion
    }
}
