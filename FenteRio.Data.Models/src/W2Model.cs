/*
 * Extends the base W2 models so that a W2 detail carries a wage and tax statement, and that
 * statement carries a list of per-state rows. Box15To20Details holds one such row, with state
 * wages and tax as strings and local amounts as nullable decimals.
 */
using System.Collections.Generic;
using FenteRio.Data.Models.Base;

namespace FenteRio.Data.Models
{
	namespace W2Model
	{

		public class W2Years : FenteRio.Data.Models.Base.W2Model.W2Years { }

		public class W2Details : FenteRio.Data.Models.Base.W2Model.W2Details
		{
			public FenteRio.Data.Models.W2Model.WageAndTaxStatementDetails wageAndTaxStatement { get; set; }
		}

		public class WageAndTaxStatementDetails : FenteRio.Data.Models.Base.W2Model.WageAndTaxStatementDetails
		{
			public List<FenteRio.Data.Models.W2Model.Box15To20Details> box15To20DetailsList { get; set; }
		}

		public class Box15To20Details
		{
			public int Id { get; set; }
			public string stateName { get; set; }
			public string employerStateId { get; set; }
			public string stateWagesTipsEtc { get; set; }
			public string stateIncomeTax { get; set; }
			public string localDescription { get; set; }
			public decimal? localWagesTipsEtc { get; set; }
			public decimal? localIncomeTax { get; set; }
		}
	}
}
