/*
 * Holds daylight saving start and end times, each with its own enable flag. Unset dates read as
 * DateTime.MinValue, so the flags show whether each one applies.
 */
using SQLiteNetExtensions.Attributes;
using System;

namespace FenteRio.Data.Models.Base
{
    namespace DaylightSavingModel
    {

        #region Class Definitions for DayLightSaving
        public class DaylightSaving
        {
            #region Properties
            public DateTime StartDateTime { get; set; }
            public bool IsStartDateTimeEnable { get; set; }
            public DateTime EndDateTime { get; set; }
            public bool IsEndDateTimeEnable { get; set; }
            #endregion
        }
        #endregion
    }
}
