/*
 * Defines the nested FenteRio.Models.HomeModel namespace with two plain data classes. Profiles
 * carries an employee's ID, full name, PIN and a current-period flag. MenuItem ties a page type,
 * icon, label, device template and page view to a function key, with enabled and submenu flags.
 */
using FenteRio.Data.Models.Base.FunctionKeyModel;
using System;

namespace FenteRio.Models
{
    namespace HomeModel
    {
        public class Profiles
        {
            private bool _CurrentPeriod;

            public string EmployeeId { get; set; }
            public string EmployeeFullName { get; set; }
            public string PinNumber { get; set; }
            public bool CurrentPeriod
            {
                // The backing field is read and written directly and raises no change
                // notification.
                get => _CurrentPeriod;
                set => _CurrentPeriod = value;
            }
        }

        public class MenuItem
        {
            public string Icon { get; set; }
            public Type PageType { get; set; }
            public string PageLabel { get; set; }
            public string DeviceTemplate { get; set; }
            public int PageView { get; set; }
            public FunctionKey FunctionKeyObject { get; set; }
            public bool IsEnabled { get; set; }
            public bool IsSubMenu { get; set; }
        }
    }
}
