/*
 * Holds the punch list screen's search and paging state as public fields on the data context, and
 * pages through the punches stored on the device. GetPunchList loads every stored punch, keeps
 * those of one employee when an employee number is known, sorts them newest first by punch date
 * and cuts out the requested page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using GroupValue = FenteRio.Data.Models.GroupModel.GroupValue;
using MobilePunch = FenteRio.Data.Models.PunchModel.MobilePunch;

namespace FenteRio.DataAccess
{
    public partial class DataContext
    {
        // The search and paging state of the punch list screen.
        public string cRecentSearch = "";
        public string cPayPeriod = "";
        /// <summary>
        /// Page numbers start at 1; 1 and 50 match the fallbacks GetPunchList uses for a
        /// non-positive page and size.
        /// </summary>
        public int nPageNumber = 1;
        public int nPageSize = 50;
        public int nEmployeeSeq = 0;
        public string cFirstNameSearch = "";
        public string cLastNameSearch = "";
        public string cPayCodeSearch = "";
        public bool lTardySearch = false;
        public bool lAbsentSearch = false;
        public bool lMissingPuncSearch = false;
        public bool lOverTimeSearch = false;
        public bool lEarlyOutSearch = false;
        public int FilterOption = 0;
    }

    internal partial class LocalAccess
    {
        /// <summary>
        /// One page of the stored punches, of one employee when pEmployeeSeq is set (otherwise of
        /// pUserEmployeeSeq), newest first. The other filters of the screen are not stored with a
        /// punch and select nothing here.
        /// </summary>
        public async Task<DataResponseList<MobilePunch>> GetPunchList(string pRecentSearch, string pPayPeriod, int pPunchFilter, int pPageNumber, int pPageSize,
            int pEmployeeSeq, int pPunchSortFilter, string pFirstNameSearch, string pLastNameSearch, string pPayCodeSearch, ObservableCollection<GroupValue> pGroupValueList,
            bool pTardySearch, bool pAbsentSearch, bool pMissingPunchSearch, bool pOverTimeSearch, bool pEarlyOutSearch, int pUserEmployeeSeq, int pFilterOption)
        {
            DataResponseList<MobilePunch> response = Tools.GetDefaultResponseList<MobilePunch>();
            try
            {
                // When both numbers are 0, no employee filter is applied and every stored punch
                // can be returned.
                int nEmployeeSeq = pEmployeeSeq != 0 ? pEmployeeSeq : pUserEmployeeSeq;
                // The whole table is read into memory, so filtering, sorting and paging all happen
                // in memory.
                List<MobilePunch> punches = await _db.Table<MobilePunch>().ToListAsync();
                IEnumerable<MobilePunch> selected = punches;
                if (nEmployeeSeq != 0)
                {
                    // The list is comma-separated and each entry is trimmed, so "12, 7" matches
                    // employee 7. A null list is treated as empty and matches nothing.
                    selected = selected.Where(p => (p.cEmployeeSeqs ?? "").Split(',').Any(s => s.Trim() == nEmployeeSeq.ToString()));
                }
                int nPageSize = pPageSize > 0 ? pPageSize : 50;
                int nPage = pPageNumber > 0 ? pPageNumber : 1;
                // Page 3 with size 50 skips 100 rows and returns rows 101 to 150; a page past the
                // end gives an empty list.
                response.DataList = new ObservableCollection<MobilePunch>(selected.OrderByDescending(p => p.dPunchDate).Skip((nPage - 1) * nPageSize).Take(nPageSize));
                Tools.SetDataResponseList(ref response, ErrorCodes.Success, Interfaces.LocalAccess_DataBaseConnectionFailed);
            }
            catch (Exception ex)
            {
                // On failure the list stays as the default response created above and only the
                // error code marks the failure.
                Tools.SetDataResponseList(ref response, ErrorCodes.DataBaseConnectionFailed, Interfaces.LocalAccess_DataBaseConnectionFailed);
                Tools.PostError(ex);
            }
            return response;
        }
    }
}
