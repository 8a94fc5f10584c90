namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of TimeOffRequestModel: each type inherits its base model.
    /// </summary>
    namespace TimeOffRequestModel
    {
        public class TimeOffRequest : Base.TimeOffRequestModel.TimeOffRequest
        {
            /// <summary>
            /// The pay code (PayCode.ID) of the request, matched against the pay codes' approval
            /// levels.
            /// </summary>
            public int iPayCodeFID { get; set; }

            /// <summary>
            /// Set by the app's schedule request approval check: 1 approved, -1 declined, 0
            /// undecided.
            /// </summary>
            public int _SchRequestApprovalFlag { get; set; }
        }
    }
}
