using System.Collections.Generic;
using SQLite;
namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of LockoutModel: each type inherits its base model.
    /// </summary>
    namespace LockoutModel
    {
        public class EmployeeLockout : Base.LockoutModel.EmployeeLockout
        {
        }

        public class GlobalLockout : Base.LockoutModel.GlobalLockout
        {
            // The employee lockouts read with the global one; not a column.
            [Ignore]
            public List<LockoutModel.EmployeeLockout> LockEmployeeGroup { get; set; }
        }

        public class EmployeePunchLockout : Base.LockoutModel.EmployeePunchLockout
        {
        }

        public class EmployeeMultiClockLockout : Base.LockoutModel.EmployeeMultiClockLockout
        {
        }
    }
}
