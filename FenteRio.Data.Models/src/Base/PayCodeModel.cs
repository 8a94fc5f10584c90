/*
 * Flat record for one pay code with no behaviour of its own: keys and codes, descriptive text,
 * integer settings, two flags and two free strings. Nothing validates or links the values, so
 * every number starts at zero and every string at null until a caller fills it.
 */
namespace FenteRio.Data.Models.Base
{
    namespace PayCodeModel
    {
        public class PayCode
        {
            public int iPayCodeSeq { get; set; }
            public int nPayCode { get; set; }
            public string cExpCode { get; set; }
            public string cDescription { get; set; }
            public int nCodeType { get; set; }
            public int nCalculate { get; set; }
            public bool CanEditOt { get; set; }
            public bool lInOutReferenceTimes { get; set; }
            public string cPayCodeApprovalLevel { get; set; }
            public string Moreinfo { get; set; }

            // Members the data access and the app read and set.
            public int ID { get; set; }
        }
    }
}
