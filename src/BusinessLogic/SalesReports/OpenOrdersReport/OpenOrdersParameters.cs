using System;
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.BusinessLogic.SalesReports.Common;
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.SalesReports.OpenOrdersReport
{
	/// <summary>
	/// Json.NET builds this object through the parameterless constructor, so any setting missing
	/// from the JSON keeps the default assigned there.
	/// </summary>
	[JsonObject]
	public class OpenOrdersParameters 
	{
		[JsonConstructor]
		public OpenOrdersParameters() 
		{
			// The date bounds start null. The lists and strings start empty rather than null, so
			// readers of a fresh or partly deserialized instance can iterate and compare without
			// null checks.
			MeasureDateFrom = null;
			MeasureDateTo = null;
			EstDeliveryDateFrom = null;
			EstDeliveryDateTo = null;
			Stores = new List<int>();
			Salespersons = new List<string>();
			CustomerTypes = new List<string>();
			ProductCodes = new List<string>();
			IncludeAllLinesAssigned = false;
			Supplier = "";
			// Report defaults to OpenOrdersHeader. The same value is passed to the enum converter
			// below for deserialization.
			Report = WhichReport.OpenOrdersHeader;
			InvoiceNumber = "";
		}

		/// <summary>
		/// Gets or sets the measure date from.
		/// </summary>
		/// <value>The measure date from.</value>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date MeasureDateFrom { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date MeasureDateTo { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date EstDeliveryDateFrom { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date EstDeliveryDateTo { get; set; }

		[JsonProperty]
		public List<int> Stores { get; set; }

		[JsonProperty]
		public List<string> Salespersons { get; set; }

		[JsonProperty]
		public List<string> CustomerTypes { get; set; }

		[JsonProperty]
		public List<string> ProductCodes { get; set; }

		/// <summary>
		/// True if we are only interested in Orders where all lines are assigned
		/// </summary>
		[JsonProperty]
		public bool IncludeAllLinesAssigned { get; set; }

		[JsonProperty]
		public String Supplier { get; set; }

		/// <summary>
		/// Gets or sets the which report.
		/// </summary>
		/// <value>The which report.</value>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), WhichReport.OpenOrdersHeader)]
		public WhichReport Report { get; set; }

		[JsonProperty]
		public String InvoiceNumber { get; set; }
	}
}
