/*
 * Copies an employee's year-to-date payroll totals from the business-logic object into a shape
 * Newtonsoft.Json can serialize and deserialize. The private constructor, marked as the JSON
 * constructor, sets every total to zero and every collection to an empty instance, so a
 * deserialized object missing fields still has non-null dictionaries and a non-null list. The
 * public constructor chains to it and overwrites each scalar. It assigns the source's dictionaries
 * directly. It converts each perpetual deduction into a PerpetualYTDTotalsJsonModel appended to
 * the list the private constructor created.
 */
using Zenlavo.BusinessLogic.Payroll.Employee;
using Zenlavo.JsonModel.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite {
	/// <summary>
	/// Summarizes YTD for a given employee
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class YearToDatePayrollTotalsJsonModel {

		/// <summary>
		/// Initializes all values to their defaults; used for JSON converting
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		private YearToDatePayrollTotalsJsonModel() {
			// These zeros last only when JSON omits a field; the public constructor replaces every
			// one of them.
			GrossEarnings = 0;
			FederalGrossEarnings = 0;
			FICAGrossEarnings = 0;

			TotalStateGrossEarnings = 0;
			LocalGrossEarnings = 0;

			FederalWithholding = 0;
			TotalStateWithholding = 0;
			LocalWithholding = 0;

			// Empty dictionaries instead of null let callers enumerate without null checks and
			// serialize as empty JSON objects when no data arrives.
			AdditionalFederalTaxes = new Dictionary<string, double>();
			AdditionalDeductions = new Dictionary<string, double>();

			NetEarnings = 0;

			StateGrossEarnings = new Dictionary<string, double>();
			StateWithholdings = new Dictionary<string, double>();

			// The public constructor appends into this list instead of replacing it, so it must
			// exist before the chained constructor body runs.
			YTDPerpetualDeductions = new List<PerpetualYTDTotalsJsonModel>();
		}

		/// <summary>
		/// Given yearToDatePayrollTotals, converts to the JSON Object
		/// </summary>
		/// <param name="yearToDatePayrollTotals"></param>
		public YearToDatePayrollTotalsJsonModel(YearToDatePayrollTotals yearToDatePayrollTotals) : this() {
			// No null check guards the argument, so passing null throws here; callers must supply
			// an instance.
			GrossEarnings = yearToDatePayrollTotals.GrossEarnings;
			FederalGrossEarnings = yearToDatePayrollTotals.FederalGrossEarnings;
			FICAGrossEarnings = yearToDatePayrollTotals.FICAGrossEarnings;

			TotalStateGrossEarnings = yearToDatePayrollTotals.TotalStateGrossEarnings;
			FederalWithholding = yearToDatePayrollTotals.FederalWithholding;
			TotalStateWithholding = yearToDatePayrollTotals.TotalStateWithholding;
			LocalWithholding = yearToDatePayrollTotals.LocalWithholding;
			
			LocalGrossEarnings = yearToDatePayrollTotals.LocalGrossEarnings;
			
			// Plain assignment shares the source's dictionary instances, so later changes through
			// either object are visible in both.
			AdditionalFederalTaxes = yearToDatePayrollTotals.AdditionalFederalTaxes;
			AdditionalDeductions = yearToDatePayrollTotals.AdditionalDeductions;

			NetEarnings = yearToDatePayrollTotals.NetEarnings;
			
			StateGrossEarnings = yearToDatePayrollTotals.StateGrossEarnings;
			StateWithholdings = yearToDatePayrollTotals.StateWithholdings;

			// Items are added in source order, one JSON model per deduction; a null
			// YTDPerpetualDeductions collection on the source throws here.
			foreach (var obj in yearToDatePayrollTotals.YTDPerpetualDeductions)
				YTDPerpetualDeductions.Add(new PerpetualYTDTotalsJsonModel(obj));
		}

		/// <summary>
		/// GrossEarnings
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double GrossEarnings { get; set; }

		/// <summary>
		/// FederalGrossEarnings
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double FederalGrossEarnings { get; set; }

		/// <summary>
		/// FICAGrossEarnings
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double FICAGrossEarnings { get; set; }

		/// <summary>
		/// TotalStateGrossEarnings
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double TotalStateGrossEarnings { get; set; }
		
		/// <summary>
		/// LocalGrossEarnings
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double LocalGrossEarnings { get; set; }

		/// <summary>
		/// FederalWithholding
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double FederalWithholding { get; set; }
		
		/// <summary>
		/// TotalStateWithholding
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double TotalStateWithholding { get; set; }

		/// <summary>
		/// LocalWithholding
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double LocalWithholding { get; set; }

		/// <summary>
		/// AdditionalFederalTaxes
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public Dictionary<string, double> AdditionalFederalTaxes { get; set; }

		/// <summary>
		/// AdditionalDeductions
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public Dictionary<string, double> AdditionalDeductions { get; set; }


		/// <summary>
		/// NetEarnings
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double NetEarnings { get; set; }

		/// <summary>
		/// StateGrossEarnings
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public Dictionary<string, double> StateGrossEarnings { get; set; }

		/// <summary>
		/// StateWithholdings
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public Dictionary<string, double> StateWithholdings { get; set; }

		/// <summary>
		/// YTDPerpetualDeductions
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public List<PerpetualYTDTotalsJsonModel> YTDPerpetualDeductions { get; set; }
	}
}
