/*
 * Carries three inventory amounts for JSON output; the tuple constructor fills the first two from
 * Item1 and Item2.
 */
using System;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.Financials
{
	// ================================================================================
	public class SummaryInventory
	// ================================================================================
	{
		// ========================================================
		[JsonProperty]
		public double Value { get; set; }
		[JsonProperty]
		public double OnOrder { get; set; }
		[JsonProperty]
		public double Unvouchered { get; set; }
		// ========================================================

		// ========================================================
		public SummaryInventory()
		// ========================================================
		{
			Value = 0;
			OnOrder = 0;
			Unvouchered = 0;
		}
		// ========================================================

		// ========================================================
		public SummaryInventory(Tuple<double, double> inValues)
		// ========================================================
		{
			// Unvouchered is not set here, so it keeps the double default of 0; a null tuple
			// throws.
			Value = inValues.Item1;
			OnOrder = inValues.Item2;
		}
		// ========================================================
	}
	// ================================================================================
}
