using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace GroupModel
    {
        /// <summary>
        /// A group definition (department, job, location ...); sGroupType is "P" for a primary and
        /// "A" for an additional group.
        /// </summary>
        public class Group
        {
            public int iGroupNumber { get; set; }
            public string cGroupCaption { get; set; }
            public string sGroupType { get; set; }
        }

        /// <summary>
        /// One value of a group. iPrimaryGroupNumber and iPrimaryGroupValueSeq name the value of
        /// the primary group it is linked to.
        /// </summary>
        public class GroupValue
        {
            public int iGroupValueSeq { get; set; }
            public int iGroupNumber { get; set; }
            public string cGroupValue { get; set; }
            public string cGroupValueDescription { get; set; }
            public string cGroupDisplayText { get; set; }
            public string cGroupNumberDescription { get; set; }
            public int iGroupUserType { get; set; }
            public int iPrimaryGroupNumber { get; set; }
            public int iPrimaryGroupValueSeq { get; set; }
            public int iSequence { get; set; }
            public int iUpdate { get; set; }
            public int lState { get; set; }
            public decimal? nGPSLatitude { get; set; }
            public decimal? nGPSLongitude { get; set; }
            public double TheDistance { get; set; }
            public bool isGroupLinkageFiltered { get; set; }
            public string GroupValue_ShortName { get; set; }
            public string GroupValue_LongName { get; set; }
            public string GroupValue_ExLong_1 { get; set; }
            public string GroupValue_ExLong_2 { get; set; }
            public string LocationGroupDescription { get; set; }

            // Members the data access and the app read and set.
            public int GroupNumber { get; set; }
            public int nGroupNumber { get; set; }
            public string GroupDesc { get; set; }
            public string DisplayDesc { get; set; }
            public string cValue { get; set; }
            /// <summary>
            /// True unless the server marks the value inactive.
            /// </summary>
            public bool isActive { get; set; } = true;
        }

        /// <summary>
        /// Group value as the HCM services send it.
        /// </summary>
        public class GroupValueV2
        {
            public int GroupNumber { get; set; }
            public int GroupValueSeq { get; set; }
            public string GroupValue { get; set; }
            public string GroupDesc { get; set; }
            public string DisplayDesc { get; set; }
        }

        /// <summary>
        /// A group value assigned to an employee.
        /// </summary>
        public class EmployeeGroup
        {
            public int iEmployeeSeq { get; set; }
            public int iGroupNumber { get; set; }
            public int iGroupValueSeq { get; set; }
            public string cGroupValue { get; set; }
            public string cGroupValueDescription { get; set; }
        }

        /// <summary>
        /// Links a secondary group to the primary group that filters its values; an
        /// iSecondaryGroupNumber of 0 ends a chain.
        /// </summary>
        public class GroupLinkage
        {
            public int iPrimaryGroupNumber { get; set; }
            public int iSecondaryGroupNumber { get; set; }
        }

        /// <summary>
        /// The secondary group values linked to one primary group value.
        /// </summary>
        public class GroupLinkageDetails
        {
            public int GroupNumber { get; set; }
            public int iPrimaryGroupNumber { get; set; }
            public int iPrimaryGroupValueSeq { get; set; }
            public string iSecondaryGroupValue1 { get; set; }
            public string iSecondaryGroupValue2 { get; set; }
            public string iSecondaryGroupValue3 { get; set; }
            public string iSecondaryGroupValue4 { get; set; }
            public string iSecondaryGroupValue5 { get; set; }
            public string iSecondaryGroupValue6 { get; set; }
            public string iSecondaryGroupValue7 { get; set; }
            public string iSecondaryGroupValue8 { get; set; }
            public string iSecondaryGroupValue9 { get; set; }
            public string iSecondaryGroupValue10 { get; set; }

            public string iSecondaryGroupValue11 { get; set; }
            public string iSecondaryGroupValue12 { get; set; }
            public string iSecondaryGroupValue13 { get; set; }
            public string iSecondaryGroupValue14 { get; set; }
            public string iSecondaryGroupValue15 { get; set; }
            public string iSecondaryGroupValue16 { get; set; }
            public string iSecondaryGroupValue17 { get; set; }
            public string iSecondaryGroupValue18 { get; set; }
            public string iSecondaryGroupValue19 { get; set; }
            public string iSecondaryGroupValue20 { get; set; }
            public string GroupValue { get; set; }
            public int PrimaryGroupNum { get; set; }
        }

        /// <summary>
        /// A group value an access level may punch to.
        /// </summary>
        public class GroupAccess
        {
            public int iAccessSeq { get; set; }
            public int nGroupNumber { get; set; }
            public int iGroupValueSeq { get; set; }
        }

        /// <summary>
        /// A group value an employee may punch to.
        /// </summary>
        public class GroupEmployee
        {
            public string cEmployeeID { get; set; }
            public int nGroupNumber { get; set; }
            public int iGroupValueSeq { get; set; }
        }

        public class Templates
        {
        }
    }
}
