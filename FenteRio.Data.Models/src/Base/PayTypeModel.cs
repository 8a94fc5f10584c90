/*
 * Minimal pay-type record: a sequence key, a numeric type code and a description, with no
 * behaviour.
 */
namespace FenteRio.Data.Models.Base
{
    namespace PayTypeModel
    {
        public class PayType
        {
            public int iPayTypeSeq { get; set; }

            public int nPayType { get; set; }

            public string cDescription { get; set; }
        }
    }
}
