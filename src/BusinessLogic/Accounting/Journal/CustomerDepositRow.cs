/*
 * Loads customer deposit lines for a month-end close as invoice-level sums of receipts from the
 * Receipt and Header tables. List runs one SQL query and turns each result row into an object
 * through the constructor. The constructor reads columns by position, so both SELECT lists and the
 * constructor must stay in step.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
	public class CustomerDepositRow
	{
		public string Inv_Num { get; set; }
		public string Cust_Name { get; set; }
		public int Store { get; set; }
		public double PostAmt { get; set; }
		public OrderTypeFlag OrderType { get; set; }
		public string PostType { get; set; }
		public double InvoiceTotal { get; set; }
		public Date Del_Date { get; set; }

		/// <summary>
		/// Reads the eight columns by position, matching both SELECT lists. Inv_Type maps to
		/// OrderType through OrderTypeFlagHelper, and the text Del_Date is parsed into a Date.
		/// </summary>
		public CustomerDepositRow(SqlDataReader rs)
		{
			this.Inv_Num = rs.GetString(0);
			this.Cust_Name = rs.GetString(1);
			this.Store = rs.GetInt32(2);
			this.OrderType = OrderTypeFlagHelper.GetOrderType(rs.GetString(3));
			this.PostAmt = rs.GetDouble(4);
			this.PostType = rs.GetString(5);
			this.InvoiceTotal = rs.GetDouble(6);
			this.Del_Date = new Date(rs.GetString(7));
		}

		public static List<CustomerDepositRow> List(Model.Types.Date closeDate, Model.Types.Date previousEndDate)
		{
			List<CustomerDepositRow> returnValue = new List<CustomerDepositRow>();

			using (SqlCommand sc = DbLogon.SqlCommand)
			{
            
				// First part takes receipts paid in the close month on invoices of type '', L or O
				// with ERRM 0, whose AgeFrom is empty or later than both the payment and the close
				// date. It labels the summed Tot_Amt plus Disc_Amt CD when positive and RC
				// otherwise. Second part takes receipts paid by the previous close date on
				// invoices whose AgeFrom falls in the close month, always labelled RC. UNION drops
				// identical rows.
				sc.CommandText = "Select [Receipt].[Inv_Num],[Header].[Cust_Name],[Header].[Store],[Header].[Inv_Type],Sum([Receipt].[Tot_Amt] + [Receipt].[Disc_Amt]) amt,Case When Sum([Receipt].[Tot_Amt] + [Receipt].[Disc_Amt]) > 0 Then 'CD' Else 'RC' End,[Header].[Inv_Total],[Header].[Del_Date] " +
								 " From [Receipt] Join [Header] On [Receipt].[Inv_Num] = [Header].[Inv_Num] AND[Header].[Inv_Type] in ('', 'L', 'O') " +
								 " Where ([Receipt].[Pay_Date] Like @CloseMonthStr) AND ([Receipt].[Pay_Date] < [Header].[AgeFrom] OR [Header].[AgeFrom] = '') and " +
								 " ([Header].[AgeFrom] = '' OR [Header].[AgeFrom] > @CloseDate) and [Header].[ERRM] = 0 " +
								 " Group By [Receipt].[Inv_Num],[Header].[Cust_Name],[Header].[Inv_Type],[Header].[Store],[Header].[Inv_Total],[Header].[Del_Date] " +
								 " union " +
								 " Select [Receipt].[Inv_Num],[Header].[Cust_Name],[Header].[Store],[Header].[Inv_Type],Sum([Receipt].[Tot_Amt] + [Receipt].[Disc_Amt]) amt,'RC',[Header].[Inv_Total],[Header].[Del_Date]" +
								 " From [Receipt] Join [Header] On [Receipt].[Inv_Num] = [Header].[Inv_Num] AND [Header].[Inv_Type] in ('', 'L', 'O') " +
								 " Where ([Receipt].[Pay_Date] <= @PrevCloseDate) AND ([Header].[AgeFrom] like @CloseMonthStr) and [Header].[ERRM] = 0" +
								 " Group By [Receipt].[Inv_Num],[Header].[Cust_Name],[Header].[Inv_Type],[Header].[Store],[Header].[Inv_Total],[Header].[Del_Date] " +
								 " Order By [Header].[Store],[Header].[Cust_Name],[Receipt].[Inv_Num]";

				// The close month is bound as a LIKE pattern built from ToYearMonth, so the text
				// Pay_Date and AgeFrom columns are matched by month.
				SqlHelper.AddWithLikeValue(sc, "@CloseMonthStr", closeDate.ToYearMonth(), true);
				SqlHelper.AddWithValue(sc, "@CloseDate", closeDate);
				SqlHelper.AddWithValue(sc, "@PrevCloseDate", previousEndDate);
				using (SqlDataReader rs = sc.ExecuteReader())
				{
					while (rs.Read())
					{
						returnValue.Add(new CustomerDepositRow(rs));
					}
				}
			}
			return returnValue;
		}

	}
}
