/*
 * Root-layer group types, each deriving from its Base.GroupModel shape; only Group adds code, a
 * reflection copy from a base instance into itself.
 */
using System.Collections.Generic;

namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of GroupModel: each type inherits its base model.
    /// </summary>
    namespace GroupModel
    {
        public class Group : Base.GroupModel.Group
        {
            /// <summary>
            /// Copies every property of the base shape the server sends into this row.
            /// </summary>
            public void ConvertedFromBase(Base.GroupModel.Group pBase)
            {
                // Only properties of the base Group type are enumerated, so members a subclass
                // adds are never copied.
                foreach (System.Reflection.PropertyInfo prop in typeof(Base.GroupModel.Group).GetProperties())
                {
                    // Skips read-only, write-only and indexed properties, which GetValue or
                    // SetValue could not handle without index arguments.
                    if (prop.CanRead && prop.CanWrite && prop.GetIndexParameters().Length == 0)
                    {
                        // Every value is overwritten, nulls included; a null pBase makes GetValue
                        // throw a TargetException.
                        prop.SetValue(this, prop.GetValue(pBase));
                    }
                }
            }
        }

        public class GroupValue : Base.GroupModel.GroupValue
        {
        }

        public class GroupValueV2 : Base.GroupModel.GroupValueV2
        {
        }

        public class EmployeeGroup : Base.GroupModel.EmployeeGroup
        {
        }

        public class GroupLinkage : Base.GroupModel.GroupLinkage
        {
        }

        public class GroupLinkageDetails : Base.GroupModel.GroupLinkageDetails
        {
        }

        public class GroupAccess : Base.GroupModel.GroupAccess
        {
        }

        public class GroupEmployee : Base.GroupModel.GroupEmployee
        {
        }

        public class Templates : Base.GroupModel.Templates
        {
        }
    }
}
