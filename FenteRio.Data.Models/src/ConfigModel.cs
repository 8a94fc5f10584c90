using FenteRio.Data.Models.Base;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
using SQLite;

namespace FenteRio.Data.Models
{
    /// <summary>
    /// Groups HRConfig and PayrollConfig. Neither subclass adds members to its base configuration.
    /// </summary>
    namespace ConfigModel
    {

        #region HRConfig

        //Custom HR Configuration for the mobile app. uses inheritance
        public class HRConfig : Base.ConfigModel.HRConfig
        {            
        }
        #endregion

        #region PayrollConfig

        //Custom Payroll Configuration for the mobile app. uses inheritance
        public class PayrollConfig : Base.ConfigModel.PayrollConfig
        {
        }

        #endregion
    }
}
