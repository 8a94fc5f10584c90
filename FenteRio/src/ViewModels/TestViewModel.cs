/*
 * Loads the current pay period's timesheet summary and detail lists from the shared data context
 * and exposes them, with an employee list, as observable collections. Each setter skips
 * notification when given the same instance and otherwise raises PropertyChanged with the
 * property's name. Assigning a new collection therefore refreshes bindings, while edits inside an
 * existing collection rely on that collection's own events. InitData must be awaited before the
 * lists hold data; until then they are null.
 */
using PortableResources;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using FenteRio.Data.Models;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.GroupModel;

namespace FenteRio.ViewModels
{
    public class TestViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<Employee> _employeeList;
        public ObservableCollection<Employee> EmployeeList
        {
            get { return _employeeList; }
            set
            {
                if (_employeeList == value)
                    return;
                _employeeList = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(EmployeeList)));
            }
        }

        private ObservableCollection<TimesheetSummary> _timesheetSummaryList;
        public ObservableCollection<TimesheetSummary> TimesheetSummaryList
        {
            get { return _timesheetSummaryList; }
            set
            {
                if (_timesheetSummaryList == value)
                    return;
                _timesheetSummaryList = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TimesheetSummaryList)));
            }
        }


        private ObservableCollection<TimesheetDetail> _timesheetDetailList;
        public ObservableCollection<TimesheetDetail> TimeseetDetailList
        {
            get { return _timesheetDetailList; }
            set
            {
                if (_timesheetDetailList == value)
                    return;
                _timesheetDetailList = value;
                // The event uses the property's own spelling via nameof, so bindings must use
                // TimeseetDetailList.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TimeseetDetailList)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public TestViewModel()
        {

        }

        public async Task InitData()
        {
            // Only the response's DataList is kept.
            TimesheetSummaryList = (await App.Context.GetTimesheetSummary<TimesheetSummary>(PayPeriod.CurrentPeriod)).DataList; 
            // Requests detail rows for a fixed integer argument and the current period, passing
            // null as the third argument.
            DataResponseList<TimesheetDetail> oResponse = await App.Context.GetTimesheetDetail<TimesheetDetail>(Convert.ToInt32(703), PayPeriod.CurrentPeriod, null);
            // The property is set, so the setter's same-instance check applies here.
            TimeseetDetailList = oResponse.DataList;
        }
    }
}
