/*
 * Bell schedule model that derives from its base type and adds only a parameterless constructor.
 */
using FenteRio.Data.Enumerations;

namespace FenteRio.Data.Models
{
    namespace BellScheduleModel
    {
        public class BellSchedule : Base.BellScheduleModel.BellSchedule
        {
            public BellSchedule() : base()
            {
            }
        }
    }
}
