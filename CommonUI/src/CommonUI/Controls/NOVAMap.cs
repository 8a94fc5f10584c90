using System.Collections.Generic;
using Xamarin.Forms.Maps;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's Map; FenteRio.Droid's NOVAMapRenderer draws NOVAPins and keeps SelectedPin as the pin
    /// last drawn or switched to by a marker tap.
    /// </summary>
    public class NOVAMap : Map
    {
        public class NOVAPin
        {
            public Pin Pin { get; set; }
        }

        public List<NOVAPin> NOVAPins { get; set; }
        public NOVAPin SelectedPin { get; set; }
    }
}
