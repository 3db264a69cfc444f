/*
 * Holds the inputs for one warehouse receipt against a purchase order, as read from JSON by
 * Json.NET, and carries it out. Receive looks up the purchase order by PONumber and hands it,
 * along with this object, to Receiving.WarehouseReceive; if no order is found, it builds a failure
 * result itself.
 */
using Newtonsoft.Json;
using System;

namespace Zenlavo.Model.BusinessLogic.Receiving.JsonModel
{
	[JsonObject]
	public class WarehouseReceiveParameters
	{
		/// <summary>
		/// Json.NET calls this constructor, then sets only the properties present in the JSON, so
		/// absent strings stay empty rather than null.
		/// </summary>
		[JsonConstructor]
		private WarehouseReceiveParameters()
		{
			Id = "";
			PONumber = "";
			BillOfLading = "";
			DateReceived = Types.Date.Now;
			RollItemNumber = "";
			Quantity = 0.0;
			Location = "";
			RunLot = "";
			DyeLot = "";
			PrintTags = false;
			ASNItemSeqNum = 0;
			SatisfyPo = false;
			Store = 0;
			UnitPrice = 0.0;
		}

		/// <summary>
		/// Chains to the private constructor so callers get the same defaults before Id is set.
		/// </summary>
		public WarehouseReceiveParameters(string id) : this()
		{
			Id = id;
		}


		[JsonProperty] public string Id { get; set; }
		[JsonProperty] public string PONumber { get; set; }
		[JsonProperty] public string BillOfLading { get; set; }
		[JsonProperty][JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))] public Types.Date DateReceived { get; set; }
		[JsonProperty] public string RollItemNumber { get; set; }
		[JsonProperty] public double Quantity { get; set; }
		[JsonProperty] public string Location { get; set; }
		[JsonProperty] public string RunLot { get; set; }
		[JsonProperty] public string DyeLot { get; set; }
		[JsonProperty] public bool PrintTags { get; set; }
		[JsonProperty] public int ASNItemSeqNum { get; set; }
		[JsonProperty] public bool SatisfyPo { get; set; }
		[JsonProperty] public Int32 Store { get; set; }
		[JsonProperty] public double UnitPrice { get; set; }


		public ReceivingResults Receive(string username)
		{
			Composite.PurchaseOrderComposite composite 
				= Composite.PurchaseOrderComposite.Get(PONumber, false, false);

			ReceivingResults results = null;

			// A null composite means the purchase order lookup failed, so receiving is skipped and
			// code 1 is returned.
			if (composite != null)
			{
				results = Receiving.WarehouseReceive(composite, this);
			}
			else
			{
				results = new ReceivingResults("WarehouseReceive");
				results.SetCode(1, "Could not find purchase order");
			}

			return results;
		}
	}
}
