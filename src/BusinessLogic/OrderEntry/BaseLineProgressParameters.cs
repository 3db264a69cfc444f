/*
 * Carries the baseline report type, report ID and overwrite choice as JSON-serialized fields.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.OrderEntry
{
	public class BaseLineProgressParameters
	{
		[JsonProperty]
		public BaseLineType ReportType;

		[JsonProperty]
		public int ReportID;

		[JsonProperty]
		public bool OverwriteExistingBaseline;
	}
}
