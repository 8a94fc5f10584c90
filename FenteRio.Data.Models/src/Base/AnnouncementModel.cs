/*
 * Holds one announcement's id, company id, title, message and published flag as plain properties
 * with no logic.
 */
namespace FenteRio.Data.Models.Base
{
    namespace AnnouncementModel
    {

        #region Class Definitions for Announcement
        public class Announcement
        {
            public int Id { get; set; }
            public int CompanyId { get; set; }
            public string Title { get; set; }
            public string Message { get; set; }
            public bool Published { get; set; }
        }
        #endregion
    }
}
