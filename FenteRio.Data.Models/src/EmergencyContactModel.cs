using FenteRio.Data.Models.Base;
using System.Collections.Generic;

namespace FenteRio.Data.Models
{
    /// <summary>
    /// Container for the emergency contact types. Only EmergencyContact adds a member.
    /// </summary>
    namespace EmergencyContactModel
    {


        //Custom EmergencyContactList model for the mobile app, uses inheritance
        public class EmergencyContactListDto : Base.EmergencyContactModel.EmergencyContactListDto
        {
        }

        //Custom Emergency Contact config model for the mobile app, uses inheritance
        public class EmergencyContactConfig : Base.EmergencyContactModel.EmergencyContactConfig
        {
        }

        //Custom Emergency Contact field model for the mobile app, uses inheritance
        public class EmergencyContactField : Base.EmergencyContactModel.EmergencyContactField
        {
        }

        //Custom Emergency Contact model for the mobile app, uses inheritance
        public class EmergencyContact : Base.EmergencyContactModel.EmergencyContact
        {
            /// <summary>
            /// Filled by the caller with caption and value rows; nothing here builds it from the
            /// contact's own fields.
            /// </summary>
            public List<EmployeeModel.HRProfileListItem> displayList { get; set; }
        }

        //Custom field configuration model for the mobile app, uses inheritance
        public class FieldConfiguration : Base.EmergencyContactModel.FieldConfiguration
        {
        }
    }
}
