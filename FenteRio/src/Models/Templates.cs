/*
 * Groups two nested data shapes: a named template that owns a list of MyMenuItem entries, and a
 * menu record tying together an icon, page type, page name, label and device template. The outer
 * class has no members of its own.
 */
using System;
using System.Collections.Generic;

namespace FenteRio.Models
{
    public class Templates
    {
        public Templates()
        {

        }

        public class Template
        {
            public string TemplateName { get; set; }
            public List<MyMenuItem> Menu { get; set; }
            
        }

        public class Menus
        {
            public string Icon { get; set; }
            public Type PageType { get; set;  }
            public string PageName { get; set; }
            public string PageLabel { get; set; }
            public string DeviceTemplate { get; set; }

        }
    }
}
