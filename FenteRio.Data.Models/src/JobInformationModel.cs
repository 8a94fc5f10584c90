namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of JobInformationModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace JobInformationModel
    {
        public class JobInformation : Base.JobInformationModel.JobInformation
        {
        }

        public class Supervisor : Base.JobInformationModel.Supervisor
        {
        }

        public class EmployeeJob : Base.JobInformationModel.EmployeeJob
        {
        }
    }
}
