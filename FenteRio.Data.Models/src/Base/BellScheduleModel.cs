/*
 * Holds one bell schedule entry: two ids, a time as text, a duration and seven weekday flags. Each
 * is an explicit property over a private backing field, and the setters store values with no
 * checks.
 */
using SQLiteNetExtensions.Attributes;

namespace FenteRio.Data.Models.Base
{
    namespace BellScheduleModel
    {

        #region Class Definitions for Bell Schedule

        /// <summary>
        /// Each weekday is its own flag, so an entry can be set for any mix of days. For example,
        /// LMON through LFRI true with LSUN and LSAT false gives a weekday-only entry.
        /// </summary>
        public class BellSchedule
        {

            #region Model Properties

            private int _NBELLID;
            public int NBELLID
            {
                get { return _NBELLID; }
                set { _NBELLID = value; }
            }
            private int _NBELLSCHED;
            public int NBELLSCHED
            {
                get { return _NBELLSCHED; }
                set { _NBELLSCHED = value; }
            }
            /// <summary>
            /// Starts as an empty string rather than null, so reading it before a set never returns
            /// null; its text layout is not checked here.
            /// </summary>
            private string _CTIME = "";
            public string CTIME
            {
                get { return _CTIME; }
                set { _CTIME = value; }
            }
            /// <summary>
            /// A plain int with no unit fixed here and no check against zero or negatives.
            /// </summary>
            private int _NDURATION;
            public int NDURATION
            {
                get { return _NDURATION; }
                set { _NDURATION = value; }
            }
            private bool _LSUN;
            public bool LSUN
            {
                get { return _LSUN; }
                set { _LSUN = value; }
            }
            private bool _LMON;
            public bool LMON
            {
                get { return _LMON; }
                set { _LMON = value; }
            }
            private bool _LTUE;
            public bool LTUE
            {
                get { return _LTUE; }
                set { _LTUE = value; }
            }
            private bool _LWED;
            public bool LWED
            {
                get { return _LWED; }
                set { _LWED = value; }
            }
            private bool _LTHU;
            public bool LTHU
            {
                get { return _LTHU; }
                set { _LTHU = value; }
            }
            private bool _LFRI;
            public bool LFRI
            {
                get { return _LFRI; }
                set { _LFRI = value; }
            }
            private bool _LSAT;
            public bool LSAT
            {
                get { return _LSAT; }
                set { _LSAT = value; }
            }
            #endregion
        }
        #endregion
    }
}
