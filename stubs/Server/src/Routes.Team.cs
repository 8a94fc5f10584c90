// Part of the stand-in for the vendor's web services: the lockout check of a team transfer
// (api/Lockout/CheckLockout, DataContext.CheckLockout) and the paged group values the phone keeps
// for its transfer templates (Group/GetPagedGroupValues). Teams and their transfer templates are
// kept on the phone; a team punch or transfer is Punch/PostPunches with the members.
using System;
using System.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public partial class Routes
    {
        private void AddTeamTransferRoutes()
        {
            Add("Lockout/CheckLockout", c => WithSession(c, Interfaces.LOCKOUT, false, s => CheckLockout(c, s)));
            Add("Group/GetPagedGroupValues", c => PagedGroupValues(c));
        }

        /// <summary>
        /// Group/GetPagedGroupValues, the group values the phone keeps (a template's values are
        /// read from them), sent without an AuthToken: the values of GroupNumber (with fGroupNumber
        /// and fGroupValue, those its linkages allow) of the session's company, or of the company of
        /// the CID in the path, a page at a time.
        /// </summary>
        private object PagedGroupValues(Call pCall)
        {
            SeedCompany oCompany = SessionOf(pCall)?.Company
                ?? _state.Seed.companies.FirstOrDefault(co => pCall.Prefix.Split('/', StringSplitOptions.RemoveEmptyEntries).Contains(co.cid));
            if (oCompany == null)
                return Wire.Fail(NoSession, Interfaces.GROUP);
            var lRows = GroupValueRows(oCompany, pCall.GetInt(0, "GroupNumber"), pCall.GetInt(0, "fGroupNumber"), pCall.GetInt(0, "fGroupValue")).ToList();
            return Wire.Data(Paged(lRows, pCall), Interfaces.GROUP);
        }

        /// <summary>
        /// The group values (GroupValues, comma-separated seqs) a transfer would go to, checked at
        /// the server's time: a location where shifts are worked is locked out when none of its
        /// shifts of the day has begun (or begins within the company's scheduleEarlyMinutes) and
        /// not yet ended. Answers the first locked value (its seq as cGroupValue, as the app
        /// compares it), or NO_DATA when none is locked.
        /// </summary>
        private object CheckLockout(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            DateTime dNow = _state.Now();
            TimeSpan tEarly = TimeSpan.FromMinutes(oCompany.lockout?.scheduleEarlyMinutes ?? 0);
            foreach (string cSeq in (pCall.Get("GroupValues", "pGroupValues") ?? "").Split(','))
            {
                if (!int.TryParse(cSeq.Trim(), out int nSeq) || nSeq <= 0)
                    continue;
                var lShifts = oCompany.schedules.Where(s => s.groupValueSeq == nSeq).ToList();
                if (lShifts.Count == 0)
                    continue;
                bool lOpen = lShifts.Any(s => s.weekDays.Contains((int)dNow.DayOfWeek)
                                              && dNow.TimeOfDay >= TimeSpan.Parse(s.start) - tEarly
                                              && dNow.TimeOfDay <= TimeSpan.Parse(s.end));
                if (!lOpen)
                {
                    SeedGroupValue oValue = oCompany.FindGroupValue(nSeq);
                    return Wire.Data(new JObject
                    {
                        ["iGroupNumber"] = oCompany.GroupOf(oValue)?.groupNumber ?? 0,
                        ["iGroupValueSeq"] = nSeq,
                        ["cGroupValue"] = nSeq.ToString(),
                        ["cGroupValueDescription"] = oValue?.description
                    }, Interfaces.LOCKOUT);
                }
            }
            return Wire.Fail(Outcome.Fail(ErrorCodes.NO_DATA, "No lockout of these groups at this time."), Interfaces.LOCKOUT);
        }
    }
}
