/*
 * Holds one reason code entry: a sequence number, code, description and type string.
 */
namespace FenteRio.Data.Models.Base
{
    namespace ReasonModel
    {
        public class Reason
        {
            public int iReasonSeq { get; set; }
            public string cReasonCode { get; set; }
            public string cDescription { get; set; }
            public string cType { get; set; }
        }
    }
}
