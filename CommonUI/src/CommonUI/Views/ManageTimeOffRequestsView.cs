using PortableResources.Resources;

namespace CommonUI.Views
{
    /// <summary>
    /// The supervisor's time off requests (menu code 76): the same list as
    /// ManageTimeOffRequestsDualView, titled with the requests caption.
    /// </summary>
    public class ManageTimeOffRequestsView : ManageTimeOffRequestsDualView
    {
        public ManageTimeOffRequestsView() : base(AppResources.requests)
        {
        }
    }
}
