// Model types the data access (and the app) use that no model part declares; declared in the
// namespaces the code names them in.
using System;
using FenteRio.Data.Enumerations;

namespace FenteRio.Data.Models.QRCodeModel
{
    /// <summary>
    /// A scanned QR code: the code, its validity dates and the group it carries.
    /// </summary>
    public class QRCode
    {
        public string Code { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>The groups of a code that carries them; "" for a badge code (date, date, ID only).</summary>
        public string GroupInput { get; set; } = "";
        public string CodeType { get; set; }
    }
}

namespace FenteRio.Data.Models.TimeOffRequestModel
{
    /// <summary>
    /// The approval status of time off requests, sent to and read from the server.
    /// </summary>
    public class TimeOffRequestStatus
    {
        public string Seqs { get; set; }
        public TimeOffRequestStatusCode Status { get; set; }
        public string Comment { get; set; }
        public int ApprovalLevel { get; set; }
        /// <summary>
        /// The range of request statuses (iStatus) the status covers.
        /// </summary>
        public int iMinLevel { get; set; }
        public int iMaxLevel { get; set; }
    }

    /// <summary>
    /// Selects the time off requests whose statuses are read.
    /// </summary>
    public class TimeOffRequestStatusFilterType
    {
        public int iEmpSeq { get; set; }
    }
}

namespace FenteRio.Data.Models.WebApiModel
{
    /// <summary>
    /// The extra information posted with a punch.
    /// </summary>
    public class PunchExtraInfoForSerialization
    {
        public PunchExtraInfoForSerialization(string GPS, int MealLockoutEnabled, string[] CellTowerData, string PunchException, string Barcode,
            string QuantityGood, string QuantityScrap, string ReasonCode, string Comment, string EmployeeSeqs, short PayCode,
            bool CheckPayCodeSchedule, int PunchFrom = -1, string TransferNotes = "")
        {
            this.GPS = GPS;
            this.MealLockoutEnabled = MealLockoutEnabled;
            this.CellTowerData = CellTowerData;
            this.PunchException = PunchException;
            this.Barcode = Barcode;
            this.QuantityGood = QuantityGood;
            this.QuantityScrap = QuantityScrap;
            this.ReasonCode = ReasonCode;
            this.Comment = Comment;
            this.EmployeeSeqs = EmployeeSeqs;
            this.PayCode = PayCode;
            this.CheckPayCodeSchedule = CheckPayCodeSchedule;
            this.PunchFrom = PunchFrom;
            this.TransferNotes = TransferNotes;
        }

        public string GPS { get; set; }
        public int MealLockoutEnabled { get; set; }
        public string[] CellTowerData { get; set; }
        public string PunchException { get; set; }
        public string Barcode { get; set; }
        public string QuantityGood { get; set; }
        public string QuantityScrap { get; set; }
        public string ReasonCode { get; set; }
        public string Comment { get; set; }
        public string EmployeeSeqs { get; set; }
        public short PayCode { get; set; }
        public bool CheckPayCodeSchedule { get; set; }
        public int PunchFrom { get; set; }
        public string TransferNotes { get; set; }
        public bool UpdateTransferNotes { get; set; }
        public int CurrentNotSent { get; set; }
        public string EmployeeGroups { get; set; }
    }
}

namespace FenteRio.Data.Models.Other
{
    /// <summary>
    /// A punch photo kept in the Images table.
    /// </summary>
    public class Image
    {
        public string sFilename { get; set; }
        public int iHeight { get; set; }
        public int iWidth { get; set; }
        public int nOrientation { get; set; }
        public byte[] Image1 { get; set; }
        public int nAcceptStatus { get; set; }
    }
}
