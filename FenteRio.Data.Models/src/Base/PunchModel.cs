/*
 * Holds punch data and related location and time-zone shapes: MobilePunch records one punch with
 * its employee, groups, pay code, GPS and cell tower fields and upload state. Geolocation and
 * cellTowers carry network and cell tower details, and LocationObj, Location and TimeZone are
 * mapped to JSON through JsonProperty names. MobilePunch and IoTAccessControlData relabel their
 * punch dates as UTC on set, while the other classes store their dates as given.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace PunchModel
    {
        public class MobilePunch
        {
            private DateTime _dPunchDate;
            private DateTime _dSupervisorPunchDate;

            /// <summary>
            /// Virtual, so a derived class can override how the id is read or stored; no other
            /// member here is virtual.
            /// </summary>
            public virtual int ID { get; set; }
            /// <summary>
            /// Employee sequences and groups are each one string; this class sets no separator
            /// format for them.
            /// </summary>
            public string cEmployeeSeqs { get; set; }
            public string cGroups { get; set; }
            public string cPunchType { get; set; }
            public bool lIsTransfer { get; set; }
            /// <summary>
            /// Relabels the value as UTC without shifting it: 14:30 local set here reads back as
            /// 14:30 UTC. dSupervisorPunchDate follows the same rule.
            /// </summary>
            public DateTime dPunchDate { get { return _dPunchDate; } set { this._dPunchDate = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }
            public string cEmployeeID { get; set; }
            public string cGPS { get; set; }
            public int nEmployeeKeyType { get; set; }
            public string cMealLockoutEnabled { get; set; }
            public int nPayCode { get; set; }
            public decimal nAmount { get; set; }
            public int nQuantityGood { get; set; }
            public int nQuantityBad { get; set; }
            public string cSupervisorID { get; set; }
            public string cPunchException { get; set; }
            public string cReasonCode { get; set; }

            /// <summary>
            /// Cell tower identifiers are strings, as in cellTowers, so values pass through without
            /// numeric parsing.
            /// </summary>
            public string CellTowerCID { get; set; }
            public string CellTowerLAC { get; set; }
            public string CellTowerMCC { get; set; }
            public string CellTowerMNC { get; set; }
            public DateTime dSupervisorPunchDate { get { return _dSupervisorPunchDate; } set { this._dSupervisorPunchDate = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }
            public int nOverrideAccessTime { get; set; }
            public string PunchFrom { get; set; }
            public string TransferNotes { get; set; }
            public bool isInsertMissedPunch { get; set; }

            // Members the data access and the app read and set.
            public bool lUploaded { get; set; }
            public int nEmployeeSeq { get; set; }
            /// <summary>
            /// OLE automation dates, as DateTime.ToOADate gives them.
            /// </summary>
            public double dLocalDateTime { get; set; }
            /// <summary>
            /// Same double form as dLocalDateTime: the fraction is the time of day, so x.5 is noon
            /// and x.75 is 18:00; neither double carries a DateTimeKind, unlike dPunchDate.
            /// </summary>
            public double iModifiedGPSUTC { get; set; }
            public string cType { get; set; }
            public string cRecordType { get; set; }
            public string cModule { get; set; }
            public string cReportCode { get; set; }
            public string cOldValue { get; set; }
            public string cNewValue { get; set; }
            public string cCustomValue1 { get; set; }
            public string cCustomNotes { get; set; }
        }

        public class Geolocation
        {
            public string homeMobileCountryCode { get; set; }

            public string homeMobileNetworkCode { get; set; }

            public string radioType { get; set; }

            public string carrier { get; set; }

            public string considerIp { get; set; }

            /// <summary>
            /// Null until set, so a reader must check it before iterating.
            /// </summary>
            public List<cellTowers> cellTower { get; set; }
        }

        public class cellTowers
        {
            /// <summary>
            /// Every tower field, numbers such as signal strength included, is a string, so any
            /// value passes through as written.
            /// </summary>
            public string cellId { get; set; }
            public string locationAreaCode { get; set; }
            public string mobileCountryCode { get; set; }
            public string mobileNetworkCode { get; set; }
            public string age { get; set; }
            public string signalStrength { get; set; }
            public string timingAdvance { get; set; }
        }

        public class LocationObj
        {
            /// <summary>
            /// The JSON name location maps onto Locations, so the C# name can differ from the JSON
            /// name.
            /// </summary>
            [JsonProperty("location")]
            public Location Locations { get; set; }
            [JsonProperty("accuracy")]
            public string accuracy { get; set; }
        }


        public class Location
        {

            /// <summary>
            /// Coordinates stay strings, so a caller must parse them to compute with them.
            /// </summary>
            [JsonProperty("lat")]
            public string lat { get; set; }
            [JsonProperty("lng")]
            public string lng { get; set; }
        }

        /// <summary>
        /// Inside this namespace TimeZone means this class, not System.TimeZone, since types of the
        /// enclosing namespace take precedence over the using System import.
        /// </summary>
        public class TimeZone
        {
            /// <summary>
            /// dstOffset and rawOffset are strings, so an offset must be parsed before it is added
            /// to a time.
            /// </summary>
            [JsonProperty("dstOffset")]
            public string dstOffset { get; set; }
            [JsonProperty("rawOffset")]
            public string rawOffset { get; set; }
            [JsonProperty("status")]
            public string status { get; set; }
            [JsonProperty("timeZoneId")]
            public string timeZoneId { get; set; }
            [JsonProperty("timeZoneName")]
            public string timeZoneName { get; set; }
        }


        /// <summary>
        /// TPUNCH has no setter logic, so its Kind stays as assigned.
        /// </summary>
        public class PunchEmpImg
        {
            public string CID { get; set; }
            public DateTime TPUNCH { get; set; }
            public string CIMAGE { get; set; }
            public int NPAYCODE { get; set; }
        }

        public class ClockMissingPunch
        {
            public int IID { get; set; }
            public int ITIMEIID { get; set; }
            public int IEMPSEQ { get; set; }
            public string CFIRSTNAME { get; set; }
            public string CLASTNAME { get; set; }
            public DateTime DWORKDATE { get; set; }
            /// <summary>
            /// tIN and tOUT are nullable, so a record can hold an in time, an out time, or neither.
            /// </summary>
            public DateTime? tIN { get; set; }
            public DateTime? tOUT { get; set; }
            public int nPAYCODE { get; set; }
            public int NSENDFLAG { get; set; }
            public int NUPDATE { get; set; }
            public int nBATCH { get; set; }
        }

        public class IoTAccessControlData
        {
            private DateTime _dPunchDate;
            public string cEmployeeSeqs { get; set; }
            /// <summary>
            /// Same UTC relabeling as MobilePunch.dPunchDate.
            /// </summary>
            public DateTime dPunchDate { get { return _dPunchDate; } set { this._dPunchDate = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }
            public string cEmployeeID { get; set; }
            public int iSiteID { get; set; }
            public int iReceiverID { get; set; }
        }
    }
}
