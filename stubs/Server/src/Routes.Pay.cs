// Part of the stand-in for the vendor's web services: the HR side of pay (paged pay stubs, a pay
// stub's detail, the payroll and HR user options, the W-2 account option the employee saves) and
// the benefits summary. Amounts come from the same seed pay data as Paycheck/* (hours times
// rate, taxes and deductions by rule). These are HR calls: the session's bearer JWT (or, for the
// /BusinessService paths that go through GetJsonData, its AuthToken); 401 without.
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
        /// <summary>The W-2 online-only choice each employee saved (company:employee -> value).</summary>
        private readonly Dictionary<string, bool> _onlineOnlyW2 = new Dictionary<string, bool>();

        private void AddPayRoutes()
        {
            Add("payroll_paystub/client/payroll/pagedpaystubs", c => WithJwt(c, s => PagedPaystubs(c, s)));
            Add("payroll_paystub/client/payroll/paystubdetail", c => WithJwt(c, s => PaystubDetail(c, s)), true);
            Add("payroll_paystub/client/payroll/userOptions", c => WithJwt(c, s => Wire.ToJson(PayrollOptions(s))));
            Add("payroll_paystub/client/payroll/accountOptions", c => WithJwt(c, s => AccountOptions(c, s)));
            Add("BusinessService/json-ps/api-ps/v1/userOptions", c => WithJwt(c, s => Wire.Data(PayrollOptions(s), Interfaces.HCM)));
            Add("api-ta/v1/XXfocustimecard/meta/userOptions", c => WithJwt(c, s => Wire.Data(HROptions(s), Interfaces.HCM)));
            Add("benefits/api/v1/Employee/Enrollment/Summary", c => WithJwt(c, s => BenefitSummary(s)));
            Add("Employees/GetBenefitSummary", c => WithSession(c, Interfaces.EMPLOYEE, false, s => Wire.Data(BenefitSummary(s), Interfaces.EMPLOYEE)));
            Add("api/Paycheck/GetPaycheckList", c => WithJwt(c, s => Envelope(PaycheckList(c, s))), true);
            Add("api/Paycheck/GetPaycheckDetails", c => WithJwt(c, s => PaycheckDetailsHcm(c, s)), true);
            Add("api/Employee/GetEmployeeDirectory", c => WithJwt(c, s => Envelope(EmployeeDirectory(c, s))), true);
            Add("Timecards/GetPayCycleDescriptions", c => WithSession(c, Interfaces.PAYPERIOD, true, s => Wire.List(new[] { new JObject
            {
                ["iSeq"] = 1,
                ["iPayPeriodIndex"] = 0,
                ["cDescription"] = s.Company.payPeriod.lengthDays == 7 ? "Weekly" : s.Company.payPeriod.lengthDays == 14 ? "Biweekly" : "Every " + s.Company.payPeriod.lengthDays + " days"
            } }, Interfaces.PAYPERIOD)));
            Add("Employee/GetEmployeeImages", c => WithSession(c, Interfaces.EMPLOYEE_LIST, true, s => Wire.List(s.Company.employeeImages
                .Where(i => i.employeeSeq == EmployeeSeqOf(c, s)).Select(i => new JObject { ["iEmployeeSeq"] = i.employeeSeq, ["ImageData"] = i.image }).ToList(), Interfaces.EMPLOYEE_LIST)));
        }

        /// <summary>The envelope of the client API's api/... calls: data, status, error, links, meta.</summary>
        private static JObject Envelope(IEnumerable<JToken> pData)
        {
            return new JObject { ["data"] = new JArray(pData), ["status"] = "success", ["error"] = null, ["links"] = null, ["meta"] = null };
        }

        /// <summary>
        /// api/Paycheck/GetPaycheckList/{page}/{size}/{employee}: the employee's paychecks (0 = the
        /// session's own; another only for a supervisor's team), newest first, one page.
        /// </summary>
        private IEnumerable<JToken> PaycheckList(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nPage = pCall.Tail.Count > 0 && int.TryParse(pCall.Tail[0], out int n1) ? Math.Max(1, n1) : 1;
            int nSize = pCall.Tail.Count > 1 && int.TryParse(pCall.Tail[1], out int n2) ? Math.Max(1, n2) : 25;
            int nAsked = pCall.Tail.Count > 2 && int.TryParse(pCall.Tail[2], out int n3) ? n3 : 0;
            int nEmployee = nAsked > 0 && TeamOf(pSession).Any(e => e.employeeSeq == nAsked) ? nAsked : pSession.User.employeeSeq;
            return oCompany.pay.paychecks.Where(p => p.employeeSeq == nEmployee).OrderByDescending(p => p.checkDate)
                .Skip((nPage - 1) * nSize).Take(nSize).Select(p =>
                {
                    var (dStart, dEnd) = oCompany.payPeriod.PeriodOf(p.periodStart);
                    var oPay = Breakdown(oCompany, p);
                    return (JToken)new JObject
                    {
                        ["iPaycheckSeq"] = p.seq,
                        ["iEmployeeSeq"] = p.employeeSeq,
                        ["cPaycheckNumber"] = p.seq.ToString(),
                        ["dPaycheckDate"] = p.checkDate,
                        ["dPayPeriodStart"] = dStart,
                        ["dPayPeriodEnd"] = dEnd,
                        ["nAmount"] = oPay.net,
                        ["nGrossPay"] = oPay.regular + oPay.overtime
                    };
                });
        }

        /// <summary>api/Paycheck/GetPaycheckDetails/{seq}: one of the session employee's pay stubs (0 = the latest); 404 for none.</summary>
        private object PaycheckDetailsHcm(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nSeq = pCall.Tail.Count > 0 && int.TryParse(pCall.Tail[0], out int n) ? n : 0;
            SeedPaycheck oCheck = oCompany.pay.paychecks.Where(p => p.employeeSeq == pSession.User.employeeSeq && (nSeq == 0 || p.seq == nSeq))
                                                        .OrderByDescending(p => p.checkDate).FirstOrDefault();
            if (oCheck == null)
                return new Reply { StatusCode = 404 };
            return Envelope(new[] { Paystub(oCompany, oCheck) });
        }

        /// <summary>
        /// api/Employee/GetEmployeeDirectory/{page}/{size}/{search}: the company's employees whose
        /// first or last name starts with the search ("null" = all; a trailing '*' is the app's
        /// prefix mark), by last name.
        /// </summary>
        private IEnumerable<JToken> EmployeeDirectory(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nPage = pCall.Tail.Count > 0 && int.TryParse(pCall.Tail[0], out int n1) ? Math.Max(1, n1) : 1;
            int nSize = pCall.Tail.Count > 1 && int.TryParse(pCall.Tail[1], out int n2) ? Math.Max(1, n2) : 25;
            string cSearch = pCall.Tail.Count > 2 ? Uri.UnescapeDataString(pCall.Tail[2]).TrimEnd('*').Trim() : "";
            if (cSearch == "null")
                cSearch = "";
            return oCompany.employees
                .Where(e => cSearch == "" || e.firstName.StartsWith(cSearch, StringComparison.OrdinalIgnoreCase) || e.lastName.StartsWith(cSearch, StringComparison.OrdinalIgnoreCase)
                         || e.FullName.StartsWith(cSearch, StringComparison.OrdinalIgnoreCase))
                .OrderBy(e => e.lastName).ThenBy(e => e.firstName)
                .Skip((nPage - 1) * nSize).Take(nSize).Select(e =>
                {
                    SeedUser oLogin = oCompany.users.FirstOrDefault(u => u.employeeSeq == e.employeeSeq);
                    SeedGroupValue oDepartment = e.groupValueSeqs.Select(oCompany.FindGroupValue).FirstOrDefault(v => v != null && !v.latitude.HasValue);
                    SeedGroupValue oLocation = e.groupValueSeqs.Select(oCompany.FindGroupValue).FirstOrDefault(v => v != null && v.latitude.HasValue);
                    return (JToken)new JObject
                    {
                        ["iSeq"] = e.employeeSeq,
                        ["cID"] = e.id,
                        ["cFirstName"] = e.firstName,
                        ["cLastName"] = e.lastName,
                        ["cFullName"] = e.FullName,
                        ["cJobTitle"] = e.jobTitle,
                        ["cDepartment"] = oDepartment?.description,
                        ["cLocation"] = oLocation?.description,
                        ["cWorkEmail"] = oLogin?.email,
                        ["cWorkPhone"] = oLogin?.phone1,
                        ["cCellPhone"] = oLogin?.phone2
                    };
                });
        }

        /// <summary>A paycheck's amounts: regular and overtime pay, each deduction, and net pay.</summary>
        private static (decimal regular, decimal overtime, List<(SeedDeduction rule, decimal amount)> deductions, decimal net) Breakdown(SeedCompany pCompany, SeedPaycheck pCheck)
        {
            var (nRegular, nOvertime) = Gross(pCompany, pCheck);
            var lDeductions = pCompany.pay.deductions.Select(d => (d, DeductionAmount(d, nRegular + nOvertime))).ToList();
            return (nRegular, nOvertime, lDeductions, nRegular + nOvertime - lDeductions.Sum(d => d.Item2));
        }

        /// <summary>The session employee's pay stubs, newest first, between fromDate and toDate (check dates), one page.</summary>
        private object PagedPaystubs(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            DateTime dFrom = pCall.GetDate("fromDate") ?? DateTime.MinValue;
            DateTime dTo = pCall.GetDate("toDate") ?? DateTime.MaxValue;
            int nPage = Math.Max(1, pCall.GetInt(1, "currentPage"));
            int nSize = Math.Max(1, pCall.GetInt(25, "pageSize"));
            SeedEmployee oEmployee = oCompany.FindEmployee(pSession.User.employeeSeq);
            var lChecks = oCompany.pay.paychecks.Where(p => p.employeeSeq == pSession.User.employeeSeq && p.checkDate >= dFrom.Date && p.checkDate <= dTo.Date)
                                                .OrderByDescending(p => p.checkDate).ToList();
            var lPage = lChecks.Skip((nPage - 1) * nSize).Take(nSize).Select(p =>
            {
                var (dStart, dEnd) = oCompany.payPeriod.PeriodOf(p.periodStart);
                return new JObject
                {
                    ["id"] = p.seq,
                    ["checkNumber"] = p.seq,
                    ["periodBeginDate"] = dStart,
                    ["periodEndDate"] = dEnd,
                    ["checkDate"] = p.checkDate,
                    ["amount"] = Breakdown(oCompany, p).net,
                    ["employeeNumber"] = int.TryParse(new string((oEmployee?.id ?? "").Where(char.IsDigit).ToArray()), out int n) ? n : 0
                };
            }).ToList();
            return new JObject
            {
                ["ItemTotal"] = lChecks.Count,
                ["CurrentPage"] = nPage,
                ["PageSize"] = nSize,
                ["TotalPages"] = (lChecks.Count + nSize - 1) / nSize,
                ["TotalRecords"] = lChecks.Count,
                ["PagedList"] = new JArray(lPage)
            };
        }

        /// <summary>One of the session employee's pay stubs with earnings, deductions and year-to-date amounts; 404 for another's.</summary>
        private object PaystubDetail(Call pCall, Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            int nSeq = pCall.Tail.Count > 0 && int.TryParse(pCall.Tail[0], out int n) ? n : 0;
            SeedPaycheck oCheck = oCompany.pay.paychecks.FirstOrDefault(p => p.seq == nSeq && p.employeeSeq == pSession.User.employeeSeq);
            if (oCheck == null)
                return new Reply { StatusCode = 404 };
            return Paystub(oCompany, oCheck);
        }

        /// <summary>
        /// A pay stub: earnings, taxes and deductions with their year-to-date sums, and the totals
        /// (taxes are the deductions marked isTax, the others are after-tax deductions).
        /// </summary>
        private static JObject Paystub(SeedCompany oCompany, SeedPaycheck oCheck)
        {
            SeedEmployee oEmployee = oCompany.FindEmployee(oCheck.employeeSeq);
            decimal nRate = oCompany.pay.rates.FirstOrDefault(r => r.employeeSeq == oCheck.employeeSeq)?.hourlyRate ?? 0;
            var oPay = Breakdown(oCompany, oCheck);
            var lYtd = YearToDate(oCompany, oCheck).Select(p => Breakdown(oCompany, p)).ToList();
            var (dStart, dEnd) = oCompany.payPeriod.PeriodOf(oCheck.periodStart);
            decimal nGross = oPay.regular + oPay.overtime;
            decimal nTax = oPay.deductions.Where(d => d.rule.isTax).Sum(d => d.amount);
            return new JObject
            {
                ["checkId"] = oCheck.seq,
                ["checkNumber"] = oCheck.seq,
                ["checkDate"] = oCheck.checkDate,
                ["periodBeginDate"] = dStart,
                ["periodEndDate"] = dEnd,
                ["companyName"] = oCompany.name,
                ["firstName"] = oEmployee?.firstName,
                ["lastName"] = oEmployee?.lastName,
                ["netCheck"] = oPay.net,
                ["earnings"] = new JArray(
                    new JObject { ["id"] = 1, ["code"] = 1, ["description"] = "Regular", ["hours"] = oCheck.hours, ["rate"] = nRate, ["current"] = oPay.regular, ["ytd"] = lYtd.Sum(y => y.regular), ["unitsOrHours"] = "H" },
                    new JObject { ["id"] = 2, ["code"] = 2, ["description"] = "Overtime", ["hours"] = oCheck.overtimeHours, ["rate"] = nRate * oCompany.pay.overtimeFactor, ["current"] = oPay.overtime, ["ytd"] = lYtd.Sum(y => y.overtime), ["unitsOrHours"] = "H" }),
                ["deductions"] = new JArray(oPay.deductions.Select((d, i) => new JObject
                {
                    ["id"] = i + 1,
                    ["deductionCode"] = i + 1,
                    ["description"] = d.rule.description,
                    ["afterTax"] = !d.rule.isTax,
                    ["current"] = d.amount,
                    ["ytd"] = lYtd.Sum(y => y.deductions[i].amount)
                })),
                ["taxes"] = new JArray(oPay.deductions.Select((d, i) => (d, i)).Where(x => x.d.rule.isTax).Select(x => new JObject
                {
                    ["id"] = x.i + 1,
                    ["code"] = x.i + 1,
                    ["description"] = x.d.rule.description,
                    ["current"] = x.d.amount,
                    ["ytd"] = lYtd.Sum(y => y.deductions[x.i].amount)
                })),
                ["netPayDistributions"] = new JArray(new JObject { ["id"] = 1, ["code"] = 1, ["description"] = "Direct deposit", ["type"] = "Checking", ["current"] = oPay.net }),
                ["totalCurEarnings"] = nGross,
                ["totalCurTax"] = nTax,
                ["totalCurPretaxDeductions"] = 0m,
                ["totalCurAftertaxDeductions"] = nGross - nTax - oPay.net,
                ["totalCurrentNetPay"] = oPay.net,
                ["totalEarningHours"] = oCheck.hours + oCheck.overtimeHours,
                ["totalYtdEarnings"] = lYtd.Sum(y => y.regular + y.overtime),
                ["totalYtdTax"] = lYtd.Sum(y => y.deductions.Where(d => d.rule.isTax).Sum(d => d.amount)),
                ["totalYtdAftertaxDeductions"] = lYtd.Sum(y => y.deductions.Where(d => !d.rule.isTax).Sum(d => d.amount)),
                ["totalYtdNetPay"] = lYtd.Sum(y => y.net)
            };
        }

        private static JObject PayrollOptions(Session pSession)
        {
            bool lPaid = pSession.Company.pay.paychecks.Any(p => p.employeeSeq == pSession.User.employeeSeq);
            return new JObject
            {
                ["PayInformation"] = lPaid,
                ["PayStubs"] = lPaid,
                ["TaxWithholding"] = lPaid,
                ["DDIInformation"] = lPaid,
                ["BasicInformation"] = true,
                ["Status"] = "Active"
            };
        }

        /// <summary>What the HR menu offers the session: its team only to a supervisor, benefits only when enrolled.</summary>
        private static JObject HROptions(Session pSession)
        {
            return new JObject
            {
                ["MyCompany"] = true,
                ["PersonalInformation"] = true,
                ["Dependents"] = false,
                ["TimeOff"] = true,
                ["EmergencyContacts"] = true,
                ["BenefitsSummary"] = pSession.Company.benefitPlans.Any(b => b.employeeSeq == pSession.User.employeeSeq),
                ["MyTeam"] = pSession.User.isUser
            };
        }

        /// <summary>GET: the employee's W-2 delivery choice; POST: saves it (onlineOnlyW2).</summary>
        private object AccountOptions(Call pCall, Session pSession)
        {
            string cKey = ProfileKey(pSession.Company, pSession.User.employeeSeq);
            if (pCall.Method == "POST" || pCall.Method == "PUT")
            {
                bool? lOnline = pCall.GetBool("onlineOnlyW2");
                if (lOnline == null)
                    return new Reply { StatusCode = 400, Text = "onlineOnlyW2 is missing." };
                _onlineOnlyW2[cKey] = lOnline.Value;
            }
            return new JObject { ["onlineOnlyW2"] = _onlineOnlyW2.TryGetValue(cKey, out bool lValue) && lValue };
        }

        /// <summary>The session employee's enrolments by plan type, with totals per paycheck and per year (pay periods in a year times per paycheck).</summary>
        private object BenefitSummary(Session pSession)
        {
            SeedCompany oCompany = pSession.Company;
            var lPlans = oCompany.benefitPlans.Where(b => b.employeeSeq == pSession.User.employeeSeq).ToList();
            int nChecksPerYear = 365 / Math.Max(1, oCompany.payPeriod.lengthDays);
            decimal nEmployee = lPlans.Sum(b => b.employeePerCheck);
            decimal nCompany = lPlans.Sum(b => b.companyPerCheck);
            return new JObject
            {
                ["GroupedEnrollmentPlans"] = new JArray(lPlans.GroupBy(b => b.planType).Select((g, i) => new JObject
                {
                    ["PlanType"] = new JObject { ["Id"] = i + 1, ["Name"] = g.Key, ["UIOrder"] = i + 1 },
                    ["EnrollmentPlans"] = new JArray(g.Select(b => new JObject
                    {
                        ["Plan"] = new JObject { ["Id"] = b.id, ["Name"] = b.name, ["Type"] = b.planType, ["CarrierName"] = b.carrier, ["CustomFields"] = new JArray() },
                        ["Enrollment"] = new JObject
                        {
                            ["PayPeriod"] = "Biweekly",
                            ["StartDate"] = b.start,
                            ["EmployeeContributionPerPayCheck"] = b.employeePerCheck,
                            ["CompanyContributionPerPayCheck"] = b.companyPerCheck,
                            ["TotalPerPayCheck"] = b.employeePerCheck + b.companyPerCheck
                        }
                    }))
                })),
                ["TotalCostDetails"] = new JObject
                {
                    ["EmployeeTotalPerPaycheck"] = nEmployee,
                    ["CompanyTotalPerPaycheck"] = nCompany,
                    ["BenefitsTotalPerPaycheck"] = nEmployee + nCompany,
                    ["EmployeeTotalPerYear"] = nEmployee * nChecksPerYear,
                    ["CompanyTotalPerYear"] = nCompany * nChecksPerYear,
                    ["BenefitsTotalPerYear"] = (nEmployee + nCompany) * nChecksPerYear
                },
                ["ShowCostsOptions"] = 3
            };
        }
    }
}
