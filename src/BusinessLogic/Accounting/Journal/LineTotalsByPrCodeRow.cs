/*
 * Sums customer line totals per store and product code for the month of a close date. List runs
 * one grouped query joining CustLine to Header, keeping header invoice types '' and 'L' with ERRM
 * = 0, and matches JobCostDate against a LIKE pattern built from the close date's year-month. Each
 * result row is mapped by position into a LineTotalsByPrCodeRow.
 */
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using System.Data.SqlClient;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
	public class LineTotalsByPrCodeRow
	{
		public int Store { get; set; }
		public string PC { get; set; }
		public double Total { get; set; }

		/// <summary>
		/// Reads columns by position, 0 store, 1 product code, 2 summed line total, so the query's
		/// select order must stay the same.
		/// </summary>
		public LineTotalsByPrCodeRow(SqlDataReader rs)
		{
			Store = rs.GetInt32(0);
			PC = rs.GetString(1);
			Total = rs.GetDouble(2);
		}
		static public List<LineTotalsByPrCodeRow> List(Date closeDate)
		{
			List<LineTotalsByPrCodeRow> list = new List<LineTotalsByPrCodeRow>();
			using (SqlCommand sql = DbLogon.SqlCommand)
			{
				sql.CommandText = 
					"Select " +
						"[Header].[Store]," +
						"[CustLine].[Pr_Code]," +
						"Sum([CustLine].[Line_Tot]) " +
						"From" +
						"[CustLine] " +
						"Join" +
						"[Header] on" +
						"[CustLine].[Inv_Num] = [Header].[Inv_Num] " +
						"AND" +
						"[Header].[Inv_Type] in ('', 'L') Where" +
						"[CustLine].[JobCostDate] Like @P1 " +
						"AND " +
						"[Header].[ERRM] = 0" +
						"Group By" +
						"[Header].[Store]," +
						"[CustLine].[Pr_Code]";
				SqlHelper.AddWithLikeValue(sql, "@P1", closeDate.ToYearMonth(), true);
				using (SqlDataReader rs = sql.ExecuteReader())
				{
					while (rs.Read())
					{
						list.Add(new LineTotalsByPrCodeRow(rs));
					}
				}
			}
			return list;
		}
	}
}
