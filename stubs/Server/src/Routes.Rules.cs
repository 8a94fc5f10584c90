// Part of the stand-in for the vendor's web services: what the punch and transfer pages check
// against: group linkages (which secondary group values a primary value may be paired with),
// transfer groups, reason codes, the punch-out questionnaire (submit rules and their answers) and
// missed punches added afterwards. Every call needs the session's AuthToken.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public partial class Routes
    {
        /// <summary>Answers posted per company (the questionnaire results).</summary>
        private readonly List<JObject> _answers = new List<JObject>();

        private void AddRuleRoutes()
        {
            Add("Group/GetGroupLinkages", c => GroupLinkagesOf(c));
            Add("Group/GetGroupLinkageDetails", c => WithSession(c, Interfaces.GROUP, true, s => GroupLinkageDetails(s)));
            Add("Group/GetTransferGroups", c => WithSession(c, Interfaces.GROUP, true, s => TransferGroups(c, s)));
            Add("Reason/GetReasonCodes", c => WithSession(c, Interfaces.PUNCH, true, s => ReasonCodes(c, s)));
            Add("Punch/GetSubmitRuleQuestions", c => WithSession(c, Interfaces.PUNCH, true, s => SubmitRuleQuestions(s)));
            Add("Answer/PostAnswers", c => WithSession(c, Interfaces.PUNCH, false, s => PostAnswers(c, s)));
            Add("Punch/SendSubmitRuleEmail", c => WithSession(c, Interfaces.PUNCH, false, s => SendSubmitRuleEmail(c, s)));
            Add(new[] { "TimesheetDetail/InsertUnconfirmedPunch", "Timesheet/PostUnconfirmedPunches" },
                c => WithSession(c, Interfaces.TIMESHEET_SAVE, true, s => InsertMissedPunches(c, s)));
        }

        /// <summary>
        /// The linkage rule of a punch or transfer: when the punch names a primary group value that
        /// has a linkage, its value of the secondary group must be one the linkage allows
        /// (INVALID_GROUPNUMBER otherwise).
        /// </summary>
        private Outcome CheckLinkage(SeedCompany pCompany, List<int> pGroupValueSeqs)
        {
            var lValues = pGroupValueSeqs.Select(pCompany.FindGroupValue).Where(v => v != null).ToList();
            foreach (SeedGroupLinkage l in pCompany.groupLinkages)
            {
                bool lPrimary = lValues.Any(v => pCompany.GroupOf(v).groupNumber == l.primaryGroupNumber && string.Equals(v.value, l.primaryValue, StringComparison.OrdinalIgnoreCase));
                SeedGroupValue oSecondary = lValues.FirstOrDefault(v => pCompany.GroupOf(v).groupNumber == l.secondaryGroupNumber);
                if (lPrimary && oSecondary != null && !l.allowedValues.Contains(oSecondary.value, StringComparer.OrdinalIgnoreCase))
                    return Outcome.Fail(ErrorCodes.INVALID_GROUPNUMBER, oSecondary.description + " can't be worked at " + l.primaryValue + ".");
            }
            return Outcome.Success();
        }

        private object GroupLinkages(Session pSession)
        {
            var lPairs = pSession.Company.groupLinkages.Select(l => new JObject
            {
                ["iPrimaryGroupNumber"] = l.primaryGroupNumber,
                ["iSecondaryGroupNumber"] = l.secondaryGroupNumber
            }).GroupBy(o => o.ToString()).Select(g => g.First()).ToList();
            return Wire.List(lPairs, Interfaces.GROUP);
        }

        /// <summary>Per linked primary value, its allowed secondary values in the slot of the secondary group number.</summary>
        private object GroupLinkageDetails(Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            var lRows = new List<JObject>();
            foreach (SeedGroupLinkage l in oCompany.groupLinkages)
            {
                SeedGroupValue oPrimary = oCompany.groups.FirstOrDefault(g => g.groupNumber == l.primaryGroupNumber)?.values
                    .FirstOrDefault(v => string.Equals(v.value, l.primaryValue, StringComparison.OrdinalIgnoreCase));
                if (oPrimary == null)
                    continue;
                foreach (string cAllowed in l.allowedValues)
                {
                    JObject oRow = new JObject
                    {
                        ["GroupNumber"] = l.secondaryGroupNumber,
                        ["iPrimaryGroupNumber"] = l.primaryGroupNumber,
                        ["PrimaryGroupNum"] = l.primaryGroupNumber,
                        ["iPrimaryGroupValueSeq"] = oPrimary.seq,
                        ["GroupValue"] = cAllowed
                    };
                    oRow["iSecondaryGroupValue" + l.secondaryGroupNumber] = cAllowed;
                    lRows.Add(oRow);
                }
            }
            return Wire.List(lRows, Interfaces.GROUP);
        }

        /// <summary>The groups a transfer function key lets the employee change (its cGroupNumbers; all groups when none named).</summary>
        private object TransferGroups(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nKey = pCall.GetInt(0, "FunctionKey");
            bool lUser = pCall.GetBool("IsUser") == true && pSession.User.isUser;
            var aKeys = FunctionKeysOf(oCompany, lUser);
            var oKey = aKeys.FirstOrDefault(k => k.iFunctionKeySeq == nKey || k.nCode == nKey);
            var lNumbers = (oKey?.cGroupNumbers ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)
                .Select(x => int.TryParse(x.Trim(), out int n) ? n : 0).Where(n => n > 0).ToList();
            var lGroups = GroupsOf(oCompany).Where(g => lNumbers.Count == 0 || lNumbers.Contains(g.iGroupNumber)).ToList();
            return Wire.List(lGroups, Interfaces.GROUP);
        }

        private object ReasonCodes(Call pCall, Session pSession)
        {
            string cType = pCall.Get("Type", "cType", "ReasonType");
            var lReasons = pSession.Company.reasons.Where(r => cType == null || string.Equals(r.type, cType, StringComparison.OrdinalIgnoreCase))
                .Select(r => new JObject { ["iReasonSeq"] = r.seq, ["cReasonCode"] = r.code, ["cDescription"] = r.description, ["cType"] = r.type })
                .ToList();
            return Wire.List(lReasons, Interfaces.PUNCH);
        }

        /// <summary>The questionnaire, first question first (the app starts at the first one it gets).</summary>
        private object SubmitRuleQuestions(Session pSession)
        {
            var lQuestions = pSession.Company.submitRules.Select(r => new JObject
            {
                ["iSeq"] = r.seq,
                ["cQuestion"] = r.question,
                ["iAnswer"] = 0,
                ["iQuestionType"] = r.yesSeq == 0 && r.noSeq == 0 ? 0 : 1,
                ["iYesSeq"] = r.yesSeq,
                ["iNoSeq"] = r.noSeq,
                ["cRule"] = r.rule,
                ["bEmail"] = r.email,
                ["bReason"] = false,
                ["cReason"] = ""
            }).ToList();
            return Wire.List(lQuestions, Interfaces.PUNCH);
        }

        /// <summary>
        /// The answers of one questionnaire (the app's AnswerList, iAnswer 1 = yes, 2 = no): they
        /// must start at the first question and each must be the question the previous answer leads
        /// to (INCORRECT_DATA otherwise). They are kept; a "no" to a question marked for e-mail
        /// sends the employee's supervisor a private message. The answer is 1 when kept.
        /// </summary>
        private object PostAnswers(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            List<JObject> lAnswers = (pCall.Body as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
            Outcome oOutcome = Outcome.Success();
            int nExpected = oCompany.submitRules.FirstOrDefault()?.seq ?? 0;
            foreach (JObject a in lAnswers)
            {
                SeedSubmitRule oRule = oCompany.submitRules.FirstOrDefault(r => r.seq == ((int?)a["iSeq"] ?? 0));
                int nAnswer = (int?)a["iAnswer"] ?? 0;
                if (oRule == null || oRule.seq != nExpected)
                    oOutcome = Outcome.Fail(ErrorCodes.INCORRECT_DATA, "Question " + a["iSeq"] + " does not follow the previous answer.");
                else if (nAnswer != 1 && nAnswer != 2)
                    oOutcome = Outcome.Fail(ErrorCodes.INCORRECT_DATA, "Question " + oRule.seq + " has no yes/no answer.");
                if (!oOutcome.Ok)
                    break;
                nExpected = nAnswer == 1 ? oRule.yesSeq : oRule.noSeq;
            }
            if (oOutcome.Ok && lAnswers.Count == 0)
                oOutcome = Outcome.Fail(ErrorCodes.INCORRECT_DATA, "No answers were sent.");
            if (!oOutcome.Ok)
                return Wire.Fail(oOutcome, Interfaces.PUNCH);

            SeedEmployee oEmployee = oCompany.FindEmployee(pSession.User.employeeSeq);
            foreach (JObject a in lAnswers)
            {
                SeedSubmitRule oRule = oCompany.submitRules.First(r => r.seq == (int)a["iSeq"]);
                _answers.Add(new JObject { ["ClientID"] = oCompany.clientId, ["iEmployeeSeq"] = pSession.User.employeeSeq, ["iSeq"] = oRule.seq, ["iAnswer"] = a["iAnswer"], ["dAnswered"] = _state.Now() });
                if (oRule.email && (int)a["iAnswer"] == 2 && oEmployee != null && oEmployee.supervisorSeq > 0)
                {
                    oCompany.messages.Add(new SeedMessage
                    {
                        seq = oCompany.messages.Count == 0 ? 1 : oCompany.messages.Max(m => m.seq) + 1,
                        subject = "Punch questionnaire",
                        body = oEmployee.FullName + " answered no to: " + oRule.question,
                        isPublic = false,
                        toEmployeeSeq = oEmployee.supervisorSeq,
                        fromName = oEmployee.FullName,
                        date = _state.Now()
                    });
                }
            }
            return Wire.Data(1, Interfaces.PUNCH);
        }

        /// <summary>
        /// The e-mail of the answers to questions marked for e-mail (the app's list of SubmitRule)
        /// to the employee's supervisor: the server has no mail gateway, so it is printed on the
        /// console. Own or a supervisor's team only (INVALID_ACCESS). The answer is the number of
        /// answers e-mailed.
        /// </summary>
        private object SendSubmitRuleEmail(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nEmployee = pCall.GetInt(pSession.User.employeeSeq, "EmployeeSeq");
            SeedEmployee oEmployee = oCompany.FindEmployee(nEmployee);
            if (oEmployee == null)
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "Employee " + nEmployee + " is not known."), Interfaces.PUNCH);
            if (nEmployee != pSession.User.employeeSeq && !(pSession.User.isUser && oEmployee.supervisorSeq == pSession.User.employeeSeq))
                return Wire.Fail(Outcome.Fail(ErrorCodes.INVALID_ACCESS, "No access to employee " + oEmployee.id + "."), Interfaces.PUNCH);
            SeedEmployee oSupervisor = oCompany.FindEmployee(oEmployee.supervisorSeq);
            var lLines = ((pCall.Body as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                .Where(a => (bool?)a["bEmail"] == true)
                .Select(a => (string)a["cQuestion"] + " " + ((int?)a["iAnswer"] == 1 ? "yes" : "no")).ToList();
            if (lLines.Count > 0)
                _state.Log("[server] e-mail to " + (oSupervisor?.FullName ?? "no supervisor") + " about " + oEmployee.FullName + "'s punch questionnaire: " + string.Join("; ", lLines));
            return Wire.Data(lLines.Count, Interfaces.PUNCH);
        }

        /// <summary>
        /// Missed punches added afterwards (UnconfirmedPunchObj: EmpSeq, UnconfirmedPunchDate): for
        /// the employee itself or a supervisor's team (INVALID_ACCESS), not in the future
        /// (INCORRECT_DATE), not in an approved timesheet (APPROVE_TIMESHEET). Each is kept as an
        /// unconfirmed punch (in after an out, out after an in) and counts in the timesheet; the
        /// supervisor's approval of the timesheet confirms it.
        /// </summary>
        private object InsertMissedPunches(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            var lResults = new List<JObject>();
            foreach (JObject p in (pCall.Body as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
            {
                int nEmployee = (int?)p["EmpSeq"] ?? pSession.User.employeeSeq;
                SeedEmployee oEmployee = oCompany.FindEmployee(nEmployee);
                DateTime? dWhen = p["UnconfirmedPunchDate"]?.Type == JTokenType.Date ? (DateTime?)p["UnconfirmedPunchDate"]
                    : (DateTime.TryParse((string)p["DateString"] + " " + (string)p["TimeString"], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? d : (DateTime?)null);
                Outcome oOutcome = Outcome.Success();
                if (oEmployee == null)
                    oOutcome = Outcome.Fail(ErrorCodes.INVALID_EMPLOYEE, "Employee " + nEmployee + " is not known.");
                else if (nEmployee != pSession.User.employeeSeq && !(pSession.User.isUser && oEmployee.supervisorSeq == pSession.User.employeeSeq))
                    oOutcome = Outcome.Fail(ErrorCodes.INVALID_ACCESS, "No access to employee " + oEmployee.id + ".");
                else if (dWhen == null || dWhen.Value > _state.Now())
                    oOutcome = Outcome.Fail(ErrorCodes.INCORRECT_DATE, "A missed punch needs a time that has passed.");
                else if (_state.Timesheet(oCompany, nEmployee, dWhen.Value).Approved)
                    oOutcome = Outcome.Fail(ErrorCodes.APPROVE_TIMESHEET, "The timesheet of that day is approved.");
                int nSeq = 0;
                if (oOutcome.Ok)
                {
                    PunchRecord oLast = _state.Punches.Where(x => x.ClientID == oCompany.clientId && x.EmployeeSeq == nEmployee && x.PunchTime < dWhen.Value
                                                               && x.FunctionKeyCode != (int)FunctionKeyCode.GROUP_TRANSFER)
                                                      .OrderByDescending(x => x.PunchTime).FirstOrDefault();
                    int nCode = oLast != null && oLast.FunctionKeyCode == (int)FunctionKeyCode.PUNCH_IN ? (int)FunctionKeyCode.PUNCH_OUT : (int)FunctionKeyCode.PUNCH_IN;
                    PunchRecord oPunch = _state.AddPunch(oCompany, nEmployee, dWhen.Value, nCode, string.Join(",", oEmployee.groupValueSeqs), null, null, pCall.DeviceID, p.ToString());
                    oPunch.Unconfirmed = true;
                    nSeq = oPunch.Seq;
                }
                lResults.Add(PostResult(nSeq, oOutcome, oOutcome.Ok ? "Missed punch added" : oOutcome.Description));
            }
            return ListOfResults(lResults, Interfaces.TIMESHEET_SAVE);
        }

        /// <summary>
        /// The punches out of the period that no punch in opened (their punch in is missing): the
        /// timesheet shows each as a row with only its out time.
        /// </summary>
        private List<PunchRecord> LonePunchOuts(SeedCompany pCompany, int pEmployeeSeq, DateTime pFrom, DateTime pTo)
        {
            var lLone = new List<PunchRecord>();
            bool lOpen = false;
            foreach (PunchRecord p in _state.Punches.Where(p => p.ClientID == pCompany.clientId && p.EmployeeSeq == pEmployeeSeq
                                                             && p.PunchTime >= pFrom.Date && p.PunchTime < pTo.Date.AddDays(1))
                                                    .OrderBy(p => p.PunchTime))
            {
                if (p.FunctionKeyCode == (int)FunctionKeyCode.PUNCH_IN)
                    lOpen = true;
                else if (p.FunctionKeyCode == (int)FunctionKeyCode.PUNCH_OUT)
                {
                    if (!lOpen)
                        lLone.Add(p);
                    lOpen = false;
                }
            }
            return lLone;
        }
    }
}
