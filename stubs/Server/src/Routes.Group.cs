// Part of the stand-in for the vendor's web services: the group calls of the transfer pages that
// the other route files don't answer: the REST form under the client app URI
// (api/Group/GetSecondaryGroupValues/{group}/{valueSeq}/{list}/0/DUMMY/{user}/{employee}/{selected},
// in the {data, status} envelope) and the cascade linkages of BaseGroupService. Every call needs
// the session's AuthToken.
using System;
using System.Collections.Generic;
using System.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public partial class Routes
    {
        private void AddGroupRoutes()
        {
            Add("api/Group/GetSecondaryGroupValues", c => WithSession(c, Interfaces.GROUP, true, s => Envelope(SecondaryGroupValues(c, s))), true);
            Add("BaseGroupService/GetCascadeGroupLinkages", c => WithSession(c, Interfaces.GROUP, true, s => GroupLinkages(s)));
        }

        /// <summary>
        /// With value 0, the values of the group named first (the location list); with a value of
        /// that group, the values its linkages allow in their secondary groups.
        /// </summary>
        private IEnumerable<JToken> SecondaryGroupValues(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nGroup = pCall.Tail.Count > 0 && int.TryParse(pCall.Tail[0], out int n1) ? n1 : 0;
            int nValueSeq = pCall.Tail.Count > 1 && int.TryParse(pCall.Tail[1], out int n2) ? n2 : 0;
            var lValues = new List<(SeedGroup group, SeedGroupValue value)>();
            if (nValueSeq == 0)
            {
                foreach (SeedGroup g in oCompany.groups.Where(g => g.groupNumber == nGroup))
                    lValues.AddRange(g.values.Select(v => (g, v)));
            }
            else
            {
                SeedGroupValue oPrimary = oCompany.FindGroupValue(nValueSeq);
                foreach (SeedGroupLinkage l in oCompany.groupLinkages.Where(l => oPrimary != null && l.primaryGroupNumber == nGroup
                                                                              && string.Equals(l.primaryValue, oPrimary.value, StringComparison.OrdinalIgnoreCase)))
                    foreach (SeedGroup g in oCompany.groups.Where(g => g.groupNumber == l.secondaryGroupNumber))
                        lValues.AddRange(g.values.Where(v => l.allowedValues.Contains(v.value, StringComparer.OrdinalIgnoreCase)).Select(v => (g, v)));
            }
            return lValues.Select((p, i) => (JToken)new JObject
            {
                ["iGroupValueSeq"] = p.value.seq,
                ["iGroupNumber"] = p.group.groupNumber,
                ["GroupNumber"] = p.group.groupNumber,
                ["cGroupValue"] = p.value.value,
                ["cGroupValueDescription"] = p.value.description,
                ["cGroupNumberDescription"] = p.group.caption,
                ["iSequence"] = i + 1,
                ["lState"] = 1,
                ["nGPSLatitude"] = p.value.latitude,
                ["nGPSLongitude"] = p.value.longitude,
                ["nGPSRadius"] = p.value.radius,
                ["nGpsRadiusUnitType"] = oCompany.gpsRadiusUnitType
            }).ToList();
        }
    }
}
