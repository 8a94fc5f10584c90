/*
 * Holds one submit rule as flat values: a sequence number, a question with its type and integer
 * answer, two further sequence numbers, rule text, and email and reason flags with reason text.
 */
namespace FenteRio.Data.Models.Base
{
    namespace SubmitRuleModel
    {
        public class SubmitRule
        {
            public int iSeq { get; set; }

            public string cQuestion { get; set; }

            public int iAnswer { get; set; }

            public int iQuestionType { get; set; }

            public int iYesSeq { get; set; }

            public int iNoSeq { get; set; }

            public string cRule { get; set; }

            public bool bEmail { get; set; }

            public bool bReason { get; set; }

            public string cReason { get; set; }
        }
    }
}
