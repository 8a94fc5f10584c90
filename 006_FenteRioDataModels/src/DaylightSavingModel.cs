using SQLiteNetExtensions.Attributes;
using SQLite;
using FenteRio.Enumerations;
using Newtonsoft.Json;
using FenteRio.Utilities;

namespace FenteRio.Data.Models
{
    /// <summary>
    /// Container only; the nested DaylightSaving adds nothing to its base type.
    /// </summary>
    public class DaylightSavingModel
    {
        public DaylightSavingModel() { }

        //Custom DaylightSaving model for the mobile app, uses inheritance
        public class DaylightSaving : Base.DaylightSavingModel.DaylightSaving
        {
        }
    }
}
