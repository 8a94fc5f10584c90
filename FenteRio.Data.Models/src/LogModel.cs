namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of LogModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace LogModel
    {
        public class LogFile : Base.LogModel.LogFile
        {
        }
    }
}
