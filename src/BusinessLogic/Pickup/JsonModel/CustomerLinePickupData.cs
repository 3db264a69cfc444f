using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenlavo.BusinessLogic.Pickup.JsonModel
{
	// Built from KeyValuePair<int, Tuple<double, bool, int>>:
	//	int = CustomerPickUpDetail_Line_Num
	//	double = CustomerPickUpDetail_Qty
	//	bool = whether the pickup satisfies the line.
	//	int = CustomerPickUpDetail_SeqNum per line, so that its CustomerPickUpDetail.PickupHeaderSeqNum can be set properly.

	[JsonObject(MemberSerialization.OptIn)]
	public class CustomerLinePickupData
	{
		[JsonConstructor]
		private CustomerLinePickupData()
		{
			this.PickupLineSeqnum = 0;
			this.Quantity = 0.0;
			this.Satisfied = false;
		}

		/// <summary>
		/// The argument order differs from the tuple order: quantity, satisfied, then the detail
		/// SeqNum.
		/// </summary>
		public CustomerLinePickupData(double quantity, bool satisfied, int pickLineSeqnum)
		{
			this.PickupLineSeqnum = pickLineSeqnum;
			this.Quantity = quantity;
			this.Satisfied = satisfied;
		}

		[JsonProperty]
		public int PickupLineSeqnum { get; internal set; }

		/// <summary>
		/// Internal setter, so the JSON model can replace this value with its display-converted
		/// quantity.
		/// </summary>
		[JsonProperty]
		public double Quantity { get; internal set; }

		[JsonProperty]
		public bool Satisfied { get; private set; }
	}
}
