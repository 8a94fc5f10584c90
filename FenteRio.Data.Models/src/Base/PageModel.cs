/*
 * Holds total item and page counts for a paged result; both default to zero and neither is derived
 * from the other.
 */
namespace FenteRio.Data.Models.Base
{
    namespace PageModel
    {
        public class PageInformation
        {
            public int TotalItemsCount { get; set; }
            public int TotalPageCount { get; set; }
        }
    }
}
