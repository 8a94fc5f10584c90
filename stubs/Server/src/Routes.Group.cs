// Part of the stand-in for the vendor's web services: the group calls of the transfer pages that
// the other route files don't answer: the REST form under the client app URI
// (api/Group/GetSecondaryGroupValues/{group}/{valueSeq}/{list}/0/DUMMY/{user}/{employee}/{selected},
// in the {data, status} envelope), the group values of the core GroupService
// (GroupService/GetGroupValue?pGroupNumber=&pPrimaryGroupNumber=&pPrimaryGroupValueSeq=, read
// as ResultSet and DataList) and the cascade linkages of BaseGroupService. Every call needs the
// session's AuthToken, except Group/GetGroupLinkages, which the data access sends without one
// (the company is then the one of the CID in the path).
using System;
using System.Collections.Generic;
using System.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;
using BaseFunctionKey = FenteRio.Data.Models.Base.FunctionKeyModel;

namespace FenteRio.Server
{
    public partial class Routes
    {
        private void AddGroupRoutes()
        {
            Add("api/Group/GetSecondaryGroupValues", c => WithSession(c, Interfaces.GROUP, true, s => Envelope(SecondaryGroupValues(c, s))), true);
            Add("BaseGroupService/GetCascadeGroupLinkages", c => WithSession(c, Interfaces.GROUP, true, s => GroupLinkages(s)));
            Add("GroupService/GetGroupValue", c => WithSession(c, Interfaces.GROUP, true, s => GroupValuesOfGroup(c, s)));
        }

        /// <summary>
        /// A function key's transfer prompts: the caption of each company group (cGroupMsg1..20 by
        /// group number), and the quantities and reason code the seed's key asks for.
        /// </summary>
        private static BaseFunctionKey.FunctionKey WithTransferPrompts(SeedCompany pCompany, SeedFunctionKey pSeedKey, BaseFunctionKey.FunctionKey pKey)
        {
            foreach (SeedGroup g in pCompany.groups.Where(g => g.groupNumber >= 1 && g.groupNumber <= 20))
                typeof(BaseFunctionKey.FunctionKey).GetProperty("cGroupMsg" + g.groupNumber).SetValue(pKey, g.caption);
            pKey.lQtyGood = !string.IsNullOrEmpty(pSeedKey.qtyGood);
            pKey.cQtyGoodMsg = pSeedKey.qtyGood;
            pKey.lQtyScrap = !string.IsNullOrEmpty(pSeedKey.qtyScrap);
            pKey.cQtyScrapMsg = pSeedKey.qtyScrap;
            pKey.lReasonCode = !string.IsNullOrEmpty(pSeedKey.reasonCode);
            pKey.cReasonCodeMsg = pSeedKey.reasonCode;
            return pKey;
        }

        /// <summary>
        /// Group/GetGroupLinkages: the session's company, or, without an AuthToken, the company of
        /// the CID in the path (…/api/{CID}/api/Group/GetGroupLinkages).
        /// </summary>
        private object GroupLinkagesOf(Call pCall)
        {
            if (SessionOf(pCall) != null || pCall.AuthToken != null)
                return WithSession(pCall, Interfaces.GROUP, true, s => GroupLinkages(s));
            string[] aSegments = pCall.Prefix.Split('/', StringSplitOptions.RemoveEmptyEntries);
            SeedCompany oCompany = _state.Seed.companies.FirstOrDefault(co => aSegments.Contains(co.cid));
            if (oCompany == null)
                return Wire.FailList(NoSession, Interfaces.GROUP);
            return GroupLinkages(new Session { Company = oCompany });
        }

        /// <summary>
        /// The values of pGroupNumber; with a primary group value, only those its linkages allow
        /// (marked isGroupLinkageFiltered). The rows go in both ResultSet and DataList, as the
        /// core service reader checks the one and the pages read the other.
        /// </summary>
        private object GroupValuesOfGroup(Call pCall, Session pSession)
        {
            int nGroup = pCall.GetInt(0, "pGroupNumber");
            int nPrimaryGroup = pCall.GetInt(0, "pPrimaryGroupNumber");
            int nPrimarySeq = pCall.GetInt(0, "pPrimaryGroupValueSeq");
            List<JToken> lRows = GroupValueRows(pSession.Company, nGroup, nPrimaryGroup, nPrimarySeq).ToList();
            JObject oAnswer = Wire.List(lRows, Interfaces.GROUP);
            oAnswer["ResultSet"] = new JArray(lRows);
            return oAnswer;
        }

        /// <summary>
        /// The values of a group as the app's GroupValue (group 0: the company's location group, the
        /// one whose values have a GPS position). With a primary group value that has linkages to
        /// the group, only the values they allow.
        /// </summary>
        private static IEnumerable<JToken> GroupValueRows(SeedCompany pCompany, int pGroup, int pPrimaryGroup, int pPrimarySeq)
        {
            SeedGroup oGroup = pGroup == 0 ? pCompany.groups.FirstOrDefault(g => g.values.Any(v => v.latitude.HasValue))
                                           : pCompany.groups.FirstOrDefault(g => g.groupNumber == pGroup);
            if (oGroup == null)
                return new JToken[0];
            SeedGroupValue oPrimary = pPrimarySeq > 0 ? pCompany.FindGroupValue(pPrimarySeq) : null;
            List<SeedGroupLinkage> lLinks = oPrimary == null ? new List<SeedGroupLinkage>()
                : pCompany.groupLinkages.Where(l => l.primaryGroupNumber == pPrimaryGroup && l.secondaryGroupNumber == oGroup.groupNumber
                                                    && string.Equals(l.primaryValue, oPrimary.value, StringComparison.OrdinalIgnoreCase)).ToList();
            return oGroup.values.Where(v => lLinks.Count == 0 || lLinks.Any(l => l.allowedValues.Contains(v.value, StringComparer.OrdinalIgnoreCase)))
                .Select((v, i) => (JToken)new JObject
                {
                    ["iGroupValueSeq"] = v.seq,
                    ["iGroupNumber"] = oGroup.groupNumber,
                    ["GroupNumber"] = oGroup.groupNumber,
                    ["cGroupValue"] = v.value,
                    ["cGroupValueDescription"] = v.description,
                    ["cGroupNumberDescription"] = oGroup.caption,
                    ["iPrimaryGroupNumber"] = lLinks.Count > 0 ? pPrimaryGroup : 0,
                    ["iPrimaryGroupValueSeq"] = lLinks.Count > 0 ? pPrimarySeq : 0,
                    ["isGroupLinkageFiltered"] = lLinks.Count > 0,
                    ["isActive"] = true,
                    ["iSequence"] = i + 1,
                    ["lState"] = 1,
                    ["nGPSLatitude"] = v.latitude,
                    ["nGPSLongitude"] = v.longitude,
                    // the position as GetNearestLocationGroup reads it
                    ["GroupValue_ExLong_1"] = v.latitude?.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    ["GroupValue_ExLong_2"] = v.longitude?.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    ["nGPSRadius"] = v.radius,
                    ["nGpsRadiusUnitType"] = pCompany.gpsRadiusUnitType
                }).ToList();
        }

        /// <summary>
        /// With value 0, the values of the group named first (group 0: the location group, as
        /// GetCurrentLocationGroupList asks); with a value of that group, the values its linkages
        /// allow in their secondary groups.
        /// </summary>
        private IEnumerable<JToken> SecondaryGroupValues(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nGroup = pCall.Tail.Count > 0 && int.TryParse(pCall.Tail[0], out int n1) ? n1 : 0;
            int nValueSeq = pCall.Tail.Count > 1 && int.TryParse(pCall.Tail[1], out int n2) ? n2 : 0;
            if (nValueSeq == 0)
                return GroupValueRows(oCompany, nGroup, 0, 0);
            SeedGroupValue oPrimary = oCompany.FindGroupValue(nValueSeq);
            return oCompany.groupLinkages.Where(l => oPrimary != null && l.primaryGroupNumber == nGroup
                                                     && string.Equals(l.primaryValue, oPrimary.value, StringComparison.OrdinalIgnoreCase))
                .Select(l => l.secondaryGroupNumber).Distinct()
                .SelectMany(g => GroupValueRows(oCompany, g, nGroup, nValueSeq)).ToList();
        }
    }
}
