using Xamarin.Forms;

namespace CommonUI.Effects
{
    /// <summary>
    /// Routed to the platform effect "CommonUI.SafeAreaBottomPaddingEffect"; a head that registers none leaves the
    /// element as it is.
    /// </summary>
    public class SafeAreaBottomPaddingEffect : RoutingEffect
    {
        public SafeAreaBottomPaddingEffect() : base("CommonUI.SafeAreaBottomPaddingEffect")
        {
        }
    }
}
