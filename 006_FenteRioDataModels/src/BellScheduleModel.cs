using FenteRio.Data.Utilities;
using Config = FenteRio.Data.Utilities.Constants.Config;
using static FenteRio.Data.Enumerations;

namespace FenteRio.Data.Models
{
    public class BellScheduleModel
    {
        /// <summary>
        /// Adds no members; the constructor only runs the base constructor.
        /// </summary>
        public class BellSchedule : Base.BellScheduleModel.BellSchedule
        {
            public BellSchedule() : base()
            {
            }
        }
    }
}
