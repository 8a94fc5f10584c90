namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of MealBreakPremiumModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace MealBreakPremiumModel
    {
        public class MealBreakPremium : Base.MealBreakPremiumModel.MealBreakPremium
        {
        }
    }
}
