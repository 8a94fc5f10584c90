namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of MyCompanyModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace MyCompanyModel
    {
        public class MyCompanyConfig : Base.MyCompanyModel.MyCompanyConfig
        {
        }

        public class CompanyDirectoryConfig : Base.MyCompanyModel.CompanyDirectoryConfig
        {
        }

        public class EmployeeHRProfileConfig : Base.MyCompanyModel.EmployeeHRProfileConfig
        {
        }

        public class CompanyDirectoryColumnFromHCM : Base.MyCompanyModel.CompanyDirectoryColumnFromHCM
        {
        }

        public class CompanyDirectoryConfigFromHCM : Base.MyCompanyModel.CompanyDirectoryConfigFromHCM
        {
        }
    }
}
