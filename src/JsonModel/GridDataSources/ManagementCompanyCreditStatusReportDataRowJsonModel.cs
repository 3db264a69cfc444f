/*
 * Carries one row of the management company credit status report between the model row type and
 * JSON. The model-taking constructor copies each field over the defaults set by the private
 * constructor. GetModel copies the same six values into a fresh model row, so a round trip keeps
 * them all.
 */
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.GridDataSources
{
	public class ManagementCompanyCreditStatusReportDataRowJsonModel
	{		
		[JsonProperty]
		public string Store { get; set; }

		[JsonProperty]
		public string Main { get; set; }

		[JsonProperty]
		public string Branch { get; set; }

		[JsonProperty]
		public double CreditLimit { get; set; }

		[JsonProperty]
		public double Balance { get; set; }

		[JsonProperty]
		public double RemainingCredit { get; set; }

		/// <summary>
		/// Newtonsoft can call this private constructor because of the attribute. Strings start
		/// empty rather than null, so a JSON object missing Store, Main or Branch yields "" for it,
		/// and a null source row gives all "" and zeros.
		/// </summary>
		[JsonConstructor]
		private ManagementCompanyCreditStatusReportDataRowJsonModel()
		{
			Store = "";
			Main = "";
			Branch = "";
			CreditLimit = 0;
			Balance = 0;
			RemainingCredit = 0;
		}

		public ManagementCompanyCreditStatusReportDataRowJsonModel(Zenlavo.Model.GridDataSources.ManagementCompanyCreditStatusReportDataRow find) : this()
		{
			if (find != null)
			{
				Store = find.Store;
				Main = find.Main;
				Branch = find.Branch;
				CreditLimit = find.CreditLimit;
				Balance = find.Balance;
				RemainingCredit = find.RemainingCredit;
			}
		}

		public Zenlavo.Model.GridDataSources.ManagementCompanyCreditStatusReportDataRow GetModel()
		{
			return new Model.GridDataSources.ManagementCompanyCreditStatusReportDataRow
			{
				Store = this.Store,
				Main = this.Main,
				Branch = this.Branch,
				CreditLimit = this.CreditLimit,
				Balance = this.Balance,
				RemainingCredit = this.RemainingCredit
			};
		}
	}
}
