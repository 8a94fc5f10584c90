/*
 * One meal or break premium record carrying iTimeId, a type, a level, a status string and an edit
 * flag. Its dDate is not nullable and keeps whatever Kind it is given.
 */
using System;

namespace FenteRio.Data.Models.Base
{
    namespace MealBreakPremiumModel
    {
        public class MealBreakPremium
        {
            public int iid { get; set; }
            public int iTimeId { get; set; }
            public int iType { get; set; }
            public DateTime dDate { get; set; }
            public int iLevel { get; set; }
            public string cStatus { get; set; }
            public bool bAllowEdit { get; set; }
        }
    }
}
