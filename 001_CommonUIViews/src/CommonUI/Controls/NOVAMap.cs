using Xamarin.Forms.Maps;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Map; 005 draws it with NOVAMapRenderer.
    /// </summary>
    public class NOVAMap : Map
    {
    }
}
