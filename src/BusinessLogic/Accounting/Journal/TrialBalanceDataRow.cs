/*
 * Represents a trial-balance line and builds lists of them, either from a JournalClose's GL
 * balances or from a temporary virtual GL table queried for one month. The data constructors round
 * amounts to two places and set Activity to EndingBalance minus BeginningBalance. Both
 * GetTrialBalance overloads can drop inactive, all-zero accounts, then append one row per account
 * summed across stores and labelled "[Combined]"; combining discards the per-store rows.
 * WriteRecord writes CSV columns, and the _combine value captured at construction decides which
 * rows are written.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using System.Data.SqlClient;
using NLog;
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
	[JsonObject(MemberSerialization.OptIn)]
	public class TrialBalanceDataRow : ICSVWriter
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(TrialBalanceDataRow).FullName);

		/// <summary>
		/// Combine setting captured at construction and carried by the copy constructor;
		/// WriteRecord reads it to pick the rows that reach the CSV.
		/// </summary>
		private bool _combine;

		/// <summary>
		/// Used by Json.NET and chained by both data constructors, so strings start empty and
		/// amounts start at zero.
		/// </summary>
		[JsonConstructor]
		private TrialBalanceDataRow()
		{
			DisplayStore = "";
			AccountName = "";
			AccountCode = "";
			BeginningBalance = 0d;
			Debit = 0d;
			Credit = 0d;
			EndingBalance = 0d;
			Activity = 0d;
		}

		/// <summary>
		/// AccountName prefers the name from inActCodeDct and falls back to the balance's own name.
		/// </summary>
		public TrialBalanceDataRow(GLBalance inGLBalance, Dictionary<int, StoreDisplay> inStoreDct,
			Dictionary<string, string> inActCodeDct, bool inCombine)
			: this()
		{
			DisplayStore = StoreResolver.ResolveDisplayStore(inGLBalance.Store, inStoreDct, false).StoreCaptionLong;
			if (inActCodeDct.ContainsKey(inGLBalance.AccountCode))
			{
				AccountName = inActCodeDct[inGLBalance.AccountCode];
			}
			else
			{
				AccountName = inGLBalance.AccountName;
			}
			AccountCode = inGLBalance.AccountCode;
			BeginningBalance = MathHelper.Round(inGLBalance.BeginningBalance, 2);
			Debit = MathHelper.Round(inGLBalance.Debit, 2);
			Credit = MathHelper.Round(inGLBalance.Credit, 2);
			EndingBalance = MathHelper.Round(inGLBalance.EndingBalance, 2);
			// Activity uses the rounded balances: beginning 100.004 and ending 150.126 round to
			// 100.00 and 150.13, giving 50.13 up to floating-point error.
			Activity = EndingBalance - BeginningBalance;
			_combine = inCombine;
		}
		/// <summary>
		/// Columns are read by position in the month query's select order: store, account code,
		/// debit, credit, beginning and ending balance; an account missing from inActCodeDct gets
		/// an empty name.
		/// </summary>
		public TrialBalanceDataRow(SqlDataReader inSqlDR, Dictionary<int, StoreDisplay> inStoreDct,
			Dictionary<string, string> inActCodeDct, bool inCombine)
			: this()
		{
			DisplayStore = StoreResolver.ResolveDisplayStore(inSqlDR.GetInt32(0), inStoreDct, false).StoreCaptionLong;
			if (inActCodeDct.ContainsKey(inSqlDR.GetString(1)))
			{
				AccountName = inActCodeDct[inSqlDR.GetString(1)];
			}
			else
			{
				AccountName = "";
			}
			AccountCode = inSqlDR.GetString(1);
			Debit = MathHelper.Round(inSqlDR.GetDouble(2), 2);
			Credit = MathHelper.Round(inSqlDR.GetDouble(3), 2);
			BeginningBalance = MathHelper.Round(inSqlDR.GetDouble(4), 2);
			EndingBalance = MathHelper.Round(inSqlDR.GetDouble(5), 2);
			Activity = EndingBalance - BeginningBalance;
			_combine = inCombine;
		}

		/// <summary>
		/// Does not chain the private constructor, so a null inCopy leaves the strings null and the
		/// amounts zero.
		/// </summary>
		public TrialBalanceDataRow(TrialBalanceDataRow inCopy)
		{
			if (inCopy != null)
			{
				DisplayStore = inCopy.DisplayStore;
				AccountName = inCopy.AccountName;
				AccountCode = inCopy.AccountCode;
				BeginningBalance = inCopy.BeginningBalance;
				Debit = inCopy.Debit;
				Credit = inCopy.Credit;
				EndingBalance = inCopy.EndingBalance;
				Activity = inCopy.Activity;
				_combine = inCopy._combine;
			}
		}

		[JsonProperty]
		public string DisplayStore { get; set; }
		[JsonProperty]
		public string AccountCode { get; set; }
		[JsonProperty]
		public string AccountName { get; set; }
		[JsonProperty]
		public double BeginningBalance { get; set; }
		[JsonProperty]
		public double Debit { get; set; }
		[JsonProperty]
		public double Credit { get; set; }
		[JsonProperty]
		public double EndingBalance { get; set; }
		[JsonProperty]
		public double Activity { get; set; }

		/// <summary>
		/// Null inStores means all stores, and store -1 balances are always skipped. With inCombine
		/// false the result holds the per-store rows followed by the combined rows.
		/// </summary>
		static public List<TrialBalanceDataRow> GetTrialBalance(JournalClose journalClose, List<int> inStores,
			bool inCombine, bool inSuppressInactive)
		{
			List<TrialBalanceDataRow> details = new List<TrialBalanceDataRow>();
			List<TrialBalanceDataRow> combinedDetails = new List<TrialBalanceDataRow>();

			//Get the stores lists since they are not returned in this method.
			Dictionary<int, StoreDisplay> stores = StoreResolver.GetStoresDct();
			Dictionary<string, string> actCodes = ChtActs.GetAccountNames();
			Dictionary<int, int> storeIds = new Dictionary<int, int>();
			if (inStores != null)
			{
				foreach (int store in inStores)
				{
					if (!storeIds.ContainsKey(store))
					{
						storeIds.Add(store, store);
					}
				}
			}

			foreach (var item in journalClose.GLBalances)
			{
				if ((inStores == null) || (storeIds.ContainsKey(item.Value.Store)))
				{
					if (item.Value.Store != -1)//Do NOT display virtual total rows
					{
						details.Add(new TrialBalanceDataRow(item.Value, stores, actCodes, inCombine));
					}
				}
			}
			// A row is removed only if all four rounded amounts are zero and its account is in
			// ChtActsDct and inactive; accounts absent from the chart stay. Removal runs in a
			// second loop because the list cannot change while it is enumerated.
			if (inSuppressInactive)
			{
				List<TrialBalanceDataRow> removeableRows = new List<TrialBalanceDataRow>();
				foreach (TrialBalanceDataRow row in details)
				{
					if (MathHelper.Round(row.BeginningBalance, 2) == 0d && MathHelper.Round(row.Debit, 2) == 0d && MathHelper.Round(row.Credit, 2) == 0d && MathHelper.Round(row.EndingBalance, 2) == 0d && ChtActs.ChtActsDct.ContainsKey(row.AccountCode) == true && ChtActs.ChtActsDct[row.AccountCode].Active == false)
					{
						removeableRows.Add(row);
					}
				}
				foreach (TrialBalanceDataRow removeRow in removeableRows)
				{
					details.Remove(removeRow);
				}
			}
			// Combined rows are built from the filtered per-store rows before any clearing.
			// Example: account 1000 with beginning 10 at store 1 and 5 at store 2 yields one
			// "[Combined]" row with beginning 15.
			combinedDetails = CombineStores(details);
			if (inCombine)
			{
				details.Clear();
			}
			details.AddRange(combinedDetails);

			return details;
		}

		/// <summary>
		/// Queries one month straight from the database; a null or empty inStores is replaced with
		/// every store code.
		/// </summary>
		static public List<TrialBalanceDataRow> GetTrialBalance(List<int> inStores, Date inMonthToPrint, bool inSuppressInactive, bool inCombine)
		{
			List<TrialBalanceDataRow> details = new List<TrialBalanceDataRow>();
			List<TrialBalanceDataRow> combinedDetails = new List<TrialBalanceDataRow>();

			Dictionary<int, StoreDisplay> stores = StoreResolver.GetStoresDct();
			Dictionary<string, string> actCodes = ChtActs.GetAccountNames();
			using (SqlCommand sql = DbLogon.SqlCommand)
			{
				// The stored procedure fills a temporary table under this name, and it is dropped
				// again after both success and failure.
				string tempViewName = SqlHelper.CreateTempTableName("VirtualGL", true);
				try
				{
					if ((inStores == null) || (inStores.Count == 0))
					{
						inStores = Store.ListStoreCode();
					}
					sql.CommandText = "rf_CreateVirtual_GL " + tempViewName;
					sql.ExecuteNonQuery();
					sql.CommandText =
						"Select " +
							"[Store_Loc]," +
							"[Act_Code]," +
							"Sum([Debit])," +
							"Sum([Credit])," +
							"Sum([Beg_Bal])," +
							"Sum([End_Bal]) " +
							"From " + tempViewName + " " +
							"Where " +
							"[Trans_Date] = @TransDate " +
							"AND " +
							"[Store_Loc] IN @Stores " +
							"Group By " +
							"[Store_Loc],[Act_Code] " +
							"Order By " +
							"[Store_Loc], [Act_Code]"; //Group by store, then account code
					// Trans_Date must equal the month's year-month value exactly.
					SqlHelper.AddWithValue(sql, "@TransDate", inMonthToPrint.ToYearMonth());
					// The store list is written into the IN clause by the helper rather than bound
					// as one value.
					SqlHelper.InlineAddCommaDelimitedList(sql, "@Stores", inStores);
					using (SqlDataReader rs = sql.ExecuteReader())
					{
						while (rs.Read())
						{
							details.Add(new TrialBalanceDataRow(rs, stores, actCodes, inCombine));
						}
					}
					sql.CommandText = "Drop Table " + tempViewName;
					sql.ExecuteNonQuery();
				}
				catch (Exception)
				{
					// On any exception the table is dropped and execution continues, so the result
					// holds whatever rows were read before the failure.
					sql.CommandText = "Drop Table " + tempViewName;
					sql.ExecuteNonQuery();
				}
			}
			if (inSuppressInactive)
			{
				List<TrialBalanceDataRow> removeableRows = new List<TrialBalanceDataRow>();
				// Same inactive-account rule as the other overload, checked against a freshly
				// loaded account dictionary.
				Dictionary<string, ChtActs> chtActs = ChtActs.GetAccountCodeDct();
				foreach (TrialBalanceDataRow row in details)
				{
					if (MathHelper.Round(row.BeginningBalance, 2) == 0d && MathHelper.Round(row.Debit, 2) == 0d && MathHelper.Round(row.Credit, 2) == 0d
						&& MathHelper.Round(row.EndingBalance, 2) == 0d && chtActs.ContainsKey(row.AccountCode) == true && chtActs[row.AccountCode].Active == false)
					{
						removeableRows.Add(row);
					}
				}
				foreach (TrialBalanceDataRow removeRow in removeableRows)
				{
					details.Remove(removeRow);
				}
			}
			combinedDetails = CombineStores(details);
			if (inCombine)
			{
				details.Clear();
			}
			details.AddRange(combinedDetails);

			return details;
		}

		/// <summary>
		/// Groups rows by account code alone, ignoring store. The first row for each account is
		/// copied and labelled "[Combined]", so input rows are never changed; later rows add their
		/// sums into that copy, each rounded to two places, and Activity is recomputed from the new
		/// totals. Each copy keeps the _combine value of the first row.
		/// </summary>
		static public List<TrialBalanceDataRow> CombineStores(List<TrialBalanceDataRow> inDetails)
		{
			List<TrialBalanceDataRow> retVal = new List<TrialBalanceDataRow>();
			Dictionary<string, TrialBalanceDataRow> actCodeHash = new Dictionary<string, TrialBalanceDataRow>();
			TrialBalanceDataRow row;
			foreach (TrialBalanceDataRow record in inDetails)
			{
				if (actCodeHash.TryGetValue(record.AccountCode, out row))
				{
					row.BeginningBalance = MathHelper.Round(row.BeginningBalance + record.BeginningBalance, 2);
					row.EndingBalance = MathHelper.Round(row.EndingBalance + record.EndingBalance, 2);
					row.Debit = MathHelper.Round(row.Debit + record.Debit, 2);
					row.Credit = MathHelper.Round(row.Credit + record.Credit, 2);
					row.Activity = MathHelper.Round(row.EndingBalance - row.BeginningBalance, 2);
					actCodeHash[record.AccountCode] = row;
				}
				else
				{
					TrialBalanceDataRow newRow = new TrialBalanceDataRow(record);
					newRow.DisplayStore = "[Combined]";
					actCodeHash.Add(newRow.AccountCode, newRow);
				}
			}
			retVal.AddRange(actCodeHash.Values);
			return retVal;
		}
		/// <summary>
		/// With _combine true every row is written; with false, rows labelled "[Combined]" are
		/// skipped. A non-combined trial balance thus exports only per-store lines, and a combined
		/// one only combined lines, since GetTrialBalance cleared the rest.
		/// </summary>
		public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
		{
			// Don't show combined stores or opposite combined behavior answer.
			if ((_combine == true) || (_combine == false && DisplayStore != "[Combined]"))
			{
				CSVOutput.AddColumn("Act_Code", AccountCode);
				CSVOutput.AddColumn("Act_Name", AccountName);
				CSVOutput.AddColumn("Beg_Bal", BeginningBalance);
				CSVOutput.AddColumn("Debits", Debit);
				CSVOutput.AddColumn("Credits", Credit);
				CSVOutput.AddColumn("End_Bal", EndingBalance);
				// The store column is derived from the resolved display caption, not from a stored
				// store number.
				CSVOutput.AddColumn("Store", StoreResolver.GetCSVStoreCodeFromResolvedString(DisplayStore));

				CSVOutput.WriteRec();
			}
		}
	}
}
