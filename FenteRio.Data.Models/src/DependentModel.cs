using FenteRio.Data.Models.Base;
using System;

namespace FenteRio.Data.Models
{
    /// <summary>
    /// Container for the dependent types. Only DependentData adds members; the rest inherit their
    /// base models unchanged.
    /// </summary>
    namespace DependentModel

    {

        //Custom Dependent response model for the mobile app, uses inheritance
        public class DependentResponse : Base.DependentModel.DependentResponse
        {
        }

        //Custom Dependent response list model for the mobile app, uses inheritance
        public class DependentResponseList : Base.DependentModel.DependentResponseList
        {
        }

        //Custom Dependent post model for the mobile app, uses inheritance
        public class DependentPost : Base.DependentModel.DependentPost
        {
        }

        //Custom Dependent config model for the mobile app, uses inheritance
        public class DependentConfig : Base.DependentModel.DependentConfig
        {
        }

        //Custom Dependent field model for the mobile app, uses inheritance
        public class DependentField : Base.DependentModel.DependentField
        {
        }

        //Custom Dependent data model for the mobile app, uses inheritance
        public class DependentData : Base.DependentModel.DependentData
        {
            /// <summary>
            /// Set by the caller; nothing here assigns it.
            /// </summary>
            public int Index { get; set; }
            /// <summary>
            /// Always joins all three parts with single spaces. Example: "Ann", null, "Lee" gives
            /// "Ann  Lee", with two spaces.
            /// </summary>
            public String FullName
            {
                get{ return FirstName + " " + MiddleName + " " + LastName;}
            }
        }

        //Custom Dependent Custom Field model for the mobile app, uses inheritance
        public class CustomFieldTextChanged : Base.DependentModel.CustomFieldTextChanged
        {
        }
    }
}
