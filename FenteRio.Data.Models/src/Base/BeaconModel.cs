namespace FenteRio.Data.Models.Base
{
    /// <summary>
    /// Container for beacon detection.
    /// </summary>
    namespace BeaconModel
    {

        #region Class Definitions for BeaconNearBy

        /// <summary>
        /// Class used to host the near by beacon
        /// </summary>
        public class BeaconNearBy
        {
            #region Model Properties

            /// <summary>
            /// Every string backing field starts as an empty string, so the getters never return
            /// null unless null is assigned.
            /// </summary>
            private string _UUID = "";
            /// UUID       
            ///  format:E2C56DB5-DFFB-48D2-B060-D0F5A71096E0
            ///  8-4-4-4-12 
            public string UUID
            {
                get { return _UUID; }
                set { _UUID = value; }
            }

            /// <summary>
            /// UUID with the dashes removed and split into two 16-character halves; for
            /// E2C56DB5-DFFB-48D2-B060-D0F5A71096E0 it gives E2C56DB5DFFB48D2 and B060D0F5A71096E0.
            /// </summary>
            private string _UUID_1 = "";
            /// <summary>
            /// UUID first 16 digit
            /// format:E2C56DB5DFFB48D2
            /// must be 16 digit 
            /// have data besed all the time, 
            /// but can not have data if the device is not swift on android
            /// </summary>
            public string UUID_1
            {
                get { return _UUID_1; }
                set { _UUID_1 = value; }
            }

            /// <summary>
            /// The second half; concatenating UUID_1 and UUID_2 gives the 32 hex digits of UUID
            /// without dashes.
            /// </summary>
            private string _UUID_2 = "";
            /// <summary>
            /// UUID last 16 digit
            /// format:B060D0F5A71096E0
            /// must be 16 digit 
            /// have data besed all the time, 
            /// but can not have data if the device is not swift on android
            /// </summary>
            public string UUID_2
            {
                get { return _UUID_2; }
                set { _UUID_2 = value; }
            }

            private string _Major = "";
            /// <summary>
            /// Major Value
            /// </summary>
            public string Major
            {
                get { return _Major; }
                set { _Major = value; }
            }

            private string _Minor = "";
            /// <summary>
            /// Minor Value
            /// </summary>
            public string Minor
            {
                get { return _Minor; }
                set { _Minor = value; }
            }

            private string _UniqueId = "";
            /// <summary>
            /// Unique Id
            /// </summary>
            public string UniqueId
            {
                get { return _UniqueId; }
                set { _UniqueId = value; }
            }

            /// <summary>
            /// The only field with a default other than empty, so a beacon with no reported power
            /// is treated as power 5.
            /// </summary>
            private string _TransmissionPower = "5";
            /// <summary>
            /// Transmissionpower
            /// </summary>
            public string TransmissionPower
            {
                get { return _TransmissionPower; }
                set { _TransmissionPower = value; }
            }

            private string _SerialNUmber = "";
            /// <summary>
            /// SerialNUmber
            /// </summary>
            public string SerialNUmber
            {
                get { return _SerialNUmber; }
                set { _SerialNUmber = value; }
            }

            /// <summary>
            /// Signal strength as reported by the device, usually negative; a value nearer zero
            /// means a stronger signal.
            /// </summary>
            private int _RSSI;
            /// <summary>
            /// received signal strength indicator
            /// RSSI
            /// </summary>
            public int RSSI
            {
                get { return _RSSI; }
                set { _RSSI = value; }
            }

            /// <summary>
            /// Distance estimate in meters, compared against settings such as
            /// nBeaconTriggerDistance.
            /// </summary>
            private double _EntryAcc;
            /// <summary>
            /// meters
            /// </summary>
            public double EntryAcc
            {
                get { return _EntryAcc; }
                set { _EntryAcc = value; }
            }

            /// <summary>
            /// Counts detection passes, so a beacon can be judged live or lost across several scans
            /// rather than a single one.
            /// </summary>
            private int _Counter;
            /// <summary>
            /// Nearby beacons checking counter
            /// </summary>
            public int Counter
            {
                get { return _Counter; }
                set { _Counter = value; }
            }

            private bool _IsLive;
            /// <summary>
            /// Whether or not the beacon is live
            /// (within range and able to be recognized)
            /// </summary>
            public bool IsLive
            {
                get { return _IsLive; }
                set { _IsLive = value; }
            }

            private string _Description = "";
            /// <summary>
            /// Description
            /// </summary>
            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            private string _Function = "";
            /// <summary>
            /// Function
            /// </summary>
            public string Function
            {
                get { return _Function; }
                set { _Function = value; }
            }

            private string _Group = "";
            /// <summary>
            /// Group
            /// </summary>
            public string Group
            {
                get { return _Group; }
                set { _Group = value; }
            }
            private string _GroupValue = "";
            /// <summary>
            /// GroupValue
            /// </summary>
            public string GroupValue
            {
                get { return _GroupValue; }
                set { _GroupValue = value; }
            }
            /// <summary>
            /// A string, not a TimeSpan, so its format is set by the sender.
            /// </summary>
            private string _ElapsedTime = "";
            /// <summary>
            /// ElapsedTime
            /// </summary>
            public string ElapsedTime
            {
                get { return _ElapsedTime; }
                set { _ElapsedTime = value; }
            }

            #endregion
        }
        #endregion
    }
}
