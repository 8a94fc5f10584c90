/*
 * Models a yearly wage and tax statement for one employee. W2Years lists the available years, each
 * with a directory and an optional published flag. W2Details ties an employee number, year and
 * directory to employer, employee and statement sections. The statement holds nullable amounts, a
 * list of box 12 entries, three fixed box 14 code and amount pairs, extra items, and state entries
 * that each nest their own local entries. Every collection is an auto-property with no
 * initializer, so it is null until assigned.
 */
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace W2Model
    {

        public class W2Years
        {
            public int year { get; set; }
            public string dir { get; set; }
            /// <summary>
            /// bool? gives three states: null when not set, besides true and false.
            /// </summary>
            public bool? published { get; set; }
        }

        public class W2Details
        {
            public int employeeNumber { get; set; }
            public string directory { get; set; }
            public int year { get; set; }
            public string ssn { get; set; }
            public EmployerDetails employerDetails { get; set; }
            public EmployeeDetails employeeDetails { get; set; }
            public WageAndTaxStatementDetails wageAndTaxStatement { get; set; }
        }

        public class EmployerDetails
        {
            public string employerIdentification { get; set; }
            public string employerName { get; set; }
            public string employerAddress { get; set; }
            public string employerZip { get; set; }
        }

        public class EmployeeDetails
        {
            public string control { get; set; }
            public string employeeName { get; set; }
            public string employeeAddress { get; set; }
            public string employeeZip { get; set; }
        }

        public class WageAndTaxStatementDetails
        {
            /// <summary>
            /// Amounts are decimal?, so a missing value (null) stays distinct from a reported 0.00.
            /// </summary>
            public decimal? wagesTipsOther { get; set; }
            public decimal? federalIncomeTaxWithHeld { get; set; }
            public decimal? socialSecurityWages { get; set; }
            public decimal? socialSecurityTaxWithHeld { get; set; }
            public decimal? medicareWages { get; set; }
            public decimal? medicareTaxWithHeld { get; set; }
            public decimal? socialSecurityTips { get; set; }
            public decimal? allocatedTips { get; set; }
            public decimal? dependentCare { get; set; }
            public decimal? nonqualified { get; set; }

            public List<BoxDetails> w2Box12List { get; set; }

            public bool statutory { get; set; }
            public bool retirement { get; set; }
            public bool thirdPartySick { get; set; }

            /// <summary>
            /// Box 14 has exactly three code and amount slots, unlike box 12, which is a list. A
            /// fourth entry has nowhere to go in this shape.
            /// </summary>
            public string box14TaxCode1 { get; set; }
            public decimal? box14TaxAmount1 { get; set; }

            public string box14TaxCode2 { get; set; }
            public decimal? box14TaxAmount2 { get; set; }

            public string box14TaxCode3 { get; set; }
            public decimal? box14TaxAmount3 { get; set; }

            public List<OtherDetails> otherList { get; set; }

            public List<StateTaxDetails> stateTaxList { get; set; }

        }

        public class BoxDetails
        {
            public int sequence { get; set; }
            public string code { get; set; }
            public decimal? amount { get; set; }
        }

        /// <summary>
        /// Each item carries up to three description and amount pairs; any unused pairs stay null.
        /// </summary>
        public class OtherDetails
        {
            public int Id { get; set; }
            public string description1 { get; set; }
            public decimal? amount1 { get; set; }
            public string description2 { get; set; }
            public decimal? amount2 { get; set; }
            public string description3 { get; set; }
            public decimal? amount3 { get; set; }
        }

        public class StateTaxDetails
        {
            public int sequence { get; set; }
            public string stateName { get; set; }
            public string employerStateId { get; set; }
            public decimal? statesWagesTipsEtc { get; set; }
            public decimal? stateIncomeTax { get; set; }

            /// <summary>
            /// Local entries nest under their state entry, so a statement with two states keeps a
            /// separate local list for each.
            /// </summary>
            public List<LocalTaxDetails> w2LocalList { get; set; }
        }

        public class LocalTaxDetails
        {
            public int id { get; set;  }
            public int sequence { get; set; }
            public string description { get; set; }
            public decimal? localWagesTipsEtc { get; set; }
            public decimal? localIncomeTax { get; set; }
        }
    }
}
