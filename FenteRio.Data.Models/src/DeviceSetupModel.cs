/*
 * DeviceSetupModel derives directly from the base device setup type, and its nested DeviceSetup
 * class derives from it too. Neither adds any members.
 */
using FenteRio.Data.Models.Base;
using SQLiteNetExtensions.Attributes;
using SQLite;

namespace FenteRio.Data.Models
{
    public class DeviceSetupModel : Base.DeviceSetupModule.DeviceSetup
    {
        public DeviceSetupModel()
        { 
        }
        #region DeviceSetup
        
        public class DeviceSetup : Base.DeviceSetupModule.DeviceSetup
        {
        }
        #endregion DeviceSetup
    }
}
