/*
 * Newtonsoft.Json converter that writes and reads dates as yyyy-MM-dd, without time of day.
 */
using Newtonsoft.Json.Converters;

namespace FenteRio.Data
{
    public class DateOnlyConverter : IsoDateTimeConverter
    {
        public DateOnlyConverter()
        {
            base.DateTimeFormat = "yyyy-MM-dd";
        }
    }
}
