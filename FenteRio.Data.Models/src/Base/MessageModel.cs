using System;

namespace FenteRio.Data.Models.Base
{
    /// <summary>
    /// Container class only; the message shapes are nested inside it, so references take the form
    /// MessageModel.Message.
    /// </summary>
    namespace MessageModel
    {
        /// <summary>
        /// Message record as stored on the server. Creation time is forced to UTC kind on every
        /// assignment.
        /// </summary>
        public class Message
        {
            /// <summary>
            /// Message Id
            /// </summary>
            public int iSeq { get; set; }

            /// <summary>
            /// Title for the Message
            /// </summary>
            public string cTitle { get; set; }

            /// <summary>
            /// Body of the Message
            /// </summary>
            public string cMessage { get; set; }

            /// <summary>
            /// Message Type Id
            /// </summary>
            public int nMessageType { get; set; }

            /// <summary>
            /// Emp Seq for Sender
            /// looks to be opposite in db 
            /// cross checked HCM and this is around conversation algorithm.
            /// </summary>
            public int iSenderSeq { get; set; }

            /// <summary>
            /// Emp Seq for Recipient
            /// looks to be opposite in db
            /// cross checked HCM and this is around conversation algorithm.
            /// </summary>
            public int iRecipientSeq { get; set; }

            /// <summary>
            /// Sender Employee Type Id
            /// </summary>
            public int nSenderType { get; set; }

            /// <summary>
            /// Recipient Employee Type Id
            /// </summary>
            public int nRecipientType { get; set; }

            /// <summary>
            /// Name of Sender
            /// </summary>
            public string cSenderName { get; set; }

            /// <summary>
            /// Read Indicator
            /// </summary>
            public bool lRead { get; set; }

            /// <summary>
            /// Public Message Indicator
            /// </summary>
            public bool lPublic { get; set; }

            /// <summary>
            /// Highlight Message Indicator
            /// </summary>
            public bool lHighlight { get; set; }

            /// <summary>
            /// From Mobile Indicator
            /// </summary>
            public bool lFromMobile { get; set; }

            /// <summary>
            /// Active Indicator
            /// </summary>
            public bool lActive { get; set; }

            /// <summary>
            /// Uses member _dCreatedDate
            /// </summary>
            public DateTime? dCreatedDate { get { return _dCreatedDate; } set { if (value.HasValue) { _dCreatedDate = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc); } else { _dCreatedDate = value; } } }

            /// <summary>
            /// Linked XA Message Seq
            /// </summary>
            public string iScheduleSeq { get; set; }

            /// <summary>
            /// Scheduled XA Message Status
            /// </summary>
            public string nScheduleStatus { get; set; }

            /// <summary>
            /// Date Created, Time Zone dependant
            /// </summary>
            private DateTime? _dCreatedDate;

            // Members the data access and the app read and set.
            public DateTime rDateTime { get; set; }
            public string cSubject { get; set; }
            public Enumerations.DeleteItemFlag DeleteFlag { get; set; }
        }

        /// <summary>
        /// Message Schedule Relationship
        /// </summary>
        public class MessageScheduleRelation
        {
            /// <summary>
            /// Message Seq
            /// </summary>
            public int iMessageSeq { get; set; }

            /// <summary>
            /// Schedule Seq
            /// </summary>
            public int iScheduleSeq { get; set; }
        }

        /// <summary>
        /// Private Message
        /// </summary>
        public class PrivateMessage
        {
            /// <summary>
            /// Employee ID
            /// </summary>
            public string cEmployeeID { get; set; }

            /// <summary>
            /// Uses member _tCreated
            /// </summary>
            public DateTime tCreated { get { return _tCreated; } set { _tCreated = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }

            /// <summary>
            /// Paired with tCreated and iMessageID to identify a private message on the client.
            /// </summary>
            public string cMessage { get; set; }

            public bool lRead { get; set; }

            /// <summary>
            /// Uses member _tReadDate
            /// </summary>
            public DateTime tReadDate { get { return _tReadDate; } set { _tReadDate = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }

            /// <summary>
            /// Message ID
            /// Used to add in the client to allow for the above and the below to serve as a composite key
            /// </summary>
            public long iMessageID { get; set; }

            /// <summary>
            /// Date Created, Time Zone dependant
            /// </summary>
            private DateTime _tCreated;

            /// <summary>
            /// Date/Time Read, Time Zone dependant
            /// </summary>
            private DateTime _tReadDate;

            // Members the data access and the app read and set.
            public int iSenderSeq { get; set; }
            public int iSenderType { get; set; }
            public int iRecipientSeq { get; set; }
            public int iRecipientType { get; set; }
        }

        /// <summary>
        /// Public Message
        /// </summary>
        public class PublicMessage
        {
            /// <summary>
            /// Uses member <see cref="_tCreated"/>
            /// </summary>
            public DateTime tCreated { get { return _tCreated; } set { _tCreated = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }

            /// <summary>
            /// Public messages carry no id or sender, so a message is told apart only by its
            /// creation time and text.
            /// </summary>
            public string cMessage { get; set; }

            public bool lRead { get; set; }

            /// <summary>
            /// Date Created, Time Zone dependant
            /// </summary>
            private DateTime _tCreated;

            // Members the data access and the app read and set.
            public int iSenderSeq { get; set; }
            public int iSenderType { get; set; }
            public int iRecipientGroupSeq { get; set; }
        }

        /// <summary>
        /// Custom Message
        /// </summary>
        public class CustomMessage
        {
            /// <summary>
            /// A plain integer id with no date fields, so none of the UTC handling in the other
            /// message shapes applies here.
            /// </summary>
            public int iMessageID { get; set; }

            public string cMessageName { get; set; }

            public string cMessageTitle { get; set; }

            public string cMessageBody { get; set; }
        }
    }
}
