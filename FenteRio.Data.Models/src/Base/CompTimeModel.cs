/*
 * Carries compensatory overtime data: CompTimeDto holds an enable flag, header text and three
 * lists of CompTime entries, each with a multiplier, a value and an index.
 */
using System.Collections.ObjectModel;

namespace FenteRio.Data.Models.Base
{
    namespace CompTimeModel
    {

        #region Class Definitions for CompTimeButtons
        public class CompTime
        {
            #region Access Properties
            public decimal nMultiplier { get; set; }
            public decimal nValue { get; set; }
            public int nIndex { get; set; }
            #endregion
        }

        public class CompTimeDto
        {
            public bool lCompTimeEnabled { get; set; }
            /// <summary>
            /// ObservableCollection raises events when items are added or removed, but not when a
            /// CompTime's plain properties change.
            /// </summary>
            public ObservableCollection<string> OTHeader { get; set; }
            public ObservableCollection<CompTime> AvailableOTHours { get; set; }
            public ObservableCollection<CompTime> CompOTHours { get; set; }
            public ObservableCollection<CompTime> OTHoursPaid { get; set; }
            public bool lAllowUOT { get; set; }
        }
        #endregion
    }
}
