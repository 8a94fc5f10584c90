/*
 * Holds one point record: a rule, code and description, with balance, point and hour amounts and
 * three dates. Each date setter relabels the value as UTC, so every stored date reads back with
 * Kind Utc.
 */
using System;

namespace FenteRio.Data.Models.Base
{
    namespace PointModel
    {
        public class Point
        {
            private DateTime _dLastPostDate;
            public int iPointSeq { get; set; }
            public string cPointRule { get; set; }
            public string cDescription { get; set; }
            /// <summary>
            /// DateTime.SpecifyKind changes only the Kind, not the clock value: a local 09:00 set
            /// here reads back as 09:00 UTC, with no offset applied.
            /// </summary>
            public DateTime dLastPostDate { get { return _dLastPostDate; } set { this._dLastPostDate = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }
            public string cPostType { get; set; }
            public decimal nBalance { get; set; }
            public string cNotes { get; set; }
            public string cPointCode { get; set; }
            private DateTime _dPostDate;
            public DateTime dPostDate { get { return _dPostDate; } set { this._dPostDate = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }
            public decimal nPoints { get; set; }
            public decimal nAdjPoints { get; set; }
            public decimal nHours { get; set; }
            public decimal nAdjHours { get; set; }
            private DateTime _dExpireDate;
            public DateTime dExpireDate { get { return _dExpireDate; } set { this._dExpireDate = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }
        }
    }
}
