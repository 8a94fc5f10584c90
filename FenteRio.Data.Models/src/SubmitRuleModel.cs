namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of SubmitRuleModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace SubmitRuleModel
    {
        public class SubmitRule : Base.SubmitRuleModel.SubmitRule
        {
        }
    }
}
