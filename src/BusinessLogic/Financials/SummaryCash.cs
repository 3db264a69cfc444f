/*
 * Lists each cash register table's latest balance together with its account's display name.
 * GetCashSummary first collects the names of user tables named CK followed by a digit. It then
 * takes each table's top row by Chk_Num, Date and SeqNum descending, and the constructor drops the
 * first two characters of the table name to look up the account.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Model.Composite;

namespace Zenlavo.BusinessLogic.Financials
{
	// ================================================================================
	public class SummaryCash
	// ================================================================================
	{
		// ========================================================
		[JsonProperty]
		public string Name { get; set; }
		[JsonProperty]
		public double Balance { get; set; }
		// ========================================================

		// ========================================================
		public SummaryCash()
		// ========================================================
		{
			Name = "";
			Balance = 0;
		}
		// ========================================================

		// ========================================================
		public SummaryCash(string inName,  double inBalance)
		// ========================================================
		{
			// Throws if inName is shorter than two characters; table CK1010 is looked up as
			// account 1010.
			Name = AccountCode.Get(inName.Substring(2),false).ActName_Display;
			Balance = inBalance;
		}
		// ========================================================

		// ========================================================
		public static List<SummaryCash> GetCashSummary()
		// ========================================================
		{
			List<SummaryCash> returnValue = new List<SummaryCash>();

			List<string> cashTables = new List<string>();
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = "Select * from (Select [Name] From Sys.Tables Where [Type] = 'U' and [Name] like '[C][K][0-9]%') register ";
				using (SqlDataReader Dr = cmd.ExecuteReader())
				{
					while (Dr.Read())
					{
						cashTables.Add(Dr.GetString(0));
					}
				}
				// All names are collected and the first reader is closed before these queries
				// because a connection allows only one open reader at a time by default.
				foreach (string iTxt in cashTables)
				{
					cmd.CommandText = " Select Top 1 [balance] From [" + iTxt + "] Order By [Chk_Num] Desc , [Date] Desc , [SeqNum] Desc";
					using (SqlDataReader Dr = cmd.ExecuteReader())
					{
						// A register table with no rows adds no entry.
						if (Dr.Read())
						{
							SummaryCash TT = new SummaryCash(iTxt, Dr.GetDouble(0));
							returnValue.Add(TT);
						}
					}
				}
			}
			return returnValue;
		}
		// ========================================================
	}
	// ================================================================================
}
