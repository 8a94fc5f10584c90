/*
 * Holds flat system-wide values with plain get and set accessors and no defaults, so the ints
 * start at zero and the strings at null until something assigns them.
 */
namespace FenteRio.Data.Models.Base
{
    namespace SystemSettingModel
    {
        /// <summary>
        /// Flat system-wide settings.
        /// </summary>
        public class SystemSetting
        {
            public int nMaxGroupNumber { get; set; }
            public int nGPSGroupNumber { get; set; }
            public string cQuantityGoodCaption { get; set; }
            public string cQuantityScrapCaption { get; set; }
            public int nOTLevelCount { get; set; }
            public string cSchGrps { get; set; }
        }
    }
}
