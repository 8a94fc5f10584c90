using System;

namespace FenteRio.Models.TimeSheet
{
    /// <summary>
    /// Same simple name as FenteRio.Models.HomeModel; the using directives in each file decide
    /// which one resolves.
    /// </summary>
    public class HomeModel
    {
        public HomeModel()
        {

        }

        public class Item
        {
            public string Icon { get; set; }
            public Type PageType { get; set; }
            public string PageName { get; set; }
            public string PageLabel { get; set; }
        }
    }
}
