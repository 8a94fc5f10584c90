// The schedule request approval helper the multi-level time off approval (MenuMDViewModel) calls;
// written from its use there.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Models.TimeOffRequestModel;
using RequestStatus = FenteRio.Data.Models.Helpers.TimeOffRequestStatus;

namespace FenteRio.Helpers
{
    public static class ScheduleRequestApprovalUtil
    {
        /// <summary>
        /// The requests with their approval flag (_SchRequestApprovalFlag) set from their status:
        /// 1 approved, -1 declined, 0 undecided. Without todayRequests the requests of today are
        /// left out.
        /// </summary>
        public static Task<List<TimeOffRequest>> GetScheduleRequestExt(List<TimeOffRequest> pReqList, bool todayRequests)
        {
            List<TimeOffRequest> reqList = new List<TimeOffRequest>();
            foreach (var req in pReqList)
            {
                if (!todayRequests && req.dWorkDate.Date == DateTime.Today)
                    continue;
                if (req.iStatus == (int)RequestStatus.Approved)
                    req._SchRequestApprovalFlag = 1;
                else if (req.iStatus == (int)RequestStatus.Declined)
                    req._SchRequestApprovalFlag = -1;
                else
                    req._SchRequestApprovalFlag = 0;
                reqList.Add(req);
            }
            return Task.FromResult(reqList);
        }
    }
}
