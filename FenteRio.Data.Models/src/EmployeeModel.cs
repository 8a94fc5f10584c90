using FenteRio.Data.Models.Base;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
using SQLite;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FenteRio.Data.Models
{
    /// <summary>
    /// Container for the employee types. Several of them override their key with SQLite-net
    /// attributes so they can be stored locally.
    /// </summary>
    namespace EmployeeModel
    {

        //Custom Employee model for the mobile app, uses inheritance
        #region Employee

        public class Employee : Base.EmployeeModel.Employee, INotifyPropertyChanged
        {
            private string _cEmployeeDisplayText;
            private bool _isSelected;

            public string testEmployee { get; set; }

            /// <summary>
            /// Plain field with no change notification. A bound view only sees a new value when it
            /// reads the property again.
            /// </summary>
            public string cEmployeeDisplayText
            {
                get { return _cEmployeeDisplayText; }
                set { _cEmployeeDisplayText = value; }
            }

            /// <summary>
            /// Raises PropertyChanged on every set, even when the value is unchanged.
            /// </summary>
            public bool IsSelected
            {
                set
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
                get { return _isSelected; }
            }
            public string cRowColor { get; set; }

            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
            {

                // Copied to a local first, so a handler removed between the check and the call
                // cannot cause a null invoke.
                var changed = PropertyChanged;
                if (changed == null)
                    return;

                changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Employee

        //Custom Clock Employee model for the mobile app, uses inheritance
        #region ClockEmployee

        public class ClockEmployee : Base.EmployeeModel.ClockEmployee, INotifyPropertyChanged
        {
            /// <summary>
            /// Overridden to make IID the SQLite-net primary key, assigned by the database on
            /// insert. The base property must stay virtual for this override.
            /// </summary>
            [PrimaryKey, AutoIncrement]
            public override int IID { get; set; }
            private string _cEmployeeDisplayText;
            private bool _isSelected;

            public string testEmployee { get; set; }


            /// <summary>
            /// As on Employee, changes raise no notification.
            /// </summary>
            public string cEmployeeDisplayText
            {
                get { return _cEmployeeDisplayText; }
                set { _cEmployeeDisplayText = value; }
            }

            /// <summary>
            /// Raises PropertyChanged on every set, even for an unchanged value.
            /// </summary>
            public bool IsSelected
            {
                set
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
                get { return _isSelected; }
            }
            public string cRowColor { get; set; }

            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
            {

                // Same local copy as in Employee, for the same reason.
                var changed = PropertyChanged;
                if (changed == null)
                    return;

                changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion ClockEmployee

        //Custom Employee Image model for the mobile app, uses inheritance
        #region EmployeeImage

        public class EmployeeImage : Base.EmployeeModel.EmployeeImage
        {
        }

        #endregion EmployeeImages

        //Custom Employee Profile model for the mobile app, uses inheritance
        #region EmployeeProfile

        public class EmployeeProfile : Base.EmployeeModel.EmployeeProfile
        {
        }

        #endregion EmployeeProfile

        //Custom Employee HRProfileFromHcm model for the mobile app, uses inheritance
        #region EmployeeHRProfileFromHCM

        public class EmployeeHRProfileFromHCM : Base.EmployeeModel.EmployeeHRProfileFromHCM
        {
        }

        #endregion EmployeeHRProfileFromHCM

        //Custom Employee DirectoryInfoFromHcm model for the mobile app, uses inheritance
        #region EmployeeDirectoryInfoFromHcm

        public class EmployeeDirectoryInfoFromHCM : Base.EmployeeModel.EmployeeDirectoryInfoFromHCM
        {
        }

        #endregion EmployeeDirectoryInfoFromHcm

        //Custom Employee HRprofileListeItem model for the mobile app
        #region HRProfileListItem

        public class HRProfileListItem
        {
            /// <summary>
            /// Caption and value for one profile row. This class does not interpret iType,
            /// bShowLink or cField.
            /// </summary>
            public string cCaption { get; set; }
            public string cValue { get; set; }
            public int iType { get; set; }
            public bool bShowLink { get; set; }
            public string cField { get; set; }

        }

        #endregion HRProfileListeItem

        //Custom Employee HRprofileFiledListeItem model for the mobile app
        #region HRProfileFieldListItem

        public class HRProfileFieldListItem
        {
            /// <summary>
            /// Plain row data with no change notification.
            /// </summary>
            public string cCaption { get; set; }
            public bool bIsSelected { get; set; }
            public string cColor { get; set; }
        }

        #endregion HRProfileFieldListeItem

        //Custom Employee HRProfile model for the mobile app, uses inheritance
        #region EmployeeHRProfile

        public class EmployeeHRProfile : Base.EmployeeModel.EmployeeHRProfile
        {
            private string _cEmployeeInfoText;
            /// <summary>
            /// Plain field with no change notification.
            /// </summary>
            public string cEmployeeInfoText
            {
                get { return _cEmployeeInfoText; }
                set { _cEmployeeInfoText = value; }
            }
        }

        #endregion EmployeeHRProfile

        //Custom Employee HRProfile for Demo model for the mobile app, uses inheritance
        #region EmployeeHRProfileForDemo

        public class EmployeeHRProfileForDemo : Base.EmployeeModel.EmployeeHRProfileForDemo
        {
        }

        #endregion EmployeeHRProfileForDemo

        //Custom Timesheet model for the mobile app, uses inheritance
        #region TimesheetEmployee

        public class TimesheetEmployee : Base.EmployeeModel.TimesheetEmployee
        {
        }
        #endregion TimesheetEmployee

        //Custom Additional Employee model for the mobile app, uses inheritance
        #region AdditionalEmployee

        public class AdditionalEmployee : Employee
        {
            /// <summary>
            /// AdditionalEmployee rows get their own SQLite-net key. It is nullable, so a row not
            /// yet inserted carries null.
            /// </summary>
            [PrimaryKey, AutoIncrement]
            public int? iSQLiteSeq { get; set; }

            // Members the data access and the app read and set.
            public int AdditionalEmployeeSeq { get; set; }
        }

        #endregion AdditionalEmployee

        //Custom Team Employee model for the mobile app, uses inheritance
        #region TeamEmployee

        public class TeamEmployee : Employee
        {
            private bool _isEnrollEmployee;
            /// <summary>
            /// Any positive value marks the employee as enrolled; zero or a negative value does
            /// not.
            /// </summary>
            public int iAdditionalEmployeeSeq { get; set; }

            private string _LastPunchStatusImage;
            private string _LastPunchStatusTime;
            private string _CheckBoxImage;

            /// <summary>
            /// The getter recomputes from iAdditionalEmployeeSeq on every read, so a value passed
            /// to the setter is lost at the next read. Changes raise no notification.
            /// </summary>
            public bool IsEnrollEmployee
            {
                get
                {
                    if (iAdditionalEmployeeSeq > 0)
                    {
                        _isEnrollEmployee = true;
                    }
                    else
                    {
                        _isEnrollEmployee = false;
                    }

                    return _isEnrollEmployee;
                }
                set { _isEnrollEmployee = value; }
            }
            /// <summary>
            /// These setters raise PropertyChanged through the inherited Employee helper, so bound
            /// rows refresh in place.
            /// </summary>
            public string LastPunchStatusImage
            {
                get { return _LastPunchStatusImage; }
                set { _LastPunchStatusImage = value; OnPropertyChanged(nameof(LastPunchStatusImage)); }
            }
            public string LastPunchStatusTime
            {
                get { return _LastPunchStatusTime; }
                set { _LastPunchStatusTime = value; OnPropertyChanged(nameof(LastPunchStatusTime)); }
            }

            public string CheckBoxImage
            {
                get { return _CheckBoxImage; }
                set { _CheckBoxImage = value; OnPropertyChanged(nameof(CheckBoxImage)); }
            }

            /// <summary>
            /// Assigned by the caller; nothing here creates it.
            /// </summary>
            public System.Windows.Input.ICommand CheckBoxImageTap { get; set; }

            // Members the data access and the app read and set.
            public int iTeamSeq { get; set; }
            public string TeamId { get; set; }
            public int Seq { get; set; }
            public string EmpID { get; set; }
            public string StampAction { get; set; }
        }

        #endregion TeamEmployee

        #region ValidatedEmployee

        /// <summary>
        /// Standalone, not derived from a base model. No member raises change notification.
        /// </summary>
        public class ValidatedEmployee
        {
            public int iSeq { get; set; }
            public string cID { get; set; }
            public string cEmployeeID { get; set; }
            public int nCardNumber { get; set; }
            public string cSSN { get; set; }
            public string cFirstName { get; set; }
            public string cLastName { get; set; }
            public string cImage { get; set; }
            public int iAccessSeq { get; set; }
            public int nPayPolicy { get; set; }
            private string _cEmployeeDisplayText;
            public string cEmployeeDisplayText
            {
                get { return _cEmployeeDisplayText; }
                set { _cEmployeeDisplayText = value; }
            }
        }

        #endregion ValidatedEmployee

        //Custom Employee biometic models for the mobile app, uses inheritance
        #region EmployeeBiometics

        public class EmployeeBiometics : Base.EmployeeModel.EmployeeBiometics
        {
            /// <summary>
            /// Made the SQLite-net auto-increment key, as for ClockEmployee.
            /// </summary>
            [PrimaryKey, AutoIncrement]
            public override int IID { get; set; }
        }

        #endregion EmployeeBiometics

        #region EmployeeCount

        public class EmployeeCount : Base.EmployeeModel.EmployeeCount
        {
        }

        #endregion EmployeeCount

        //Custom Employee Contact Info model for the mobile app, uses inheritance
        #region EmployeeContactInfoFromHCM

        public class EmployeeContactInfoFromHCM : Base.EmployeeModel.EmployeeContactInfoFromHCM
        {
        }

        #endregion EmployeeContactInfoFromHCM

        #region EmployeeTemperature

        public class EmployeeTemperature : Base.EmployeeModel.EmployeeTemperature
        {
            /// <summary>
            /// Made the SQLite-net auto-increment key, as for ClockEmployee.
            /// </summary>
            [PrimaryKey, AutoIncrement]
            public override int IID { get; set; }
        }

        #endregion EmployeeTemperature

        //Custom Employee Screening Question model for the mobile app, uses inheritance
        #region EmployeeScreeningQuestion

        public class EmployeeScreeningQuestion : Base.EmployeeModel.EmployeeScreeningQuestion
        {
        }

        #endregion EmployeeScreeningQuestion

        //Custom Employee Unsuccessful Punch model for the mobile app, uses inheritance
        #region EmployeeScreeningQuestion

        public class EmployeeUnsuccessPunch : Base.EmployeeModel.EmployeeUnsuccessPunch
        {
            /// <summary>
            /// Here the overridden key is ID, not IID.
            /// </summary>
            [PrimaryKey, AutoIncrement]
            public override int ID { get; set; }
        }

        #endregion EmployeeUnsuccessfulPunch

        //Custom Supervisor model for the mobile app, uses inheritance
        #region Supervisor

        public class Supervisor : Base.EmployeeModel.Supervisor
        {
        }

        #endregion Supervisor

        //Custom Supervisor Employee Relation model for the mobile app, uses inheritance
        #region SupervisorEmployeeRelation

        public class SupervisorEmployee : Base.EmployeeModel.SupervisorEmployeeRelation
        {
        }

        #endregion SupervisorEmployeeRelation
    }
}
