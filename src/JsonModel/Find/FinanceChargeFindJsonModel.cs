/*
 * Carries finance charge run settings between JSON and a FinanceChargeFind. The three dates are
 * read and written through ZenlavoDateConverter, and GetModel copies the seven settings into a new
 * FinanceChargeFind.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class FinanceChargeFindJsonModel : AbstractFindFilterJsonModel
	{
		/// <summary>
		/// Defaults for values the JSON omits: dates null, percent 0, Compound false and both lists
		/// null.
		/// </summary>
		[JsonConstructor]
		private FinanceChargeFindJsonModel() : base()
		{
			StatementDate = null;
			FinanceChargeDate = null;
			GeneralLedgerPostDate = null;
			FinanceChargePercent = 0;
			Compound = false;
			Stores = null;
			CustomerTypes = null;
		}

		/// <summary>
		/// Chains to the parameterless constructor, so a null inFCFind leaves those defaults;
		/// otherwise the two lists are shared by reference with the source.
		/// </summary>
		public FinanceChargeFindJsonModel(FinanceChargeFind inFCFind) : this()
		{
			if(inFCFind != null)
			{
				StatementDate = inFCFind.StatementDate;
				FinanceChargeDate = inFCFind.FinanceChargeDate;
				GeneralLedgerPostDate = inFCFind.GeneralLedgerPostDate;
				FinanceChargePercent = inFCFind.FinanceChargePercent;
				Compound = inFCFind.Compound;
				Stores = inFCFind.Stores;
				CustomerTypes = inFCFind.CustomerTypes;
			}
		}

		#region JsonProperty

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date StatementDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date FinanceChargeDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date GeneralLedgerPostDate { get; set; }

		/// <summary>
		/// This is stored as a plain double; nothing here checks its range or scales it, so the
		/// value reaches the model exactly as sent.
		/// </summary>
		[JsonProperty]
		public double FinanceChargePercent { get; set; }

		[JsonProperty]
		public bool Compound { get; set; }

		[JsonProperty]
		public List<int> Stores { get; set; }

		[JsonProperty]
		public List<int> CustomerTypes { get; set; }

		#endregion

		public FinanceChargeFind GetModel()
		{
			FinanceChargeFind fcf = new FinanceChargeFind()
			{
				StatementDate = StatementDate,
				FinanceChargeDate = FinanceChargeDate,
				GeneralLedgerPostDate = GeneralLedgerPostDate,
				FinanceChargePercent = FinanceChargePercent,
				Compound = Compound,
				Stores = Stores,
				CustomerTypes = CustomerTypes
			};

			return fcf;
		}
	}
}
