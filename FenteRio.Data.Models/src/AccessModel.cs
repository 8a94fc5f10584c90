/*
 * Concrete access model types, each deriving from the type of the same name in Base.AccessModel
 * and adding a parameterless constructor that only calls the base one. MobileAccess is the only
 * one that adds a member.
 */
using System.Collections.Generic;
namespace FenteRio.Data.Models
{
	namespace AccessModel
	{
        public class Access : Base.AccessModel.Access
        {
            public Access() : base()
            {
            }
        }

        /// <summary>
        /// The mobileAccess list starts out null because no constructor creates it, so code that
        /// reads it must assign it or check it first.
        /// </summary>
        public class MobileAccess : Base.AccessModel.MobileAccess
        {
            public MobileAccess() : base()
            {
            }

            /// <summary>
            /// All access rows, for the user and the employee.
            /// </summary>
            public List<AccessModel.Access> mobileAccess { get; set; }
        }

        public class ClockAccess : Base.AccessModel.ClockAccess
		{
			public ClockAccess() : base()
			{
			}
		}

        public class AccessControlType : Base.AccessModel.AccessControlType
        {
            public AccessControlType() : base()
            {
            }
        }

        public class AccessControlDoorRule : Base.AccessModel.AccessControlDoorRule
        {
            public AccessControlDoorRule() : base()
            {
            }
        }

        public class AccessControlOpConfig : Base.AccessModel.AccessControlOpConfig
        {
            public AccessControlOpConfig() : base()
            {
            }
        }
    }
}
