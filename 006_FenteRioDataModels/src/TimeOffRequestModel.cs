namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of TimeOffRequestModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace TimeOffRequestModel
    {
        public class TimeOffRequest : Base.TimeOffRequestModel.TimeOffRequest
        {
        }
    }
}
