namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of IotGatewayModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace IotGatewayModel
    {
        public class WIFIInfo : Base.IotGatewayModel.WIFIInfo
        {
        }
    }
}
