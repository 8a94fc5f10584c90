/*
 * Holds one description string for an exception type record.
 */
namespace FenteRio.Data.Models.Base
{
    namespace ExceptionTypeModel
    {
        public class ExceptionType
        {
            public string cDescription { get; set; }
        }
    }
}
