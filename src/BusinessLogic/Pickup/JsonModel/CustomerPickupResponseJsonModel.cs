/*
 * Turns a CustomerPickupResponse into a JSON-ready shape. It copies the SeqNum, order number,
 * flags and per-line tuples, then adjusts roll-goods quantities for display.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Pickup.JsonModel
{
	[JsonObject(MemberSerialization.OptIn)]
	public class CustomerPickupResponseJsonModel
	{
		[JsonConstructor]
		private CustomerPickupResponseJsonModel()
		{
			SeqNum = 0;

			OrderNumber = "";

			// Lines.
			Lines = new Dictionary<int, CustomerLinePickupData>();

			// Without a response, the model serializes as an error with SeqNum zero and no lines.
			IsError = true;
			IsSatisfied = false;
		}

		public CustomerPickupResponseJsonModel(CustomerPickupResponse response)
		  : this()
		{
			if (response != null)
			{
				// Initial state of SeqNumber.
				// SeqNumber - zero is error condition
				SeqNum = response.SeqNum;

				//OrderNumber.
				OrderNumber = response.OrderNumber;

				//Lines
				foreach (KeyValuePair<int, System.Tuple<double, bool, int>> line in response.Lines)
					Lines.Add(line.Key, new CustomerLinePickupData(line.Value.Item1, line.Value.Item2, line.Value.Item3));

				// Reads every line of the order and, for lines in the response whose product code
				// counts as roll goods, replaces the quantity with its display form. IsError and
				// IsSatisfied still come from the unadjusted response.
				if (!string.IsNullOrWhiteSpace(OrderNumber) && Lines.Count > 0)
				{
					int key;
					using (System.Data.SqlClient.SqlCommand Command = DbLogon.SqlCommand)
					{
						Command.CommandText = "SELECT [Line_Num],[Pr_Code] FROM [dbo].[CustLine] WITH(NOLOCK) WHERE [Inv_Num]=@Inv_Num";
						Command.AddWithValue("@Inv_Num", OrderNumber);
						using (System.Data.SqlClient.SqlDataReader rs = Command.ExecuteReader())
							while (rs.Read())
							{
								key = rs.GetInt16(0);
								if (Lines.ContainsKey(key)
									&& UnitQuantityConversionHelper.IsRollGoods(rs.GetString(1)))
									Lines[key].Quantity = UnitQuantityConversionHelper.AdjustQuantityToDisplay("01", Lines[key].Quantity);
							}
					}
				}

				IsError = response.IsError;
				IsSatisfied = response.IsSatisfied;
			}
		}

		[JsonProperty]
		public int SeqNum { get; private set; }

		[JsonProperty]
		public string OrderNumber { get; private set; }

		[JsonProperty]
		public Dictionary<int, CustomerLinePickupData> Lines { get; private set; }

		[JsonProperty]
		public bool IsError { get; private set; }

		[JsonProperty]
		public bool IsSatisfied { get; private set; }

		public override string ToString()
		{
			return OrderNumber;
		}
	}
}
