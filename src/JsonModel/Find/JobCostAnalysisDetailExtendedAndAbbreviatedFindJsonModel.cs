/*
 * Holds the job cost analysis filter in a form Newtonsoft can read and write: a date range,
 * customer and job text, lists of ids for stores and other groupings, and several enum options.
 * The find-taking constructor copies every field from a model find, and GetModel copies them all
 * back into a new find. The parameterless constructor supplies the defaults used for JSON input.
 * Each enum property is read and written through ZenlavoEnumConverter, which is given one flag
 * value as an extra argument.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class JobCostAnalysisDetailExtendedAndAbbreviatedFindJsonModel
	{
		/// <summary>
		/// Defaults to null, and GetModel passes the same reference on to the find.
		/// </summary>
		[JsonProperty]
		public ValueRange<Date> Date { get; set; }

		[JsonProperty]
		public string Customer { get; set; }

		[JsonProperty]
		public string JobNumber { get; set; }

		/// <summary>
		/// The six id lists default to null rather than to empty lists. They are handed to and from
		/// the find by reference, so a change made to a list through either object shows in the
		/// other.
		/// </summary>
		[JsonProperty]
		public List<int> Stores { get; set; }

		[JsonProperty]
		public List<string> SalesPeople { get; set; }

		[JsonProperty]
		public List<int> CustomerTypes { get; set; }

		[JsonProperty]
		public List<int> AdSources { get; set; }

		[JsonProperty]
		public List<int> ContractTypes { get; set; }

		[JsonProperty]
		public List<int> OrderTypes { get; set; }

		[JsonProperty]
		public List<int> ServiceTypes { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), GrossProfitToIncludeFlag.All)]
		public GrossProfitToIncludeFlag GrossProfitToInclude { get; set; }

		[JsonProperty]
		public ValueRange<double?> GrossProfitToIncludeRange { get; set; }

		[JsonProperty]
		public bool IncludeUnJobcosted { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ClaimsToIncludeFlag.ClaimsOnly)]
		public ClaimsToIncludeFlag Claims { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), JobcostAdjustmentsFlag.Both)]
		public JobcostAdjustmentsFlag JobcostAdjustments { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), JobcostPercentBilledFlag.IncludePercent_PartialBilled)]
		public JobcostPercentBilledFlag JobcostPercentBilled { get; set; }

		[JsonProperty]
		public bool SplitSalesPerson { get; set; }

		[JsonProperty]
		public bool CombineStores { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), SummarizeBy.StoreSalesPersonCustomerType)]
		public SummarizeBy SummarizeByFlag { get; set; }

		/// <summary>
		/// JSON input starts here: the text filters default to empty strings, the lists and ranges
		/// to null, and each enum to a fixed choice.
		/// </summary>
		public JobCostAnalysisDetailExtendedAndAbbreviatedFindJsonModel()
		{
			Date = null;
			Customer = "";
			JobNumber = "";
			Stores = null;
			SalesPeople = null;
			CustomerTypes = null;
			AdSources = null;
			ContractTypes = null;
			OrderTypes = null;
			ServiceTypes = null;
			GrossProfitToInclude = GrossProfitToIncludeFlag.All;
			GrossProfitToIncludeRange = null;
			IncludeUnJobcosted = false;
			Claims = ClaimsToIncludeFlag.ClaimsOnly;
			JobcostAdjustments = JobcostAdjustmentsFlag.Both;
			JobcostPercentBilled = JobcostPercentBilledFlag.ExcludePercent_PartialBilled;
			SplitSalesPerson = false;
			CombineStores = false;
			SummarizeByFlag = SummarizeBy.Store;
		}

		/// <summary>
		/// find must be non-null, because find.Date is read first and a null find throws
		/// NullReferenceException before any property is set.
		/// </summary>
		public JobCostAnalysisDetailExtendedAndAbbreviatedFindJsonModel(JobCostAnalysisDetailExtendedAndAbbreviatedFind find)
		{
			Date = find.Date;
			Customer = find.Customer;
			JobNumber = find.JobNumber;
			Stores = find.Stores;
			SalesPeople = find.SalesPeople;
			CustomerTypes = find.CustomerTypes;
			AdSources = find.AdSources;
			ContractTypes = find.ContractTypes;
			OrderTypes = find.OrderTypes;
			ServiceTypes = find.ServiceTypes;
			GrossProfitToInclude = find.GrossProfitToInclude;
			GrossProfitToIncludeRange = find.GrossProfitToIncludeRange;
			IncludeUnJobcosted = find.IncludeUnJobcosted;
			Claims = find.Claims;
			JobcostAdjustments = find.JobcostAdjustments;
			JobcostPercentBilled = find.JobcostPercentBilled;
			SplitSalesPerson = find.SplitSalesPerson;
			CombineStores = find.CombineStores;
			SummarizeByFlag = find.SummarizeByFlag;
		}

		/// <summary>
		/// Builds a new find that takes this object's values one for one under matching names.
		/// Adding a filter field therefore means adding it to the property list, to both
		/// constructors and to this initializer.
		/// </summary>
		public JobCostAnalysisDetailExtendedAndAbbreviatedFind GetModel()
		{
			return new JobCostAnalysisDetailExtendedAndAbbreviatedFind
			{
				Date = Date,
				Customer = Customer,
				JobNumber = JobNumber,
				Stores = Stores,
				SalesPeople = SalesPeople,
				CustomerTypes = CustomerTypes,
				AdSources = AdSources,
				ContractTypes = ContractTypes,
				OrderTypes = OrderTypes,
				ServiceTypes = ServiceTypes,
				GrossProfitToInclude = GrossProfitToInclude,
				GrossProfitToIncludeRange = GrossProfitToIncludeRange,
				IncludeUnJobcosted = IncludeUnJobcosted,
				Claims = Claims,
				JobcostAdjustments = JobcostAdjustments,
				JobcostPercentBilled = JobcostPercentBilled,
				SplitSalesPerson = SplitSalesPerson,
				CombineStores = CombineStores,
				SummarizeByFlag = SummarizeByFlag,
			};
		}
	}
}
