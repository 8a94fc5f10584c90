using FenteRio.Data.Models.Base;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace FenteRio.Data.Models
{
    
    /// <summary>
    /// Container only; the nested FieldConfiguration adds nothing to its base type.
    /// </summary>
    namespace FieldConfigurationModel
    {

        #region FieldConfiguration

        //Custom Field Configuration  model for the mobile app, uses inheritance
        public class FieldConfiguration : Base.FieldConfigurationModel.FieldConfiguration
        {
        }
        #endregion FieldConfiguration
    }
}
