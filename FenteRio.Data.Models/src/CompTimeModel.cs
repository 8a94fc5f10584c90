using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
using SQLite;

namespace FenteRio.Data.Models
{
    /// <summary>
    /// Groups CompTime and CompTimeDto; both inherit their base types and add no members.
    /// </summary>
    namespace CompTimeModel
    {

        //Custom Compensation Time model for the mobile app, uses inheritance
        public class CompTime : Base.CompTimeModel.CompTime
        {
        }

        //Custom Compensation Time DTO class for the mobile app, uses inheritance
        public class CompTimeDto : Base.CompTimeModel.CompTimeDto
        {
        }
    }
}
