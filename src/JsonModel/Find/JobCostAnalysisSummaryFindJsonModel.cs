/*
 * Converts the job cost analysis summary filter between its model find and JSON. The filter holds
 * a date range, store ids, a claims choice, a percent-billed choice and a combine flag, and both
 * enums are written through ZenlavoEnumConverter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Zenlavo.Model.Types;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Converters;
using Zenlavo.BusinessLogic.SalesReports.JobCostAnalysis;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class JobCostAnalysisSummaryFindJsonModel
	{
		[JsonProperty]
		public ValueRange<Date> Date { get; set; }

		[JsonProperty]
		public List<int> Stores { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ClaimsToIncludeFlag.ClaimsOnly)]
		public ClaimsToIncludeFlag Claims { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), JobcostPercentBilledFlag.ExcludePercent_PartialBilled)]
		public JobcostPercentBilledFlag JobcostPercentBilled { get; set; }

		[JsonProperty]
		public bool Combine { get; set; }

		/// <summary>
		/// JSON input starts from these values, so an omitted Claims reads as ClaimsOnly and an
		/// omitted JobcostPercentBilled reads as ExcludePercent_PartialBilled.
		/// </summary>
		[JsonConstructor]
		public JobCostAnalysisSummaryFindJsonModel()
		{
			Date = null;
			Stores = null;
			Claims = ClaimsToIncludeFlag.ClaimsOnly;
			JobcostPercentBilled = JobcostPercentBilledFlag.ExcludePercent_PartialBilled;
			Combine = false;
		}

		/// <summary>
		/// find must be non-null. Its Stores list is shared with this object, not copied.
		/// </summary>
		public JobCostAnalysisSummaryFindJsonModel(JobCostAnalysisSummaryFind find)
		{
			Date = find.Date;
			Stores = find.Stores;
			Claims = find.Claims;
			JobcostPercentBilled = find.JobcostPercentBilled;
			Combine = find.Combine;
		}

		public JobCostAnalysisSummaryFind GetModel()
		{
			return new JobCostAnalysisSummaryFind
			{
				Date = Date,
				Stores = Stores,
				Claims = Claims,
				Combine = Combine,
				JobcostPercentBilled = JobcostPercentBilled,
			};
		}
	}
}
