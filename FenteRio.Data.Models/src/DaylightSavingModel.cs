using SQLiteNetExtensions.Attributes;
using SQLite;
using Newtonsoft.Json;

namespace FenteRio.Data.Models
{
    /// <summary>
    /// Container only; the nested DaylightSaving adds nothing to its base type.
    /// </summary>
    namespace DaylightSavingModel
    {

        //Custom DaylightSaving model for the mobile app, uses inheritance
        public class DaylightSaving : Base.DaylightSavingModel.DaylightSaving
        {
        }
    }
}
