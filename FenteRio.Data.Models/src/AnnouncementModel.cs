
/*
 * Announcement model that derives from its base type and adds only a parameterless constructor.
 */
namespace FenteRio.Data.Models
{
    namespace AnnouncementModel
    {
        public class Announcement : Base.AnnouncementModel.Announcement
        {
            public Announcement() : base()
            {
            }
        }
    }
}
