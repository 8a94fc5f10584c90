using Xamarin.Forms;

namespace CommonUI.Effects
{
    /// <summary>
    /// Routed to the platform effect "CommonUI.AllCenteredEffect"; a head that registers none leaves the
    /// element as it is.
    /// </summary>
    public class AllCenteredEffect : RoutingEffect
    {
        public AllCenteredEffect() : base("CommonUI.AllCenteredEffect")
        {
        }
    }
}
