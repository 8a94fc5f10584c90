namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of MessageModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace MessageModel
    {
        public class Message : Base.MessageModel.Message
        {
        }

        public class MessageScheduleRelation : Base.MessageModel.MessageScheduleRelation
        {
        }

        public class PrivateMessage : Base.MessageModel.PrivateMessage
        {
        }

        public class PublicMessage : Base.MessageModel.PublicMessage
        {
        }

        public class CustomMessage : Base.MessageModel.CustomMessage
        {
        }
    }
}
