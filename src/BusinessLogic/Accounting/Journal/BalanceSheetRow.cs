/*
 * Builds the rows of a balance sheet report from general-ledger balances, taken either from a
 * JournalClose or from the balances listed for one calendar month. Each GetBalanceSheet overload
 * filters balances by store. It turns balance-sheet accounts into signed, rounded detail rows and
 * folds income accounts at or above the sales-income code into one current profit row per store.
 * It then appends store-combined rows from CombineStores and subtotal rows from GetSubTotals. Rows
 * serialize to JSON and write themselves to CSV through WriteRecord.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
	/// <summary>
	/// One report line, which is a detail account, a current profit row or a subtotal. Store is the
	/// numeric key used for grouping and is left out of JSON, and DisplayStore carries the caption
	/// instead.
	/// </summary>
	[JsonObject]
	public class BalanceSheetRow : ICSVWriter
	{
		/// <summary>
		/// Private default constructor used by deserialization and by the methods below that build
		/// profit and subtotal rows. It fills every property, so rows that set only some fields
		/// still hold empty strings, Unknown type and zero amounts instead of nulls.
		/// </summary>
		[JsonConstructor]
		BalanceSheetRow()
		{
			DisplayStore = "";
			AccountCode = "";
			AccountName = "";
			AccountType = AccountCodeType.Unknown;
			Sort = 0;
			Amount = 0.0;
			IsPreGL = false;
			Store = 0;
		}
		/// <summary>
		/// Builds a detail row from one balance. Sort takes the integer value of the account type.
		/// Amount is the ending balance passed through JournalClose.ChangeSign for that type, then
		/// rounded to two places.
		/// </summary>
		public BalanceSheetRow(GLBalance inGLBalance, bool isPreGL, Dictionary<int, Model.Types.StoreDisplay> inStoreDct, Dictionary<string, string> inActCodeDct) : this()
		{
			this.DisplayStore = StoreResolver.ResolveDisplayStore(inGLBalance.Store, inStoreDct, false).StoreCaptionLong;
			this.AccountCode = inGLBalance.AccountCode;
			this.AccountName = AccountCodeResolver.ResolveDisplayAccountCode(inGLBalance.AccountCode, inActCodeDct);
			this.AccountType = inGLBalance.AccountType;
			this.Sort = (int)inGLBalance.AccountType;
			this.Amount = MathHelper.Round(JournalClose.ChangeSign(inGLBalance.EndingBalance, this.AccountType),2);
			this.IsPreGL = isPreGL;
			this.Store = inGLBalance.Store;
		}
		
		/// <summary>
		/// Copies all eight properties. CombineStores sums into these copies, so the per-store row
		/// a copy came from keeps its own Amount.
		/// </summary>
		public BalanceSheetRow(BalanceSheetRow inCopy) : this()
		{
			this.DisplayStore = inCopy.DisplayStore;
			this.AccountCode = inCopy.AccountCode;
			this.AccountName = inCopy.AccountName;
			this.AccountType = inCopy.AccountType;
			this.Sort = inCopy.Sort;
			this.Amount = inCopy.Amount;
			this.IsPreGL = inCopy.IsPreGL;
			this.Store = inCopy.Store;
		}
		
		[JsonProperty]
		public string DisplayStore { get; set; }
		[JsonProperty]
		public string AccountCode { get; set; }
		[JsonProperty]
		public string AccountName { get; set; }
		[JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), AccountCodeType.Unknown)]
		public AccountCodeType AccountType { get; set; }
		[JsonProperty]
		public int Sort { get; set; }
		[JsonProperty]
		public double Amount { get; set; }
		[JsonProperty]
		public bool IsPreGL{ get; set; }
		/// <summary>
		/// Not serialized, so WriteRecord derives the store code from DisplayStore instead.
		/// </summary>
		[JsonIgnore]
		public int Store { get; set; }

		/// <summary>
		/// Builds the report from the balances held by journalClose. A null inStores includes every
		/// store, while a non-null empty list matches none. The result holds per-store detail and
		/// profit rows (dropped when inCombineStores is set), then combined rows, then subtotals
		/// computed over everything already in the list.
		/// </summary>
		public static List<BalanceSheetRow> GetBalanceSheet(JournalClose journalClose, List<int> inStores, bool inCombineStores)
		{
			List<BalanceSheetRow> returnDetails = new List<BalanceSheetRow>();
			Dictionary<int, int> stores = new Dictionary<int, int>();
			Dictionary<int, Model.Types.StoreDisplay> storeDct = StoreResolver.GetStoresDct();
			Dictionary<string, string> actCodeDct = AccountCodeResolver.GetAccountCodesDct();
			Dictionary<int, double> storeIncomeProfit = new Dictionary<int, double>();
			
			try
			{
				GLParams glParams = GLParams.Get();
				// Rows are flagged pre-GL when the close date is later than the configured general
				// ledger date.
				bool isPreGL = journalClose.CloseDate > DbLogon.SystemConfiguration.AccountingSettings.GeneralLedgerDate ? true : false;
				// The store filter is copied into a dictionary, so duplicate entries collapse and
				// each lookup is by key.
				if (inStores != null)
				{
					foreach (int store in inStores)
					{
						if (!stores.ContainsKey(store))
						{
							stores.Add(store, store);
						}
					}
				}
				foreach (KeyValuePair<string, GLBalance> detail in journalClose.GLBalances)
				{
					if (inStores == null || stores.ContainsKey(detail.Value.Store))
					{
						// Balances with store -1 are skipped; -1 is also the store value this
						// class gives to combined rows.
						if (detail.Value.Store != -1)
						{
							if (JournalClose.AccountCodeTypeOnBalanceSheet(detail.Value.AccountType))
							{
								BalanceSheetRow row = new BalanceSheetRow(detail.Value, isPreGL, storeDct, actCodeDct);
								// Detail rows whose amount rounds to 0.00 are left out of the
								// report.
								if (MathHelper.Round(row.Amount, 2) != 0.0)
								{
									returnDetails.Add(row);
								}
							}
							else
							{
								// Other accounts feed the store's profit when their code,
								// converted to a number (0 if it does not convert), is at or above
								// the sales-income account; lower codes are ignored. The first
								// balance per store is stored as is, and later ones are added and
								// rounded to two places.
								if (Utilities.ConvertType(detail.Value.AccountCode, 0) >= glParams.SalesIncome)
								{
									
									if (storeIncomeProfit.ContainsKey(detail.Value.Store) && detail.Value.Store !=-1)
									{
										storeIncomeProfit[detail.Value.Store] = MathHelper.Round(storeIncomeProfit[detail.Value.Store] + detail.Value.EndingBalance, 2);
									}
									else
									{
										storeIncomeProfit.Add(detail.Value.Store, detail.Value.EndingBalance);
									}
								}
							}
						}
					}
				}
				
				// Each store with income activity gets one CURRENT PROFIT <LOSS> row under capital
				// accounts, with code 999 and sort 15. The sum is negated, so balances of -500 and
				// 200 give a total of -300 and a row Amount of 300.
				foreach (KeyValuePair<int, double> curProfit in storeIncomeProfit)
				{
					BalanceSheetRow row = new BalanceSheetRow();
					row.Store = curProfit.Key;
					row.DisplayStore = StoreResolver.ResolveDisplayStore(curProfit.Key, storeDct, false).StoreCaptionLong;
					row.Amount = -1.0 * curProfit.Value;
					row.AccountName = "CURRENT PROFIT <LOSS>";
					row.AccountCode = "999";
					row.AccountType = AccountCodeType.CapitalAccounts;
					row.Sort = 15;
					row.IsPreGL = isPreGL;
					returnDetails.Add(row);
				}

				// Combined rows are computed before the list may be cleared, so they are always
				// present. When inCombineStores is set, only the combined rows remain.
				List<BalanceSheetRow> combined = CombineStores(returnDetails);
				if (inCombineStores)
				{
					returnDetails = new List<BalanceSheetRow>();
				}
				returnDetails.AddRange(combined);
				// When per-store rows are kept, subtotals see them and the combined rows, giving
				// one set per store number plus one for store -1.
				returnDetails.AddRange(GetSubTotals(returnDetails));
			}
			catch (Exception)
			{
				// Rethrows unchanged, so failures from the resolvers, GLParams or the balance data
				// reach the caller.
				throw;
			}
			return returnDetails;
		}
		
		/// <summary>
		/// Same steps as the JournalClose overload, but the balances come from GLBalance.List for
		/// the first through the last day of inMonthToPrint. Here the store filter counts as absent
		/// when it is null or empty, so an empty list includes every store.
		/// </summary>
		public static List<BalanceSheetRow> GetBalanceSheet( List<int> inStores, Date inMonthToPrint, bool inCombineStores)
		{
			List<BalanceSheetRow> returnDetails = new List<BalanceSheetRow>();
			Dictionary<int, int> stores = new Dictionary<int, int>();
			Dictionary<int, Model.Types.StoreDisplay> storeDct = StoreResolver.GetStoresDct();
			Dictionary<string, string> actCodeDct = AccountCodeResolver.GetAccountCodesDct();
			Dictionary<int, double> storeIncomeProfit = new Dictionary<int, double>();
			
			try
			{
				GLParams glParams = GLParams.Get();
				bool isPreGL = Date.FirstDayOfMonth(inMonthToPrint) > DbLogon.SystemConfiguration.AccountingSettings.GeneralLedgerDate ? true : false;
				if (inStores != null)
				{
					foreach (int store in inStores)
					{
						if (!stores.ContainsKey(store))
						{
							stores.Add(store, store);
						}
					}
				}
				foreach (GLBalance detail in GLBalance.List(Date.FirstDayOfMonth(inMonthToPrint), Date.LastDayOfMonth(inMonthToPrint)))
				{
					if (stores.Count == 0 || stores.ContainsKey(detail.Store))
					{
						if (detail.Store != -1)
						{
							// The account type is looked up from the account code and written onto
							// the listed balance before classification. The balance-sheet test and
							// the row constructor both use this looked-up value.
							detail.AccountType = GLParams.GetAccountType(detail.AccountCode);
							if (JournalClose.AccountCodeTypeOnBalanceSheet(detail.AccountType))
							{
								BalanceSheetRow row = new BalanceSheetRow(detail, isPreGL, storeDct, actCodeDct);
								if (MathHelper.Round(row.Amount, 2) != 0.0)
								{
									returnDetails.Add(row);
								}
							}
							else
							{
								if (Utilities.ConvertType(detail.AccountCode, 0) >= glParams.SalesIncome)
								{
									if (storeIncomeProfit.ContainsKey(detail.Store) && detail.Store != -1)
								{
									storeIncomeProfit[detail.Store] = MathHelper.Round(storeIncomeProfit[detail.Store] + detail.EndingBalance, 2);
								}
								else
								{
									storeIncomeProfit.Add(detail.Store, detail.EndingBalance);
								}
								}
							}
						}
					}
				}
				
				foreach (KeyValuePair<int, double> curProfit in storeIncomeProfit)
				{
					BalanceSheetRow row = new BalanceSheetRow();
					row.Store = curProfit.Key;
					row.DisplayStore = StoreResolver.ResolveDisplayStore(curProfit.Key, storeDct, false).StoreCaptionLong;
					row.Amount = -1.0 * curProfit.Value;
					row.AccountName = "CURRENT PROFIT <LOSS>";
					row.AccountCode = "999";
					row.AccountType = AccountCodeType.CapitalAccounts;
					row.Sort = 15;
					row.IsPreGL = isPreGL;
					returnDetails.Add(row);
				}
				
				List<BalanceSheetRow> combined = CombineStores(returnDetails);
				if (inCombineStores)
				{
					returnDetails = new List<BalanceSheetRow>();
				}
				returnDetails.AddRange(combined);
				returnDetails.AddRange(GetSubTotals(returnDetails));
			}
			catch (Exception)
			{
				throw;
			}

			return returnDetails;
		}
		
		/// <summary>
		/// Merges rows across stores by account code into new rows marked store -1 and [Combined].
		/// The first row seen for a code supplies name, type, sort and pre-GL flag, and later rows
		/// with that code add their Amount. Profit rows are summed into a single combined profit
		/// row instead, which is appended after the merged rows only when its total is not zero.
		/// </summary>
		public static List<BalanceSheetRow> CombineStores(List<BalanceSheetRow> inDetails)
		{
			List<BalanceSheetRow> returnDetails = new List<BalanceSheetRow>();
			Dictionary<string, BalanceSheetRow> balanceSheetRows = new Dictionary<string, BalanceSheetRow>();
			double currentProfit = 0.0;
			foreach (var detail in inDetails)
			{
				if (balanceSheetRows.ContainsKey(detail.AccountCode))
				{
					balanceSheetRows[detail.AccountCode].Amount += detail.Amount;
				}
				else
				{
					BalanceSheetRow row = new BalanceSheetRow(detail);
					row.DisplayStore = "[Combined]";
					row.Store = -1;
					if (row.AccountName == "CURRENT PROFIT <LOSS>")
					{
						currentProfit += row.Amount;
					}
					else
					{
						balanceSheetRows.Add(row.AccountCode, row);
					}
				}
			}
			returnDetails.AddRange(balanceSheetRows.Values);
			if (currentProfit != 0)
			{
				BalanceSheetRow row = new BalanceSheetRow();
				row.AccountName = "CURRENT PROFIT <LOSS>";
				row.Store = -1;
				row.DisplayStore = "[Combined]"; 
				row.AccountCode = "999";
				row.AccountType = AccountCodeType.CapitalAccounts;
				row.Sort = 15;
				row.Amount = currentProfit;
				returnDetails.Add(row);
			}
			return returnDetails;
		}
		
		/// <summary>
		/// Produces subtotal rows per store. Each asset type adds into its own total and into total
		/// assets, each liability type into its own total and total liabilities, and capital
		/// accounts into total capital; other types, including subtotal types, are ignored. A
		/// subtotal row takes store, caption and pre-GL flag from its first contributing row and
		/// leaves account code and name empty.
		/// </summary>
		public static List<BalanceSheetRow> GetSubTotals(List<BalanceSheetRow> inDetails)
		{
			List<BalanceSheetRow> returnDetails = new List<BalanceSheetRow>();
			// Each dictionary maps a store number to that store's running total row for one kind
			// of subtotal.
			Dictionary<int, BalanceSheetRow> totalCurrentAssets = new Dictionary<int, BalanceSheetRow >();
			Dictionary<int, BalanceSheetRow > totalFixedAssets = new Dictionary<int, BalanceSheetRow >();
			Dictionary<int, BalanceSheetRow > totalOtherAssets = new Dictionary<int, BalanceSheetRow >();
			Dictionary<int, BalanceSheetRow > totalAssets = new Dictionary<int, BalanceSheetRow >();
			Dictionary<int, BalanceSheetRow > totalCurrentLiabilities = new Dictionary<int, BalanceSheetRow >();
			Dictionary<int, BalanceSheetRow > totalLongTermLiabilities = new Dictionary<int, BalanceSheetRow >();
			Dictionary<int, BalanceSheetRow > totalOtherLiabilities = new Dictionary<int, BalanceSheetRow >();
			Dictionary<int, BalanceSheetRow > totalLiabilities = new Dictionary<int, BalanceSheetRow >();
			Dictionary<int, BalanceSheetRow > totalCapitalAccounts = new Dictionary<int, BalanceSheetRow >();
			Dictionary<int, BalanceSheetRow > totalLiabilitiesAndCapitalAccounts = new Dictionary<int, BalanceSheetRow >();

			try
			{
				foreach (var detail in inDetails)
				{
					// For a store with current assets of 100 and 50 and fixed assets of 200, this
					// yields TotalCurrentAssets 150, TotalFixedAssets 200 and TotalAssets 350.
					if (detail.AccountType == AccountCodeType.CurrentAssets || detail.AccountType == AccountCodeType.FixedAssets || detail.AccountType == AccountCodeType.OtherAssets)
					{
						if (detail.AccountType == AccountCodeType.CurrentAssets)
						{
							if (totalCurrentAssets.ContainsKey(detail.Store))
							{
								totalCurrentAssets[detail.Store].Amount += detail.Amount;
							}
							else
							{
								BalanceSheetRow row = new BalanceSheetRow();
								row.AccountType = AccountCodeType.TotalCurrentAssets;
								row.Sort = 2;
								row.Amount = detail.Amount;
								row.DisplayStore = detail.DisplayStore;
								row.Store = detail.Store;
								row.IsPreGL = detail.IsPreGL;
								totalCurrentAssets.Add(detail.Store, row);
							}
						}
						if (detail.AccountType == AccountCodeType.FixedAssets)
						{
							if (totalFixedAssets.ContainsKey(detail.Store))
							{
								totalFixedAssets[detail.Store].Amount += detail.Amount;
							}
							else
							{
								BalanceSheetRow row = new BalanceSheetRow();
								row.AccountType = AccountCodeType.TotalFixedAssets;
								row.Sort = 4;
								row.Amount = detail.Amount;
								row.DisplayStore = detail.DisplayStore;
								row.Store = detail.Store;
								row.IsPreGL = detail.IsPreGL;
								totalFixedAssets.Add(detail.Store, row);
							}
						}
						if (detail.AccountType == AccountCodeType.OtherAssets)
						{
							if (totalOtherAssets.ContainsKey(detail.Store))
							{
								totalOtherAssets[detail.Store].Amount += detail.Amount;
							}
							else
							{
								BalanceSheetRow row = new BalanceSheetRow();
								row.AccountType = AccountCodeType.TotalOtherAssets;
								row.Sort = 6;
								row.Amount = detail.Amount;
								row.DisplayStore = detail.DisplayStore;
								row.Store = detail.Store;
								row.IsPreGL = detail.IsPreGL;
								totalOtherAssets.Add(detail.Store, row);
							}
						}
						if (totalAssets.ContainsKey(detail.Store))
						{
							totalAssets[detail.Store].Amount += detail.Amount;
						}
						else
						{
							BalanceSheetRow row = new BalanceSheetRow();
							row.AccountType = AccountCodeType.TotalAssets;
							row.Sort = 7;
							row.Amount = detail.Amount;
							row.DisplayStore = detail.DisplayStore;
							row.Store = detail.Store;
							row.IsPreGL = detail.IsPreGL;
							totalAssets.Add(detail.Store, row);
						}
					}
					if (detail.AccountType == AccountCodeType.CurrentLiabilities || detail.AccountType == AccountCodeType.LongTermLiabilities || detail.AccountType == AccountCodeType.OtherLiabilities)
					{
						if (detail.AccountType == AccountCodeType.CurrentLiabilities)
						{
							if (totalCurrentLiabilities.ContainsKey(detail.Store))
							{
								totalCurrentLiabilities[detail.Store].Amount += detail.Amount;
							}
							else
							{
								BalanceSheetRow row = new BalanceSheetRow();
								row.AccountType = AccountCodeType.TotalCurrentLiabilities;
								row.Sort = 9;
								row.Amount = detail.Amount;
								row.DisplayStore = detail.DisplayStore;
								row.Store = detail.Store;
								row.IsPreGL = detail.IsPreGL;
								totalCurrentLiabilities.Add(detail.Store, row);
							}
						}
						if (detail.AccountType == AccountCodeType.LongTermLiabilities)
						{
							if (totalLongTermLiabilities.ContainsKey(detail.Store))
							{
								totalLongTermLiabilities[detail.Store].Amount += detail.Amount;
							}
							else
							{
								BalanceSheetRow row = new BalanceSheetRow();
								row.AccountType = AccountCodeType.TotalLongTermLiabilities;
								row.Sort = 11;
								row.Amount = detail.Amount;
								row.DisplayStore = detail.DisplayStore;
								row.Store = detail.Store;
								row.IsPreGL = detail.IsPreGL;
								totalLongTermLiabilities.Add(detail.Store, row);
							}
						}
						if (detail.AccountType == AccountCodeType.OtherLiabilities)
						{
							if (totalOtherLiabilities.ContainsKey(detail.Store))
							{
								totalOtherLiabilities[detail.Store].Amount += detail.Amount;
							}
							else
							{
								BalanceSheetRow row = new BalanceSheetRow();
								row.AccountType = AccountCodeType.TotalOtherLiabilities;
								row.Sort = 13;
								row.Amount = detail.Amount;
								row.DisplayStore = detail.DisplayStore;
								row.Store = detail.Store;
								row.IsPreGL = detail.IsPreGL;
								totalOtherLiabilities.Add(detail.Store, row);
							}
						}
						if (totalLiabilities.ContainsKey(detail.Store))
						{
							totalLiabilities[detail.Store].Amount += detail.Amount;
						}
						else
						{
							BalanceSheetRow row = new BalanceSheetRow();
							row.AccountType = AccountCodeType.TotalLiabilities;
							row.Sort = 14;
							row.Amount = detail.Amount;
							row.DisplayStore = detail.DisplayStore;
							row.Store = detail.Store;
							row.IsPreGL = detail.IsPreGL;
							totalLiabilities.Add(detail.Store, row);
						}
					}
					if (detail.AccountType == AccountCodeType.CapitalAccounts)
					{
						if (totalCapitalAccounts.ContainsKey(detail.Store))
						{
							totalCapitalAccounts[detail.Store].Amount += detail.Amount;
						}
						else
						{
							BalanceSheetRow row = new BalanceSheetRow();
							row.AccountType = AccountCodeType.TotalCapitalAccounts;
							row.Sort = 16;
							row.Amount = detail.Amount;
							row.DisplayStore = detail.DisplayStore;
							row.Store = detail.Store;
							row.IsPreGL = detail.IsPreGL;
							totalCapitalAccounts.Add(detail.Store, row);
						}
					}
				}

				// Liabilities plus capital per store: total liabilities of 80 and total capital of
				// 270 give 350. The second loop adds stores that have capital but no liabilities,
				// using the capital total alone.
				foreach (var kvp in totalLiabilities)
				{
					BalanceSheetRow row = new BalanceSheetRow();

					row.AccountType = AccountCodeType.TotalLiabilitiesAndCapitalAccounts;
					row.Sort = 17;
					row.Amount = kvp.Value.Amount;
					row.DisplayStore = kvp.Value.DisplayStore;
					row.Store = kvp.Value.Store;
					row.IsPreGL = kvp.Value.IsPreGL;
					if (totalCapitalAccounts.ContainsKey(kvp.Key))
					{
						row.Amount += totalCapitalAccounts[kvp.Key].Amount;
					}
					totalLiabilitiesAndCapitalAccounts.Add(kvp.Key, row);
				}
				foreach (var kvp in totalCapitalAccounts)
				{
					if (!totalLiabilitiesAndCapitalAccounts.ContainsKey(kvp.Key))
					{
						BalanceSheetRow row = new BalanceSheetRow();
						row.AccountType = AccountCodeType.TotalLiabilitiesAndCapitalAccounts;
						row.Sort = 17;
						row.Amount = kvp.Value.Amount;
						row.DisplayStore = kvp.Value.DisplayStore;
						row.Store = kvp.Value.Store;
						row.IsPreGL = kvp.Value.IsPreGL;
						totalLiabilitiesAndCapitalAccounts.Add(kvp.Key, row);
					}
				}

				// Rows are appended grouped by kind of total in section order, each group holding
				// one row per store in dictionary order.
				if (totalCurrentAssets.Count > 0)
				{
					returnDetails.AddRange(totalCurrentAssets.Values);
				}
				if (totalFixedAssets.Count > 0)
				{
					returnDetails.AddRange(totalFixedAssets.Values);
				}
				if (totalOtherAssets.Count > 0)
				{
					returnDetails.AddRange(totalOtherAssets.Values);
				}
				if (totalAssets.Count > 0)
				{
					returnDetails.AddRange(totalAssets.Values);
				}
				if (totalCurrentLiabilities.Count > 0)
				{
					returnDetails.AddRange(totalCurrentLiabilities.Values);
				}
				if (totalLongTermLiabilities.Count > 0)
				{
					returnDetails.AddRange(totalLongTermLiabilities.Values);
				}
				if (totalOtherLiabilities.Count > 0)
				{
					returnDetails.AddRange(totalOtherLiabilities.Values);
				}
				if (totalLiabilities.Count > 0)
				{
					returnDetails.AddRange(totalLiabilities.Values);
				}
				if (totalCapitalAccounts.Count > 0)
				{
					returnDetails.AddRange(totalCapitalAccounts.Values);
				}
				if (totalLiabilitiesAndCapitalAccounts.Count > 0)
				{
					returnDetails.AddRange(totalLiabilitiesAndCapitalAccounts.Values);
				}
			}
			catch (Exception)
			{
				throw;
			}

			return returnDetails;
		}
		
		/// <summary>
		/// Writes one CSV record from this row: the account type name as Section, the account code,
		/// the amount, and a store code derived from DisplayStore because Store is not serialized.
		/// WriteRec ends the record once the four columns are added.
		/// </summary>
		public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter row)
		{
			CSVOutput.AddColumn("Section",this.AccountType.ToString());
			CSVOutput.AddColumn("Account",this.AccountCode);
			CSVOutput.AddColumn("Total", Amount);
			CSVOutput.AddColumn("Store",StoreResolver.GetCSVStoreCodeFromResolvedString(DisplayStore));
			
			CSVOutput.WriteRec();

		}
	}
}
