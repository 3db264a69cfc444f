/*
 * Loads the summed add-on and credit memo totals that share each listed order's invoice number,
 * keyed by order sequence number. One SQL query joins each header to its type 'A' and type 'C'
 * rows grouped by invoice number.
 */
using Zenlavo.Database;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Zenlavo.BusinessLogic.OrderEntry
{
	public class AddOnCreditMemoInfo
	{
		public AddOnCreditMemoInfo()
		{
			OrderSeqnum = 0;
			InvoiceNumber = "";
			AddOnTotal = 0;
			CreditMemoTotal = 0;
		}

		public int OrderSeqnum { get; set; }
		public string InvoiceNumber { get; set; }

		public double AddOnTotal { get; set; }
		public double CreditMemoTotal { get; set; }

		public static Dictionary<int,AddOnCreditMemoInfo> GetAOCMInfo(List<int> inHeaderSeqnums)
		{
			List<string> ids = new List<string>();
			Dictionary<int,AddOnCreditMemoInfo> infos = new Dictionary<int, AddOnCreditMemoInfo>();
			// An empty list skips the query and returns an empty dictionary, so an empty IN ()
			// list is never sent.
			if (inHeaderSeqnums.Count > 0)
			{
				foreach (var item in inHeaderSeqnums)
				{
					ids.Add(item.ToString());
				}
				using (var cmd = DbLogon.SqlCommand)
				{
					// Only headers with a blank Inv_Type, the credit memo or add-on flag set, and
					// at least one matching 'A' or 'C' row are returned; a missing sum reads as 0.
					cmd.CommandText = "SELECT A.SeqNum,IsNull(B.Inv_Num,C.Inv_Num) InvoiceNumber,IsNull(Sum(B.Inv_Total),0) AddOnTotal,IsNull(Sum(C.Inv_Total),0)  CMTotal " +
						"FROM [Header] A WITH(NOLOCK) " +
						"LEFT OUTER JOIN (SELECT Inv_Num, Sum(Inv_Total) Inv_Total FROM [Header] WITH(NOLOCK) WHERE Inv_Type = 'A' GROUP BY Inv_Num) B ON A.Inv_Num = B.Inv_Num " +
						"LEFT OUTER JOIN (SELECT Inv_Num, Sum(Inv_Total) Inv_Total FROM [Header] WITH(NOLOCK) WHERE Inv_Type = 'C' GROUP BY Inv_Num) C On A.Inv_Num = C.Inv_Num " +
						"WHERE A.Inv_Type In ('') AND (A.Incl_CM = 1 OR A.Incl_Add_On = 1) AND IsNull(B.Inv_Num,C.Inv_Num) Is Not Null " +
						"And A.Seqnum IN (" + string.Join(",", ids) + ") GROUP BY A.SeqNum,IsNull(B.Inv_Num,C.Inv_Num)  Order By IsNull(B.Inv_Num,C.Inv_Num)";
					using(var reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							var info = new AddOnCreditMemoInfo();
							info.OrderSeqnum = reader.GetInt32(0);
							info.InvoiceNumber = reader.GetString(1);
							info.AddOnTotal = reader.GetDouble(2);
							info.CreditMemoTotal = reader.GetDouble(3);
							// A second row for the same sequence number makes Add throw and is
							// dropped, so the row with the lowest invoice number stays.
							try
							{
								infos.Add(reader.GetInt32(0), info);
							}
							catch (Exception) { }
						}
					}
				}
			}
			return infos;
		}
	}
}
