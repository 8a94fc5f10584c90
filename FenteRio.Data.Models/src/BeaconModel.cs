/*
 * Nearby-beacon model that extends its base type with a row color, an employee ID and a
 * last-update time, each kept as a string that is null until set.
 */
using FenteRio.Data.Enumerations;

namespace FenteRio.Data.Models
{
    namespace BeaconModel
    {
        public class BeaconNearBy : Base.BeaconModel.BeaconNearBy
        {
            public string cRowColor { get; set; }

            public string EmployeeID { get; set; }

            public string LastUpdatedTime { get; set; }

            public BeaconNearBy() : base()
            {
                
            }
        }
    }
}
