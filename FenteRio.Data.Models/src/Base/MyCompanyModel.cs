/*
 * Plain data holders for display switches on a company directory and on an employee HR profile,
 * plus a second set of shapes with lower-camel-case names, labelled as coming from HCM, that carry
 * an enable flag and a list of column entries. MyCompanyConfig simply groups one
 * CompanyDirectoryConfig and one EmployeeHRProfileConfig. Nothing here converts the HCM shapes
 * into the config shapes, and no defaults are set, so every flag starts false and every reference
 * starts null until a caller fills it.
 */
namespace FenteRio.Data.Models.Base
{
    using System.Collections.Generic;

    namespace MyCompanyModel
    {
        public class MyCompanyConfig
        {
            public CompanyDirectoryConfig CompanyDirectory { get; set; }
            public EmployeeHRProfileConfig EmployeeHRProfile { get; set; }
        }

        public class CompanyDirectoryConfig
        {
            public bool ShowPicture { get; set; }
            public bool ShowJobTitle { get; set; }
            public bool ShowLocation { get; set; }
        }

        public class EmployeeHRProfileConfig
        {
            public bool ShowPicture { get; set; }
            public bool ShowEmployeeID { get; set; }
            public bool ShowWorkPhone { get; set; }
            public bool ShowWorkEmail { get; set; }
            public bool ShowJobTitle { get; set; }
            public bool ShowDivision { get; set; }
            public bool ShowDepartment { get; set; }
            public bool ShowLocation { get; set; }
            public bool ShowSupervisor { get; set; }
            public bool ShowCellPhone { get; set; }
            /// <summary>
            /// Free-form string with no parsing or checks here, unlike the boolean switches around
            /// it.
            /// </summary>
            public string Order { get; set; }
        }

        #region CompanyDirectoryConfig from HCM
        public class CompanyDirectoryConfigFromHCM
        {
            public bool essAppEnabled { get; set; }
            /// <summary>
            /// Null until assigned; each entry carries its own columnSequence, and nothing here
            /// ties list position to that value.
            /// </summary>
            public List<CompanyDirectoryColumnFromHCM> companyDirectoryColumnList { get; set; }
        }

        public class CompanyDirectoryColumnFromHCM
        {
            public string columnName { get; set; }
            public string columnDescription { get; set; }
            public int columnSequence { get; set; }
            public string displayOption { get; set; }
        }
        #endregion
    }
}
