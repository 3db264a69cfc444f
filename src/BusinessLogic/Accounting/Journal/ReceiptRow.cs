/*
 * Loads receipts whose pay date falls in the month of a close date, each joined to its invoice
 * header. BASE_QUERY keeps only receipts with a nonzero SeqNum whose header has ERRM = 0 and
 * invoice type '', 'L' or 'O', and rounds both amounts to two places in SQL. List binds the
 * year-month as a LIKE parameter and hands each reader row to the private constructor, which maps
 * columns by position.
 */
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Data.SqlClient;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
	public class ReceiptRow
	{
		/// <summary>
		/// Column positions must match BASE_QUERY's select list; column 11 is the header's invoice
		/// type rather than a receipt field.
		/// </summary>
		private ReceiptRow(SqlDataReader rs)
		{
			Chk_Act = rs.GetString(0);
			Cust_Name = rs.GetString(1);
			Disc_Act = rs.GetString(2);
			Disc_Amt = rs.GetDouble(3);
			Disc_Sub = rs.GetInt32(4);
			Inv_Num = rs.GetString(5);
			// Pay_Date comes back as a string and is parsed into a Date.
			Pay_Date = new Date(rs.GetString(6));
			Recp_Num = rs.GetInt32(7);
			Recp_Type = ReceiptTypeHelper.GetReceiptType(rs.GetString(8));
			Store_Loc = rs.GetInt32(9);
			Tot_Amt = rs.GetDouble(10);
			// IsClaim is true only for invoice type "L"; types "" and "O" give false.
			IsClaim = (rs.GetString(11) == "L");
		}

		public string Chk_Act { get; set; }
		public string Cust_Name { get; set; }
		public string Disc_Act { get; set; }
		public double Disc_Amt { get; set; }
		public int Disc_Sub { get; set; }
		public string Inv_Num { get; set; }
		public Date Pay_Date { get; set; }
		public int Recp_Num { get; set; }
		public ReceiptType Recp_Type { get; set; }
		public int Store_Loc { get; set; }
		public double Tot_Amt { get; set; }
		public bool IsClaim { get; set; }

		static public List<ReceiptRow> List(Date inCloseDate)
		{
			List<ReceiptRow> list = new List<ReceiptRow>();
			using (SqlCommand sql = DbLogon.SqlCommand)
			{
				sql.CommandText = BASE_QUERY;
				SqlHelper.AddWithLikeValue(sql, "@P1", inCloseDate.ToYearMonth(), true);
				using (SqlDataReader rs = sql.ExecuteReader())
				{
					while (rs.Read())
					{
						list.Add(new ReceiptRow(rs));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Disc_Amt and Tot_Amt are rounded in SQL, so the doubles read at columns 3 and 10 already
		/// hold two-place values.
		/// </summary>
		static private string BASE_QUERY =
			"Select " +
				"[Receipt].[Chk_Act]," +
				"[Receipt].[Cust_Name]," +
				"[Receipt].[Disc_Act]," +
				"Round([Receipt].[Disc_Amt],2)," +
				"[Receipt].[Disc_Sub]," +
				"[Receipt].[Inv_Num]," +
				"[Receipt].[Pay_Date]," +
				"[Receipt].[Recp_Num]," +
				"[Receipt].[Recp_Type]," +
				"[Receipt].[Store_Loc]," +
				"Round([Receipt].[Tot_Amt],2)," +
				"[Header].[Inv_Type] " +
				"From " +
				"[Receipt] " +
				"Join " +
				"[Header] On " +
				"[Receipt].[Inv_Num] = [Header].[Inv_Num] " +
				"Where " +
				"[Receipt].[Pay_Date] Like @P1 " +
				"and " +
				"[Receipt].[SeqNum] != 0 " +
				"And " +
				"[Header].[Inv_Type] in ('','L','O') " +
				"and " +
				"[Header].[ERRM] = 0";
	}
}
