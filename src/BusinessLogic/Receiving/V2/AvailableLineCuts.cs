/*
 * Lists the customer order lines tied to an item or a roll through their history rows, joining
 * each row to its order line and order header. Both Get overloads use the COLUMNS select list,
 * which the reader constructor consumes by position. Both log any exception and return an empty
 * list, so to the caller a failed query looks the same as no matches.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Receiving.V2
{
	public class AvailableLineCuts
	{
		#region Constructor

		private AvailableLineCuts()
		{
			InvoiceNumber = "";
			CustomerName = "";
			JobName = "";
			LineNumber = 0;

			Status = OrderLineStatus.Unknown;
			Units = "";
			ProductCode = "";

			LineTotal = 0;
			Quantity = 0;
			Width = 0;
			Style = "";
			Color = "";
		}

		/// <summary>
		/// Reads columns by index in COLUMNS order, so the two must change together. Line_Num is
		/// read as a 16-bit integer and the numeric columns as doubles; these getters do not accept
		/// NULL values.
		/// </summary>
		private AvailableLineCuts(SqlDataReader rs)
			:
			this()
		{
			InvoiceNumber = rs.GetString(0);
			CustomerName = rs.GetString(1);
			JobName = rs.GetString(2);
			LineNumber = rs.GetInt16(3);
			Status = OrderLineStatusMethods.StringToOrderLineStatus(rs.GetString(4));
			Units = rs.GetString(5);
			ProductCode = rs.GetString(6);

			LineTotal = rs.GetDouble(7);
			// This is the history row's Qty, not the order line's own quantity.
			Quantity = rs.GetDouble(8);
			Width = rs.GetDouble(9);
			Style = rs.GetString(10);
			Color = rs.GetString(11);
		}

		#endregion

		#region Properties

		public string InvoiceNumber { get; set; }
		public string CustomerName { get; set; }
		public string JobName { get; set; }
		public int LineNumber { get; set; }

		public OrderLineStatus Status { get; set; }
		public string Units { get; set; }
		public string ProductCode { get; set; }
		public double LineTotal { get; set; }
		public double Quantity { get; set; }
		public double Width { get; set; }
		public string Style { get; set; }
		public string Color { get; set; }

		#endregion

		#region Private Members

		/// <summary>
		/// Every query must alias the history table as HIS, the order line table as C and the
		/// header as H for this list to resolve.
		/// </summary>
		private const string COLUMNS = "H.[Inv_Num],H.[Cust_Name],H.[Job_Name],C.[Line_Num],C.[Status],"
			+ "C.[Units],C.[Pr_Code],C.[Line_Tot],HIS.[Qty],C.[Width],C.[Style],C.[Color]";

		private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

		#endregion

		#region Public Static

		//Called from ReceivingV2 Item
		//	add / modify / move
		public static List<AvailableLineCuts> Get(string itemNumber, int seqnum)
		{
			var available = new List<AvailableLineCuts>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Selects the history rows for one item and sequence number with transaction
					// type 'J', largest quantity first.
					cmd.CommandText = "SELECT " + COLUMNS +
						" FROM [dbo].[ItemHst] HIS WITH(NOLOCK)" +
						" JOIN [dbo].[Custline] C WITH(NOLOCK) ON HIS.[CustLineSeqNum]=C.[SeqNum]" +
						" JOIN [dbo].[Header] H WITH(NOLOCK) ON C.[Inv_Num]=H.[Inv_Num]" +
						" WHERE HIS.[Item_Num]=@ItemNum AND HIS.[SeqNum]=@SeqNum AND HIS.[Trans_Type]='J'" +
						" ORDER BY HIS.[Qty] DESC";
					cmd.AddWithValue("@ItemNum", itemNumber);
					cmd.AddWithValue("@SeqNum", seqnum);
					using (SqlDataReader rs = cmd.ExecuteReader())
						while (rs.Read())
							available.Add(new AvailableLineCuts(rs));
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex, "Failed to load line cuts for item {0}, seq {1}", itemNumber, seqnum);
				available = new List<AvailableLineCuts>();
			}
			return available;
		}

		//Called from ReceivingV2 Roll
		//	return modify
		public static List<AvailableLineCuts> Get(string rollNumber)
		{
			var available = new List<AvailableLineCuts>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Selects the roll's history rows with status 'O', highest amount used first.
					// RollHst must also have a Qty column, since COLUMNS reads HIS.[Qty].
					cmd.CommandText = "SELECT " + COLUMNS +
						" FROM [dbo].[RollHst] HIS WITH(NOLOCK)" +
						" JOIN [dbo].[Custline] C WITH(NOLOCK) ON HIS.[CustLineSeqNum]=C.[SeqNum]" +
						" JOIN [dbo].[Header] H WITH(NOLOCK) ON C.[Inv_Num]=H.[Inv_Num]" +
						" WHERE HIS.[Roll_Num]=@RollNum AND HIS.[Status]='O'" +
						" ORDER BY HIS.[Amt_Used] DESC";
					cmd.AddWithValue("@RollNum", rollNumber);
					using (SqlDataReader rs = cmd.ExecuteReader())
						while (rs.Read())
							available.Add(new AvailableLineCuts(rs));
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex, "Failed to load line cuts for roll {0}", rollNumber);
				available = new List<AvailableLineCuts>();
			}
			return available;
		}

		#endregion
	}
}
