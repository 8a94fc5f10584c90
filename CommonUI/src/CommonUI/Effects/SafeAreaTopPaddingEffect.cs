using Xamarin.Forms;

namespace CommonUI.Effects
{
    /// <summary>
    /// Routed to the platform effect "CommonUI.SafeAreaTopPaddingEffect"; a head that registers none leaves the
    /// element as it is.
    /// </summary>
    public class SafeAreaTopPaddingEffect : RoutingEffect
    {
        public SafeAreaTopPaddingEffect() : base("CommonUI.SafeAreaTopPaddingEffect")
        {
        }
    }
}
